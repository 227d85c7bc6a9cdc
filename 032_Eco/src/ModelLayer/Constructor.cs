using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A constructor of a class.</summary>
	[UmlElement]
	public class Constructor : BehavioralFeature
	{
		/// <summary>An object of the class read from the space.</summary>
		public Constructor(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Constructor(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }
	}
}
