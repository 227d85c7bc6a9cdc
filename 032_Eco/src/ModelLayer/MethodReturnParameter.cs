using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A method and its return parameter.</summary>
	[UmlElement("Association")]
	public class MethodReturnParameter
	{
	}
}
