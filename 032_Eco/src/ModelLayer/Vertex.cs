using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A vertex of a region: a state or a pseudo state.</summary>
	[UmlElement]
	[UmlMetaAttribute("constraint", "Container_multiplicity_constraint: self.Container->notEmpty")]
	public class Vertex : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public Vertex(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Vertex(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement("AssociationEnd", Index = 63)]
		[UmlMetaAttribute("association", typeof(RegionVertex), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Region Container
		{
			get { return (Region)eco_Content.get_MemberByIndex(63); }
			set { eco_Content.set_MemberByIndex(63, value); }
		}

		[UmlElement("AssociationEnd", Index = 64)]
		[UmlMetaAttribute("association", typeof(TransitionSource), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		public IList<Transition> Outgoing
		{
			get { return new ModelLayerList<Transition>((IList)eco_Content.get_MemberByIndex(64)); }
		}

		[UmlElement("AssociationEnd", Index = 65)]
		[UmlMetaAttribute("association", typeof(TransitionTarget), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		public IList<Transition> Incoming
		{
			get { return new ModelLayerList<Transition>((IList)eco_Content.get_MemberByIndex(65)); }
		}

		public override ModelElement GetOwner()
		{
			return Container;
		}
	}
}
