using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A classifier: a class or a data type.</summary>
	[UmlElement]
	public class Classifier : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public Classifier(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Classifier(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		/// <summary>
		/// Classifier takes indices 7 to 12, and Class continues at 13; the attribute's index and
		/// both accessors must agree.
		/// </summary>
		[UmlElement(Index = 7)]
		public bool IsAbstract
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(7);
				// A member that was never set reads as false.
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(7, value); }
		}

		/// <summary>
		/// Superclass and Subclasses are the two ends of Generalization, and 0..1 allows at most
		/// one superclass.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 8)]
		[UmlMetaAttribute("association", typeof(Generalization), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Classifier Superclass
		{
			get { return (Classifier)eco_Content.get_MemberByIndex(8); }
			set { eco_Content.set_MemberByIndex(8, value); }
		}

		[UmlElement("AssociationEnd", Index = 9)]
		[UmlMetaAttribute("association", typeof(Generalization), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		public IList<Classifier> Subclasses
		{
			get { return new ModelLayerList<Classifier>((IList)eco_Content.get_MemberByIndex(9)); }
		}

		/// <summary>
		/// Composite and ordered: the features belong to the classifier and keep their order.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 10)]
		[UmlMetaAttribute("association", typeof(ClassifierFeature), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[UmlMetaAttribute("aggregation", Eco.UmlRt.AggregationKind.Composite)]
		[UmlMetaAttribute("ordering", "ordered")]
		public IList<Feature> Feature
		{
			get { return new ModelLayerList<Feature>((IList)eco_Content.get_MemberByIndex(10)); }
		}

		/// <summary>
		/// This is the reverse end of StructuralFeatureType, the features typed by this classifier;
		/// they are not owned.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 11)]
		[UmlMetaAttribute("association", typeof(StructuralFeatureType), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		public IList<StructuralFeature> TypedFeature
		{
			get { return new ModelLayerList<StructuralFeature>((IList)eco_Content.get_MemberByIndex(11)); }
		}

		/// <summary>
		/// This is the reverse end of ParameterType, the parameters typed by this classifier; they
		/// are not owned.
		/// </summary>
		[UmlElement("AssociationEnd", Index = 12)]
		[UmlMetaAttribute("association", typeof(ParameterType), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		public IList<Parameter> TypedParameter
		{
			get { return new ModelLayerList<Parameter>((IList)eco_Content.get_MemberByIndex(12)); }
		}
	}
}
