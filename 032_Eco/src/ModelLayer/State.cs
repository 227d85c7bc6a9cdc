using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A state; a composite state has regions.</summary>
	[UmlElement]
	public class State : Vertex
	{
		/// <summary>An object of the class read from the space.</summary>
		public State(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public State(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		/// <summary>
		/// Composite: the state owns its regions and its entry and exit activities. A state with no
		/// regions is not composite.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 66)]
		[UmlMetaAttribute("association", typeof(StateRegion), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public IList<Region> Region
		{
			// A new wrapper on every get, as in Region.
			get { return new ModelLayerList<Region>((IList)eco_Content.get_MemberByIndex(66)); }
		}

		[UmlElement("AssociationEnd", Index = 67)]
		[UmlMetaAttribute("association", typeof(StateEntry), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public Activity Entry
		{
			// Entry and Exit are separate associations (StateEntry, StateExit), each 0..1. Each is
			// null when the state has no such activity.
			get { return (Activity)eco_Content.get_MemberByIndex(67); }
			set { eco_Content.set_MemberByIndex(67, value); }
		}

		[UmlElement("AssociationEnd", Index = 68)]
		[UmlMetaAttribute("association", typeof(StateExit), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public Activity Exit
		{
			get { return (Activity)eco_Content.get_MemberByIndex(68); }
			set { eco_Content.set_MemberByIndex(68, value); }
		}
	}
}
