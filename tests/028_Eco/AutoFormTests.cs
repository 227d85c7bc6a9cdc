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
			File.WriteAllText(Path.Combine(dir, "ShopSpace.cs"), "using Eco.Handles; using Eco.UmlCodeAttributes; namespace Shop {"
				+ " [UmlElement(\"Package\")] public class ShopPackage { } [UmlElement] public class Plant { [UmlElement] public string Name { get; set; } }"
				+ " [EcoSpace, EcoSpacePackage(typeof(ShopPackage))] public class ShopSpace : DefaultEcoSpace { } }");
			File.WriteAllText(Path.Combine(dir, "Shop.csproj"), "<Project Personality=\"CSharp.Personality\"><File Name=\"ShopSpace.cs\" Class=\"Shop.ShopSpace\"/><Reference Path=\"System.dll\"/><Reference Path=\"Eco.Windows.Forms.dll\"/></Project>");
			HostProject project = Host.OpenProject(Path.Combine(dir, "Shop.csproj"));
			// the generator finds the EcoSpace in the project's built assembly; the project is the current module
			Assert.True(project.BuildProject(Elrevia.Studio.ToolsAPI.OTACompileMode.cmOTAMake, true));
			project.Show();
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
			// a text box bound to the class's attribute, on the form's class in the project's namespace
			Assert.Contains("namespace Shop", source);
			Assert.Contains("class Autoform_" + className + " : System.Windows.Forms.Form", source);
			Assert.Contains("Binding(\"Text\", this.referenceHandle1, \"Name\")", source);
		}
	}
}
