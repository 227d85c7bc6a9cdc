using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A structural feature: an attribute.</summary>
	[UmlElement]
	public abstract class StructuralFeature : Feature
	{
		/// <summary>An object of the class read from the space.</summary>
		protected StructuralFeature(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		protected StructuralFeature(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement(Index = 21)]
		public string Multiplicity
		{
			get { return (string)eco_Content.get_MemberByIndex(21); }
			set { eco_Content.set_MemberByIndex(21, value); }
		}

		[UmlElement("AssociationEnd", Index = 22)]
		[UmlMetaAttribute("association", typeof(StructuralFeatureType), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Classifier Type
		{
			get { return (Classifier)eco_Content.get_MemberByIndex(22); }
			set { eco_Content.set_MemberByIndex(22, value); }
		}
	}
}
