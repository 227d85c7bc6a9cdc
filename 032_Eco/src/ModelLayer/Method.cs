using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A method of a class.</summary>
	[UmlElement]
	public class Method : BehavioralFeature
	{
		/// <summary>An object of the class read from the space.</summary>
		public Method(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Method(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		/// <summary>
		/// Each property reads and writes its member by the Index given in its UmlElement
		/// attribute. The two numbers must stay equal, or the property reaches another member.
		/// </summary>
		[UmlElement(Index = 33)]
		public string Body
		{
			get { return (string)eco_Content.get_MemberByIndex(33); }
			set { eco_Content.set_MemberByIndex(33, value); }
		}

		[UmlElement(Index = 34)]
		public bool IsQuery
		{
			get
			{
				// An unset member comes back as null, so it reads as false instead of failing the
				// cast to bool.
				object v = eco_Content.get_MemberByIndex(34);
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(34, value); }
		}

		[UmlElement(Index = 35)]
		public string Precondition
		{
			get { return (string)eco_Content.get_MemberByIndex(35); }
			set { eco_Content.set_MemberByIndex(35, value); }
		}

		[UmlElement(Index = 36)]
		public string Postcondition
		{
			get { return (string)eco_Content.get_MemberByIndex(36); }
			set { eco_Content.set_MemberByIndex(36, value); }
		}

		/// <summary>
		/// Composite with multiplicity 0..1: the method owns at most one return parameter, and the
		/// property is null when it has none.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 37)]
		[UmlMetaAttribute("association", typeof(MethodReturnParameter), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public Parameter ReturnParameter
		{
			get { return (Parameter)eco_Content.get_MemberByIndex(37); }
			set { eco_Content.set_MemberByIndex(37, value); }
		}
	}
}
