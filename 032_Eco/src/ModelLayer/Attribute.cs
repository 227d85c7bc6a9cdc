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
			set
			{
				eco_Content.set_MemberByIndex(23, value);
				Classifier type = FindClassifier(value);
				if (type != null)
					Type = type;
			}
		}

		/// <summary>The classifier of the model with the name (the attribute's type), or null when the model has none.</summary>
		private Classifier FindClassifier(string name)
		{
			Eco.Services.IExtentService extents = (Eco.Services.IExtentService)AsIObject().ServiceProvider.GetEcoService(typeof(Eco.Services.IExtentService));
			if (extents == null || name == null)
				return null;
			foreach (IObject o in extents.AllInstances(typeof(Classifier)))
				if (((Classifier)o.AsObject).Name == name)
					return (Classifier)o.AsObject;
			return null;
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
