/*
 * Keeps a CodeDOM class declaration in step with a model association. The constructor first looks
 * the class up in the package mapping by the association's id. If that fails, it looks the class
 * up by runtime name and marks the Id for rewriting. It then records whether the class must be
 * created or renamed, and indexes the class's members by the Id argument of their UmlElement
 * attribute. Perform applies these decisions: it creates or renames the class, writes the Id, runs
 * the tagged-value and non-navigable end mappings built in the constructor, and removes indexed
 * members that no non-navigable end claimed.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;

namespace Eco.ModelLayer.Bds
{
  public class EcoAssociationToCodeMapping : EcoCodeMapping, IEcoModelElementToCodeMapping
  {
    Eco.ModelLayer.Association ecoAssociation;
    EcoPackageToCodeMapping packageMapping;
    CodeGenerator codeGenerator;
    internal CodeTypeDeclaration codeClass;
    CodeAttributeDeclaration umlElementAttribute;
    bool forceId;
    bool repair;

    bool isCreate;
    readonly bool isRename;

    /// <summary>
    /// Maps the string form of each member's UmlElement Id argument to that member; it stays empty
    /// when no class was found.
    /// </summary>
    readonly System.Collections.Hashtable codeMembersWithId = new System.Collections.Hashtable();
    /// <summary>
    /// Starts as a copy of codeMembersWithId; the ids of non-navigable ends are taken out, and
    /// Perform removes whatever is left from the class.
    /// </summary>
    readonly System.Collections.Hashtable codeMembersToDelete;
    System.Collections.IList nonnaviableAssociationEndMappings
      = new System.Collections.ArrayList(); // EcoNonnavigableAssociationEndMapping
    EcoTaggedValuesToCodeMapping taggedValueMapping;

    public System.CodeDom.CodeAttributeDeclarationCollection CustomAttributes
    {
      // Null while no class exists, that is, on creation until Perform has built it.
      get
      {
        if (codeClass != null)
          return codeClass.CustomAttributes;
        else
          return null;
      }
    }
    public Eco.UmlRt.ITaggedValue[] ImplicitTaggedValues
    {
      get { return new Eco.UmlRt.ITaggedValue[0]; }
    }

    public EcoAssociationToCodeMapping(Eco.ModelLayer.Association assoc, EcoPackageToCodeMapping packageMapping, CodeGenerator cg, bool repair)
    {
      this.ecoAssociation = assoc;
      this.packageMapping = packageMapping;
      this.codeGenerator = cg;
      // The lookup by id comes first; the lookup by runtime name is only a fallback.
      codeClass = packageMapping.codeMembersWithId[ecoAssociation.id] as CodeTypeDeclaration;
      if (codeClass == null)
      { // Forced replace
        codeClass = packageMapping.umlCodeMembersWithoutId[ecoAssociation.RuntimeName] as CodeTypeDeclaration;
        // Set even when the name lookup also fails, so a new class has both isCreate and forceId
        // true.
        forceId = true;
      }
      isCreate = codeClass == null;

      if (codeClass != null)
      {
        foreach (CodeAttributeDeclaration a in codeClass.CustomAttributes)
          if (a.Name == "UmlElement")
            umlElementAttribute = a;
        // Only computed for an existing class; a new class is already named from RuntimeName.
        isRename = ecoAssociation.RuntimeName != codeClass.Name;

        #region Find all the types that have an Id
        foreach (CodeTypeMember member in codeClass.Members)
        {
          foreach (CodeAttributeDeclaration a in member.CustomAttributes)
            if (a.Name.Equals("UmlElement"))
              foreach (CodeAttributeArgument arg in a.Arguments)
                if (arg.Name.Equals("Id"))
                  codeMembersWithId[CodeGenerator.MakeStringFromExpression(arg.Value)] = member;
        }
        #endregion
      }
      // Cloned only after indexing, so it holds every member that carries an Id.
      codeMembersToDelete = (System.Collections.Hashtable)codeMembersWithId.Clone();
      foreach (AssociationEnd ae in ecoAssociation.AssociationEnd)
        if (!ae.IsNavigable)
        {
          // Null when no member carries this end's id; the end mapping then receives null.
          CodeTypeDeclaration end = codeMembersWithId[ae.id] as CodeTypeDeclaration;
          nonnaviableAssociationEndMappings.Add(new EcoNonnavigableAssociationEndMapping(this, end, ae, false, repair));
          if (codeMembersToDelete.Contains(ae.id))
            codeMembersToDelete.Remove(ae.id);
        }
      taggedValueMapping = new EcoTaggedValuesToCodeMapping(ecoAssociation, this, repair);
      // Assigned after the sub-mappings are built; they receive the constructor argument directly.
      this.repair = repair;
    }

    public override void Perform()
    {
      #region Create codeClass if needed
      if (codeClass == null)
      {
        codeClass = new CodeTypeDeclaration(ecoAssociation.RuntimeName);
        umlElementAttribute = new CodeAttributeDeclaration("UmlElement");
        umlElementAttribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression("Association")));
        codeClass.CustomAttributes.Add(umlElementAttribute);
        // The new class is added as a nested member of the package's class.
        packageMapping.codeClass.Members.Add(codeClass);
      }
      #endregion Create codeClass if needed
      if (isRename)
        codeClass.Name = ecoAssociation.RuntimeName;
      // The Id argument goes through AddReplaceAttributeArgument only for a new class, a class
      // found by name only, or on repair.
      if(isCreate || forceId || repair)
      {
        CodeMappingSupport.AddReplaceAttributeArgument(
          umlElementAttribute.Arguments,
          new CodeAttributeArgument("Id", new CodePrimitiveExpression(ecoAssociation.id)));
      }
      taggedValueMapping.Perform();
      foreach (EcoNonnavigableAssociationEndMapping ac in nonnaviableAssociationEndMappings)
        ac.Perform();
      // Runs last, after the end mappings, so only members that no non-navigable end claimed are
      // removed.
      foreach (CodeTypeMember member in codeMembersToDelete.Values)
        codeClass.Members.Remove(member);
    }

  }
}
