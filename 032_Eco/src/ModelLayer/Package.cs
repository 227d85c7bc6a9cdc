using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A package: the unit a model is stored in (an .ecopkg file) and generated into (a namespace or unit).</summary>
	[UmlElement]
	public class Package : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public Package(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Package(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement("AssociationEnd", Index = 5)]
		[UmlMetaAttribute("association", typeof(ElementOwnership), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		public IList<ModelElement> OwnedElement
		{
			get { return new ModelLayerList<ModelElement>((IList)eco_Content.get_MemberByIndex(5)); }
		}

		[UmlElement(Index = 6)]
		public string PluralSuffix
		{
			get { return (string)eco_Content.get_MemberByIndex(6); }
			set { eco_Content.set_MemberByIndex(6, value); }
		}
	}
}
