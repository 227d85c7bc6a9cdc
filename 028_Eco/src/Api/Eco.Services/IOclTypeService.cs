using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.Services
{
	/// <summary>
	/// The static side of an expression language: the type of an expression, the model element it
	/// ends in and whether it can be written to. <paramref name="reRaise"/> makes a faulty
	/// expression throw instead of giving null.
	/// </summary>
	public interface IExpressionTypeService
	{
		IClassifier ExpressionType(string expression, IClassifier context, bool reRaise);
		IClassifier ExpressionType(string expression, IClassifier context, bool reRaise, IExternalVariableList variables);
		IStructuralFeature ExpressionModelInfo(string expression, IClassifier context, bool reRaise);
		IStructuralFeature ExpressionModelInfo(string expression, IClassifier context, bool reRaise, IExternalVariableList variables);
		bool ExpressionIsReadOnly(string expression, IClassifier context, bool reRaise);
		bool ExpressionIsReadOnly(string expression, IClassifier context, bool reRaise, IExternalVariableList variables);
	}

	public interface IOclTypeService : IExpressionTypeService
	{
	}

	/// <summary>The types of the OCL subset that can be run in the database.</summary>
	public interface IOclPsTypeService : IExpressionTypeService
	{
	}

	/// <summary>The types of the action language (OCL with side effects).</summary>
	public interface IActionLanguageTypeService : IExpressionTypeService
	{
	}
}
