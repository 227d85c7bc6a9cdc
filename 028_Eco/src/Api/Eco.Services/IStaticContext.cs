using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.Services
{
	/// <summary>What is known before run time about the place an expression is evaluated in.</summary>
	public interface IStaticContext
	{
		IEcoTypeSystem TypeSystem { get; }
		IClassifier StaticUmlType { get; }
		IExternalVariableList VariableList { get; }
		IOclTypeService OclTypeService { get; }
		IOclPsTypeService OclPsTypeService { get; }
		IActionLanguageTypeService ActionLanguageTypeService { get; }
	}
}
