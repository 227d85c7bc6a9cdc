// The product's `Eco.Ide.VS2005` package loaded as the shell loads it (VsHost's site: sited, which starts it,
// then asked to stock the toolbox), behind the licence check, which refuses.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Eco.Ide;
using Eco.Ide.VS2005;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using VsHost;
using Xunit;

namespace Tests.VsPackage
{
	static class VsPackageSetup
	{
		public static HostPackageSite Site;
		public static EcoVsPackage Package;
		public static readonly List<string> MessageBoxes = new List<string>();
		public static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();
		static readonly Type[] ServiceTypes = { typeof(IIdeService), typeof(IFeatureService), typeof(IMessageService) };

		/// <summary>Loads the package once (its registrations run once a process); the other tests' services come back after.</summary>
		public static void Load()
		{
			if (Package != null)
				return;
			object[] saved = ServiceTypes.Select(t => EcoIdeIntegration.GetService(t)).ToArray();
			// A solution with an active project, as the shell has when the package loads.
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "vspkg-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(dir);
			HostDte dte = new HostDte(new HostSolution(dir));
			HostProject project = new HostProject(dte.HostSolution, "App", System.IO.Path.Combine(dir, "App.csproj"));
			dte.HostSolution.Projects.Add(project);
			dte.ActiveProjects.Add(project);
			Site = new HostPackageSite(dte);
			Package = new EcoVsPackage();
			try
			{
				Site.Load(Package, MessageBoxes.Add);
			}
			finally
			{
				for (int i = 0; i < ServiceTypes.Length; i++)
				{
					Services[ServiceTypes[i]] = EcoIdeIntegration.GetService(ServiceTypes[i]);
					EcoIdeIntegration.RegisterService(ServiceTypes[i], saved[i]);
				}
			}
		}

		public static MenuCommand Command(uint id)
		{
			OleMenuCommandService menus = (OleMenuCommandService)((IServiceProvider)Package).GetService(typeof(IMenuCommandService));
			return menus.FindCommand(new CommandID(new Guid("5f081c37-931e-4b96-b101-84a2fd7d4ebe"), (int)id));
		}
	}

	public class PackageTests
	{
		[Fact]
		public void ThePackageStartsBehindTheRefusingLicenceCheckWithItsServicesMenusEditorAndToolbox()
		{
			VsPackageSetup.Load();
			HostPackageSite site = VsPackageSetup.Site;
			// the licence check refused: the ECO pane says so and the package's load error names the refusal
			Assert.Contains("Not licensed", site.OutputWindow.Panes.Values.Single(p => p.Name == "ECO").Text);
			Assert.Contains(VsPackageSetup.MessageBoxes, b => b.Contains("LicenseException"));
			Assert.IsType<IdeServiceImpl>(VsPackageSetup.Services[typeof(IIdeService)]);
			Assert.IsType<MessageServiceImpl>(VsPackageSetup.Services[typeof(IMessageService)]);
			Assert.IsType<FeatureServiceImpl>(VsPackageSetup.Services[typeof(IFeatureService)]);
			Assert.Contains(site.Editors.Factories.Values, f => f.Key == typeof(EditorFactory_mmcseco).GUID && f.Value is EditorFactory_mmcseco);
			Assert.NotNull(VsPackageSetup.Command(0x100));
			Assert.NotNull(VsPackageSetup.Command(0x103));
			Assert.Contains("Eco.Persistence.PersistenceMapperSqlServer", site.Toolbox.Categories["ECO Persistence"]);
			Assert.Contains("Eco.Persistence.SyncHandler", site.Toolbox.Categories["ECO"]);
		}

		[Fact]
		public void WhatLiesBehindTheLicenceCheckStartsWithoutAnEcoMenu()
		{
			VsPackageSetup.Load();
			// the registrations EcoAssemblyInitializer runs after the package's own, as in the `EnvDTE` host (no ECO menu)
			Assert.Null(EcoIdeIntegration.GetService(typeof(IMenuService)));
			global::Eco.Persistence.Design.Initialize.IDERegister();
			global::Eco.Persistence.Design.Registration.IDERegister();
			global::Eco.Persistence.Design.PMapperCreatorHandlerPMP.IDERegister();
			global::Eco.Persistence.Design.PMapperValidator.IDERegister();
			global::Eco.Persistence.Design.ConnectionsCreatorHandler.IDERegister();
			global::Eco.Handles.Design.Registration.IDERegister();
			Assert.NotNull(EcoIdeIntegration.GetService(typeof(IFormValidationService)));
		}

		[Fact]
		public void TheMessageServicePutsAnErrorOnTheErrorListAndInTheEcoPane()
		{
			VsPackageSetup.Load();
			HostPackageSite site = VsPackageSetup.Site;
			IMessageService messages = (IMessageService)VsPackageSetup.Services[typeof(IMessageService)];
			messages.AddErrorMessage("Class Customer has no name");
			Assert.Contains("Class Customer has no name", site.ErrorList.Errors);
			Assert.Contains("Class Customer has no name\r\n", site.OutputWindow.Panes.Values.Single(p => p.Name == "ECO").Text);
			Assert.True(site.OutputFrame.Shown);
		}

		[Fact]
		public void TheModelEditorFactoryRefusesWithoutTheModelerAndTheLaunchCommandIsOff()
		{
			VsPackageSetup.Load();
			HostPackageSite site = VsPackageSetup.Site;
			List<string> boxes = new List<string>();
			int hr = 0;
			site.Answering(delegate { hr = site.Editors.Open(typeof(EditorFactory_mmcseco).GUID, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Model.mmcseco")); }, boxes.Add);
			Assert.Equal(VSConstants.E_FAIL, hr);
			Assert.Contains(boxes, b => b.Contains("loading EcoModeler Integration") && b.Contains("not installed"));
			// the modeler integration was tried: its menu command is off from now on, and a second open refuses without a word
			int status = VsPackageSetup.Command(0x103).OleStatus;
			Assert.False(VsPackageSetup.Command(0x103).Enabled);
			boxes.Clear();
			site.Answering(delegate { hr = site.Editors.Open(typeof(EditorFactory_mmcseco).GUID, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Model.mmcseco")); }, boxes.Add);
			Assert.Equal(VSConstants.E_FAIL, hr);
			Assert.Empty(boxes);
		}
	}
}
