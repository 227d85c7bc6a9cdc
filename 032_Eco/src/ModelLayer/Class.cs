using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A class of the model.</summary>
	[UmlElement]
	[UmlMetaAttribute("constraint", "ClassNeedsPackage: self.Package_->notEmpty")]
	public class Class : Classifier
	{
		/// <summary>An object of the class read from the space.</summary>
		public Class(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Class(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		/// <summary>
		/// Class members follow Classifier's indices 7 to 12, taking 13 to 18; the attribute's
		/// index and both accessors must agree.
		/// </summary>
		[UmlElement(Index = 13)]
		public bool IsSealed
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(13);
				// A member that was never set reads as false.
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(13, value); }
		}

		[UmlElement(Index = 14)]
		public string Interfaces
		{
			// Unlike the flags, this has no default, so an unset value reads as null.
			get { return (string)eco_Content.get_MemberByIndex(14); }
			set { eco_Content.set_MemberByIndex(14, value); }
		}

		/// <summary>
		/// This is the 0..1 end of AssociationClassAssociation, linking the class to the
		/// association it is the class of.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 15)]
		[UmlMetaAttribute("association", typeof(AssociationClassAssociation), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Association Association
		{
			get { return (Association)eco_Content.get_MemberByIndex(15); }
			set { eco_Content.set_MemberByIndex(15, value); }
		}

		[UmlElement("AssociationEnd", Index = 16)]
		[UmlMetaAttribute("association", typeof(AssociationEndParticipant), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		public IList<AssociationEnd> AssociationEnd
		{
			// These are the ends whose participant is this class; they are not owned here.
			get { return new ModelLayerList<AssociationEnd>((IList)eco_Content.get_MemberByIndex(16)); }
		}

		[UmlElement("AssociationEnd", Index = 17)]
		[UmlMetaAttribute("association", typeof(ClassConstraint), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public IList<Constraint> Constraint
		{
			// Composite: the constraints belong to the class.
			get { return new ModelLayerList<Constraint>((IList)eco_Content.get_MemberByIndex(17)); }
		}

		[UmlElement("AssociationEnd", Index = 18)]
		[UmlMetaAttribute("association", typeof(ClassStateMachine), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public IList<StateMachine> StateMachine
		{
			// Composite: the state machines belong to the class.
			get { return new ModelLayerList<StateMachine>((IList)eco_Content.get_MemberByIndex(18)); }
		}
	}
}
