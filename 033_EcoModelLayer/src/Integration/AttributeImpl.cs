/*
 * Adapts an Eco.ModelLayer.Attribute, adding AttributeType, HasUserCode and InitialValue as plain
 * pass-throughs on top of StructuralFeatureImpl.
 */
using System;

namespace Eco.ModelLayer.Integration
{
	public class AttributeImpl : StructuralFeatureImpl, Attribute
	{
		public AttributeImpl(Eco.ModelLayer.Attribute source)
			: base(source)
		{ }

		/// <summary>
		/// Relies on the constructor having stored an Attribute in MLObject; otherwise the as cast
		/// yields null.
		/// </summary>
		private Eco.ModelLayer.Attribute Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.Attribute;
			}
		}

		public string AttributeType
		{
			get
			{
				return Adaptee.AttributeType;
			}
			set
			{
				Adaptee.AttributeType = value;
			}
		}

		public bool HasUserCode
		{
			get
			{
				return Adaptee.HasUserCode;
			}
			set
			{
				Adaptee.HasUserCode = value;
			}
		}

		public string InitialValue
		{
			get
			{
				return Adaptee.InitialValue;
			}
			set
			{
				Adaptee.InitialValue = value;
			}
		}
	}
}
