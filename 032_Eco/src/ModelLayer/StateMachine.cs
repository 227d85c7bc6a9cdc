using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A state machine of a class.</summary>
	[UmlElement]
	public partial class StateMachine : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public StateMachine(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public StateMachine(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement("AssociationEnd", Index = 57)]
		[UmlMetaAttribute("association", typeof(ClassStateMachine), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Class Owner
		{
			get { return (Class)eco_Content.get_MemberByIndex(57); }
			set { eco_Content.set_MemberByIndex(57, value); }
		}

		[UmlElement("AssociationEnd", Index = 58)]
		[UmlMetaAttribute("association", typeof(StateMachineRegion), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public IList<Region> Region
		{
			get { return new ModelLayerList<Region>((IList)eco_Content.get_MemberByIndex(58)); }
		}

		public override ModelElement GetOwner()
		{
			return Owner;
		}
	}
}
