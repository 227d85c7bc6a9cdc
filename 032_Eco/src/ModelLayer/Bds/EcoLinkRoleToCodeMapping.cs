using System.CodeDom;

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// Next to an association end whose association has an association class, the member that
	/// reaches the link objects (objects of the association class) along that end: a read-only
	/// property named after the end with "Link" added, marked [LinkRole(endId)], typed by the
	/// association class, or IList for a many-valued end. It takes one loopback index.
	/// </summary>
	public class EcoLinkRoleToCodeMapping : EcoLoopbackedFeatureToCodeMapping
	{
		internal AssociationEnd ecoAssociationEnd;
		private readonly EcoAssociationEndToCodeMapping endMapping;
		private readonly bool repair;
		private readonly CodeMemberProperty oldProperty;
		private CodeMemberField loopbackIndexField;

		public EcoLinkRoleToCodeMapping(EcoAssociationEndToCodeMapping endMapping, bool repair)
		{
			this.endMapping = endMapping;
			this.classMapping = endMapping.classMapping;
			this.ecoAssociationEnd = endMapping.ecoAssociationEnd;
			this.repair = repair;
			oldProperty = classMapping.linkRolesById[ecoAssociationEnd.id] as CodeMemberProperty;
		}

		internal override string NewName()
		{
			return ecoAssociationEnd.RuntimeName + "Link";
		}

		public override bool NeedsReindex
		{
			get { return oldProperty == null; }
		}

		public override bool IsSettable
		{
			get { return false; }
		}

		public override void Perform()
		{
			CodeGenerator codeGenerator = classMapping.codeGenerator;
			Class associationClass = ecoAssociationEnd.Association.Class;
			codeGenerator.EnsureUses(classMapping.containingNamespace, codeGenerator.NamespaceForUses(associationClass));

			CodeMemberProperty property = new CodeMemberProperty();
			property.Name = NewName();
			property.Attributes = MemberAttributes.Public | MemberAttributes.Final;
			if (!endMapping.IsMulti)
			{
				if (codeGenerator.Language == TypeDictionary.Delphi)
					property.Type = new CodeTypeReference(codeGenerator.NamespaceForUses(associationClass) + "." + associationClass.RuntimeName);
				else
					property.Type = new CodeTypeReference(associationClass.RuntimeName);
			}
			else
				property.Type = new CodeTypeReference("IList");
			CodeAttributeDeclaration linkRole = new CodeAttributeDeclaration("LinkRole");
			linkRole.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(ecoAssociationEnd.id)));
			property.CustomAttributes.Add(linkRole);
			property.HasSet = false;
			property.GetStatements.Add(new CodeMethodReturnStatement(new CodeCastExpression(property.Type, MemberAccess("get"))));
			codeGenerator.AddReplaceMember(classMapping.codeClass.Members, oldProperty, property);
			classMapping.linkRolesById[ecoAssociationEnd.id] = property;

			CodeMemberField oldField = loopbackIndexField;
			loopbackIndexField = CreateLoopbackIndexField();
			codeGenerator.AddReplaceMember(classMapping.loopbackIndicesStruct.Members, oldField, loopbackIndexField);
		}
	}
}
