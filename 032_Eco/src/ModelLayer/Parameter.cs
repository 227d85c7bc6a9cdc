using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A parameter of a behavioral feature, or the return parameter of a method.</summary>
	[UmlElement]
	public class Parameter : ModelElement
	{
		/// <summary>An object of the class read from the space.</summary>
		public Parameter(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Parameter(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement(Index = 38)]
		public ParameterDirectionKind Kind
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(38);
				return v == null ? ParameterDirectionKind.In : (ParameterDirectionKind)v;
			}
			set { eco_Content.set_MemberByIndex(38, value); }
		}

		[UmlElement("AssociationEnd", Index = 39)]
		[UmlMetaAttribute("association", typeof(ParameterType), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Classifier Type
		{
			get { return (Classifier)eco_Content.get_MemberByIndex(39); }
			set { eco_Content.set_MemberByIndex(39, value); }
		}

		[UmlElement("AssociationEnd", Index = 40)]
		[UmlMetaAttribute("association", typeof(BehavioralFeatureParameter), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public BehavioralFeature BehavioralFeature
		{
			get { return (BehavioralFeature)eco_Content.get_MemberByIndex(40); }
			set { eco_Content.set_MemberByIndex(40, value); }
		}

		[UmlElement("AssociationEnd", Index = 41)]
		[UmlMetaAttribute("association", typeof(MethodReturnParameter), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..1")]
		public Method ReturnOfBehavioralFeature
		{
			get { return (Method)eco_Content.get_MemberByIndex(41); }
			set { eco_Content.set_MemberByIndex(41, value); }
		}

		/// <summary>Sets the parameter's type by name: the classifier of the space with that name, else a new data type with that name.</summary>
		public void SetParameterType(string typeName)
		{
			Type = TypeDictionary.LookupDatatype(typeName, AsIObject().ServiceProvider);
		}

		public override ModelElement GetOwner()
		{
			if (BehavioralFeature != null)
				return BehavioralFeature;
			return ReturnOfBehavioralFeature;
		}
	}
}
