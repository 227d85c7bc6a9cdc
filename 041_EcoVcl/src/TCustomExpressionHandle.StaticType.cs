namespace Eco.Vcl
{
    using Eco.Services;
    using Eco.UmlRt;

    public partial class TCustomExpressionHandle
    {
        /// <summary>
        /// The type of the expression in the root's static context; an expression that can't be
        /// typed (half written in the designer) gives no static type.
        /// </summary>
        protected internal override sealed IClassifier GetStaticUmlType()
        {
            IStaticContext context = EffectiveRootStaticContext;
            if (context.OclTypeService != null)
            {
                try
                {
                    return context.OclTypeService.ExpressionType(Expression, context.StaticUmlType, false, EffectiveVariables());
                }
                catch
                {
                }
            }
            return null;
        }

        IStaticContext Eco.Handles.IHasEditableExpression.StaticContext
        {
            get { return get_StaticContext(); }
        }
    }
}
