using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>An attribute of a class; its type is named by AttributeType, a name of the type dictionary.</summary>
	[UmlElement]
	public class Attribute : StructuralFeature
	{
		/// <summary>An object of the class read from the space.</summary>
		public Attribute(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Attribute(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }

		[UmlElement(Index = 23)]
		public string AttributeType
		{
			get { return (string)eco_Content.get_MemberByIndex(23); }
			set { eco_Content.set_MemberByIndex(23, value); }
		}

		[UmlElement(Index = 24)]
		public string InitialValue
		{
			get { return (string)eco_Content.get_MemberByIndex(24); }
			set { eco_Content.set_MemberByIndex(24, value); }
		}

		[UmlElement(Index = 25)]
		public bool HasUserCode
		{
			get
			{
				object v = eco_Content.get_MemberByIndex(25);
				return v == null ? false : (bool)v;
			}
			set { eco_Content.set_MemberByIndex(25, value); }
		}
	}
}
