using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A state and its exit activity.</summary>
	[UmlElement("Association")]
	public class StateExit
	{
	}
}
