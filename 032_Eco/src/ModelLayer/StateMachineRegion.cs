using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A state machine and its top regions.</summary>
	[UmlElement("Association")]
	public class StateMachineRegion
	{
	}
}
