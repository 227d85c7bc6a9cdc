/*
 * A handle whose element comes from running an OCL expression as a persistence query.
 * DeriveAndSubscribe does nothing, so the element changes only when Execute is called. Execute
 * turns the expression into a retrieve condition, fetches the matching objects through the
 * persistence service and announces the change. Editing Expression updates the static type but
 * does not run the query again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Eco.UmlRt;
using Eco.Services;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.Globalization;

namespace Eco.Handles
{
	[ToolboxItem(true), ToolboxBitmapAttribute(typeof(OclPSHandle), "Elrevia.Eco.Handles.OclPSHandle.bmp")]
	public sealed class OclPSHandle : RootedHandle, IHasEditableExpression
	{
		private String m_Expression = "";

		IStaticContext IHasEditableExpression.StaticContext
		{
			get
			{
				return this.EffectiveRootStaticContext;
			}
		}

		/// <summary>
		/// Deriving never sets InternalElement here, so the element stays whatever Execute last
		/// set.
		/// </summary>
		protected override void DeriveAndSubscribe(ISubscriber valueChangeSubscriber, ISubscriber resubscribeSubscriber)
		{
		}

		protected override bool RefersToComponent(object component)
		{
			Boolean result = base.RefersToComponent(component);
			if (!result && component != null)
			{
				result = (component == this.Variables);
			}
			return result;
		}

		protected sealed override IClassifier GetStaticUmlType()
		{
			if (this.EffectiveRootStaticContext.OclTypeService != null)
			{
				try
				{
					// As in ExpressionHandle, an exception or a missing type service gives a null
					// static type.
					return this.EffectiveRootStaticContext.OclTypeService.ExpressionType(this.Expression, this.EffectiveRootStaticContext.StaticUmlType, false, this.EffectiveVariables());
				}
				catch { }
			}
			return null;
		}

		[Editor("Elrevia.Eco.Handles.Design.OclEditorWakeup, Elrevia.Eco.Handles.Design", typeof(System.Drawing.Design.UITypeEditor)), DefaultValue(""), LocalizableCategory("sCategoryOCL"), LocalizableDescription("sPropertyExpression")]
		public String Expression
		{
			get
			{
				return m_Expression;
			}
			set
			{
				if (value != m_Expression)
				{
					m_Expression = value;
					this.MarkSubscriptionOutOfDate();
					this.StaticContextChanged();
				}
			}
		}

		public void Execute()
		{
			IElement element = this.EffectiveRootValue();
			try
			{
				// The condition is built from the root value, the variables and the expression.
				// Both the OCL and the persistence services must be registered in the space.
				Eco.Persistence.AbstractCondition condition = ((IOclService)GetEcoService(typeof(IOclService))).CreateRetrieveCondition(element, this.EffectiveVariables(), m_Expression);
				InternalElement = ((IPersistenceService)GetEcoService(typeof(IPersistenceService))).GetAllWithCondition(condition);
				// Called explicitly because no subscription drives this handle's element.
				this.ElementChanged();
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
		}
    }
}
