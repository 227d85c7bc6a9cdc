using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>An association end and the class at that end.</summary>
	[UmlElement("Association")]
	public class AssociationEndParticipant
	{
	}
}
