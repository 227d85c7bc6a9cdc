/*
 * Keeps a CodeMemberMethod in step with a model method. The constructor derives the target
 * modifiers and resolves the return type name for the generator language. It compares that name
 * with the existing method's name and return type, removes duplicate UmlElement attributes, builds
 * one parameter mapping per model parameter, and notes whether the trigger or body tagged values
 * change. Perform creates the method if needed and applies Id, modifiers and name. It regenerates
 * a body that forwards the call through AsIObject().Invoke, adjusts the parameter count before the
 * parameter mappings run, sets the return type, then runs the isQuery and tagged-value mappings.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
  public class EcoMethodToCodeMapping : EcoBehavioralFeatureToCodeMapping
  {
    private readonly Eco.ModelLayer.Method ecoMethod;
    CodeAttributeDeclaration umlElementAttribute;
    private readonly EcoTaggedValuesToCodeMapping taggedValueMapping;
    readonly EcoUmlAttributePrimitiveMapping isQueryMapping;

    readonly bool isCreate,
      forceId, repair;
    readonly bool isTriggerChanged, isALBodyChanged;
    readonly bool isParametersChanged;
    readonly bool isReturnTypeChanged;

    readonly string returnType;

    readonly MemberAttributes newAttributes;

    private readonly System.Collections.IList parameterMappings = new System.Collections.ArrayList();
    private readonly bool isRename = false;

    /// <summary>
    /// Builds a generic-syntax name from a CodeTypeReference so it can be compared with returnType.
    /// For example, BaseType "System.Collections.Generic.List`1" with one argument "System.String"
    /// gives "System.Collections.Generic.List&lt;System.String&gt;"; nested type arguments are
    /// handled by recursion.
    /// </summary>
    private string GenerateTypeName(CodeTypeReference ctr)
    {
      string typeName = ctr.BaseType;
      if (ctr.TypeArguments.Count > 0)
      {
        // Typically Collections add `[number of type arguments] to their type name. Strip this off.
        typeName = typeName.Substring(0, typeName.IndexOf("`"));
        typeName += "<";
        for (int i = 0; i < ctr.TypeArguments.Count; i++)
        {
          if (i != 0)
            typeName += ",";
          typeName += GenerateTypeName(ctr.TypeArguments[i]);
        }
        typeName += ">";
      }
      return typeName;      
    }

    public EcoMethodToCodeMapping(EcoClassToCodeMapping owner, Eco.ModelLayer.Method ecoMethod, CodeMemberMethod cmm, bool forceId, bool repair)
      : base(owner, ecoMethod)
    {
      this.ecoMethod = ecoMethod;
      this.forceId = forceId;
      this.repair = repair;
      codeMethod = cmm;
      isCreate = codeMethod == null;

      if (ecoMethod.IsAbstract)
        newAttributes |= MemberAttributes.Abstract;
      if (ecoMethod.IsOverride)
        newAttributes |= MemberAttributes.Override;
      // A method is made final (non-virtual) when it is sealed, or when it is none of virtual,
      // abstract, override or static.
      if (ecoMethod.IsSealed || (!ecoMethod.IsVirtual && !ecoMethod.IsAbstract && !ecoMethod.IsOverride && !ecoMethod.IsStatic))
        newAttributes |= MemberAttributes.Final;

      if (ecoMethod.IsStatic)
        newAttributes |= MemberAttributes.Static;

      // At most one access flag is added; any other visibility kind leaves no access flag set.
      if (ecoMethod.Visibility == Eco.ModelLayer.VisibilityKind.Private)
        newAttributes |= MemberAttributes.Private;
      else if (ecoMethod.Visibility == Eco.ModelLayer.VisibilityKind.Protected)
        newAttributes |= MemberAttributes.Family;
      else if (ecoMethod.Visibility == Eco.ModelLayer.VisibilityKind.Public)
        newAttributes |= MemberAttributes.Public;
      else if (ecoMethod.Visibility == Eco.ModelLayer.VisibilityKind.Package)
        newAttributes |= MemberAttributes.Assembly;

      if (ecoMethod.ReturnParameter != null)
      {
        // The return type name is translated for the generator language when the type dictionary
        // has an entry for it; otherwise the model type name is used as is.
        TypeDictionary td = ((Eco.ObjectRepresentation.IObject)ecoMethod.AsIObject()).ServiceProvider.GetEcoService(typeof(TypeDictionary)) as TypeDictionary;
        TypeDictionaryEntry entry = td.GetType(ecoMethod.ReturnParameter.Type.Name);
        string language = classMapping.packageMapping.codeGenerator.Language;
        if (entry != null)
          returnType = entry.GetLanguageName(language);
        else
          returnType = ecoMethod.ReturnParameter.Type.Name;
      }
      else
        returnType = "System.Void";

      if (codeMethod != null)
      {
        isRename = ecoMethod.RuntimeName != codeMethod.Name;
      
        List<CodeAttributeDeclaration> toRemove = new List<CodeAttributeDeclaration>();
        // Keeps the first UmlElement attribute and collects later ones. They are removed after the
        // loop because changing the collection while enumerating it would throw.
        foreach (CodeAttributeDeclaration cad in codeMethod.CustomAttributes)
          if (cad.Name == "UmlElement")
          {
            if (umlElementAttribute != null)
              toRemove.Add(cad);
            else
              umlElementAttribute = cad;
          }
        foreach (CodeAttributeDeclaration cad in toRemove)
          codeMethod.CustomAttributes.Remove(cad);

        // Only checked for an existing method; a new method gets its return type in Perform
        // through isCreate.
        isReturnTypeChanged = GenerateTypeName(codeMethod.ReturnType) != returnType;
      }
      for (int i = 0; i < ecoMethod.Parameter.Count; i++)
      {
        EcoParameterToCodeMapping epcm = new EcoParameterToCodeMapping(this, i);
        parameterMappings.Add(epcm);
        // Any modified parameter forces the body to be regenerated in Perform.
        if (epcm.isModify)
          isParametersChanged = true;
      }
      isQueryMapping = new EcoUmlAttributeBooleanMapping(this, "isQuery", ecoMethod.IsQuery, false);
      taggedValueMapping = new EcoTaggedValuesToCodeMapping(ecoMethod, this, false);
      foreach (EcoTaggedValuesToCodeMapping.TaggedValueMapping tvm in taggedValueMapping.taggedValueMappings)
      {
        // The change flags for the trigger and body tagged values decide in Perform whether the
        // body is regenerated or cleared.
        if (tvm.Tag == EcoTaggedValues.IsTrigger.Tag)
          isTriggerChanged = (tvm.isCreate || tvm.isDelete) || tvm.isModify;
        else
          if (tvm.Tag == EcoTaggedValues.Body.Tag)
            isALBodyChanged = (tvm.isCreate || tvm.isDelete) || tvm.isModify;
      }
    }

    public override void Perform()
    {
      if (isCreate)
      {
        codeMethod = new CodeMemberMethod();
        codeMethod.Name = ecoMethod.RuntimeName;
        umlElementAttribute = new CodeAttributeDeclaration("UmlElement");
        codeMethod.CustomAttributes.Add(umlElementAttribute);
        classMapping.codeClass.Members.Add(codeMethod);
      }

      // The Id is added, not replaced, and only for a new method or when forceId is set.
      if (isCreate || forceId)
        umlElementAttribute.Arguments.Add(new CodeAttributeArgument("Id", new CodePrimitiveExpression(ecoMethod.id)));

      if (codeMethod.Attributes != newAttributes || repair)
        codeMethod.Attributes = newAttributes;

      if (isRename || repair)
        codeMethod.Name = ecoMethod.RuntimeName;

      // Only the exact string "True" marks a trigger.
      bool isTrigger = ecoMethod.GetTaggedValue(EcoTaggedValues.IsTrigger.Tag) == "True";
      string body = ecoMethod.GetTaggedValue(EcoTaggedValues.Body.Tag);
      bool hasBody = body != null && body.Length > 0;
      // The body is rebuilt only when something that affects the generated call has changed, or on
      // repair. The result is "return (T)this.AsIObject().Invoke(\"Name\", new object[] {...})",
      // or the bare call when there is no return parameter.
      if ((isTrigger || hasBody) &&
        (isTriggerChanged || isRename || isParametersChanged || isALBodyChanged || isReturnTypeChanged || repair))
      {
        codeMethod.Statements.Clear();
        CodeExpression asIObject = new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "AsIObject");
        System.Collections.IList list = new System.Collections.ArrayList();
        // Out parameters are left out of the argument array. For example, (a, out b, c) gives new
        // object[] { a, c }.
        foreach (Eco.ModelLayer.Parameter ep in ecoMethod.Parameter)
          if (ep.Kind != ParameterDirectionKind.Out)
            list.Add(ep);
        CodeExpression[] expressions = new CodeExpression[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
          CodeArgumentReferenceExpression expression = new CodeArgumentReferenceExpression(((Eco.ModelLayer.Parameter)list[i]).RuntimeName);
          // For Delphi each argument is wrapped in a cast to object.
          if (classMapping.codeGenerator.Language == Eco.ModelLayer.TypeDictionary.Delphi)
            expressions[i] = new CodeCastExpression(typeof(object), expression);
          else
            expressions[i] = expression;
        }
        CodeExpression arguments = new CodeArrayCreateExpression("object", expressions);
        CodeExpression invoke = new CodeMethodInvokeExpression(asIObject, "Invoke", new CodePrimitiveExpression(ecoMethod.RuntimeName), arguments);
        if (ecoMethod.ReturnParameter != null)
        {
          codeMethod.Statements.Add(new CodeMethodReturnStatement(new CodeCastExpression(returnType, invoke)));
        }
        else
          codeMethod.Statements.Add(invoke);
      }
      // When the trigger or body tag changed and the method now has neither, the generated body is
      // removed.
      if ((isTriggerChanged || isALBodyChanged) && !(isTrigger || hasBody))
      {
        codeMethod.Statements.Clear();
      }

      // Pads with placeholder declarations or trims from the end, so the declaration count matches
      // the model before the index-based parameter mappings run.
      while (ecoMethod.Parameter.Count > codeMethod.Parameters.Count)
        codeMethod.Parameters.Add(new CodeParameterDeclarationExpression("int", "dummy"));
      while (ecoMethod.Parameter.Count < codeMethod.Parameters.Count)
        codeMethod.Parameters.RemoveAt(codeMethod.Parameters.Count - 1);
      foreach (EcoParameterToCodeMapping pm in parameterMappings)
        pm.Perform();
      if (isReturnTypeChanged || isCreate || repair)
      {
        // Type arguments are cleared because returnType already carries them in generic syntax
        // inside the base type string.
        codeMethod.ReturnType.TypeArguments.Clear();
        codeMethod.ReturnType.BaseType = returnType;
      }
      isQueryMapping.Perform();
      taggedValueMapping.Perform();
    }

  }
}
