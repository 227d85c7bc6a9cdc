using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A parameter and its type.</summary>
	[UmlElement("Association")]
	public class ParameterType
	{
	}
}
