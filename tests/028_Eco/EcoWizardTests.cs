using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Eco.Ide.Bds;
using Elrevia.Studio.ToolsAPI;
using IdeHost;
using Xunit;

namespace Tests.EcoIde
{
	public class EcoWizardTests
	{
		/// <summary>
		/// This takes the first registered wizard of type T. First throws if no such wizard is
		/// registered.
		/// </summary>
		static T Wizard<T>() { return (T)Host.Ide.Wizards.First(w => w is T); }

		[Fact]
		public void CSharpProjectWizardWritesTheProjectAndItsModel()
		{
			IdeHostSetup.Start();
			string dir = Path.Combine(IdeHostSetup.Root, "CsProject");
			// Answering runs the wizard and fills its form with the given values. It returns what
			// else was shown, so an empty list means no error box came up.
			var others = IdeHostSetup.Answering(() => Wizard<EcoCSharpProjectWizard>().Execute(), f => { f.ProjectLocation = dir; f.ProjectName = "Shop"; });
			Assert.Empty(others);
			HostProject project = (HostProject)Host.Group.ActiveProject;
			// The paths are compared without the extension, so the check holds whatever extension
			// the wizard gives the project file.
			Assert.Equal(Path.Combine(dir, "Shop"), Path.Combine(Path.GetDirectoryName(project.FileName), Path.GetFileNameWithoutExtension(project.FileName)));
			Assert.StartsWith("namespace Shop", File.ReadAllText(Path.Combine(dir, "Package_1.cs")));
			Assert.Contains("<Attribute Name=\"Name\">Package_1</Attribute>", File.ReadAllText(Path.Combine(dir, "Package_1.ecopkg")));
			Assert.Contains("AssemblyTitle(\"Shop\")", File.ReadAllText(Path.Combine(dir, "AssemblyInfo.cs")));
			// The names are sorted so the check does not depend on the order in which the wizard
			// added the files.
			Assert.Equal(new[] { "AssemblyInfo.cs", "Package_1.cs", "Package_1.ecopkg" }, project.Files.Select(m => Path.GetFileName(m.FileName)).OrderBy(n => n));
			// the model support setting is kept in the project file
			Assert.Contains("<Section Name=\"ModelSupport\">Required</Section>", File.ReadAllText(project.FileName));
		}

		[Fact]
		public void ProjectWizardRunAgainReportsOnlyItsOwnErrors()
		{
			IdeHostSetup.Start();
			string template = Path.Combine(Host.Ide.RootDirectory, "template", "ECO", "AssemblyInfoTemplate.cs");
			// With this template gone, the first run fails. The finally restores the template so
			// the second run and later tests find it.
			File.Move(template, template + ".away");
			List<string> first;
			try
			{
				first = IdeHostSetup.Answering(() => Wizard<EcoCSharpProjectWizard>().Execute(), f => f.ProjectLocation = Path.Combine(IdeHostSetup.Root, "Greenhouse"));
			}
			finally
			{
				File.Move(template + ".away", template);
			}
			Assert.Contains(first, o => o.StartsWith("Error in project wizard: "));
			// A fresh location, so the second run's result shows no error carried over from the
			// failed first run.
			var second = IdeHostSetup.Answering(() => Wizard<EcoCSharpProjectWizard>().Execute(), f => f.ProjectLocation = Path.Combine(IdeHostSetup.Root, "Tray"));
			Assert.Empty(second);
		}

		[Fact]
		public void DelphiProjectWizardWritesAVclProjectWithItsEcoSpaceAndModel()
		{
			IdeHostSetup.Start();
			string dir = Path.Combine(IdeHostSetup.Root, "DelphiProject");
			var others = IdeHostSetup.Answering(() => Wizard<EcoDelphiProjectWizard>().Execute(), f => { f.ProjectLocation = dir; f.ProjectName = "Shop"; });
			Assert.Empty(others);
			HostProject project = (HostProject)Host.Group.ActiveProject;
			Assert.Equal(OTAIDEPersonalities.sDelphiDotNetPersonality, project.Personality);
			// The expected text joins its lines with a bare "\n", so the .dpr must be written with
			// LF line endings.
			Assert.Contains("Unit1 in 'Unit1.pas',\n  EcoSpaceUnit in 'EcoSpaceUnit.pas';", File.ReadAllText(Path.Combine(dir, "Shop.dpr")));
			Assert.Contains("TShopEcoSpace = class(DefaultEcoSpace)", File.ReadAllText(Path.Combine(dir, "EcoSpaceUnit.pas")));
			Assert.StartsWith("object Form1: TForm1", File.ReadAllText(Path.Combine(dir, "Unit1.nfm")));
			Assert.True(File.Exists(Path.Combine(dir, "Package_1Unit.pas")));
			Assert.True(File.Exists(Path.Combine(dir, "licenses.licx")));
			Assert.Contains(project.Files, m => m.FileName.EndsWith("Package_1.ecopkg"));
		}

		[Fact]
		public void ItemWizardsAddTheirUnitsToTheActiveProject()
		{
			IdeHostSetup.Start();
			string dir = Path.Combine(IdeHostSetup.Root, "Items");
			Directory.CreateDirectory(dir);
			// A minimal project file whose Personality marks it as C#, so the item wizards have an
			// active C# project to add to.
			File.WriteAllText(Path.Combine(dir, "Web.csproj"), "<Project Personality=\"CSharp.Personality\"/>");
			HostProject project = Host.OpenProject(Path.Combine(dir, "Web.csproj"));
			// The empty form callback leaves every answer at the wizard's default.
			var others = IdeHostSetup.Answering(() => { Wizard<EcoEcoSpaceWizard>().Execute(); Wizard<EcoWebFormWizard>().Execute(); }, f => { });
			Assert.Empty(others);
			// The space's class name is built from the project name: "Web" becomes WebEcoSpace.
			Assert.Contains("public class WebEcoSpace : DefaultEcoSpace", File.ReadAllText(Path.Combine(dir, "EcoSpace1.cs")));
			Assert.Contains("Inherits=\"Web.WebForm1\"", File.ReadAllText(Path.Combine(dir, "WebForm1.aspx")));
			Assert.Equal(new[] { "EcoSpace1.cs", "WebForm1.aspx", "WebForm1.aspx.cs" }, project.Files.Select(m => Path.GetFileName(m.FileName)).OrderBy(n => n));
		}

		[Fact]
		public void AMissingTemplateIsReportedAndItsFileHoldsItsName()
		{
			IdeHostSetup.Start();
			string dir = Path.Combine(IdeHostSetup.Root, "Missing");
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "Svc.csproj"), "<Project Personality=\"CSharp.Personality\"/>");
			Host.OpenProject(Path.Combine(dir, "Svc.csproj"));
			string template = Path.Combine(Host.Ide.RootDirectory, "template", "ECO", "WebServiceTemplate.asmx");
			File.Move(template, template + ".away");
			List<string> others;
			try
			{
				others = IdeHostSetup.Answering(() => Wizard<EcoWebServiceWizard>().Execute(), f => { });
			}
			finally
			{
				File.Move(template + ".away", template);
			}
			// the wizard's box of errors (its title is the wizard's name)
			Assert.Contains(others, o => o.StartsWith(BdsStringRes.NewWebService + ":"));
			// Without its template, the generated file holds only the template's name.
			Assert.Equal("WebServiceTemplate.asmx", File.ReadAllText(Path.Combine(dir, "WebService1.asmx")));
		}
	}
}
