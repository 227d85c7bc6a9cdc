using Eco.UmlCodeAttributes;

namespace $rootnamespace$
{
	/// <summary>The model's package: its classes are the ones of this namespace; the EcoSpace names it.</summary>
	[UmlElement("Package")]
	public class $safeitemname$
	{
	}
}
