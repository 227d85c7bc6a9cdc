using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>An end of an association.</summary>
	[UmlElement]
	[UmlMetaAttribute("constraint", "Association_multiplicity_constraint: self.Association->notEmpty")]
	[UmlMetaAttribute("constraint", "Paricipant_multiplicity_constraint: self.Participant->notEmpty")]
	public class AssociationEnd : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public AssociationEnd(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public AssociationEnd(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement(Index = 44)]
		public string Multiplicity
		{
			get { return (string)eco_Content.get_MemberByIndex(44); }
			set { eco_Content.set_MemberByIndex(44, value); }
		}

		[UmlElement(Index = 45)]
		public bool IsNavigable
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(45);
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(45, value); }
		}

		[UmlElement(Index = 46)]
		public Eco.UmlRt.AggregationKind Aggregation
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(46);
				return v == null ? Eco.UmlRt.AggregationKind.None : (Eco.UmlRt.AggregationKind)v;
			}
			set { eco_Content.set_MemberByIndex(46, value); }
		}

		[UmlElement(Index = 47)]
		public Eco.UmlRt.OrderingKind Ordering
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(47);
				return v == null ? Eco.UmlRt.OrderingKind.Unordered : (Eco.UmlRt.OrderingKind)v;
			}
			set { eco_Content.set_MemberByIndex(47, value); }
		}

		[UmlElement(Index = 48)]
		public VisibilityKind Visibility
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(48);
				return v == null ? VisibilityKind.Public : (VisibilityKind)v;
			}
			set { eco_Content.set_MemberByIndex(48, value); }
		}

		[UmlElement(Index = 49)]
		public bool HasUserCode
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(49);
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(49, value); }
		}

		[UmlElement("AssociationEnd", Index = 50)]
		[UmlMetaAttribute("association", typeof(AssociationConnection), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Association Association
		{
			get { return (Association)eco_Content.get_MemberByIndex(50); }
			set { eco_Content.set_MemberByIndex(50, value); }
		}

		[UmlElement("AssociationEnd", Index = 51)]
		[UmlMetaAttribute("association", typeof(AssociationEndParticipant), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Class Participant
		{
			get { return (Class)eco_Content.get_MemberByIndex(51); }
			set { eco_Content.set_MemberByIndex(51, value); }
		}

		/// <summary>The other end of the association, or null while the association has no other end.</summary>
		[UmlElement("AssociationEnd", Index = 82)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		[UmlTaggedValue("DerivationOCL", "Association.AssociationEnd->excluding(self)->first")]
		public AssociationEnd OtherEnd
		{
			get
			{
				if (Association == null)
					return null;
				foreach (AssociationEnd end in Association.AssociationEnd)
					if (end != this)
						return end;
				return null;
			}
		}

		/// <summary>The name, or for an unnamed end the name it gets by default.</summary>
		public string EffectiveName
		{
			get
			{
				if (Name != null && Name.Length > 0)
					return Name;
				return CalculateEffectiveName();
			}
		}

		/// <summary>The default name of the end: the name of the class at the end, or an empty string without one.</summary>
		public string CalculateEffectiveName()
		{
			if (Participant == null)
				return string.Empty;
			return Participant.RuntimeName;
		}

		public override string RuntimeName
		{
			get { return EffectiveName; }
		}

		public override ModelElement GetOwner()
		{
			return Association;
		}
	}
}
