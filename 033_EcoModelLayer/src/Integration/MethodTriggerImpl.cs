/*
 * Adapts an Eco.ModelLayer.MethodTrigger on top of TriggerImpl. It adds a Method link typed as
 * BehavioralFeature rather than Method, converted through ModelLayerSupport.Convert both ways.
 */
using System;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class MethodTriggerImpl: TriggerImpl, MethodTrigger
	{
		public MethodTriggerImpl(Eco.ModelLayer.MethodTrigger source)
			: base(source)
		{ }

		private Eco.ModelLayer.MethodTrigger Adaptee
		{
			get
			{
				return MLObject as Eco.ModelLayer.MethodTrigger;
			}
		}

		#region MethodTrigger Members

		public BehavioralFeature Method
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Method) as BehavioralFeature;
			}
			set
			{
				Adaptee.Method = ModelLayerSupport.Convert(value) as Eco.ModelLayer.BehavioralFeature;
			}
		}

		#endregion
	}
}
