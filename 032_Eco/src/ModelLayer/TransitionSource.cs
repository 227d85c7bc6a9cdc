using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A transition and the vertex it leaves.</summary>
	[UmlElement("Association")]
	public class TransitionSource
	{
	}
}
