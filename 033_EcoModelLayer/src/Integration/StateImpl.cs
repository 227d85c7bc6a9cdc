/*
 * Adapts an Eco.ModelLayer.State on top of VertexImpl, adding the Entry and Exit activities and
 * the Region collection.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class StateImpl : VertexImpl, State
	{
		public StateImpl(Eco.ModelLayer.State source)
			: base(source)
		{ }

		private Eco.ModelLayer.State Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.State;
			}
		}

		#region State Members

		/// <summary>
		/// Converted through ModelLayerSupport.Convert both ways and cast with as. ActivityImpl
		/// exposes the matching EntryOf link.
		/// </summary>
		public Activity Entry
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Entry) as Activity;
			}
			set
			{
				Adaptee.Entry = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Activity;
			}
		}

		public Activity Exit
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Exit) as Activity;
			}
			set
			{
				Adaptee.Exit = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Activity;
			}
		}

		#region Multilink

		/// <summary>
		/// Uses the same Multilink type arguments as StateMachineImpl.Region, with a new list
		/// object on each read.
		/// </summary>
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
