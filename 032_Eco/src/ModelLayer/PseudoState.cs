using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A pseudo state (the initial state of a region).</summary>
	[UmlElement]
	public class PseudoState : Vertex
	{
		/// <summary>An object of the class read from the space.</summary>
		public PseudoState(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public PseudoState(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }
	}
}
