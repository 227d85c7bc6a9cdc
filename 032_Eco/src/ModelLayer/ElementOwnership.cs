using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A package and the model elements it owns.</summary>
	[UmlElement("Association")]
	public class ElementOwnership
	{
	}
}
