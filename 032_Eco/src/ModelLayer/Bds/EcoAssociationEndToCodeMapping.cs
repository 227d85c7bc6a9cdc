/*
 * Keeps one navigable UML association end in step with the CodeDOM property that represents it in
 * a generated class. The constructor compares the model end with any existing property and records
 * what differs, including creation, rename, type change, accessor shape and visibility. It also
 * finds related members by name in the owning class mapping. Perform then applies only the edits
 * those flags call for, covering the main property, an optional underscore-prefixed internal
 * property, the UmlElement attribute, the loopback index field and a derive method. Last, Perform
 * runs the child mappings for association, multiplicity, aggregation and tagged values.
 */
using System;
using System.Collections;
using System.CodeDom;
using Eco.UmlRt;
using Eco.ModelLayer;

namespace Eco.ModelLayer.Bds
{
  /// <summary>
  /// The child mappings are built with this object and reach the property's custom attributes
  /// through the IEcoModelElementToCodeMapping members.
  /// </summary>
  public class EcoAssociationEndToCodeMapping : EcoLoopbackedFeatureToCodeMapping, IEcoModelElementToCodeMapping
  {
    internal AssociationEnd ecoAssociationEnd;
    /// <summary>
    /// Null at construction when the class has no property for this end, which makes isCreate true;
    /// Perform then creates it.
    /// </summary>
    internal CodeMemberProperty mainCodeProperty;
    /// <summary>
    /// Existing "_"-prefixed property that holds the raw member access when the main property's
    /// getter must carry user code; it is found by name in the owner's member table.
    /// </summary>
    private CodeMemberProperty internalProperty;
    private CodeAttributeDeclaration umlElementAttribute;
    /// <summary>
    /// Field in the owner's loopback index struct; the UmlElement attribute's Index argument refers
    /// to it.
    /// </summary>
    private CodeMemberField loopbackIndexField;
    /// <summary>
    /// Existing derivation method, found under one of three keys; Perform keeps, renames or removes
    /// it.
    /// </summary>
    private CodeMemberMethod deriveAndSubscribeMethod;
    private readonly bool isCreate;
    private readonly bool isRename = false;
    private readonly bool isDerived;
    private readonly bool isReverseDerived;
    private readonly bool isTypeChanged;
    internal readonly bool isSettable = false;
    private bool forceId;
    private readonly bool repair;
    /// <summary>
    /// Set when the existing accessors no longer match the model, either because a setter is
    /// present or absent against isSettable, or because an internal property is present or absent
    /// against the need for one.
    /// </summary>
    private readonly bool hasGetterSetterChanged;
    private readonly bool useDelphiCrossUnitTyping = false;
    /// <summary>
    /// True outside C# when the association's namespace differs from the other end's participant
    /// namespace; it is handed to the association attribute mapping.
    /// </summary>
    internal readonly bool useDelphiCrossUnitAssociation = false;
    private readonly MemberAttributes expectedMemberAttributes;
    /// <summary>
    /// True when the end has user code or is derived but settable; the main property then delegates
    /// to the internal one.
    /// </summary>
    internal readonly bool hasInternalProperty;

    private CodeGenerator codeGenerator;

    private EcoUmlAttributeMapping multiplicityAttributeMapping;
    private EcoUmlAttributeMapping aggregationAttributeMapping;
    private EcoTaggedValuesToCodeMapping taggedValueMapping;
    private readonly EcoAssociationUmlAttributeMapping associationUmlAttributeMapping;

    public override bool IsSettable
    {
      get { return isSettable; }
    }

    /// <summary>
    /// Order matters here: ecoAssociationEnd must be set before IsMulti is read for isSettable, and
    /// the cross-unit flags must be set before EffectiveTypeOfOtherEnd is compared with the
    /// existing type.
    /// </summary>
    public EcoAssociationEndToCodeMapping(EcoClassToCodeMapping owner, AssociationEnd ecoAssociationEnd, CodeMemberProperty cmp, bool forceId, CodeGenerator codeGenerator, bool repair)
    {
      classMapping = owner;
      this.forceId = forceId;
      this.ecoAssociationEnd = ecoAssociationEnd;
      this.codeGenerator = codeGenerator;
      mainCodeProperty = cmp;
      isCreate = mainCodeProperty == null;
      isDerived = UmlTaggedValues.AsBool(ecoAssociationEnd.Association.GetTaggedValue(UmlTaggedValues.Derived.Tag));
      isReverseDerived = UmlTaggedValues.AsBool(ecoAssociationEnd.Association.GetTaggedValue(EcoTaggedValues.DerivedSettable.Tag));
      hasInternalProperty = ecoAssociationEnd.HasUserCode || isReverseDerived;
      // A 0..1 non-derived end is settable, a derived end is settable only with the
      // DerivedSettable tag, and a multi-valued end never is.
      isSettable = !IsMulti && (!isDerived || isReverseDerived);
      if (mainCodeProperty != null)
      {
        isRename = (ecoAssociationEnd.RuntimeName != mainCodeProperty.Name);
        // The member tables are keyed by name, so these lookups find members only under the
        // property's current, possibly outdated, name.
        internalProperty = classMapping.codeMembers["_" + mainCodeProperty.Name] as CodeMemberProperty;
        loopbackIndexField = classMapping.loopbackIndicesMembers[getLoopbackIndexFieldName(mainCodeProperty.Name)] as CodeMemberField;
        if (isSettable != (mainCodeProperty.SetStatements.Count != 0))
          hasGetterSetterChanged = true;
        if ((ecoAssociationEnd.HasUserCode || isReverseDerived) != (internalProperty != null))
          hasGetterSetterChanged = true;
        foreach (CodeAttributeDeclaration attrDecl in mainCodeProperty.CustomAttributes)
          if (attrDecl.Name == "UmlElement")
            umlElementAttribute = attrDecl;

        // In Delphi a renamed package of the participant counts as a type change, so Perform
        // reapplies the type.
        if (codeGenerator.Language == TypeDictionary.Delphi && codeGenerator.GetEnsuredPackageMapping(ecoAssociationEnd.Participant.Package_).isRename)
          isTypeChanged = true;

        // The keys join the method name with its parameter type names, first short and then fully
        // qualified; the last fallback is a "Derive" method with no parameter suffix.
        deriveAndSubscribeMethod = (CodeMemberMethod)classMapping.codeMembers[mainCodeProperty.Name + "DeriveAndSubscribe,ISubscriber,ISubscriber"];
        if (deriveAndSubscribeMethod == null)
          deriveAndSubscribeMethod = (CodeMemberMethod)classMapping.codeMembers[mainCodeProperty.Name + "DeriveAndSubscribe,Eco.Subscription.ISubscriber,Eco.Subscription.ISubscriber"];
        if (deriveAndSubscribeMethod == null)
          deriveAndSubscribeMethod = (CodeMemberMethod)classMapping.codeMembers[mainCodeProperty.Name + "Derive"];
      }
      // C# never uses cross-unit typing; other languages use it when the two participants map to
      // different namespaces.
      if (codeGenerator.Language == TypeDictionary.CSharp)
        useDelphiCrossUnitTyping = false;
      else
      {
        string nsOtherEnd = codeGenerator.NamespaceForUses(ecoAssociationEnd.OtherEnd.Participant);
        string nsThisEnd = codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant);
        useDelphiCrossUnitTyping = nsOtherEnd != nsThisEnd;
        useDelphiCrossUnitAssociation = nsOtherEnd != codeGenerator.NamespaceForUses(ecoAssociationEnd.Association);
      }
      if (mainCodeProperty != null && !TypesEqual(mainCodeProperty.Type, EffectiveTypeOfOtherEnd))
        isTypeChanged = true;

      // Final is always set and the visibility adds the access flag; a visibility other than these
      // four leaves Final alone.
      expectedMemberAttributes = MemberAttributes.Final;
      if (ecoAssociationEnd.Visibility == VisibilityKind.PUBLIC)
        expectedMemberAttributes |= MemberAttributes.Public;
      else if (ecoAssociationEnd.Visibility == VisibilityKind.PACKAGE)
        expectedMemberAttributes |= MemberAttributes.Assembly;
      else if (ecoAssociationEnd.Visibility == VisibilityKind.PROTECTED)
        expectedMemberAttributes |= MemberAttributes.Family;
      else if (ecoAssociationEnd.Visibility == VisibilityKind.PRIVATE)
        expectedMemberAttributes |= MemberAttributes.Private;

      multiplicityAttributeMapping = new EcoUmlAttributeStringMapping(this, "multiplicity", ecoAssociationEnd.Multiplicity, "");
      aggregationAttributeMapping = new EcoUmlAttributeEnumMapping(this, "aggregation", "AggregationKind", ecoAssociationEnd.Aggregation.ToString(), AggregationKind.None.ToString());
      associationUmlAttributeMapping = new EcoAssociationUmlAttributeMapping(this, ecoAssociationEnd.Association, ecoAssociationEnd.Association.AssociationEnd.IndexOf(ecoAssociationEnd), true, repair, useDelphiCrossUnitAssociation);
      taggedValueMapping = new EcoTaggedValuesToCodeMapping(ecoAssociationEnd, this, false);
      // The stored flag also turns on when the owning class's content was renamed, but the
      // association mapping above received only the constructor argument.
      this.repair = repair || classMapping.eco_ContentRenamed;
    }

    CodeAttributeDeclarationCollection IEcoModelElementToCodeMapping.CustomAttributes
    {
      // Null until Perform has created the property.
      get { return mainCodeProperty != null ? mainCodeProperty.CustomAttributes : null; }
    }

    ITaggedValue[] IEcoModelElementToCodeMapping.ImplicitTaggedValues
    {
      get { return new ITaggedValue[0]; }
    }

    public override bool NeedsReindex
    {
      get
      {
        // A type change, unlike a plain repair, also asks for reindexing.
        return (isCreate || isRename) || isTypeChanged;
      }
    }

    internal override string NewName()
    {
      return ecoAssociationEnd.RuntimeName;
    }

    public bool IsMulti
    {
      get
      {
        // The multiplicity string is parsed, and anything not reported as single counts as
        // multi-valued.
        return !(Eco.UmlRt.Impl.MultiplicityImpl.GetMultiplicity(ecoAssociationEnd.Multiplicity).IsSingle);
      }
    }

    internal CodeTypeReference EffectiveTypeOfOtherEnd
    {
      get
      {
        // With no participant, the property falls back to System.Object.
        if (ecoAssociationEnd.Participant == null)
          return new CodeTypeReference("System.Object");
        if (useDelphiCrossUnitTyping)
        {
          // When both ends are navigable across units, the property stays untyped (IList or
          // System.Object) rather than naming the other unit's class.
          if (ecoAssociationEnd.OtherEnd.IsNavigable)
          {
            if (IsMulti)
              return new CodeTypeReference("IList");
            else
              return new CodeTypeReference("System.Object");
          }
          else
          {
            if (IsMulti)
              return MakeGeneric("IList", codeGenerator.NamespaceForQualifying(ecoAssociationEnd.Participant) + "." + ecoAssociationEnd.Participant.RuntimeName);
            else
              return new CodeTypeReference(codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant) + "." + ecoAssociationEnd.Participant.RuntimeName);
          }
        }
        else
        {
          // Example: a C# end to class Customer yields Customer when single and a generic IList
          // over Customer when multi.
          if (IsMulti)
            return MakeGeneric("IList", ecoAssociationEnd.Participant.RuntimeName);
          else
            return new CodeTypeReference(ecoAssociationEnd.Participant.RuntimeName);
        }
      }
    }

    internal CodeTypeReference EffectiveListAdapterType
    {
      get
      {
        // This untyped adapter is paired with the untyped IList chosen for a navigable other end
        // across units.
        if (useDelphiCrossUnitTyping && ecoAssociationEnd.OtherEnd.IsNavigable)
        {
          return new CodeTypeReference("ObjectListAdapter");
        }
        else
        {
          if (codeGenerator.Language == TypeDictionary.Delphi)
            return MakeGeneric("ObjectListAdapter", codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant) + "." + ecoAssociationEnd.Participant.RuntimeName);
          else
            return MakeGeneric("ObjectListAdapter", ecoAssociationEnd.Participant.RuntimeName);
        }
      }
    }

    /// <summary>
    /// Same as EffectiveTypeOfOtherEnd, except that a single end in Delphi is always
    /// namespace-qualified and the cross-unit generic list uses NamespaceForUses.
    /// </summary>
    internal CodeTypeReference EffectiveCastTypeOfOtherEnd
    {
      get
      {
        if (ecoAssociationEnd.Participant == null)
          return new CodeTypeReference("System.Object");
        if (useDelphiCrossUnitTyping)
        {
          if (ecoAssociationEnd.OtherEnd.IsNavigable)
          {
            if (IsMulti)
              return new CodeTypeReference("IList");
            else
              return new CodeTypeReference("System.Object");
          }
          else
          {
            if (IsMulti)
              return MakeGeneric("IList", codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant) + "." + ecoAssociationEnd.Participant.RuntimeName);
            else
              return new CodeTypeReference(codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant) + "." + ecoAssociationEnd.Participant.RuntimeName);
          }
        }
        else
        {
          if (IsMulti)
            return MakeGeneric("IList", ecoAssociationEnd.Participant.RuntimeName);
          else
          {
            if (codeGenerator.Language == TypeDictionary.Delphi)
              return new CodeTypeReference(codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant) + "." + ecoAssociationEnd.Participant.RuntimeName);
            else
              return new CodeTypeReference(ecoAssociationEnd.Participant.RuntimeName);
          }
        }
      }
    }

    /// <summary>
    /// Returns the type name of the "_" internal property; for multi-valued ends it is always the
    /// non-generic IList, because the main property does the adapting.
    /// </summary>
    internal string EffectiveInternalTypeOfOtherEnd
    {
      get
      {
        if (ecoAssociationEnd.Participant == null)
          return "System.Object";

        if (useDelphiCrossUnitTyping)
        {
          if (IsMulti)
            return "IList";
          else if (ecoAssociationEnd.OtherEnd.IsNavigable)
            return "System.Object";
          else
            return codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant) + "." + ecoAssociationEnd.Participant.RuntimeName;
        }
        else
        {
          if (IsMulti)
            return "IList";
          else
            return ecoAssociationEnd.Participant.RuntimeName;
        }
      }
    }

    /// <summary>
    /// Type name used in the cast around the raw member access; multi-valued ends are always cast
    /// to IList before any adapter wraps them.
    /// </summary>
    internal string EffectiveInternalCastTypeOfOtherEnd
    {
      get
      {
        if (ecoAssociationEnd.Participant == null)
          return "System.Object";

        if (useDelphiCrossUnitTyping && ecoAssociationEnd.OtherEnd.IsNavigable)
        {
          if (IsMulti)
            return "IList";
          else
            return "System.Object";
        }
        else
        {
          if (IsMulti)
            return "IList";
          else
          {
            if (codeGenerator.Language == TypeDictionary.Delphi)
              return codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant) + "." + ecoAssociationEnd.Participant.RuntimeName;
            else
              return ecoAssociationEnd.Participant.RuntimeName;
          }
        }
      }
    }

    /// <summary>
    /// Uses only the flags computed in the constructor, so the constructor must see the code state
    /// that Perform will edit.
    /// </summary>
    public override void Perform()
    {
      // When the whole class is reindexed or the property is new, the old UmlElement attribute is
      // dropped and its Id is rewritten.
      bool repairWholeClass = classMapping.isReindex || isCreate;
      CodeAttributeDeclaration oldUmlElementAttribute = umlElementAttribute;
      CodeTypeMember oldInternalProperty = internalProperty;
      if (repairWholeClass)
      {
        umlElementAttribute = null;
        forceId = true;
      }

      CodeMemberProperty oldCodeProperty = mainCodeProperty;
      if (isCreate)
      {
        mainCodeProperty = new CodeMemberProperty();
        mainCodeProperty.Attributes = expectedMemberAttributes;
        // oldCodeProperty is null here, so the new property is simply added to the class.
        codeGenerator.AddReplaceMember(classMapping.codeClass.Members, oldCodeProperty, mainCodeProperty);
      }
      if (mainCodeProperty.Attributes != expectedMemberAttributes)
        mainCodeProperty.Attributes = expectedMemberAttributes;

      if (isCreate || (isTypeChanged || repair))
      {
        mainCodeProperty.Type = EffectiveTypeOfOtherEnd;
        // The using or uses clause for the participant's namespace is always ensured in C#, and in
        // Delphi only for a one-way navigable end across units.
        if ((ecoAssociationEnd.IsNavigable && !ecoAssociationEnd.OtherEnd.IsNavigable && useDelphiCrossUnitTyping) || codeGenerator.Language == TypeDictionary.CSharp)
          codeGenerator.EnsureUses(classMapping.containingNamespace, codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant));
      }
      if (isCreate || isRename || repair)
      {
        mainCodeProperty.Name = ecoAssociationEnd.RuntimeName;
        if (classMapping.codeGenerator.Language == TypeDictionary.Delphi)
        {
          // In Delphi, the stored accessor method names are reset together with the rename.
          mainCodeProperty.UserData["GetMethodName"] = null;
          mainCodeProperty.UserData["SetMethodName"] = null;
        }
      }

      if (internalProperty != null && (isRename || isCreate || repair))
      {
        internalProperty.Name = '_' + ecoAssociationEnd.RuntimeName;
        if (classMapping.codeGenerator.Language == TypeDictionary.Delphi)
        {
          internalProperty.UserData["GetMethodName"] = null;
          internalProperty.UserData["SetMethodName"] = null;
        }
      }

      if ((isCreate || forceId || umlElementAttribute == null) || (isRename || repair))
      {
        umlElementAttribute = new CodeAttributeDeclaration("UmlElement");
        umlElementAttribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression("AssociationEnd")));
        // Index points at the loopback field, so the attribute is rebuilt whenever the name it
        // refers to may have changed.
        umlElementAttribute.Arguments.Add(new CodeAttributeArgument("Index", CreateLoopBackIndexReference()));
        CodeGenerator.AddReplaceCustomAttribute(mainCodeProperty.CustomAttributes, oldUmlElementAttribute, umlElementAttribute);
      }
      // The Id argument is replaced if present, otherwise added.
      if ((isCreate || forceId) || repair)
        CodeMappingSupport.AddReplaceAttributeArgument(umlElementAttribute.Arguments, new CodeAttributeArgument("Id", new CodePrimitiveExpression(ecoAssociationEnd.id)));

      // The loopback field is also rebuilt when it is missing or the class's inheritance changed.
      if (isCreate || isRename || repairWholeClass || loopbackIndexField == null || classMapping.inheritenceChanged || repair)
      {
        CodeMemberField oldLoopbackIndexField = loopbackIndexField;
        loopbackIndexField = CreateLoopbackIndexField();
        classMapping.codeGenerator.AddReplaceMember(classMapping.loopbackIndicesStruct.Members, oldLoopbackIndexField, loopbackIndexField);
      }

      if (hasInternalProperty && (internalProperty == null || repair))
      {
        internalProperty = new CodeMemberProperty();
        // The internal property is always protected and final, whatever the end's visibility.
        internalProperty.Attributes = MemberAttributes.Family | MemberAttributes.Final;
        internalProperty.Name = '_' + ecoAssociationEnd.RuntimeName;
        internalProperty.Type = new CodeTypeReference(EffectiveInternalTypeOfOtherEnd);
        classMapping.InsertReplaceInternalProperty(oldInternalProperty, internalProperty);
      }

      // With an internal property, the internal property does the raw access and the main property
      // holds the user-code getter; without one, the main property does the raw access itself.
      CodeMemberProperty propertyWithGetterSetter;
      CodeMemberProperty propertyWithUserCode;
      if (hasInternalProperty)
      {
        propertyWithGetterSetter = internalProperty;
        propertyWithUserCode = mainCodeProperty;
      }
      else
      {
        propertyWithGetterSetter = mainCodeProperty;
        propertyWithUserCode = null;
      }

      if (propertyWithUserCode != null && (isCreate || hasGetterSetterChanged || isTypeChanged))
      {
        propertyWithUserCode.GetStatements.Clear();

        CodePropertyReferenceExpression internalPropertyReference = new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "_" + ecoAssociationEnd.RuntimeName);
        CodeCommentStatement lookForUserCodeComment = new CodeCommentStatement(ModelLayerStringRes.sUserCodeHere);
        if (IsMulti)
        {
          // Example: a multi-valued end to Order with user code gets "return new
          // ObjectListAdapter<Order>(this._Orders)" after the marker comment, and HasSet is not
          // touched.
          CodeTypeReference adaptedListType = EffectiveListAdapterType;
          CodeMethodReturnStatement crs = new CodeMethodReturnStatement(new CodeObjectCreateExpression(
            adaptedListType, internalPropertyReference));

          propertyWithUserCode.GetStatements.Add(lookForUserCodeComment);
          propertyWithUserCode.GetStatements.Add(crs);
        }
        else
        {
          propertyWithUserCode.GetStatements.Add(lookForUserCodeComment);
          propertyWithUserCode.GetStatements.Add(new CodeMethodReturnStatement(internalPropertyReference));

          // Single-valued ends get a setter only when settable, and it just forwards the value to
          // the internal property.
          propertyWithUserCode.HasSet = isSettable;
          propertyWithUserCode.SetStatements.Clear();
          if (isSettable)
          {
            propertyWithUserCode.SetStatements.Add(new CodeAssignStatement(internalPropertyReference, new CodePropertySetValueReferenceExpression()));
          }
        }
      }

      if (isCreate || (isTypeChanged || (hasGetterSetterChanged || (isRename || repair))))
      {
        propertyWithGetterSetter.GetStatements.Clear();
        // Example: a multi-valued C# end to Order without an internal property gets the getter
        // "return new ObjectListAdapter<Order>((IList)<get access>)"; with an internal property,
        // that property returns the bare IList cast.
        CodeExpression rightHandExpression = new CodeCastExpression(
          new CodeTypeReference(EffectiveInternalCastTypeOfOtherEnd), MemberAccess("get"));
        if (IsMulti && !hasInternalProperty)
        {
          CodeTypeReference adaptedListType = EffectiveListAdapterType;
          rightHandExpression = new CodeObjectCreateExpression(adaptedListType, rightHandExpression);
        }
        propertyWithGetterSetter.GetStatements.Add(new CodeMethodReturnStatement(rightHandExpression));

        propertyWithGetterSetter.SetStatements.Clear();
        propertyWithGetterSetter.HasSet = isSettable;
        if (isSettable)
          propertyWithGetterSetter.SetStatements.Add(MemberAccess("set"));
      }

      // A derived end with no DerivationOCL needs a hand-written method; with OCL, or when the end
      // is not derived, any existing method is removed.
      if (isDerived && ecoAssociationEnd.GetTaggedValue(EcoTaggedValues.DerivationOCL.Tag).Length == 0)
      {
        if (deriveAndSubscribeMethod == null)
        {
          deriveAndSubscribeMethod = new CodeMemberMethod();
          deriveAndSubscribeMethod.Name = ecoAssociationEnd.RuntimeName + "DeriveAndSubscribe";
          deriveAndSubscribeMethod.Parameters.Add(new CodeParameterDeclarationExpression("Eco.Subscription.ISubscriber", "reevaluateSubscriber"));
          deriveAndSubscribeMethod.Parameters.Add(new CodeParameterDeclarationExpression("Eco.Subscription.ISubscriber", "resubscribeSubscriber"));
          deriveAndSubscribeMethod.ReturnType = new CodeTypeReference(typeof(object));
          deriveAndSubscribeMethod.Attributes = MemberAttributes.Public;
          classMapping.codeClass.Members.Add(deriveAndSubscribeMethod);
        }
      }
      else
      {
        if (deriveAndSubscribeMethod != null)
        {
          classMapping.codeClass.Members.Remove(deriveAndSubscribeMethod);
          deriveAndSubscribeMethod = null;
        }
      }
      // A renamed method keeps the form it was found in, either the two-subscriber
      // DeriveAndSubscribe or the older Derive.
      if (isRename && deriveAndSubscribeMethod != null)
      {
        if (deriveAndSubscribeMethod.Name.EndsWith("DeriveAndSubscribe"))
          deriveAndSubscribeMethod.Name = ecoAssociationEnd.RuntimeName + "DeriveAndSubscribe";
        else
          deriveAndSubscribeMethod.Name = ecoAssociationEnd.RuntimeName + "Derive";
      }

      // This removes an internal property left from an earlier model state that no longer needs
      // one.
      if (!hasInternalProperty && internalProperty != null)
      {
        classMapping.codeClass.Members.Remove(internalProperty);
      }

      // The child mappings run last, so they act on the property and attribute in their final
      // form.
      associationUmlAttributeMapping.Perform();
      multiplicityAttributeMapping.Perform();
      aggregationAttributeMapping.Perform();
      taggedValueMapping.Perform();
    }
  }
}
