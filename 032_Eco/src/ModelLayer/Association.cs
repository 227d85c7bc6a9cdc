using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>An association between two classes.</summary>
	[UmlElement]
	[UmlMetaAttribute("constraint", "AssociationTwoEnds: self.AssociationEnd->size = 2")]
	public class Association : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public Association(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Association(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement("AssociationEnd", Index = 42)]
		[UmlMetaAttribute("association", typeof(AssociationConnection), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		[UmlMetaAttribute("ordering", "ordered")]
		public IList<AssociationEnd> AssociationEnd
		{
			get { return new ModelLayerList<AssociationEnd>((IList)eco_Content.get_MemberByIndex(42)); }
		}

		[UmlElement("AssociationEnd", Index = 43)]
		[UmlMetaAttribute("association", typeof(AssociationClassAssociation), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Class Class
		{
			get { return (Class)eco_Content.get_MemberByIndex(43); }
			set { eco_Content.set_MemberByIndex(43, value); }
		}

		/// <summary>The name, or for an unnamed association the effective names of its ends put together.</summary>
		public string EffectiveName
		{
			get
			{
				if (Name != null && Name.Length > 0)
					return Name;
				string result = string.Empty;
				foreach (AssociationEnd end in AssociationEnd)
					result += end.EffectiveName;
				return result;
			}
		}

		public override string RuntimeName
		{
			get { return EffectiveName; }
		}
	}
}
