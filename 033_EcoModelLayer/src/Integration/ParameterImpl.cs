/*
 * Adapts an Eco.ModelLayer.Parameter. It forwards Kind and SetParameterType unchanged, and
 * converts the BehavioralFeature, ReturnOfBehavioralFeature and Type links through
 * ModelLayerSupport.Convert with as casts.
 */
using System;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class ParameterImpl : ModelElementImpl, Parameter
	{
		public ParameterImpl(Eco.ModelLayer.Parameter source)
			: base(source)
		{ }

		private Eco.ModelLayer.Parameter Adaptee
		{
			get
			{
				return MLObject as Eco.ModelLayer.Parameter;
			}
		}

		#region Parameter Members

		/// <summary>
		/// Sets the type by name, passing the string to the wrapped parameter instead of converting
		/// a Classifier as the Type setter does.
		/// </summary>
		public void SetParameterType(string name)
		{
			Adaptee.SetParameterType(name);
		}

		public BehavioralFeature BehavioralFeature
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.BehavioralFeature) as BehavioralFeature;
			}
			set
			{
				Adaptee.BehavioralFeature = ModelLayerSupport.Convert(value) as Eco.ModelLayer.BehavioralFeature;
			}
		}

		public ParameterDirectionKind Kind
		{
			get
			{
				return Adaptee.Kind;
			}
			set
			{
				Adaptee.Kind = value;
			}
		}

		/// <summary>
		/// Typed as Method, not BehavioralFeature, which matches MethodImpl.ReturnParameter on the
		/// other side.
		/// </summary>
		public Method ReturnOfBehavioralFeature
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.ReturnOfBehavioralFeature) as Method;
			}
			set
			{
				Adaptee.ReturnOfBehavioralFeature = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Method;
			}
		}

		public Classifier Type
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Type) as Classifier;
			}
			set
			{
				Adaptee.Type = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Classifier;
			}
		}

		#endregion
	}
}
