using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A classifier and the features it owns, in order.</summary>
	[UmlElement("Association")]
	public class ClassifierFeature
	{
	}
}
