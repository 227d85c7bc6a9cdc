/*
 * Synchronizes a CodeDom constructor with a UML constructor. The constructor gathers the existing
 * method, its UmlElement attribute, the visibility flags and one parameter mapping per model
 * parameter. Perform then creates the constructor if none was given, writes the Id, visibility and
 * parameter count, and runs the parameter mappings and then the tagged-value mapping.
 */
using System;
using System.Collections;
using System.CodeDom;
using Eco.ModelLayer;

namespace Eco.ModelLayer.Bds
{
	public class EcoConstructorToCodeMapping : EcoBehavioralFeatureToCodeMapping
	{
		private CodeAttributeDeclaration umlElementAttribute;
		private readonly EcoTaggedValuesToCodeMapping taggedValueMapping;
		private readonly bool isCreate;
		private readonly bool forceId;
		private readonly bool repair;
		private readonly IList parameterMappings = new ArrayList();
		private readonly MemberAttributes newAttributes;

		public EcoConstructorToCodeMapping(EcoClassToCodeMapping owner, Constructor ecoConstructor, CodeMemberMethod cmm, bool forceId, bool repair)
			: base(owner, ecoConstructor)
		{
			this.forceId = forceId;
			this.repair = repair;
			this.codeMethod = cmm;
			// A null method means the constructor does not exist in code yet, so Perform must
			// create it.
			this.isCreate = this.codeMethod == null;

			// A visibility outside these four leaves the attributes at zero.
			if (ecoConstructor.Visibility == VisibilityKind.Private)
				newAttributes |= MemberAttributes.Private;
			else if (ecoConstructor.Visibility == VisibilityKind.Protected)
				newAttributes |= MemberAttributes.Family;
			else if (ecoConstructor.Visibility == VisibilityKind.Public)
				newAttributes |= MemberAttributes.Public;
			else if (ecoConstructor.Visibility == VisibilityKind.Package)
				newAttributes |= MemberAttributes.Assembly;

			if (this.codeMethod != null)
				foreach (CodeAttributeDeclaration attrDecl in this.codeMethod.CustomAttributes)
					if (attrDecl.Name == "UmlElement")
						umlElementAttribute = attrDecl;

			for (int i = 0; i < ecoConstructor.Parameter.Count; i++)
			{
				EcoParameterToCodeMapping pm = new EcoParameterToCodeMapping(this, i);
				parameterMappings.Add(pm);
			}

			this.taggedValueMapping = new EcoTaggedValuesToCodeMapping(ecoConstructor, this, false);
		}

		public override void Perform()
		{
			if (this.isCreate)
			{
				this.codeMethod = new CodeConstructor();
				this.umlElementAttribute = new CodeAttributeDeclaration("UmlElement");
				this.codeMethod.CustomAttributes.Add(this.umlElementAttribute);
				this.classMapping.codeClass.Members.Add(codeMethod);
			}

			if (this.isCreate || this.forceId)
				this.umlElementAttribute.Arguments.Add(new CodeAttributeArgument("Id", new CodePrimitiveExpression(ecoBehavioralFeature.id)));

			if (this.codeMethod.Attributes != this.newAttributes || this.repair)
				this.codeMethod.Attributes = this.newAttributes;

			// Pads with placeholder declarations so the code has as many parameters as the model
			// before the per-index parameter mappings run; for example, 3 model parameters and 1
			// existing declaration adds 2.
			while (this.ecoBehavioralFeature.Parameter.Count > this.codeMethod.Parameters.Count)
			{
				this.codeMethod.Parameters.Add(new CodeParameterDeclarationExpression("int", "dummy"));
			}

			// Drops surplus declarations from the end, so the leading ones keep the same indexes
			// as the model's parameters.
			while (this.ecoBehavioralFeature.Parameter.Count < this.codeMethod.Parameters.Count)
			{
				this.codeMethod.Parameters.RemoveAt(this.codeMethod.Parameters.Count - 1);
			}

			foreach (EcoParameterToCodeMapping pm in this.parameterMappings)
				pm.Perform();

			this.taggedValueMapping.Perform();
		}
	}
}
