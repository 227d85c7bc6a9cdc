using Eco.Handles.Design;
using Eco.Licensing;

namespace Eco.Ide.Licensing
{
	/// <summary>Tells the developer in the IDE's message view that the licence check refused.</summary>
	public class LicensingGUI : ILicensingGUI
	{
		public void ShowLicenseRefused(string licenseInfo)
		{
			MessageHelper.AddMessage("ECO: " + licenseInfo);
		}
	}
}
