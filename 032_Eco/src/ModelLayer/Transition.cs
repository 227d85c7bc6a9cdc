using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A transition between two vertices.</summary>
	[UmlElement]
	[UmlMetaAttribute("constraint", "Region_multiplicity_constraint: self.Region->notEmpty")]
	[UmlMetaAttribute("constraint", "Source_multiplicity_constraint: self.Source->notEmpty")]
	[UmlMetaAttribute("constraint", "Target_multiplicity_constraint: self.Target->notEmpty")]
	public class Transition : ModelLayerObjectBase
	{
		/// <summary>An object of the class read from the space.</summary>
		public Transition(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Transition(IEcoServiceProvider serviceProvider) : base(serviceProvider)
		{
			// Only a newly created transition gets a fresh id. One read from the space keeps the
			// id it was stored with.
			id = Guid.NewGuid().ToString();
		}

		[UmlElement(Index = 69)]
		public string id
		{
			get { return (string)eco_Content.get_MemberByIndex(69); }
			set { eco_Content.set_MemberByIndex(69, value); }
		}

		/// <summary>
		/// Private, because only the text is stored. Callers go through Guard.
		/// </summary>
		[UmlElement(Index = 70)]
		private string GuardText
		{
			get { return (string)eco_Content.get_MemberByIndex(70); }
			set { eco_Content.set_MemberByIndex(70, value); }
		}

		/// <summary>The OCL expression; it is kept as its text.</summary>
		public Expression Guard
		{
			// Never returns null: with no guard set, the Expression is built on a null text.
			get { return new Expression(GuardText); }
			// Only the body of the expression is kept, and assigning null clears it.
			set { GuardText = value == null ? null : value.Body; }
		}

		/// <summary>
		/// Region, Source and Target are typed 0..1. The class constraints still require all three
		/// to be set for a valid model.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 71)]
		[UmlMetaAttribute("association", typeof(RegionTransition), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Region Region
		{
			get { return (Region)eco_Content.get_MemberByIndex(71); }
			set { eco_Content.set_MemberByIndex(71, value); }
		}

		[UmlElement("AssociationEnd", Index = 72)]
		[UmlMetaAttribute("association", typeof(TransitionSource), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Vertex Source
		{
			get { return (Vertex)eco_Content.get_MemberByIndex(72); }
			set { eco_Content.set_MemberByIndex(72, value); }
		}

		[UmlElement("AssociationEnd", Index = 73)]
		[UmlMetaAttribute("association", typeof(TransitionTarget), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Vertex Target
		{
			get { return (Vertex)eco_Content.get_MemberByIndex(73); }
			set { eco_Content.set_MemberByIndex(73, value); }
		}

		/// <summary>
		/// Trigger and Effect are composite, so the transition owns them.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 74)]
		[UmlMetaAttribute("association", typeof(TransitionTrigger), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public Trigger Trigger
		{
			get { return (Trigger)eco_Content.get_MemberByIndex(74); }
			set { eco_Content.set_MemberByIndex(74, value); }
		}

		[UmlElement("AssociationEnd", Index = 75)]
		[UmlMetaAttribute("association", typeof(TransitionEffect), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public Activity Effect
		{
			get { return (Activity)eco_Content.get_MemberByIndex(75); }
			set { eco_Content.set_MemberByIndex(75, value); }
		}
	}
}
