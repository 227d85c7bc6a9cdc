/*
 * Adapts an Eco.ModelLayer.Trigger and is the base of MethodTriggerImpl. It exposes only the
 * Transition link, converted through ModelLayerSupport.Convert in both directions with as casts.
 */
using System;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class TriggerImpl : ModelLayerObjectImpl, Trigger
	{
		public TriggerImpl(Eco.ModelLayer.Trigger source)
			: base(source)
		{ }

		private Eco.ModelLayer.Trigger Adaptee
		{
			get
			{
				return MLObject as Eco.ModelLayer.Trigger;
			}
		}

		#region Trigger Members

		public Transition Transition
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Transition) as Transition;
			}
			set
			{
				Adaptee.Transition = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Transition;
			}
		}

		#endregion
	}
}
