/*
 * Holds an OCL expression string and evaluates it against the handle's effective root value when
 * the inherited handle machinery asks for derivation. DeriveAndSubscribe passes the root value,
 * the root static type, the effective variables, the expression and both subscribers to the OCL
 * service, and stores the result in InternalElement. Changing Expression marks the subscription
 * out of date and signals a static context change, so the next derivation evaluates the new text.
 */
namespace Eco.Vcl
{
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Eco.Handles;
    using Eco.Services;
    using Eco.Subscription;
    using Eco.UmlRt;

    //<summary>
    //TCustomExpressionHandle.
    //</summary>
    //<remarks>
    //This object handles an expression that is evaluated against the root value by the OCL service.
    //</remarks>
    [TUnitNameAttribute("Eco.Vcl.ExpressionHandle")]
    public partial class TCustomExpressionHandle : TRootedHandle, Eco.Handles.IHasEditableExpression
    {
        private string fExpression;

        /// <summary>
        /// Editors get the same static context that DeriveAndSubscribe uses for the root type.
        /// </summary>
        public Eco.Services.IStaticContext get_StaticContext()
        {
            Eco.Services.IStaticContext Result;
            Result = EffectiveRootStaticContext;
            return Result;
        }

        /// <summary>
        /// This tells editors to treat the expression as OCL, as DeriveAndSubscribe evaluates it.
        /// </summary>
        public Eco.Handles.ExpressionKind get_ExpressionKind()
        {
            Eco.Handles.ExpressionKind Result;
            Result = ExpressionKind.Ocl;
            return Result;
        }
        
        /// <summary>
        /// Returns null, so no expected result type is reported to editors.
        /// </summary>
        public Eco.UmlRt.IClassifier get_ExpectedType()
        {
            Eco.UmlRt.IClassifier Result;
            Result = null;
            return Result;
        }
        
        /// <summary>
        /// Both subscribers go to the OCL service in the same call that evaluates, so the result
        /// and its subscriptions come from one evaluation; when disabled, nothing is evaluated.
        /// </summary>
        protected internal override sealed void DeriveAndSubscribe(ISubscriber ValueChangeSubscriber, ISubscriber ResubscribeSubscriber)
        {
            if (EffectiveEnabled)
            {
                InternalElement = (GetEcoService(typeof(IOclService)) as IOclService).EvaluateAndSubscribe(EffectiveRootValue(), EffectiveRootStaticContext.StaticUmlType, EffectiveVariables(), Expression, ValueChangeSubscriber, ResubscribeSubscriber);
            }
            else
                InternalElement = null;
        }
        
        public TCustomExpressionHandle(Component AOwner) : 
                base(AOwner)
        {
            fExpression = "";
        }
        
        public string Expression
        {
            get
            {
                string Result;
                Result = fExpression;
                return Result;
            }

            set
            {
                // Null and empty compare as equal here. Setting null while the expression is ""
                // changes nothing. Setting null over "a" stores null, and the getter then returns
                // null until a new string is set.
                if (string.CompareOrdinal(value ?? "", fExpression ?? "") != 0)
                {
                    fExpression = value;
                    MarkSubscriptionOutOfDate();
                    StaticContextChanged();
                }
            }
        }
    }
}
