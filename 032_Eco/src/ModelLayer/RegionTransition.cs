using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A region and its transitions.</summary>
	[UmlElement("Association")]
	public class RegionTransition
	{
	}
}
