/*
 * Adapts an Eco.ModelLayer.AssociationEnd to the integration AssociationEnd interface by
 * forwarding each member to the wrapped object. Plain values such as Aggregation, Multiplicity and
 * IsNavigable pass straight through. The Association, Participant and OtherEnd links go through
 * ModelLayerSupport.Convert and an as cast, so callers see integration types and the model layer
 * receives its own types.
 */
using System;
using System.Text;
using Eco.UmlRt;

namespace Eco.ModelLayer.Integration
{
	public class AssociationEndImpl : ModelElementImpl, AssociationEnd
	{
		public AssociationEndImpl(Eco.ModelLayer.AssociationEnd source)
			: base(source)
		{ }

		private Eco.ModelLayer.AssociationEnd Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.AssociationEnd;
			}
		}

		#region AssociationEnd Members

		public AggregationKind Aggregation
		{
			get
			{
				return Adaptee.Aggregation;
			}
			set
			{
				Adaptee.Aggregation = value;
			}
		}

		public Association Association
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Association) as Association;
			}
			set
			{
				Adaptee.Association = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Association;
			}
		}

		/// <summary>
		/// Read-only, because the value comes from the model-layer end and no setter is offered
		/// here.
		/// </summary>
		public string EffectiveName
		{
			get
			{
				return Adaptee.EffectiveName;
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

		public bool IsNavigable
		{
			get
			{
				return Adaptee.IsNavigable;
			}
			set
			{
				Adaptee.IsNavigable = value;
			}
		}

		public string Multiplicity
		{
			get
			{
				return Adaptee.Multiplicity;
			}
			set
			{
				Adaptee.Multiplicity = value;
			}
		}

		public OrderingKind Ordering
		{
			get
			{
				return Adaptee.Ordering;
			}
			set
			{
				Adaptee.Ordering = value;
			}
		}

		/// <summary>
		/// Read-only, unlike Association and Participant, so the other end can be reached but not
		/// reassigned through this wrapper.
		/// </summary>
		public AssociationEnd OtherEnd
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.OtherEnd) as AssociationEnd;
			}
		}

		public Class Participant
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.Participant) as Class;
			}
			set
			{
				Adaptee.Participant = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Class;
			}
		}

		public VisibilityKind Visibility
		{
			get
			{
				return Adaptee.Visibility;
			}
			set
			{
				Adaptee.Visibility = value;
			}
		}

		#endregion
	}
}
