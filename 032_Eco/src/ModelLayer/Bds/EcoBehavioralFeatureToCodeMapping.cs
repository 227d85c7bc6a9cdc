/*
 * Base for mappings that turn a UML behavioral feature into a CodeDom method: it holds the owning
 * class mapping and the feature, and subclasses locate or create codeMethod and fill it in
 * Perform.
 */
using System.CodeDom;

using Eco.ModelLayer;
using Eco.Handles;
using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
	public abstract class EcoBehavioralFeatureToCodeMapping : IEcoModelElementToCodeMapping
	{
		internal readonly EcoClassToCodeMapping classMapping;
		internal readonly BehavioralFeature ecoBehavioralFeature;
		internal CodeMemberMethod codeMethod;

		public abstract void Perform();

		CodeAttributeDeclarationCollection IEcoModelElementToCodeMapping.CustomAttributes
		{
			// This stays null until a subclass sets codeMethod, so callers get no attribute
			// collection before then.
			get { return codeMethod != null ? codeMethod.CustomAttributes : null; }
		}

		ITaggedValue[] IEcoModelElementToCodeMapping.ImplicitTaggedValues
		{
			get { return new ITaggedValue[] { }; }
		}

		public EcoBehavioralFeatureToCodeMapping(EcoClassToCodeMapping owner, BehavioralFeature ecoBehavioralFeature)
		{
			this.classMapping = owner;
			this.ecoBehavioralFeature = ecoBehavioralFeature;
		}
	}
}
