/*
 * Adapts an Eco.ModelLayer.Vertex and is the base for StateImpl and PseudoStateImpl. Container
 * converts through ModelLayerSupport.Convert with as casts, and id is forwarded. The Incoming and
 * Outgoing transition collections are returned as Multilink lists.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class VertexImpl : ModelElementImpl, Vertex
	{
		public VertexImpl(Eco.ModelLayer.Vertex source)
			: base(source)
		{ }

		private Eco.ModelLayer.Vertex Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.Vertex;
			}
		}

		#region Vertex Members

		public Region Container
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Container) as Region;
			}
			set
			{
				Adaptee.Container = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Region;
			}
		}

		public string id
		{
			get
			{
				return Adaptee.id;
			}
			set
			{
				Adaptee.id = value;
			}
		}

		#region Multilink

		/// <summary>
		/// Both lists use TransitionImpl as the wrapper type and build a new Multilink on every
		/// read.
		/// </summary>
		public System.Collections.Generic.IList<Transition> Incoming
		{
			get
			{
				return new Multilink<Transition, TransitionImpl, Eco.ModelLayer.Transition>
					(Adaptee.Incoming);
			}
		}

		#endregion

		#region Multilink

		public System.Collections.Generic.IList<Transition> Outgoing
		{
			get
			{
				return new Multilink<Transition, TransitionImpl, Eco.ModelLayer.Transition>
					(Adaptee.Outgoing);
			}
		}

		#endregion

		#endregion
	}
}
