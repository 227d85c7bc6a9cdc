/*
 * A handle whose element is the result of an OCL expression, evaluated against the handle's
 * effective root value and variables. When active, DeriveAndSubscribe evaluates through the
 * space's IOclService and passes both subscribers along; when inactive, the element is cleared.
 * The static type comes from the OCL type service, and changing Expression invalidates both the
 * subscription and the static context.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Eco.Services;
using Eco.UmlRt;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.Globalization;
using Eco.Logging;

namespace Eco.Handles
{
    [ToolboxItem(true), ToolboxBitmapAttribute(typeof(ExpressionHandle), "Elrevia.Eco.Handles.ExpressionHandle.bmp")]
    public sealed class ExpressionHandle : RootedHandle, IHasEditableExpression
    {
		private String m_Expression = "";

		IStaticContext IHasEditableExpression.StaticContext
		{
			get
			{
				return this.EffectiveRootStaticContext;
			}
		}

		protected override void DeriveAndSubscribe(Eco.Subscription.ISubscriber valueChangeSubscriber, Eco.Subscription.ISubscriber resubscribeSubscriber)
		{
			if (Active)
			{
				try
				{
					// Requires an IOclService from the space. The root value is typed by the
					// root's static UML type.
					this.InternalElement = ((IOclService)GetEcoService(typeof(IOclService))).EvaluateAndSubscribe(this.EffectiveRootValue(), this.EffectiveRootStaticContext.StaticUmlType, this.EffectiveVariables(), this.Expression, valueChangeSubscriber, resubscribeSubscriber);
				}
				catch (Exception Ex)
				{
					throw Ex;
				}
			}
			else
			{
				this.InternalElement = null;
			}
		}

		protected override bool RefersToComponent(object component)
		{
			// Besides what the base checks, the handle also refers to its Variables component.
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
					// Any exception from type checking yields null, as does a missing type
					// service.
					return this.EffectiveRootStaticContext.OclTypeService.ExpressionType(this.Expression, EffectiveRootStaticContext.StaticUmlType, false, this.EffectiveVariables());
				}
				catch { }
			}
			return null;
		}

		[LocalizableDescription("sPropertyExpression"), DefaultValue(""), Editor("Elrevia.Eco.Handles.Design.OclEditorWakeup, Elrevia.Eco.Handles.Design", typeof(System.Drawing.Design.UITypeEditor)), LocalizableCategory("sCategoryOCL")]
		public String Expression
		{
			get
			{
				return m_Expression;
			}
			set
			{
				// Only a real change marks the subscription out of date and signals a
				// static-context change.
				if (value != m_Expression)
				{
					m_Expression = value;
					this.MarkSubscriptionOutOfDate();
					this.StaticContextChanged();
				}
			}
		}
    }
}
