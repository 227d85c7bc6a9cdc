using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A behavioral feature and its parameters, in order.</summary>
	[UmlElement("Association")]
	public class BehavioralFeatureParameter
	{
	}
}
