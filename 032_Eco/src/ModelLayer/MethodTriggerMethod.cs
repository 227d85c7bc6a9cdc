using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>A method trigger and the method it calls.</summary>
	[UmlElement("Association")]
	public class MethodTriggerMethod
	{
	}
}
