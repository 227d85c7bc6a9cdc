using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Eco.Ide;
using Eco.Ide.Bds;
using Eco.ModelLayer;
using Eco.ModelLayer.Design;
using IdeHost;
using Elrevia.Studio.ToolsAPI;
using Tests.ModelService;
using Xunit;

namespace Tests.EcoIde
{
	public class ValidatorTests
	{
		static string DemoDir([CallerFilePath] string file = "")
		{
			// CallerFilePath supplies this source file's own path at compile time, so the demo
			// project is found next to the test sources whatever the working directory.
			return Path.Combine(Path.GetDirectoryName(file), "..", "033_EcoModelLayer", "DemoProject");
		}

		[Fact]
		public void TheProjectsValidateMenuReportsABrokenModelInTheMessageView()
		{
			IdeHostSetup.Start();
			ModelServiceSetup.Start();
			// the demo project, its model with a second class named Person
			string dir = Path.Combine(IdeHostSetup.Root, "Broken");
			Directory.CreateDirectory(dir);
			// The project is copied, so the edit below changes only the copy and never the shared
			// demo files.
			foreach (string f in Directory.GetFiles(DemoDir()))
				File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
			string package = Path.Combine(dir, "Core.ecopkg");
			// The added class is linked to package Ref 1 and named Person, giving the package two
			// classes with the same name.
			File.WriteAllText(package, File.ReadAllText(package).Replace("</EcoPackage>",
				"  <Object Class=\"Class\" Ref=\"99\">\n    <Attribute Name=\"id\">7d1c5f0e-3f4a-4c55-9a43-0b6f2d7a1099</Attribute>\n    <Attribute Name=\"Name\">Person</Attribute>\n    <Link Name=\"Package_\" Ref=\"1\" />\n  </Object>\n</EcoPackage>"));
			HostProject project = Host.OpenProject(Path.Combine(dir, "Demo.bdsproj"));

			Host.Window.ProjectManager.Select(project);
			HostMenuItem validate = Host.Window.ProjectManager.ContextItems().First(i => i.Caption == BdsStringRes.MenuValidateForms);
			validate.Click();

			// The expected message is built from the resource strings, so the check follows the
			// wording the code itself uses.
			Assert.Contains(ModelLayerStringRes.sModelError + ": " + DesignStringRes.sDuplicateSymbolName("CorePackage", "Person"), ModelServiceSetup.EcoMessages());
		}

		[Fact]
		public void APostCompileHandlerTakenOffTheIdeServiceHearsNoLaterCompile()
		{
			IdeHostSetup.Start();
			IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
			HostProject project = new HostProject(Path.Combine(IdeHostSetup.Root, "Compiled.dpr"), null);
			int compiles = 0;
			PostCompileEventHandler handler = delegate { compiles++; };
			// One build runs with the handler attached and one after it is removed, so a count of
			// 1 proves the removal took effect.
			ideService.PostCompile += handler;
			project.BuildProject(OTACompileMode.cmOTAMake, true, false);
			ideService.PostCompile -= handler;
			project.BuildProject(OTACompileMode.cmOTAMake, true, false);

			Assert.Equal(1, compiles);
		}

		[Fact]
		public void AFileRenamedHandlerTakenOffTheProjectHearsNoLaterRename()
		{
			IdeHostSetup.Start();
			HostProject project = new HostProject(Path.Combine(IdeHostSetup.Root, "Renamed.csproj"), null);
			project.AddFile(Path.Combine(IdeHostSetup.Root, "First.cs"));
			IIdeProject ideProject = new IdeProjectImpl(project);
			List<string> renamed = new List<string>();
			global::Eco.Ide.RenamedEventHandler handler = delegate(object sender, global::Eco.Ide.RenamedEventArgs args) { renamed.Add(Path.GetFileName(args.Name)); };
			// Only the rename made while the handler is attached may arrive; the second rename
			// must not be reported.
			ideProject.FileRenamed += handler;
			project.Rename(Path.Combine(IdeHostSetup.Root, "First.cs"), Path.Combine(IdeHostSetup.Root, "Second.cs"));
			ideProject.FileRenamed -= handler;
			project.Rename(Path.Combine(IdeHostSetup.Root, "Second.cs"), Path.Combine(IdeHostSetup.Root, "Third.cs"));

			Assert.Equal(new[] { "Second.cs" }, renamed);
		}
	}
}
