// Namespaces of the ECO source model and performers that the diagram files import and call nothing in.
namespace Elrevia.Together.EcoSourceModel.Dialogs
{
	internal static class Namespace
	{
	}
}

namespace Elrevia.Together.EcoPerformers.ModelBasic
{
	internal static class Namespace
	{
	}
}
