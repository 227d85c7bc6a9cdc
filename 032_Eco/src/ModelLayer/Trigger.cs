using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>What fires a transition.</summary>
	[UmlElement]
	public class Trigger : ModelLayerObjectBase
	{
		/// <summary>An object of the class read from the space.</summary>
		public Trigger(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Trigger(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement("AssociationEnd", Index = 76)]
		[UmlMetaAttribute("association", typeof(TransitionTrigger), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Transition Transition
		{
			get { return (Transition)eco_Content.get_MemberByIndex(76); }
			set { eco_Content.set_MemberByIndex(76, value); }
		}
	}
}
