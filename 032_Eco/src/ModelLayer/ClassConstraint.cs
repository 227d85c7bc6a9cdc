using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A class and its constraints.</summary>
	[UmlElement("Association")]
	public class ClassConstraint
	{
	}
}
