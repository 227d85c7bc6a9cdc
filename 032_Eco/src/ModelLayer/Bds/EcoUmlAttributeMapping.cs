/*
 * Base for mappings that keep one UmlMetaAttribute(name, value) declaration on an element's code.
 * The constructor finds an existing attribute whose first argument matches the name; if several
 * match, the last one wins. Perform adds the attribute when the value is not the default and
 * removes it when it is. It appends the value argument, or replaces it when the subclass's
 * IsChanged reports a difference.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;

namespace Eco.ModelLayer.Bds
{
  public abstract class EcoUmlAttributeMapping : EcoCodeMapping
  {
    private IEcoModelElementToCodeMapping modelElementMapping;
    private CodeAttributeDeclaration codeAttribute;
    private string attributeName;

    #region Abstract methods
    protected abstract CodeExpression AttributeValue { get; }
    protected abstract bool IsChanged(CodeAttributeArgument arg);
    #endregion

    #region Concrete methods
    public EcoUmlAttributeMapping(IEcoModelElementToCodeMapping elemMapping, string attrName)
    {
      modelElementMapping = elemMapping;
      attributeName = attrName;
      if (modelElementMapping.CustomAttributes != null)
        foreach (CodeAttributeDeclaration a in modelElementMapping.CustomAttributes)
          if (a.Name == "UmlMetaAttribute" && a.Arguments.Count > 0
                && CodeGenerator.MakeStringFromExpression(a.Arguments[0].Value) == attributeName)
            codeAttribute = a;
    }

    /// <summary>
    /// The default of false means the base class always keeps the attribute.
    /// </summary>
    protected virtual bool IsDefault { get { return false; } }
    #endregion

    public override void Perform()
    {
      // A reference to an attribute that has left the collection is dropped, so a new one is
      // created.
      if (codeAttribute != null &&
        !modelElementMapping.CustomAttributes.Contains(codeAttribute))
        codeAttribute = null;
      if (codeAttribute == null && !IsDefault)
      {
        codeAttribute = new CodeAttributeDeclaration("UmlMetaAttribute");
        codeAttribute.Arguments.Add(
          new CodeAttributeArgument(
            new CodePrimitiveExpression(attributeName)));
        modelElementMapping.CustomAttributes.Add(codeAttribute);
      }
      if (IsDefault && codeAttribute != null)
      {
        modelElementMapping.CustomAttributes.Remove(codeAttribute);
        codeAttribute = null;
      }
      if (codeAttribute != null)
      {
        CodeAttributeArgument arg = new CodeAttributeArgument(AttributeValue);
        // An attribute with only the name gets the value appended. Otherwise the second argument
        // is replaced only when IsChanged says so, and later arguments are left untouched.
        if (codeAttribute.Arguments.Count == 1)
          codeAttribute.Arguments.Add(arg);
        else if (codeAttribute.Arguments.Count > 1 && IsChanged(codeAttribute.Arguments[1]))
          codeAttribute.Arguments[1] = arg;
      }
    }
  }
}
