using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A trigger fired by calling a method.</summary>
	[UmlElement]
	public class MethodTrigger : Trigger
	{
		/// <summary>An object of the class read from the space.</summary>
		public MethodTrigger(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public MethodTrigger(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement("AssociationEnd", Index = 77)]
		[UmlMetaAttribute("association", typeof(MethodTriggerMethod), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public BehavioralFeature Method
		{
			get { return (BehavioralFeature)eco_Content.get_MemberByIndex(77); }
			set { eco_Content.set_MemberByIndex(77, value); }
		}
	}
}
