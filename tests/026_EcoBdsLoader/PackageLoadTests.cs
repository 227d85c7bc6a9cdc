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
			// the host loads the package once a process, before a project opens (the IDE tests' start does it)
			Tests.EcoIde.IdeHostSetup.Start();
			string dir = Path.Combine(Path.GetTempPath(), "ecoload-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "Shop.csproj"), "<Project Personality=\"CSharp.Personality\"/>");
			Host.OpenProject(Path.Combine(dir, "Shop.csproj"));

			Assert.Contains(Host.Window.Packages, p => p.StartsWith("Eco.BdsLoader.Loader (failed: ") && p.Contains("Not licensed"));
			// the refusal told in the message view at the load (a model opened since clears it); what the package registered before its licence check stays
			Assert.Contains(Tests.EcoIde.IdeHostSetup.LoadMessages, m => m.Contains("Not licensed"));
			Assert.Contains(Host.Ide.Wizards, w => w is global::Eco.Ide.Bds.EcoDelphiProjectWizard);
		}
	}
}
