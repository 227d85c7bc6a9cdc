using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A tag and its value on a model element.</summary>
	[UmlElement]
	[UmlMetaAttribute("constraint", "ModelElement_multiplicity_constraint: self.ModelElement->notEmpty")]
	public class TaggedValue : ModelLayerObjectBase
	{
		/// <summary>An object of the class read from the space.</summary>
		public TaggedValue(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public TaggedValue(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement(Index = 54)]
		public string Tag
		{
			get { return (string)eco_Content.get_MemberByIndex(54); }
			set { eco_Content.set_MemberByIndex(54, value); }
		}

		[UmlElement(Index = 55)]
		public string Value
		{
			get { return (string)eco_Content.get_MemberByIndex(55); }
			set { eco_Content.set_MemberByIndex(55, value); }
		}

		[UmlElement("AssociationEnd", Index = 56)]
		[UmlMetaAttribute("association", typeof(ElementTaggedValue), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public ModelElement ModelElement
		{
			get { return (ModelElement)eco_Content.get_MemberByIndex(56); }
			set { eco_Content.set_MemberByIndex(56, value); }
		}
	}
}
