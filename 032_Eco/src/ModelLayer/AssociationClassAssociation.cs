using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>An association class and its association.</summary>
	[UmlElement("Association")]
	public class AssociationClassAssociation
	{
	}
}
