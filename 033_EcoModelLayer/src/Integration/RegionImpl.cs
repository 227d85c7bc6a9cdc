/*
 * Adapts an Eco.ModelLayer.Region, which has a State link, a StateMachine link, and Transition and
 * Vertex collections. Both single links pass through ModelLayerSupport.Convert with as casts, so a
 * value of another type reads or is stored as null. Each collection is returned as a Multilink
 * built anew on every read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class RegionImpl : ModelElementImpl, Region
	{
		public RegionImpl(Eco.ModelLayer.Region source)
			: base(source)
		{ }

		private Eco.ModelLayer.Region Adaptee
		{
			get 
			{
				return MLObject as Eco.ModelLayer.Region; 
			}
		}

		#region Region Members

		public State State
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.State) as State;
			}
			set
			{
				Adaptee.State = ModelLayerSupport.Convert(value) as Eco.ModelLayer.State;
			}
		}

		public StateMachine StateMachine
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.StateMachine) as StateMachine;
			}
			set
			{
				Adaptee.StateMachine = ModelLayerSupport.Convert(value) as Eco.ModelLayer.StateMachine;
			}
		}

		#region Multilink

		public System.Collections.Generic.IList<Transition> Transition
		{
			get
			{
				return new Multilink<Transition, TransitionImpl, Eco.ModelLayer.Transition>
					(Adaptee.Transition);
			}
		}

		#endregion

		#region Multilink

		/// <summary>
		/// Items use the base VertexImpl as the wrapper type and are typed as Vertex.
		/// </summary>
		public System.Collections.Generic.IList<Vertex> Vertex
		{
			get
			{
				return new Multilink<Vertex, VertexImpl, Eco.ModelLayer.Vertex>
					(Adaptee.Vertex);
			}
		}

		#endregion

		#endregion
	}
}
