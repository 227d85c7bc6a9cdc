/*
 * Reports broken constraints on the objects a DirtyObjectCatcher currently holds as changed.
 * Assigning a catcher, or receiving its DirtyListChanged event, rebuilds the check at once. The
 * check subscribes to every dirty object's values and to each constraint's OCL expression. Any
 * later change notifies the subscriber, which schedules a full rebuild on Application.Idle. Each
 * rebuild raises BeginValidation, then ConstraintBroken once for each invalid constraint on an
 * object not deleted, then EndValidation.
 */
using System;
using System.ComponentModel;
using System.Collections;
using Eco.ObjectRepresentation;
using Eco.Services;
using ValvoTix.EcoExtensions.Validation;
using ValvoTix.EcoExtensions.Core;
using System.Windows.Forms;
using Eco.Handles;
using Eco.Globalization;
using System.Drawing;


namespace ValvoTix.EcoExtensions.WinForm
{
	public class ObjectValidatorException : System.Exception
	{
		public ObjectValidatorException(string message) : base(message)
		{
		}
	}
	
	/// <summary>
	/// Validates the constraints of the objects modified under a DirtyObjectCatcher.
	/// </summary>
	[Eco.Globalization.LocalizableCategory(typeof(HandlesStringRes), "ComponentCategoryValvoTix")]
	[ToolboxItem(true),
	ToolboxBitmap(typeof(ObjectValidator),"ValvoTix.EcoExtensions.WinForm.ObjectValidator.bmp")]
	public class ObjectValidator : Component
	{
		#region [ Delegates ]

		public delegate void ConstraintBrokenEventHandler(object sender, ConstraintBrokenEventArgs e);

		#endregion

		#region [ Events ]

		/// <summary>
		/// Event occuring when a validation is begun.
		/// </summary>
		public event System.EventHandler BeginValidation;
		/// <summary>
		/// Event occuring when a validation is ended
		/// </summary>
		public event System.EventHandler EndValidation;
		/// <summary>
		/// Event occuring when a constraint is not valid
		/// </summary>
		public event ConstraintBrokenEventHandler ConstraintBroken;

		#endregion

		#region [ Fields ]

		private IConstraintProvider constraintProvider;
		private DirtyObjectCatcher dirtyObjectCatcher;
		/// <summary>
		/// One subscriber collects both the value subscriptions and the OCL subscriptions, so a
		/// single CancelAllSubscriptions call clears all of them before each rebuild.
		/// </summary>
		private Subscriber ConstraintSubscriber;

		#endregion

		#region [ Constructor ]

		public ObjectValidator()
		{
			ConstraintSubscriber = new Subscriber();
			ConstraintSubscriber.Receive += new EventHandler(ConstraintValidityChanged);
		}

		#endregion

		#region [ Methods ]

		/// <summary>
		/// The OCL service is fetched once, from the first constraint's instance, and reused for
		/// the rest. A constraint whose instance is deleted is neither evaluated nor reported.
		/// EndValidation is raised even when a lookup fails and throws.
		/// </summary>
		private void SubscribeToObjectConstraints()
		{
			IOclService oclService = null;
			ConstraintSubscriber.CancelAllSubscriptions();
			OnBeginValidation();
			try
			{
				if (DirtyObjectCatcher != null && DirtyObjectCatcher.DirtyObjects != null)
				{
					IObjectList dirtyObjects = DirtyObjectCatcher.DirtyObjects;
					if (dirtyObjects.Count > 0)
					{
						foreach (IObject obj in DirtyObjectCatcher.DirtyObjects)
							obj.SubscribeToValue(ConstraintSubscriber.AsISubscriber());
						ArrayList constraints = new ArrayList();

						// The provider is required only when there are dirty objects; without one,
						// this throws ObjectValidatorException.
						EnsuredConstraintProvider.GetConstraintsForObjects(dirtyObjects, ref constraints);

						foreach (IConstraint constraint in constraints)
						{
							if (constraint.Instance == null) throw new System.NullReferenceException("constraint.Instance cannot be null");
							if (oclService == null)
							{
								oclService = (IOclService) constraint.Instance.ServiceProvider.GetEcoService(typeof(IOclService));
								if (oclService == null) throw new System.NullReferenceException("Instance.OclService cannot be null");
							}
							if (!constraint.Instance.Deleted)
							{
								// The evaluation subscribes, so a change to anything the
								// expression reads notifies the subscriber. Validity itself is
								// then read from IsValid.
								oclService.EvaluateAndSubscribe(constraint.Instance, constraint.Expression, ConstraintSubscriber.AsISubscriber(), ConstraintSubscriber.AsISubscriber());
								if (!constraint.IsValid)
									OnConstraintBroken(constraint);
							}
						}
					}
				}
			}
			finally
			{
				OnEndValidation();
			}
		}

		private void SubscribeToObjectConstratinsOnIdle(object sender, EventArgs e)
		{
			// The handler removes itself, so each notification causes one rebuild when the
			// application is next idle.
			System.Windows.Forms.Application.Idle -= new System.EventHandler(SubscribeToObjectConstratinsOnIdle);
			SubscribeToObjectConstraints();
		}

		private void ConstraintValidityChanged(object sender, EventArgs e)
		{
			// Waiting for idle avoids rebuilding all subscriptions in the middle of an edit that
			// changes several values.
			System.Windows.Forms.Application.Idle += new System.EventHandler(SubscribeToObjectConstratinsOnIdle);
		}

		/// <summary>
		/// Changes to the dirty list are handled at once rather than deferred.
		/// </summary>
		private void DirtyListChanged(object sender, EventArgs e)
		{
			SubscribeToObjectConstraints();
		}

		#region [ OnEventMethods ]

		/// <summary>
		/// Raises the OnBeginValidation event
		/// </summary>
		protected virtual void OnBeginValidation()
		{
			if( BeginValidation != null )
				BeginValidation(this, new System.EventArgs());
		}

		/// <summary>
		/// Raises the ConstraintBroken event
		/// </summary>
		/// <param name="constraint">Constraint that is broken</param>
		protected virtual void OnConstraintBroken(IConstraint constraint)
		{
			if (ConstraintBroken != null)
				ConstraintBroken(this, new ConstraintBrokenEventArgs(constraint));
		}

		/// <summary>
		/// Raises the OnEndValidation event
		/// </summary>
		protected virtual void OnEndValidation()
		{
			if( EndValidation != null )
				EndValidation(this, new System.EventArgs());
		}

		#endregion

		#endregion

		#region [ Properties ]

		private IConstraintProvider EnsuredConstraintProvider
		{
			get
			{
				if (ConstraintProvider == null)
					throw new ObjectValidatorException("No constraint provider specified");
				return ConstraintProvider;
			}
		}

		/// <summary>
		/// Returns or sets the IConstraintProvider.
		/// </summary>
		/// <remarks>A IConstraintProvider is a component that can find
		/// all constraints for a Type</remarks>		
		[ Category("ECO"),
		Description("Specify a provider for object constraints")]
		public IConstraintProvider ConstraintProvider
		{
			get { return constraintProvider; }
			set
			{
				constraintProvider = value;
			}
		}

		/// <summary>
		/// Sets or returns the DirtyObjectCatcher that will
		/// be used for monitoring modified objects
		/// </summary>
		[Category("ECO")]
		public DirtyObjectCatcher DirtyObjectCatcher
		{
			get
			{
				return dirtyObjectCatcher;
			}
			set
			{
				// The handler moves from the old catcher to the new one, and validation reruns
				// immediately. With a null catcher, only the begin and end events are raised.
				if (dirtyObjectCatcher != null)
					dirtyObjectCatcher.DirtyListChanged -= new EventHandler(DirtyListChanged);
				dirtyObjectCatcher = value;
				if (dirtyObjectCatcher != null)
					dirtyObjectCatcher.DirtyListChanged += new EventHandler(DirtyListChanged);
				SubscribeToObjectConstraints();
			}
		}

		#endregion
	}
}
