using Eco.Internal;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Framework.DefaultImpl
{
	/// <summary>
	/// The static expression services of a type system that has no EcoSpace around it (a model
	/// being edited): the types of OCL expressions, and of action-language expressions, in the
	/// type system's classes. The runtime has one expression typer, the OCL one; action-language
	/// expressions are typed by it too.
	/// </summary>
	public class OclServicesImpl
	{
		private readonly IEcoTypeSystem typeSystem;
		private readonly ITypeService oclService;
		private readonly ITypeService actionLanguageService;

		public OclServicesImpl(IEcoTypeSystem typeSystem)
		{
			this.typeSystem = typeSystem;
			IExpressionTypeService ocl = new TBoldOcl(typeSystem);
			oclService = new TypeService(ocl);
			actionLanguageService = new TypeService(ocl);
		}

		public IEcoTypeSystem TypeSystem
		{
			get { return typeSystem; }
		}

		/// <summary>The types of OCL expressions.</summary>
		public ITypeService OclService
		{
			get { return oclService; }
		}

		/// <summary>The types of action-language expressions.</summary>
		public ITypeService ActionLanguageService
		{
			get { return actionLanguageService; }
		}

		private sealed class TypeService : ITypeService
		{
			private readonly IExpressionTypeService inner;

			internal TypeService(IExpressionTypeService inner)
			{
				this.inner = inner;
			}

			public IClassifier ExpressionType(string expression, IClassifier context, bool reRaise)
			{
				return inner.ExpressionType(expression, context, reRaise);
			}

			public IClassifier ExpressionType(string expression, IClassifier context, bool reRaise, IExternalVariableList variables)
			{
				return inner.ExpressionType(expression, context, reRaise, variables);
			}

			public IStructuralFeature ExpressionModelInfo(string expression, IClassifier context, bool reRaise)
			{
				return inner.ExpressionModelInfo(expression, context, reRaise);
			}

			public IStructuralFeature ExpressionModelInfo(string expression, IClassifier context, bool reRaise, IExternalVariableList variables)
			{
				return inner.ExpressionModelInfo(expression, context, reRaise, variables);
			}

			public bool ExpressionIsReadOnly(string expression, IClassifier context, bool reRaise)
			{
				return inner.ExpressionIsReadOnly(expression, context, reRaise);
			}

			public bool ExpressionIsReadOnly(string expression, IClassifier context, bool reRaise, IExternalVariableList variables)
			{
				return inner.ExpressionIsReadOnly(expression, context, reRaise, variables);
			}
		}
	}
}
