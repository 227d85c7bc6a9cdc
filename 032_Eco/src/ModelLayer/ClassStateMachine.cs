using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A class and its state machines.</summary>
	[UmlElement("Association")]
	public class ClassStateMachine
	{
	}
}
