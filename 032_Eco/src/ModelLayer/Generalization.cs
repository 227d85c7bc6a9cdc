using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A classifier and its direct superclass.</summary>
	[UmlElement("Association")]
	public class Generalization
	{
	}
}
