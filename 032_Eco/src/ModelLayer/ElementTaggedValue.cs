using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A model element and its tagged values.</summary>
	[UmlElement("Association")]
	public class ElementTaggedValue
	{
	}
}
