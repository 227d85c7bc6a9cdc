// The framework's model service in the IDE host stand-in: a project's .ecopkg model loaded into the
// model layer, validated, its code generated and updated; the prototype tool, the model editor tool
// and the integration adapters over it. The service starts behind its licence check (the host's
// licence service refuses): the tests do what BDSInstaller.IDERegister does after the constructor's
// check.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Eco.Handles;
using Eco.Ide;
using Eco.Ide.Bds;
using Eco.ModelEditor;
using Eco.ModelLayer;
using Eco.ModelLayer.Bds;
using Eco.ModelLayer.Design;
using ModelLayerIntegration = Eco.ModelLayer.Integration.ModelLayerIntegration;
using ModelLayerSupport = Eco.ModelLayer.Integration.ModelLayerSupport;
using Eco.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using IdeHost;
using Xunit;
using IModel = Eco.ModelLayer.Bds.IModel;

namespace Tests.ModelService
{
	/// <summary>
	/// One host and one model service per process. Each demo opening works on a fresh temp copy, so
	/// tests never change the source files.
	/// </summary>
	static class ModelServiceSetup
	{
		static ModelServiceImpl service;

		/// <summary>
		/// CallerFilePath is filled in at compile time with this file's path, so the demo project
		/// is found beside the source whatever the working directory is.
		/// </summary>
		static string SourceDir([CallerFilePath] string file = "")
		{
			return Path.Combine(Path.GetDirectoryName(file), "DemoProject");
		}

		/// <summary>The host with the package loaded and the model service installed (once a process).</summary>
		public static ModelServiceImpl Start()
		{
			Tests.EcoIde.IdeHostSetup.Start();
			// Only Install sets service; until it has run this returns null.
			return service;
		}

		/// <summary>What BDSInstaller.IDERegister does after the constructor's licence check.</summary>
		internal static void Install()
		{
			// GetUninitializedObject skips the constructor and so its licence check, which throws
			// here (see ModelServiceIsRefusedWithoutALicence). Field initializers are skipped too,
			// so the models table has to be set by hand before any model is looked up.
			service = (ModelServiceImpl)FormatterServices.GetUninitializedObject(typeof(ModelServiceImpl));
			typeof(ModelServiceImpl).GetField("models", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, new Hashtable());
			EcoIdeIntegration.RegisterService(typeof(IMenuService), new MenuServiceImpl());
			service.InstallIntoIDE();
			// The same instance is registered under both interfaces and with the host, so every
			// lookup reaches one service and one models table.
			EcoIdeIntegration.RegisterService(typeof(IModelService), service);
			EcoIdeIntegration.RegisterService(typeof(IModelCodeCompiledService), service);
			ElreviaIDE.AddService(typeof(IModelService), service);
			ModelLayerIntegration.Support = new ModelLayerSupport();
		}

		/// <summary>A copy of the demo project (its .ecopkg model and data types), opened as the host's active project.</summary>
		public static HostProject OpenDemo(out string dir)
		{
			return OpenDemo("Demo.bdsproj", out dir);
		}

		public static HostProject OpenDemo(string projectFile, out string dir)
		{
			Start();
			// The GUID in "N" format is 32 hex digits without hyphens, so each run gets its own
			// folder and copies never overwrite each other.
			dir = Path.Combine(Path.GetTempPath(), "eco033-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// Only top-level files are copied. File.Copy does not overwrite, which is fine because
			// the folder is new.
			foreach (string f in Directory.GetFiles(SourceDir()))
				File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
			return Host.OpenProject(Path.Combine(dir, projectFile));
		}

		public static IModel ModelOf(HostProject project)
		{
			IIdeService ide = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
			IIdeProject active = ide.GetActiveProject();
			// The model is looked up through the active project, so this check makes sure it
			// belongs to the project just opened.
			Assert.Equal(project.FileName, active.FileName);
			return ((IModelService)EcoIdeIntegration.GetService(typeof(IModelService))).GetModelForProject(active);
		}

		public static global::Eco.ModelLayer.Class ClassNamed(IModel model, string name)
		{
			// Looks only at the direct elements of each package and returns the first match in
			// package order, or null.
			foreach (Package p in model.Space.AllPackages)
				foreach (ModelElement e in p.OwnedElement)
					if (e is global::Eco.ModelLayer.Class && e.Name == name)
						return (global::Eco.ModelLayer.Class)e;
			return null;
		}

		public static string[] EcoMessages()
		{
			HostMessageGroup group = Host.Messages.GetGroup("ECO") as HostMessageGroup;
			// Before anything is reported there is no ECO group. An empty array then lets Contains
			// assertions fail instead of throwing.
			return group == null ? new string[0] : group.Messages;
		}

		/// <summary>Clicks an item of the host's ECO menu, after the host's idle time has shown the menu.</summary>
		public static void ClickEcoMenu(string name)
		{
			// The ECO menu is shown during idle time, so without this the item can be missing.
			Application.RaiseIdle(EventArgs.Empty);
			HostMenuItem item = Host.Window.MainMenu.Item(name);
			Assert.NotNull(item);
			// Refreshes Enabled before it is checked.
			item.Update();
			Assert.True(item.Enabled, name + " is disabled");
			item.Click();
		}

		/// <summary>Runs the action while a timer confirms each modal dialog of the type with OK.</summary>
		public static void ConfirmingDialogs<T>(Action run, Action<T> fill) where T : Form
		{
			// A Forms timer ticks on the UI message loop, which keeps running inside ShowDialog.
			// That is how the tick reaches the dialog while run() is blocked in it. It checks
			// every 100 ms.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// Works on a copy so forms closing during the loop do not change the collection
				// being enumerated.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f is T && f.Modal)
					{
						// fill runs before the result is set, so the caller reads the filled
						// values once the dialog returns OK.
						fill((T)f);
						f.DialogResult = DialogResult.OK;
					}
			};
			timer.Start();
			try
			{
				run();
			}
			finally
			{
				// Stopped even when run fails, so no timer is left confirming dialogs in later
				// tests.
				timer.Stop();
				timer.Dispose();
			}
		}
	}

	public class ModelServiceTests
	{
		[Fact]
		public void EcopkgModelIsLoadedIntoTheModelLayerAndSavedBack()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			IModel model = ModelServiceSetup.ModelOf(project);

			Assert.Single(model.Space.AllPackages);
			Assert.Equal("CorePackage", model.Space.AllPackages[0].Name);
			global::Eco.ModelLayer.Class person = ModelServiceSetup.ClassNamed(model, "Person");
			global::Eco.ModelLayer.Class car = ModelServiceSetup.ClassNamed(model, "Car");
			Assert.Equal(new[] { "Name" }, person.Feature.Select(f => f.Name).ToArray());
			// Single requires Person to have exactly one association end. OtherEnd is the end at
			// Car.
			global::Eco.ModelLayer.AssociationEnd cars = person.AssociationEnd.Single().OtherEnd;
			Assert.Equal("Cars", cars.Name);
			Assert.Same(car, cars.Participant);
			Assert.Equal("0..*", cars.Multiplicity);

			// A change marks the package's module; saving it writes the package back to its file.
			person.Name = "Customer";
			// This is the module of the package file the rename marked as modified.
			HostModule module = (HostModule)Host.Modules.OpenModule(Path.Combine(dir, "Core.ecopkg"));
			Assert.True(module.Modified);
			module.Save(false, true);

			// Reading into a separate space checks what the file holds, not the objects in memory.
			EcoModelLayerSpace other = new EcoModelLayerSpace(null, null);
			other.Active = true;
			Package read;
			using (StreamReader r = new StreamReader(Path.Combine(dir, "Core.ecopkg")))
				read = new PackageXmlReader(other).ReadPackage(r);
			string[] names = read.OwnedElement.Select(e => e.Name).OrderBy(n => n).ToArray();
			Assert.Equal(new[] { "Car", "Customer", "Ownership" }, names);
			global::Eco.ModelLayer.Class customer = (global::Eco.ModelLayer.Class)read.OwnedElement.First(e => e.Name == "Customer");
			// The id survives the rename and the save, so the class read back is the same element.
			Assert.Equal(person.id, customer.id);
			Assert.Equal("Car", customer.AssociationEnd.Single().OtherEnd.Participant.Name);
		}

		[Fact]
		public void ModelErrorIsReportedInTheMessageView()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			IModel model = ModelServiceSetup.ModelOf(project);
			// A second Person in the same package breaks the unique-name rule.
			global::Eco.ModelLayer.Class twin = new global::Eco.ModelLayer.Class(model.Space);
			twin.Name = "Person";
			twin.Package_ = model.Space.AllPackages[0];

			Assert.False(model.Validate());

			string[] messages = ModelServiceSetup.EcoMessages();
			// The reported line is sModelError, then ": ", then the rule's text.
			Assert.Contains(ModelLayerStringRes.sModelError + ": " + DesignStringRes.sDuplicateSymbolName("CorePackage", "Person"), messages);
			// Generation refuses an invalid model and says so.
			model.GenerateSource(true);
			Assert.Contains(ModelLayerStringRes.FixModelErrorsAndRegenerate, ModelServiceSetup.EcoMessages());
			// No .cs file is added when generation is refused.
			Assert.DoesNotContain(project.Files, f => f.FileName.EndsWith(".cs"));
		}

		[Fact]
		public void WithoutTheFullLicenceCodeGenerationRefusesAModelOfMoreThanTwelveClasses()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			IModel model = ModelServiceSetup.ModelOf(project);
			// The demo has two classes, Person and Car. Adding 11 makes 13, one over the limit of
			// 12.
			for (int i = 0; i < 11; i++)
			{
				global::Eco.ModelLayer.Class extra = new global::Eco.ModelLayer.Class(model.Space);
				extra.Name = "Extra" + i;
				extra.Package_ = model.Space.AllPackages[0];
			}

			model.GenerateSource(true);

			// The message is matched as exact text.
			Assert.Contains("You are using a seed license of ECO, which is limited to 12 classes.", ModelServiceSetup.EcoMessages());
			Assert.DoesNotContain(project.Files, f => f.FileName.EndsWith(".cs"));
		}

		[Fact]
		public void BrokenModelRuleIsReportedByItsName()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			IModel model = ModelServiceSetup.ModelOf(project);
			Assert.True(model.Validate());
			// An association with only one end breaks the two-ends rule.
			global::Eco.ModelLayer.Association half = new global::Eco.ModelLayer.Association(model.Space);
			half.Name = "Half";
			half.Package_ = model.Space.AllPackages[0];
			global::Eco.ModelLayer.AssociationEnd end = new global::Eco.ModelLayer.AssociationEnd(model.Space);
			end.Association = half;
			end.Participant = ModelServiceSetup.ClassNamed(model, "Person");

			Assert.False(model.Validate());

			string[] messages = ModelServiceSetup.EcoMessages();
			// Reading messages[0] relies on the validation start being the first message in the
			// group.
			Assert.Equal(ModelLayerStringRes.sValidationStart, messages[0]);
			// The double space after the colon is part of the expected text.
			Assert.Contains(ModelLayerStringRes.sModelError + ":  \"Half\": " + DesignStringRes.AssociationTwoEnds, messages);
		}

		[Fact]
		public void CodeIsGeneratedAndUpdatedFromTheEcoMenu()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			IModel model = ModelServiceSetup.ModelOf(project);

			ModelServiceSetup.ClickEcoMenu("mnuEcoRegenerateCode");
			Assert.True(project.Files.Any(f => f.FileName.EndsWith(".cs")), string.Join(" | ", ModelServiceSetup.EcoMessages()));
			// Single requires exactly one generated .cs file.
			HostModule code = project.Files.Single(f => f.FileName.EndsWith(".cs"));
			Assert.Contains("class Person", code.Text);
			Assert.Contains("Cars", code.Text);
			Assert.False(model.NeedsRegen);

			ModelServiceSetup.ClassNamed(model, "Car").Name = "Vehicle";
			// A rename sets NeedsRegen; generating or updating clears it.
			Assert.True(model.NeedsRegen);
			ModelServiceSetup.ClickEcoMenu("mnuEcoUpdateCode");
			Assert.Contains("class Vehicle", project.Files.Single(f => f.FileName.EndsWith(".cs")).Text);
			Assert.False(model.NeedsRegen);
		}

		[Fact]
		public void AProjectMadeByTheWizardGeneratesItsCodeAndBuilds()
		{
			ModelServiceSetup.Start();
			// The project folder has the project's name and sits inside a unique temp folder.
			string dir = Path.Combine(Path.GetTempPath(), "Greenhouse-" + Guid.NewGuid().ToString("N"), "Greenhouse");
			Func<Type, Elrevia.Studio.ToolsAPI.IOTAWizard> wizard = t => Host.Ide.Wizards.First(w => w.GetType() == t);
			Assert.Empty(Tests.EcoIde.IdeHostSetup.Answering(() => wizard(typeof(EcoCSharpProjectWizard)).Execute(), f => { f.ProjectLocation = dir; f.ProjectName = "Greenhouse"; }));
			HostProject project = (HostProject)Host.Group.ActiveProject;
			// The EcoSpace wizard runs after the project wizard and adds to the project it left
			// active.
			Assert.Empty(Tests.EcoIde.IdeHostSetup.Answering(() => wizard(typeof(EcoEcoSpaceWizard)).Execute(), f => { }));
			IModel model = ModelServiceSetup.ModelOf(project);
			global::Eco.ModelLayer.Class plant = new global::Eco.ModelLayer.Class(model.Space);
			plant.Name = "Plant";
			plant.Package_ = model.Space.AllPackages[0];
			global::Eco.ModelLayer.Attribute name = new global::Eco.ModelLayer.Attribute(model.Space);
			name.Name = "Name";
			name.AttributeType = "String";
			name.Owner = plant;

			// the wizard's references (the framework's assemblies and the base library's by their bare names)
			model.GenerateSource(true);

			// With an empty argument and trimmed, the message becomes its fixed start, so a
			// failure is caught whatever the argument.
			Assert.False(ModelServiceSetup.EcoMessages().Any(m => m.StartsWith(ModelLayerStringRes.sUnableToGenerateCode("").Trim())), string.Join(" | ", ModelServiceSetup.EcoMessages()));
			Assert.Contains(project.Files, f => f.Text.Contains("public string Name"));
			Assert.True(project.BuildProject(OTACompileMode.cmOTAMake, true), string.Join(" | ", ((HostMessageGroup)Host.Messages.GetGroup("Build")).Messages));
		}

		[Fact]
		public void ABuildUpdatesTheCodeFirst()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			IModel model = ModelServiceSetup.ModelOf(project);
			model.GenerateSource(true);
			IModelCodeCompiledService compiled = (IModelCodeCompiledService)EcoIdeIntegration.GetService(typeof(IModelCodeCompiledService));
			// References the generated code compiles against.
			project.AddReference("System.dll");
			project.AddReference(typeof(DefaultEcoSpace).Assembly.Location);

			ModelServiceSetup.ClassNamed(model, "Car").Feature.Single().Name = "Registration";
			// The result is kept but checked last, because the code update happens as part of the
			// build and is checked first.
			bool built = project.BuildProject(OTACompileMode.cmOTAMake, true);

			Assert.Contains("Registration", project.Files.Single(f => f.FileName.EndsWith(".cs")).Text);
			Assert.False(model.NeedsRegen);
			// The new unit's usings reach the generated code, so it compiles against the framework.
			Assert.True(built);
			Assert.True(compiled.IsRecentlyCompiled(model.IdeProject));
		}

		[Fact]
		public void PrototypeToolRunsTheModelInAnEcoSpaceWithTheDebugger()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			ModelServiceSetup.ModelOf(project);

			ModelServiceSetup.ConfirmingDialogs<PrototypeConfigForm>(
				() => ModelServiceSetup.ClickEcoMenu("mnuEcoQuickPrototype"),
				config => config.UseXml = false);

			// Last picks the debugger just opened, in case earlier tests left others open.
			EcoSpaceDebugger debugger = Application.OpenForms.OfType<EcoSpaceDebugger>().Last();
			try
			{
				Assert.IsType<PrototypeEcoSpace>(debugger.EcoSpace);
				Assert.True(debugger.EcoSpace.Active);
				Assert.NotNull(debugger.EcoSpace.TypeSystem.GetClassifierByName("Person"));
				Assert.NotNull(debugger.EcoSpace.TypeSystem.GetClassifierByName("Car"));
			}
			finally
			{
				// Closed even on failure so the debugger does not stay open for later tests.
				debugger.Close();
			}
		}

		[Fact]
		public void PrototypeWithoutAFileClosesWithItsObjectsUnsaved()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			ModelServiceSetup.ModelOf(project);
			ModelServiceSetup.ConfirmingDialogs<PrototypeConfigForm>(
				() => ModelServiceSetup.ClickEcoMenu("mnuEcoQuickPrototype"),
				config => config.UseXml = false);

			EcoSpaceDebugger debugger = Application.OpenForms.OfType<EcoSpaceDebugger>().Last();
			EcoSpace space = debugger.EcoSpace;
			((global::Eco.Services.IObjectFactoryService)space.GetEcoService(typeof(global::Eco.Services.IObjectFactoryService))).CreateNewObject((global::Eco.UmlRt.IClass)space.TypeSystem.GetClassifierByName("Person"));
			// Closing with an unsaved new object must still dispose the debugger without a
			// blocking prompt.
			debugger.Close();
			Assert.True(debugger.IsDisposed);
		}

		[Fact]
		public void PrototypeKeepsItsObjectsInTheXmlFile()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			ModelServiceSetup.ModelOf(project);
			string xml = Path.Combine(dir, "TestData.xml");
			// Each launch uses the same file, so the second launch reads what the first one wrote.
			Func<EcoSpaceDebugger> launch = () =>
			{
				ModelServiceSetup.ConfirmingDialogs<PrototypeConfigForm>(
					() => ModelServiceSetup.ClickEcoMenu("mnuEcoQuickPrototype"),
					config => { config.UseXml = true; config.FileName = xml; });
				return Application.OpenForms.OfType<EcoSpaceDebugger>().Last();
			};

			EcoSpaceDebugger debugger = launch();
			EcoSpace space = debugger.EcoSpace;
			global::Eco.UmlRt.IClass person = (global::Eco.UmlRt.IClass)space.TypeSystem.GetClassifierByName("Person");
			global::Eco.ObjectRepresentation.IObjectInstance ann = ((global::Eco.Services.IObjectFactoryService)space.GetEcoService(typeof(global::Eco.Services.IObjectFactoryService))).CreateNewObject(person);
			ann.Properties["Name"].AsObject = "Ann";
			// Closing the debugger writes its objects to the XML file.
			debugger.Close();
			Assert.True(File.Exists(xml));

			debugger = launch();
			try
			{
				global::Eco.ObjectRepresentation.IObjectList persons = debugger.EcoSpace.Extents.AllInstances("Person");
				// Single also proves Ann was stored once and not duplicated.
				Assert.Equal("Ann", persons.Cast<global::Eco.ObjectRepresentation.IObject>().Single().Properties["Name"].AsObject);
			}
			finally
			{
				debugger.Close();
			}
		}

		[Fact]
		public void NewPackageGetsItsOwnFileNamedAfterIt()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			IModel model = ModelServiceSetup.ModelOf(project);
			Func<string, HostModule> file = name => project.Files.SingleOrDefault(f => f.FileName == Path.Combine(dir, name));

			// A new package gets NewPackage.ecopkg at once. The rename moves it to Sales.ecopkg,
			// and deleting the package removes the file from the project.
			Package sales = new Package(model.Space);
			Assert.NotNull(file("NewPackage.ecopkg"));
			sales.Name = "Sales";
			Assert.Null(file("NewPackage.ecopkg"));
			HostModule salesFile = file("Sales.ecopkg");
			salesFile.Save(false, true);
			Assert.Contains("Sales", salesFile.Text);

			sales.AsIObject().Delete();
			Assert.Null(file("Sales.ecopkg"));
		}

		[Fact]
		public void ModelServiceIsRefusedWithoutALicence()
		{
			ModelServiceSetup.Start();
			// The constructor's licence check throws because the host's licence service refuses.
			Assert.Throws<System.ComponentModel.LicenseException>(() => new ModelServiceImpl());
		}

		[Fact]
		public void ReferredPackageIsReadOnlyAndGetsNoCode()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo("Referring.bdsproj", out dir);
			IModel model = ModelServiceSetup.ModelOf(project);

			// The project's own package plus the referred Base package.
			Assert.Equal(2, model.Space.AllPackages.Length);
			global::Eco.ModelLayer.Class party = ModelServiceSetup.ClassNamed(model, "Party");
			Assert.Same(party, ModelServiceSetup.ClassNamed(model, "Customer").Superclass);
			Assert.True(model.IsReadOnly(party));
			// Changing an element of a referred package throws.
			Assert.Throws<InvalidOperationException>(() => party.Name = "Person");

			model.GenerateSource(true);
			string code = project.Files.Single(f => f.FileName.EndsWith(".cs")).Text;
			Assert.Contains("class Customer", code);
			// Code is generated only for the project's own package.
			Assert.DoesNotContain("class Party", code);
		}

		[Fact]
		public void PackagesReferredFromTheProjectManagerAreReadAndKeptInTheProject()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			IModel model = ModelServiceSetup.ModelOf(project);
			Assert.Single(model.Space.AllPackages);

			Host.Window.ProjectManager.Select(project);
			HostMenuItem item = Host.Window.ProjectManager.ContextItems().Single(i => i.Name == "ReferredEcoPackages");
			// The dialog adds Base.ecopkg and is confirmed with OK.
			ModelServiceSetup.ConfirmingDialogs<ReferredPackagesSelector>(() => item.Click(),
				selector => selector.AddPackage("Base.ecopkg"));

			Assert.NotNull(ModelServiceSetup.ClassNamed(model, "Party"));
			Assert.True(model.IsReadOnly(ModelServiceSetup.ClassNamed(model, "Party")));
			// Saving the project writes the referred package into the project file.
			project.Save(false, true);
			Assert.Contains("Base.ecopkg", File.ReadAllText(project.FileName));
		}

		[Fact]
		public void LinkToAPackageReadLaterIsMadeWhenItIsRead()
		{
			string dir;
			ModelServiceSetup.OpenDemo(out dir);
			EcoModelLayerSpace space = new EcoModelLayerSpace(null, null);
			space.Active = true;
			// One reader reads both files and keeps the superclass link that could not be resolved
			// until Base is read.
			PackageXmlReader reader = new PackageXmlReader(space);
			Package shop, basePackage;
			using (StreamReader r = new StreamReader(Path.Combine(dir, "Shop.ecopkg")))
				shop = reader.ReadPackage(r);
			global::Eco.ModelLayer.Class customer = (global::Eco.ModelLayer.Class)shop.OwnedElement.Single();
			Assert.Null(customer.Superclass);
			using (StreamReader r = new StreamReader(Path.Combine(dir, "Base.ecopkg")))
				basePackage = reader.ReadPackage(r);
			Assert.Same(basePackage.OwnedElement.Single(), customer.Superclass);
		}

		[Fact]
		public void ModelEditorToolOpensTheEditorOnTheModel()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			ModelServiceSetup.ModelOf(project);

			ModelServiceSetup.ClickEcoMenu("mnuModelEditor");

			ModelEditorForm form = Application.OpenForms.OfType<ModelEditorForm>().Last();
			Assert.True(form.Visible);
			// The editor closes with its project.
			project.Close(true);
			Assert.DoesNotContain(form, Application.OpenForms.OfType<ModelEditorForm>());
		}

		[Fact]
		public void ModelEditorOpenedTwiceLeavesNoEditorOpenAfterItsProjectCloses()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			ModelServiceSetup.ModelOf(project);

			ModelServiceSetup.ClickEcoMenu("mnuModelEditor");
			ModelEditorForm first = Application.OpenForms.OfType<ModelEditorForm>().Last();
			ModelServiceSetup.ClickEcoMenu("mnuModelEditor");
			ModelEditorForm second = Application.OpenForms.OfType<ModelEditorForm>().Last();
			// A second click opens a second editor instead of reusing the first.
			Assert.NotSame(first, second);

			project.Close(true);
			Assert.DoesNotContain(first, Application.OpenForms.OfType<ModelEditorForm>());
			Assert.DoesNotContain(second, Application.OpenForms.OfType<ModelEditorForm>());
		}

		[Fact]
		public void ModelEditorShowsTheClassesAssociationEndsAndASelectedAssociationWithTheClassesToChooseItsClassFrom()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			ModelServiceSetup.ModelOf(project);
			ModelServiceSetup.ClickEcoMenu("mnuModelEditor");
			ModelEditorForm form = Application.OpenForms.OfType<ModelEditorForm>().Last();
			SplitContainer split = form.Controls.OfType<SplitContainer>().Single();
			TreeView tree = split.Panel1.Controls.OfType<DataBoundEcoTreeView>().Single();
			tree.Nodes[0].Expand();

			// A class shows its attributes and the ends it reaches through its associations (derived OtherEnd).
			TreeNode person = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Person");
			person.Expand();
			Assert.Equal(new[] { "Name", "Cars" }, person.Nodes.Cast<TreeNode>().Select(n => n.Text));
			TreeNode car = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Car");
			car.Expand();
			Assert.Equal(new[] { "Plate", "Owner" }, car.Nodes.Cast<TreeNode>().Select(n => n.Text));

			// "Class.allInstances" on the association, which has a member Class itself, lists the classes.
			tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Ownership");
			ElementHandle.EnsureAllBindingLists();
			// Reaches the combo box through the first child at each level, so this depends on the
			// form's layout.
			ComboBox associationClass = split.Panel2.Controls[0].Controls[0].Controls[0].Controls.OfType<ComboBox>().Single();
			// "(none)" lets the association have no class. The items are sorted because their
			// order is not asserted.
			Assert.Equal(new[] { "(none)", "Car", "Person" }, associationClass.Items.Cast<object>().Select(associationClass.GetItemText).OrderBy(t => t));
			project.Close(true);
		}

		[Fact]
		public void IntegrationAdaptersExposeAndChangeTheModel()
		{
			string dir;
			HostProject project = ModelServiceSetup.OpenDemo(out dir);
			IModel model = ModelServiceSetup.ModelOf(project);

			global::Eco.ModelLayer.Integration.IModel integrated = ModelLayerIntegration.Support.GetModelForProj(project);
			global::Eco.ModelLayer.Integration.Package package = integrated.Packages.Single();
			Assert.Equal("CorePackage", package.Name);
			global::Eco.ModelLayer.Integration.Class person = package.OwnedElement.OfType<global::Eco.ModelLayer.Integration.Class>().Single(c => c.Name == "Person");
			// Same checks that the adapter for the object's model returns the identical adapter
			// object.
			Assert.Same(person, ModelLayerIntegration.Support.GetModelForObject(person).Packages.Single().OwnedElement.First(e => e.Name == "Person"));
			Assert.Equal("Car", person.AssociationEnd.Single().OtherEnd.Participant.Name);

			global::Eco.ModelLayer.Integration.Class made = ModelLayerIntegration.Support.CreateClass(package);
			made.Name = "Garage";
			// CreateClass does not place the class. Setting Package_ puts it into the package and
			// the model.
			made.Package_ = package;
			Assert.NotNull(ModelServiceSetup.ClassNamed(model, "Garage"));
			Assert.True(model.NeedsRegen);
		}
	}
}
