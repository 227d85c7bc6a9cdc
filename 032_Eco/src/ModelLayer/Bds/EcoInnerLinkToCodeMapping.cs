using System.CodeDom;

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// In the code of an association class, the member that reaches the object at one end of the
	/// link: a read-only property named after the end, typed by the end's class and marked
	/// [InnerLink]. It takes one loopback index.
	/// </summary>
	public class EcoInnerLinkToCodeMapping : EcoLoopbackedFeatureToCodeMapping
	{
		internal AssociationEnd ecoAssociationEnd;
		private readonly bool repair;
		private readonly CodeMemberProperty oldProperty;
		private CodeMemberField loopbackIndexField;

		public EcoInnerLinkToCodeMapping(EcoClassToCodeMapping owner, AssociationEnd ecoAssociationEnd, bool repair)
		{
			this.classMapping = owner;
			// Must be assigned before the loop, because NewName reads it.
			this.ecoAssociationEnd = ecoAssociationEnd;
			this.repair = repair;
			// Finds an existing property of the same name; if several match, the last one wins.
			foreach (CodeTypeMember member in owner.innerLinks)
				if (member is CodeMemberProperty && member.Name == NewName())
					oldProperty = (CodeMemberProperty)member;
		}

		internal override string NewName()
		{
			return ecoAssociationEnd.RuntimeName;
		}

		public override bool NeedsReindex
		{
			// A new loopback index is needed only when no property of this name existed yet.
			get { return oldProperty == null; }
		}

		public override bool IsSettable
		{
			// The generated property has no setter.
			get { return false; }
		}

		private string ParticipantTypeName()
		{
			CodeGenerator codeGenerator = classMapping.codeGenerator;
			// For Delphi the type is qualified by its uses namespace, as in "Ns.Customer"; other
			// languages get the bare name.
			if (codeGenerator.Language == TypeDictionary.Delphi)
				return codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant) + "." + ecoAssociationEnd.Participant.RuntimeName;
			return ecoAssociationEnd.Participant.RuntimeName;
		}

		public override void Perform()
		{
			CodeGenerator codeGenerator = classMapping.codeGenerator;
			if (ecoAssociationEnd.Participant != null)
				codeGenerator.EnsureUses(classMapping.containingNamespace, codeGenerator.NamespaceForUses(ecoAssociationEnd.Participant));

			CodeMemberProperty property = new CodeMemberProperty();
			property.Name = NewName();
			property.Attributes = MemberAttributes.Public | MemberAttributes.Final;
			property.Type = new CodeTypeReference(ParticipantTypeName());
			property.CustomAttributes.Add(new CodeAttributeDeclaration("InnerLink"));
			property.HasSet = false;
			property.GetStatements.Add(new CodeMethodReturnStatement(new CodeCastExpression(property.Type, MemberAccess("get"))));
			// The old property is dropped from innerLinks before the new one is added, so
			// innerLinks keeps one property per name.
			if (oldProperty != null)
				classMapping.innerLinks.Remove(oldProperty);
			codeGenerator.AddReplaceMember(classMapping.codeClass.Members, oldProperty, property);
			classMapping.innerLinks.Add(property);

			// On the first Perform the old field is null, so the index field is added rather than
			// replaced.
			CodeMemberField oldField = loopbackIndexField;
			loopbackIndexField = CreateLoopbackIndexField();
			codeGenerator.AddReplaceMember(classMapping.loopbackIndicesStruct.Members, oldField, loopbackIndexField);
		}
	}
}
