/*
 * Adapts an Eco.ModelLayer.Activity to the integration Activity interface. Body is forwarded
 * unchanged. The EntryOf, ExitOf and Transition links pass through ModelLayerSupport.Convert in
 * both directions and are cast with as, so a result of another type reads or is stored as null.
 */
using System;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class ActivityImpl : ModelLayerObjectImpl, Activity
	{
		public ActivityImpl(Eco.ModelLayer.Activity source)
			: base(source)
		{ }

		/// <summary>
		/// Yields null when MLObject is not an Activity.
		/// </summary>
		private Eco.ModelLayer.Activity Adaptee
		{
			get
			{
				return MLObject as Eco.ModelLayer.Activity;
			}
		}

		#region Activity Members

		public string Body
		{
			get
			{
				return Adaptee.Body;
			}
			set
			{
				Adaptee.Body = value;
			}
		}

		public State EntryOf
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.EntryOf) as State;
			}
			set
			{
				Adaptee.EntryOf = ModelLayerSupport.Convert(value) as Eco.ModelLayer.State;
			}
		}

		public State ExitOf
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.ExitOf) as State;
			}
			set
			{
				Adaptee.ExitOf = ModelLayerSupport.Convert(value) as Eco.ModelLayer.State;
			}
		}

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
