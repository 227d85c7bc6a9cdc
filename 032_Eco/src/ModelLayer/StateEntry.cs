using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A state and its entry activity.</summary>
	[UmlElement("Association")]
	public class StateEntry
	{
	}
}
