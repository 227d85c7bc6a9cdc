// Stands in for the external modeler application's own types (EcoModeler) that its support library names.
namespace EcoModeler
{
	/// <summary>The type the modeler gives to attribute and parameter types its data types do not know.</summary>
	public class UnknownType
	{
	}
}
