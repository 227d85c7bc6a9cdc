using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>An association and its ends, in order.</summary>
	[UmlElement("Association")]
	public class AssociationConnection
	{
	}
}
