/*
 * Keeps an association end that cannot be navigated from its class in step with a nested CodeDOM
 * type of the same name inside the association's generated class. The constructor records whether
 * that nested type exists and picks out its UmlElement attribute. Perform creates the type and
 * attribute when missing, writes the model Id, and then runs the multiplicity, aggregation,
 * association and tagged-value child mappings against this object.
 */
using System;
using System.CodeDom;
using Eco.ModelLayer;
using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
  public class EcoNonnavigableAssociationEndMapping : IEcoModelElementToCodeMapping
  {
    private EcoAssociationToCodeMapping associationMapping;
    private AssociationEnd ecoAssociationEnd;

    private CodeTypeDeclaration codeAssociationEnd;
    private CodeAttributeDeclaration umlElementAttribute;

    private EcoUmlAttributeMapping multiplicityAttributeMapping;
    private EcoUmlAttributeMapping aggregationAttributeMapping;
    private readonly EcoAssociationUmlAttributeMapping associationUmlAttributeMapping;
    private EcoTaggedValuesToCodeMapping taggedValueMapping;

    private bool isCreate;
    private bool forceId;
    private bool repair;

    public EcoNonnavigableAssociationEndMapping(EcoAssociationToCodeMapping associationMapping, CodeTypeDeclaration ctd,
      AssociationEnd assocEnd, bool forceId, bool repair)
    {
      this.associationMapping = associationMapping;
      this.codeAssociationEnd = ctd;
      this.ecoAssociationEnd = assocEnd;
      this.forceId = forceId;
      // A null type declaration means Perform must create it; a rename of an existing one is not
      // detected here.
      isCreate = codeAssociationEnd == null;
      if (codeAssociationEnd != null)
        foreach (CodeAttributeDeclaration attrDecl in codeAssociationEnd.CustomAttributes)
          if (attrDecl.Name == "UmlElement")
            umlElementAttribute = attrDecl;

      multiplicityAttributeMapping = new EcoUmlAttributeStringMapping(this, "multiplicity", ecoAssociationEnd.Multiplicity, "");
      aggregationAttributeMapping = new EcoUmlAttributeEnumMapping(this, "aggregation", "AggregationKind", ecoAssociationEnd.Aggregation.ToString(), AggregationKind.None.ToString());

      associationUmlAttributeMapping = new EcoAssociationUmlAttributeMapping(this, ecoAssociationEnd.Association,
        ecoAssociationEnd.Association.AssociationEnd.IndexOf(ecoAssociationEnd), true, repair, false);
      taggedValueMapping = new EcoTaggedValuesToCodeMapping(ecoAssociationEnd, this, false);
      this.repair = repair;
    }

    CodeAttributeDeclarationCollection IEcoModelElementToCodeMapping.CustomAttributes
    {
      // Null until Perform has created the nested type.
      get { return codeAssociationEnd != null ? codeAssociationEnd.CustomAttributes : null; }
    }

    ITaggedValue[] IEcoModelElementToCodeMapping.ImplicitTaggedValues
    {
      get { return new ITaggedValue[0]; }
    }
    public void Perform()
    {
      if (isCreate)
      {
        // The nested type is named after the end's runtime name and added to the association
        // class.
        codeAssociationEnd = new CodeTypeDeclaration(ecoAssociationEnd.RuntimeName);
        associationMapping.codeClass.Members.Add(codeAssociationEnd);
        umlElementAttribute = new CodeAttributeDeclaration("UmlElement");
        // Unlike a navigable end, this attribute carries no Index argument, because no property or
        // loopback field exists.
        umlElementAttribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression("AssociationEnd")));
        codeAssociationEnd.CustomAttributes.Add(umlElementAttribute);
      }
      if ((isCreate || forceId) || repair)
        CodeMappingSupport.AddReplaceAttributeArgument(umlElementAttribute.Arguments, new CodeAttributeArgument("Id", new CodePrimitiveExpression(ecoAssociationEnd.id)));

      multiplicityAttributeMapping.Perform();
      aggregationAttributeMapping.Perform();
      associationUmlAttributeMapping.Perform();
      taggedValueMapping.Perform();
    }
  }
}
