/*
 * Adapts an Eco.ModelLayer.Transition on top of ModelLayerObjectImpl. The Source and Target
 * vertices, the Region, the Trigger and the Effect activity pass through ModelLayerSupport.Convert
 * with as casts, and id is forwarded. The guard is handled as an Expression object, in the same
 * way ConstraintImpl handles its body.
 */
using System;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class TransitionImpl : ModelLayerObjectImpl, Transition
	{
		public TransitionImpl(Eco.ModelLayer.Transition source)
			: base(source)
		{ }

		private Eco.ModelLayer.Transition Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.Transition;
			}
		}

		#region Transition Members

		public Activity Effect
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Effect) as Activity;
			}
			set
			{
				Adaptee.Effect = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Activity;
			}
		}

		/// <summary>
		/// Reads return the Expression's ToString text. Writing replaces the guard with a new
		/// Expression built from the string.
		/// </summary>
		public string Guard
		{
			get
			{
				return Adaptee.Guard.ToString();
			}
			set
			{
				Adaptee.Guard = new Eco.ModelLayer.Expression(value);
			}
		}

		/// <summary>
		/// Read-only, returning the Expression's Body property instead of its ToString text.
		/// </summary>
		public string GuardBody
		{
			get
			{
				return Adaptee.Guard.Body;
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

		public Region Region
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Region) as Region;
			}
			set
			{
				Adaptee.Region = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Region;
			}
		}

		public Vertex Source
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Source) as Vertex;
			}
			set
			{
				Adaptee.Source = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Vertex;
			}
		}

		public Vertex Target
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Target) as Vertex;
			}
			set
			{
				Adaptee.Target = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Vertex;
			}
		}

		/// <summary>
		/// A single Trigger, while TriggerImpl links back through its own Transition property.
		/// </summary>
		public Trigger Trigger
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Trigger) as Trigger;
			}
			set
			{
				Adaptee.Trigger = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Trigger;
			}
		}

		#endregion
	}
}
