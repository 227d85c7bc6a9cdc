using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A composite state and its regions.</summary>
	[UmlElement("Association")]
	public class StateRegion
	{
	}
}
