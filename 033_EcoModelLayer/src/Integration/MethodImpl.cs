/*
 * Adapts an Eco.ModelLayer.Method on top of BehavioralFeatureImpl. It forwards the string Body,
 * Precondition and Postcondition and the IsQuery flag unchanged.
 */
using System;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class MethodImpl : BehavioralFeatureImpl, Method
	{
		public MethodImpl(Eco.ModelLayer.Method source)
			: base(source)
		{ }

		private Eco.ModelLayer.Method Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.Method;
			}
		}

		#region Method Members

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

		public bool IsQuery
		{
			get
			{
				return Adaptee.IsQuery;
			}
			set
			{
				Adaptee.IsQuery = value;
			}
		}

		public string Postcondition
		{
			get
			{
				return Adaptee.Postcondition;
			}
			set
			{
				Adaptee.Postcondition = value;
			}
		}

		public string Precondition
		{
			get
			{
				return Adaptee.Precondition;
			}
			set
			{
				Adaptee.Precondition = value;
			}
		}

		/// <summary>
		/// The return parameter is kept apart from the inherited Parameter list and passes through
		/// ModelLayerSupport.Convert. A value that does not cast to the model-layer Parameter is
		/// stored as null.
		/// </summary>
		public Parameter ReturnParameter
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.ReturnParameter) as Parameter;
			}
			set
			{
				Adaptee.ReturnParameter = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Parameter;
			}
		}

		#endregion
	}
}
