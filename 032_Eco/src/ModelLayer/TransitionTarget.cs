using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A transition and the vertex it enters.</summary>
	[UmlElement("Association")]
	public class TransitionTarget
	{
	}
}
