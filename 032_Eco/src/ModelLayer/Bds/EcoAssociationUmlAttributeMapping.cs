/*
 * Keeps a UmlMetaAttribute("association", type[, Index]) declaration on an element's code in step
 * with a model association. The constructor finds the existing attribute whose first argument
 * reads "association"; if several match, the last one wins. It also decides whether the type in
 * the attribute's second argument differs from the association's current type name. Perform
 * rebuilds the attribute when it is absent, changed or under repair. It removes the attribute when
 * the element no longer has an association.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
  public class EcoAssociationUmlAttributeMapping
  {
    private IEcoModelElementToCodeMapping modelElementMapping;
    private CodeAttributeDeclaration associationAttribute;

    private readonly bool isAssociationNameChange;
    private readonly Association ecoAssociation;
    private readonly bool useIndex;
    private readonly int index;
    private readonly bool repair;
    private readonly bool useDelphiCrossUnitAssociation;

    public EcoAssociationUmlAttributeMapping(IEcoModelElementToCodeMapping elemMapping, Association value, int index, bool useIndex, bool repair, bool useDelphiCrossUnitAssociation)
    {
      modelElementMapping = elemMapping;
      ecoAssociation = value;
      this.index = index;
      this.useIndex = useIndex;
      this.repair = repair;
      this.useDelphiCrossUnitAssociation = useDelphiCrossUnitAssociation;
      // CustomAttributes can be null, for example when the element's code does not exist yet; in
      // that case nothing is found.
      if (modelElementMapping.CustomAttributes != null)
        foreach (CodeAttributeDeclaration a in modelElementMapping.CustomAttributes)
          if (a.Name == "UmlMetaAttribute" && a.Arguments.Count > 0
                && CodeGenerator.MakeStringFromExpression(a.Arguments[0].Value) == "association")
            associationAttribute = a;
      if(associationAttribute != null && ecoAssociation != null)
      {
        // A second argument that is not a typeof expression counts as a change. This covers a
        // missing argument and the string form used for Delphi cross-unit associations, so Perform
        // then rebuilds the attribute.
        if(associationAttribute.Arguments.Count > 1 
          && associationAttribute.Arguments[1].Value is CodeTypeOfExpression)
        {
          isAssociationNameChange =
            CodeGenerator.AssociationTypeName(ecoAssociation)
            != ((CodeTypeOfExpression)associationAttribute.Arguments[1].Value).Type.BaseType;
        }
        else
          isAssociationNameChange = true;
      }
    }

    public void Perform()
    {
      // The attribute found at construction may no longer be in the collection; dropping the
      // reference makes Perform treat it as absent.
      if (associationAttribute != null
        && !modelElementMapping.CustomAttributes.Contains(associationAttribute))
        associationAttribute = null;
      if (ecoAssociation != null && (associationAttribute == null || isAssociationNameChange || repair))
      {
        string aName = CodeGenerator.AssociationTypeName(ecoAssociation);
        CodeExpression associationType;
        // For Delphi cross-unit associations the type is written as a string literal instead of
        // typeof(...).
        if (useDelphiCrossUnitAssociation)
          associationType = new CodePrimitiveExpression(aName);
        else
          associationType = new CodeTypeOfExpression(new CodeTypeReference(aName));
        // Keeps the old declaration, possibly null, so AddReplaceCustomAttribute receives both the
        // old and the new one.
        CodeAttributeDeclaration preAttr = associationAttribute;
        associationAttribute = new CodeAttributeDeclaration("UmlMetaAttribute");
        associationAttribute.Arguments.Add(
          new CodeAttributeArgument(
            new CodePrimitiveExpression("association")));
        associationAttribute.Arguments.Add(
          new CodeAttributeArgument(associationType));
        // The named Index argument is added only when useIndex is set.
        if(useIndex)
          associationAttribute.Arguments.Add(
            new CodeAttributeArgument("Index",
              new CodePrimitiveExpression(index)));
        CodeGenerator.AddReplaceCustomAttribute(modelElementMapping.CustomAttributes, preAttr, associationAttribute);
      }
      else if(ecoAssociation == null && associationAttribute != null)
      { // This happens if an association is replaced by the user
        // this is common when associations and attributes are interchange-able
        modelElementMapping.CustomAttributes.Remove(associationAttribute);
      }
    }
  }
}
