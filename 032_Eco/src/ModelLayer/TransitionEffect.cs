using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A transition and its effect.</summary>
	[UmlElement("Association")]
	public class TransitionEffect
	{
	}
}
