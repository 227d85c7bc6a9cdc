using System;
using System.Collections;
using System.Collections.Generic;
using Eco.ObjectImplementation;
using Eco.ObjectRepresentation;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>The final state of a region.</summary>
	[UmlElement]
	public class FinalState : State
	{
		/// <summary>An object of the class read from the space.</summary>
		public FinalState(IContent content) : base(content) { }

		/// <summary>A new object of the class in the given space (an EcoModelLayerSpace).</summary>
		public FinalState(IEcoServiceProvider serviceProvider) : base(serviceProvider) { }
	}
}
