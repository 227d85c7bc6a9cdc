/*
 * Concrete value kinds for EcoUmlAttributeMapping. Primitive values (string, boolean) are compared
 * with their default through Equals and written as literals. Enum values are written as a
 * Type.Value field reference. Each subclass uses its own test to decide whether the existing
 * second argument differs.
 */
using System;
using System.CodeDom;

namespace Eco.ModelLayer.Bds
{
  public abstract class EcoUmlAttributePrimitiveMapping : EcoUmlAttributeMapping
  {
    protected object attrValue;
    private object defaultValue;

    public EcoUmlAttributePrimitiveMapping(IEcoModelElementToCodeMapping elemMapping, string attrName, object value, object defaultValue)
      : base(elemMapping, attrName)
    {
      attrValue = value;
      this.defaultValue = defaultValue;
    }

    /// <summary>
    /// Equals is called on attrValue, so the value must not be null. For example, isQuery false
    /// with default false makes IsDefault true, and Perform removes the attribute.
    /// </summary>
    protected override bool IsDefault { get { return attrValue.Equals(defaultValue); } }
    protected override CodeExpression AttributeValue
    {
      get { return new CodePrimitiveExpression(attrValue); }
    }
  }

  public class EcoUmlAttributeStringMapping : EcoUmlAttributePrimitiveMapping
  {
    protected override bool IsChanged(CodeAttributeArgument arg)
    {
      // The existing argument is turned into its string form before comparing, so a literal with
      // the same text counts as unchanged.
      return !attrValue.Equals(CodeGenerator.MakeStringFromExpression(arg.Value));
    }

    public EcoUmlAttributeStringMapping(IEcoModelElementToCodeMapping elemMapping, string attrName, string value, string defaultValue)
      : base(elemMapping, attrName, value, defaultValue) { }
  }

  public class EcoUmlAttributeBooleanMapping : EcoUmlAttributePrimitiveMapping
  {
    protected override bool IsChanged(CodeAttributeArgument arg)
    {
      // Any argument that is not a literal counts as changed, so Perform replaces it with a
      // literal.
      if (arg.Value is CodePrimitiveExpression)
        return !(attrValue.Equals(((CodePrimitiveExpression)arg.Value).Value));
      return true;
    }

    public EcoUmlAttributeBooleanMapping(IEcoModelElementToCodeMapping elemMapping, string attrName, bool value, bool defaultValue)
      : base(elemMapping, attrName, value, defaultValue) { }
  }

  public class EcoUmlAttributeEnumMapping : EcoUmlAttributeMapping
  {
    private readonly string enumTypeName;
    private readonly string enumValueName;
    private readonly string defaultValueName;

    public EcoUmlAttributeEnumMapping(IEcoModelElementToCodeMapping elemMapping, string attrName, string typeName, string valueName, string defaultValueName)
      : base(elemMapping, attrName)
    {
      enumTypeName = typeName;
      enumValueName = valueName;
      this.defaultValueName = defaultValueName;
    }

    /// <summary>
    /// Compared by value name only.
    /// </summary>
    protected override bool IsDefault { get { return enumValueName == defaultValueName; } }
    protected override CodeExpression AttributeValue
    {
      get { return new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(enumTypeName), enumValueName); }
    }
    protected override bool IsChanged(CodeAttributeArgument arg)
    {
      // Only the field name is compared, so a change in enumTypeName alone does not count as a
      // change. Any other expression kind counts as changed.
      if (arg.Value is CodeFieldReferenceExpression)
      {
        CodeFieldReferenceExpression cfre = (CodeFieldReferenceExpression)arg.Value;
        return cfre.FieldName != enumValueName;
      }
      return true;
    }
  }
}
