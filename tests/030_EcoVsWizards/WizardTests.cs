using System;
using System.CodeDom.Compiler;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Eco.Handles;
using Eco.VsWizards;
using Microsoft.VisualStudio.TemplateWizard;
using VsHost;
using Xunit;

namespace Tests.VsWizards
{
	// The template wizards run by the `EnvDTE` host's stand-in (stubs/VsHost) over the templates the program
	// ships (Templates/VS); the dialogs they show are filled in and closed as a user would.
	public class WizardTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "VsWiz-" + Guid.NewGuid().ToString("N"));
		private static readonly string templates = Path.Combine(Path.GetDirectoryName(typeof(WizardTests).Assembly.Location), "Templates", "VS");

		public void Dispose()
		{
			if (Directory.Exists(dir))
				Directory.Delete(dir, true);
		}

		// Once the dialog of that type is open, lets the user's action run on it.
		private static Timer WhenShown<T>(Action<T> user) where T : Form
		{
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault();
				if (form == null || !form.Visible)
					return;
				timer.Stop();
				user(form);
			};
			timer.Start();
			return timer;
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		private static void Check(Form form, string name, bool value)
		{
			Find<CheckBox>(form, name).Checked = value;
		}

		private string Read(string path)
		{
			return File.ReadAllText(Path.Combine(dir, path));
		}

		[Fact]
		public void SolutionWizardExpandsWinFormsAndAspNetProjects()
		{
			using (WhenShown<ProjectWizardForm>(form =>
			{
				Check(form, "cbAddModel", true);
				Find<TextBox>(form, "tbPackageName").Text = "Shop";
				Check(form, "cbWinform", true);
				Check(form, "cbASPNet", true);
				Check(form, "cbEDSWebForm", true);
				Check(form, "cbGlobalAsax", false);
				Check(form, "cbWebService", false);
				Find<ComboBox>(form, "cmbStorage").SelectedIndex = 1;      // Xml
				Find<ComboBox>(form, "cmbPersistence").SelectedIndex = 0;  // in the application
				Find<Button>(form, "btnOK").PerformClick();
			}))
			{
				HostDte dte = Program.RunSolutionTemplate(Path.Combine(templates, "EcoSolution.vstemplate"), dir, "App");

				// One folder a project, each with its project file and licence list.
				foreach (string project in new[] { "App.Model", "App.EcoSpace", "App.WinForm", "App.Asp" })
					Assert.Equal("App.AppEcoSpace\r\n", Read(project + "/licenses.licx"));
				Assert.Contains("<AssemblyName>App.Model</AssemblyName>", Read("App.Model/App.Model.csproj"));

				// The model's zip template is expanded inside the archive.
				using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(dir, "App.Model/Shop.mmcseco")))
				using (StreamReader reader = new StreamReader(zip.GetEntry("BasicPackage.xml").Open()))
					Assert.Equal("<package name=\"Shop\" namespace=\"App.Model\"/>\r\n", reader.ReadToEnd());

				// The EcoSpace names the model's package and keeps the XML branch of its conditional.
				string ecoSpace = Read("App.EcoSpace/AppEcoSpace.cs");
				Assert.Contains("[EcoSpace, EcoSpacePackage(typeof(App.Model.Shop))]", ecoSpace);
				Assert.Contains("protected App.Model.Shop IncludeEcoPackage_App_Model_Shop ;", ecoSpace);
				Assert.Contains("mapper.FileName = \"AppEcoSpace.xml\";", ecoSpace);
				Assert.DoesNotContain("[!", ecoSpace);
				Assert.Contains("EcoSpaceType = typeof(App.AppEcoSpace);", Read("App.EcoSpace/AppPMP.cs"));

				// The WinForms application with its form, program and the Properties files of its project template.
				Assert.Contains("private readonly App.AppEcoSpace ecoSpace", Read("App.WinForm/Form1.cs"));
				Assert.Contains("Application.Run(new Form1());", Read("App.WinForm/Program.cs"));
				Assert.Contains("GeneratedClassNamespace=\"App.Properties\"", Read("App.WinForm/Properties/Settings.settings"));
				Assert.True(File.Exists(Path.Combine(dir, "App.WinForm/Properties/AssemblyInfo.cs")));

				// The ASP.NET application with its web forms and images, without Global.asax.
				Assert.Contains("Inherits=\"App.WebForm1\"", Read("App.Asp/WebForm1.aspx"));
				Assert.Contains("private readonly App.AppEcoSpace ecoSpace", Read("App.Asp/WebForm1.aspx.cs"));
				Assert.True(File.Exists(Path.Combine(dir, "App.Asp/AutoForm.aspx.designer.cs")));
				Assert.Equal(8, Directory.GetFiles(Path.Combine(dir, "App.Asp/Images"), "*.gif").Length);
				Assert.False(File.Exists(Path.Combine(dir, "App.Asp/Global.asax")));

				// References, build order and the startup projects.
				HostProject ecoSpaceProject = dte.HostSolution.Projects[1];
				Assert.Equal(new[] { "App.Model", "Eco.Persistence", "Eco.Core.Persistence", "Eco.Persistence.Xml" },
					ecoSpaceProject.ReferenceList.List.Select(r => r.RefName));
				HostProject winForm = dte.HostSolution.Projects[2];
				Assert.Equal(new[] { "App.Model", "App.EcoSpace" }, winForm.ReferenceList.List.Select(r => r.RefName));
				Assert.Equal(new[] { "App.Model/App.Model.csproj", "App.EcoSpace/App.EcoSpace.csproj" },
					dte.HostSolution.Build.Dependencies.ByProject["App.WinForm/App.WinForm.csproj"].RequiredProjects);
				Assert.Equal(new object[] { winForm.ProjectFile, dte.HostSolution.Projects[3].ProjectFile }, dte.HostSolution.Build.Startup);
				Assert.Equal(VSLangProj.prjBuildAction.prjBuildActionNone, winForm.ItemProperties[Path.Combine(winForm.Folder, "ReadMe.html")]["BuildAction"]);

				// Solution Explorer: every project's items were walked and collapsed.
				Assert.Contains("EXPF_CollapseFolder App.Asp: Images/FirstDisabled.gif", dte.Shell.SolutionExplorerFrame.Window.Log);
			}
		}

		[Fact]
		public void TheSolutionBuildsAndItsEcoSpaceRuns()
		{
			using (WhenShown<ProjectWizardForm>(form =>
			{
				Check(form, "cbAddModel", true);
				Find<TextBox>(form, "tbPackageName").Text = "Aviary";
				Check(form, "cbWinform", true);
				Check(form, "cbASPNet", true);
				Find<ComboBox>(form, "cmbStorage").SelectedIndex = 1;      // Xml
				Find<ComboBox>(form, "cmbPersistence").SelectedIndex = 0;  // in the application
				Find<Button>(form, "btnOK").PerformClick();
			}))
			{
				HostDte dte = Program.RunSolutionTemplate(Path.Combine(templates, "EcoSolution.vstemplate"), dir, "Zoo");

				// Each project, in the solution's order, compiles against the product and the projects it references.
				string output = Path.Combine(dir, "Bin");
				Directory.CreateDirectory(output);
				foreach (HostProject project in dte.HostSolution.Projects)
				{
					CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll", "System.Web.dll", "System.Web.Services.dll", typeof(DefaultEcoSpace).Assembly.Location });
					options.ReferencedAssemblies.AddRange(project.ReferenceList.List.Where(r => r.RefPath.EndsWith(".csproj")).Select(r => Path.Combine(output, r.RefName + ".dll")).ToArray());
					options.OutputAssembly = Path.Combine(output, project.ProjectName + ".dll");
					CompilerResults built = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromFile(options, Directory.GetFiles(project.Folder, "*.cs", SearchOption.AllDirectories));
					Assert.False(built.Errors.HasErrors, string.Join(" | ", built.Errors.Cast<CompilerError>()));
				}

				// The EcoSpace runs with the model's package.
				DefaultEcoSpace space = (DefaultEcoSpace)Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(output, "Zoo.EcoSpace.dll")).GetType("Zoo.ZooEcoSpace"));
				space.Active = true;
				Assert.NotNull(space.TypeSystem.GetClassifierByName("Class_1"));
				space.Active = false;
			}
		}

		[Fact]
		public void SolutionWizardCancelledWritesNothing()
		{
			using (WhenShown<ProjectWizardForm>(form => Find<Button>(form, "btnCancel").PerformClick()))
			{
				Assert.Throws<WizardCancelledException>(() => Program.RunSolutionTemplate(Path.Combine(templates, "EcoSolution.vstemplate"), dir, "App"));
				Assert.False(Directory.Exists(dir));
			}
		}

		[Fact]
		public void SolutionWizardWithAConsolePersistenceServer()
		{
			using (WhenShown<ProjectWizardForm>(form =>
			{
				Check(form, "cbAddModel", false);
				Check(form, "cbWinform", true);
				Check(form, "cbASPNet", false);
				Find<ComboBox>(form, "cmbStorage").SelectedIndex = 2;      // SqlServer
				Find<ComboBox>(form, "cmbPersistence").SelectedIndex = 2;  // console server
				Find<Button>(form, "btnOK").PerformClick();
			}))
			{
				HostDte dte = Program.RunSolutionTemplate(Path.Combine(templates, "EcoSolution.vstemplate"), dir, "App");

				// No model; the one front end keeps the bare name; the EcoSpace is the server's client.
				Assert.False(Directory.Exists(Path.Combine(dir, "App.Model")));
				Assert.Contains("private readonly App.AppEcoSpace ecoSpace", Read("App/Form1.cs"));
				Assert.Contains("persistence: PMClient", Read("App.EcoSpace/AppEcoSpace.Designer.cs"));
				Assert.False(File.Exists(Path.Combine(dir, "App.EcoSpace/AppPMP.cs")));

				// The server holds the mapper provider and serves under its own name.
				Assert.Contains("EcoSpaceType = typeof(App.AppEcoSpace);", Read("App.PServerConsole/AppPMP.cs"));
				Assert.Contains("RegisterWellKnownServiceType(typeof(App.AppPMP), \"AppConsoleServer\"", Read("App.PServerConsole/Program.cs"));
				Assert.Contains("tcp://localhost:4242/AppConsoleServer", Read("App.PServerConsole/Program.cs"));
				Assert.Equal(new[] { "App.EcoSpace", "Eco.Persistence", "Eco.Core.Persistence", "Eco.Persistence.SqlServer" },
					dte.HostSolution.Projects[2].ReferenceList.List.Select(r => r.RefName));
			}
		}

		// The project references the product's assembly, which holds an EcoSpace; the user picks it.
		private string RunItemWizard(string template, string itemName)
		{
			string project = Path.Combine(dir, "Client");
			Directory.CreateDirectory(project);
			using (WhenShown<EcoSpaceTypeNameForm>(form =>
			{
				ComboBox types = Find<ComboBox>(form, "cmbEcoSpaceTypeName");
				types.SelectedItem = "Eco.ModelLayer.EcoModelLayerSpace";
				Find<Button>(form, "btnOK").PerformClick();
			}))
				Program.RunItemTemplate(Path.Combine(templates, template), project, itemName, new[] { typeof(EcoSolutionWizard).Assembly.Location });
			return project;
		}

		[Fact]
		public void WinFormWizardWritesTheFormWithTheEcoSpaceChosen()
		{
			string project = RunItemWizard("EcoWinForm.vstemplate", "CustomerForm");
			Assert.Contains("public partial class CustomerForm : Form", File.ReadAllText(Path.Combine(project, "CustomerForm.cs")));
			Assert.Contains("new Eco.ModelLayer.EcoModelLayerSpace()", File.ReadAllText(Path.Combine(project, "CustomerForm.cs")));
			Assert.True(File.Exists(Path.Combine(project, "CustomerForm.Designer.cs")));
		}

		[Fact]
		public void WebFormWizardWritesTheFormWithTheEcoSpaceChosen()
		{
			string project = RunItemWizard("EcoWebForm.vstemplate", "Orders");
			Assert.Contains("new Eco.ModelLayer.EcoModelLayerSpace()", File.ReadAllText(Path.Combine(project, "Orders.aspx.cs")));
			Assert.Contains("Inherits=\"Client.Orders\"", File.ReadAllText(Path.Combine(project, "Orders.aspx")));
		}
	}
}
