using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A feature of a classifier.</summary>
	[UmlElement]
	[UmlMetaAttribute("constraint", "Owner_multiplicity_constraint: self.Owner->notEmpty")]
	public class Feature : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public Feature(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Feature(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement(Index = 19)]
		public VisibilityKind Visibility
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(19);
				return v == null ? VisibilityKind.Public : (VisibilityKind)v;
			}
			set { eco_Content.set_MemberByIndex(19, value); }
		}

		[UmlElement("AssociationEnd", Index = 20)]
		[UmlMetaAttribute("association", typeof(ClassifierFeature), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Classifier Owner
		{
			get { return (Classifier)eco_Content.get_MemberByIndex(20); }
			set { eco_Content.set_MemberByIndex(20, value); }
		}

		public override ModelElement GetOwner()
		{
			return Owner;
		}
	}
}
