using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A transition and its trigger.</summary>
	[UmlElement("Association")]
	public class TransitionTrigger
	{
	}
}
