using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>An activity (an OCL action body) of a transition or of a state's entry or exit.</summary>
	[UmlElement]
	public class Activity : ModelLayerObjectBase
	{
		/// <summary>An object of the class read from the space.</summary>
		public Activity(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Activity(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement(Index = 78)]
		public string Body
		{
			get { return (string)eco_Content.get_MemberByIndex(78); }
			set { eco_Content.set_MemberByIndex(78, value); }
		}

		[UmlElement("AssociationEnd", Index = 79)]
		[UmlMetaAttribute("association", typeof(TransitionEffect), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Transition Transition
		{
			get { return (Transition)eco_Content.get_MemberByIndex(79); }
			set { eco_Content.set_MemberByIndex(79, value); }
		}

		[UmlElement("AssociationEnd", Index = 80)]
		[UmlMetaAttribute("association", typeof(StateEntry), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public State EntryOf
		{
			get { return (State)eco_Content.get_MemberByIndex(80); }
			set { eco_Content.set_MemberByIndex(80, value); }
		}

		[UmlElement("AssociationEnd", Index = 81)]
		[UmlMetaAttribute("association", typeof(StateExit), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public State ExitOf
		{
			get { return (State)eco_Content.get_MemberByIndex(81); }
			set { eco_Content.set_MemberByIndex(81, value); }
		}
	}
}
