using System.ComponentModel;
using System.Linq;
using Eco.Ide.Licensing;
using Eco.Licensing;
using IdeHost;
using Xunit;

namespace Tests.EcoIde
{
	public class LicenceTests
	{
		[Fact]
		public void WithTheHostRefusingTheLicenceCheckRefusesAndSaysSo()
		{
			IdeHostSetup.Start();
			LicenseHandler.RegisterGUI(new LicensingGUI());
			// The host started here refuses the licence, so the package counts as not fully
			// licensed.
			Assert.False(LicenseHandler.IsFullyLicensed);
			Assert.Throws<LicenseException>(() => LicenseHandler.CheckLicense());
			Assert.Contains(Host.Messages.Groups.First(g => g.Name == "ECO").Messages, m => m.Contains("Not licensed"));
			// the about box and the splash screen list the package as unregistered
			global::Eco.Ide.Bds.Registration.PostLicenseCheck();
			Assert.Contains(Host.Ide.AboutBox, e => e.Contains("(unregistered:") && e.Contains("Not licensed"));
			Assert.Contains(Host.Ide.SplashScreen, e => e.Contains("(unregistered:") && e.Contains("Not licensed"));
		}
	}
}
