using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A region and its vertices.</summary>
	[UmlElement("Association")]
	public class RegionVertex
	{
	}
}
