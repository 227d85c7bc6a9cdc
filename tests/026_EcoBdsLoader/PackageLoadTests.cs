using System.IO;
using System.Linq;
using IdeHost;
using Xunit;

namespace Tests.EcoBdsLoader
{
	public class PackageLoadTests
	{
		[Fact]
		public void IdeHostLoadsThePackageWithItsProjectAndListsTheLicenceRefusal()
		{
			Host.Start();
			string dir = Path.Combine(Path.GetTempPath(), "ecoload-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "Shop.csproj"), "<Project Personality=\"CSharp.Personality\"/>");
			Host.OpenProject(Path.Combine(dir, "Shop.csproj"));

			Packages.LoadAll(Host.Window);

			Assert.Contains(Host.Window.Packages, p => p.StartsWith("Eco.BdsLoader.Loader (failed: ") && p.Contains("Not licensed"));
			// the refusal told in the message view; what the package registered before its licence check stays
			Assert.Contains(((HostMessageGroup)Host.Messages.GetGroup("ECO")).Messages, m => m.Contains("Not licensed"));
			Assert.Contains(Host.Ide.Wizards, w => w is global::Eco.Ide.Bds.EcoDelphiProjectWizard);
		}
	}
}
