using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>An OCL constraint of a class.</summary>
	[UmlElement]
	[UmlMetaAttribute("constraint", "ConstrainedElement_multiplicity_constraint: self.ConstrainedElement->notEmpty")]
	public class Constraint : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public Constraint(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Constraint(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement(Index = 52)]
		private string BodyText
		{
			get { return (string)eco_Content.get_MemberByIndex(52); }
			set { eco_Content.set_MemberByIndex(52, value); }
		}

		/// <summary>The OCL expression; it is kept as its text.</summary>
		public Expression Body
		{
			get { return new Expression(BodyText); }
			set { BodyText = value == null ? null : value.Body; }
		}

		[UmlElement("AssociationEnd", Index = 53)]
		[UmlMetaAttribute("association", typeof(ClassConstraint), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Class ConstrainedElement
		{
			get { return (Class)eco_Content.get_MemberByIndex(53); }
			set { eco_Content.set_MemberByIndex(53, value); }
		}

		public override ModelElement GetOwner()
		{
			return ConstrainedElement;
		}
	}
}
