using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A data type of the model.</summary>
	[UmlElement]
	public class Datatype : Classifier
	{
		/// <summary>An object of the class read from the space.</summary>
		public Datatype(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public Datatype(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }
	}
}
