/*
 * Adapts an Eco.ModelLayer.TaggedValue. The Tag and Value strings are forwarded unchanged, and a
 * ModelElement link is added.
 */
using System;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class TaggedValueImpl : ModelLayerObjectImpl, TaggedValue
	{
		public TaggedValueImpl(Eco.ModelLayer.TaggedValue source)
			: base(source)
		{ }

		private Eco.ModelLayer.TaggedValue Adaptee
		{
			get
			{
				return MLObject as Eco.ModelLayer.TaggedValue;
			}
		}

		#region TaggedValue Members

		/// <summary>
		/// Converted through ModelLayerSupport.Convert and cast with as, so a value of another type
		/// reads or is stored as null.
		/// </summary>
		public ModelElement ModelElement
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.ModelElement) as ModelElement;
			}
			set
			{
				Adaptee.ModelElement = ModelLayerSupport.Convert(value) as Eco.ModelLayer.ModelElement;
			}
		}

		public string Tag
		{
			get
			{
				return Adaptee.Tag;
			}
			set
			{
				Adaptee.Tag = value;
			}
		}

		public string Value
		{
			get
			{
				return Adaptee.Value;
			}
			set
			{
				Adaptee.Value = value;
			}
		}

		#endregion
	}
}
