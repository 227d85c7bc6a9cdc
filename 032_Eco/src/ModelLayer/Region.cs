using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A region of a state machine or of a composite state.</summary>
	[UmlElement]
	public partial class Region : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public Region(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Region(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		/// <summary>
		/// A region belongs to a state machine or to a composite state. Both ends are 0..1, and
		/// GetOwner prefers the state machine.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 59)]
		[UmlMetaAttribute("association", typeof(StateMachineRegion), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public StateMachine StateMachine
		{
			get { return (StateMachine)eco_Content.get_MemberByIndex(59); }
			set { eco_Content.set_MemberByIndex(59, value); }
		}

		[UmlElement("AssociationEnd", Index = 60)]
		[UmlMetaAttribute("association", typeof(StateRegion), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public State State
		{
			get { return (State)eco_Content.get_MemberByIndex(60); }
			set { eco_Content.set_MemberByIndex(60, value); }
		}

		[UmlElement("AssociationEnd", Index = 61)]
		[UmlMetaAttribute("association", typeof(RegionVertex), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public IList<Vertex> Vertex
		{
			// Every get builds a new ModelLayerList, so two reads never give the same object.
			get { return new ModelLayerList<Vertex>((IList)eco_Content.get_MemberByIndex(61)); }
		}

		[UmlElement("AssociationEnd", Index = 62)]
		[UmlMetaAttribute("association", typeof(RegionTransition), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public IList<Transition> Transition
		{
			get { return new ModelLayerList<Transition>((IList)eco_Content.get_MemberByIndex(62)); }
		}

		/// <summary>
		/// Null when the region has neither owner.
		/// </summary>
		public override ModelElement GetOwner()
		{
			if (StateMachine != null)
				return StateMachine;
			return State;
		}
	}
}
