using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A structural feature and its type.</summary>
	[UmlElement("Association")]
	public class StructuralFeatureType
	{
	}
}
