/*
 * Adapts an Eco.ModelLayer.Class on top of ClassifierImpl. The scalar members id, Interfaces and
 * IsSealed are forwarded unchanged. The single Association link goes through
 * ModelLayerSupport.Convert with an as cast. The AssociationEnd, Constraint and StateMachine
 * collections are each exposed through a Multilink that is built anew on every read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class ClassImpl : ClassifierImpl, Class
	{
		public ClassImpl(Eco.ModelLayer.Class source)
			: base(source)
		{ }

		private Eco.ModelLayer.Class Adaptee
		{
			get
			{
				return this.MLObject as Eco.ModelLayer.Class;
			}
		}

		#region Class Members

		/// <summary>
		/// A single Association link, separate from the AssociationEnd collection below. A value
		/// that does not convert to an Eco.ModelLayer.Association is stored as null.
		/// </summary>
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

		#region Multilink

		public System.Collections.Generic.IList<AssociationEnd> AssociationEnd
		{
			get
			{
				return new Multilink<AssociationEnd, AssociationEndImpl, Eco.ModelLayer.AssociationEnd>
					(Adaptee.AssociationEnd);
			}
		}

		#endregion

		#region Multilink

		public System.Collections.Generic.IList<Constraint> Constraint
		{
			get
			{
				return new Multilink<Constraint, ConstraintImpl, Eco.ModelLayer.Constraint>
					(Adaptee.Constraint);
			}
		}

		#endregion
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

		/// <summary>
		/// Interfaces is a single string here, not a list of interface elements.
		/// </summary>
		public string Interfaces
		{
			get
			{
				return Adaptee.Interfaces;
			}
			set
			{
				Adaptee.Interfaces = value;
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

		#region Multilink

		public System.Collections.Generic.IList<StateMachine> StateMachine
		{
			get
			{
				return new Multilink<StateMachine, StateMachineImpl, Eco.ModelLayer.StateMachine>
					(Adaptee.StateMachine);
			}
		}

		#endregion

		#endregion
	}
}
