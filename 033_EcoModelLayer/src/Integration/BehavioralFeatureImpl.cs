/*
 * Adapts an Eco.ModelLayer.BehavioralFeature and is the base for MethodImpl and ConstructorImpl.
 * The six modifier flags are forwarded unchanged to the wrapped feature. Its Parameter and Trigger
 * collections are exposed as Multilink lists that pair each integration interface with its wrapper
 * class.
 */
using System.Collections.Generic;

namespace Eco.ModelLayer.Integration
{
	public class BehavioralFeatureImpl : FeatureImpl, BehavioralFeature
	{
		public BehavioralFeatureImpl(Eco.ModelLayer.BehavioralFeature source)
			: base(source)
		{ }

		private Eco.ModelLayer.BehavioralFeature Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.BehavioralFeature;
			}
		}

		#region BehavioralFeature Members

		public bool IsAbstract
		{
			get
			{
				return Adaptee.IsAbstract;
			}
			set
			{
				Adaptee.IsAbstract = value;
			}
		}

		public bool IsConstructor
		{
			get
			{
				return Adaptee.IsConstructor;
			}
			set
			{
				Adaptee.IsConstructor = value;
			}
		}

		public bool IsOverride
		{
			get
			{
				return Adaptee.IsOverride;
			}
			set
			{
				Adaptee.IsOverride = value;
			}
		}

		public bool IsSealed
		{
			get
			{
				return Adaptee.IsSealed;
			}
			set
			{
				Adaptee.IsSealed = value;
			}
		}

		public bool IsStatic
		{
			get
			{
				return Adaptee.IsStatic;
			}
			set
			{
				Adaptee.IsStatic = value;
			}
		}

		public bool IsVirtual
		{
			get
			{
				return Adaptee.IsVirtual;
			}
			set
			{
				Adaptee.IsVirtual = value;
			}
		}

		#region Multilink

		/// <summary>
		/// Each read builds a new Multilink, with ParameterImpl as the wrapper type for the items.
		/// </summary>
		public System.Collections.Generic.IList<Parameter> Parameter
		{
			get
			{
				return new Multilink<Parameter, ParameterImpl, Eco.ModelLayer.Parameter>
					(Adaptee.Parameter);
			}
		}

		#endregion

		#region Multilink

		/// <summary>
		/// Triggers are wrapped as MethodTriggerImpl, so the items are typed MethodTrigger rather
		/// than the base Trigger.
		/// </summary>
		public System.Collections.Generic.IList<MethodTrigger> Trigger
		{
			get
			{
				return new Multilink<MethodTrigger, MethodTriggerImpl, Eco.ModelLayer.MethodTrigger>
					(Adaptee.Trigger);
			}
		}

		#endregion

		#endregion
	}
}
