/*
 * Adapts an Eco.ModelLayer.StateMachine, linking it to an Owner class and exposing its Region
 * collection. Owner converts through ModelLayerSupport.Convert with an as cast, and Region returns
 * a new Multilink on each read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class StateMachineImpl : ModelElementImpl, StateMachine
	{
		public StateMachineImpl(Eco.ModelLayer.StateMachine source)
			: base (source)
		{ }

		private Eco.ModelLayer.StateMachine Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.StateMachine;
			}
		}

		#region StateMachine Members

		public Class Owner
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Owner) as Class;
			}
			set
			{
				Adaptee.Owner = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Class;
			}
		}

		#region Multilink

		public System.Collections.Generic.IList<Region> Region
		{
			get
			{
				return new Multilink<Region, RegionImpl, Eco.ModelLayer.Region>
					(Adaptee.Region);
			}
		}

		#endregion

		#endregion
	}
}
