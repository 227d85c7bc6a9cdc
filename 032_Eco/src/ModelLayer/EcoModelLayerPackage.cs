using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>The package of the model-layer metaclasses: the marked classes and associations of this namespace.</summary>
	[UmlElement("Package")]
	public class EcoModelLayerPackage
	{
	}
}
