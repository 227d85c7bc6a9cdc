using Eco.Services;
using Eco.UmlRt;

namespace Eco.Vcl
{
	public partial class TCustomOclPsHandle
	{
		/// <summary>
		/// The type of the expression in the root's static context (the result of Execute is a
		/// list of objects of that type); an expression that can't be typed gives none.
		/// </summary>
		protected internal sealed override IClassifier GetStaticUmlType()
		{
			IStaticContext context = EffectiveRootStaticContext;
			IExpressionTypeService types = context.OclPsTypeService != null ? (IExpressionTypeService) context.OclPsTypeService : context.OclTypeService;
			if (types != null)
			{
				try
				{
					return types.ExpressionType(Expression, context.StaticUmlType, false, EffectiveVariables());
				}
				catch
				{
				}
			}
			return null;
		}
	}
}
