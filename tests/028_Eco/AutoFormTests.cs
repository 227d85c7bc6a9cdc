using System.IO;
using System.Linq;
using System.Windows.Forms;
using Eco.Handles.Design;
using IdeHost;
using Xunit;

namespace Tests.EcoIde
{
	public class AutoFormTests
	{
		[Fact]
		public void TheGeneratorInTheEcoMenuWritesAFormForAClass()
		{
			IdeHostSetup.Start();
			string dir = Path.Combine(IdeHostSetup.Root, "AutoForm");
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "DemoSpace.cs"), "");
			File.WriteAllText(Path.Combine(dir, "Shop.csproj"), "<Project Personality=\"CSharp.Personality\"><File Name=\"DemoSpace.cs\" Class=\"Tests.Eco.Demo.DemoSpace\"/><Reference Path=\"Eco.Windows.Forms.dll\"/></Project>");
			HostProject project = Host.OpenProject(Path.Combine(dir, "Shop.csproj"));
			project.Files[0].Show();
			// the host's idle time shows the ECO menu for the ECO project now active
			Application.RaiseIdle(System.EventArgs.Empty);
			string className = null;
			var others = IdeHostSetup.Answering<AutoFormGeneratorForm>(
				() => Host.Window.MainMenu.Item("mnuEcoAutoFormGenerator").Click(),
				f => { className = f.SelectedClass.Name; f.DialogResult = DialogResult.OK; });
			Assert.Empty(others);
			Assert.NotNull(className);
			HostModule form = project.Files.Single(m => Path.GetFileName(m.FileName) == "Autoform_" + className + ".cs");
			string source = form.Text;
			// a text box bound to each attribute of the class, on the form's class
			Assert.Contains("class Autoform_" + className + " : System.Windows.Forms.Form", source);
			foreach (string attribute in className == "Person" ? new[] { "Name", "Age" } : new[] { "Make" })
				Assert.Contains("Binding(\"Text\", this.referenceHandle1, \"" + attribute + "\")", source);
		}
	}
}
