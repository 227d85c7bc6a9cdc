// The framework's model service over a project of the `EnvDTE` host (034): a plain project over a folder (the
// `EnvDTE` host stand-in's) whose .ecopkg is read into the model layer, and code generated from it.
// The package is started as the shell starts it; its registration refuses without a licence before it
// registers the model service, and the tests then do what Registration.IDERegister does after the check.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Eco.Ide;
using Eco.Ide.VS2005;
using Eco.ModelLayer;
using Eco.ModelLayer.Bds;
using Eco.ModelLayer.Vs;
using VsHost;
using Xunit;
using IModel = Eco.ModelLayer.Bds.IModel;
using ModelServiceImpl = Eco.ModelLayer.Vs.ModelServiceImpl;

namespace Tests.ModelLayerVs
{
	public class ModelServiceTests : IDisposable
	{
		static readonly Type[] services = { typeof(IIdeService), typeof(IFeatureService), typeof(IMessageService), typeof(IModelService) };
		readonly object[] saved = services.Select(EcoIdeIntegration.GetService).ToArray();
		readonly string dir = Path.Combine(Path.GetTempPath(), "eco034-" + Guid.NewGuid().ToString("N"));
		readonly HostProject project;

		static string SourceDir([CallerFilePath] string file = "")
		{
			return Path.Combine(Path.GetDirectoryName(file), "Project");
		}

		public ModelServiceTests()
		{
			Directory.CreateDirectory(dir);
			foreach (string f in Directory.GetFiles(SourceDir()))
				File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
			// The package as the host started it (once a process), with this project the one selected.
			Tests.VsPackage.VsPackageSetup.Load();
			HostDte dte = Tests.VsPackage.VsPackageSetup.Site.Dte;
			project = new HostProject(dte.HostSolution, "Shop", Path.Combine(dir, "Shop.csproj"));
			dte.HostSolution.Projects.Add(project);
			dte.ActiveProjects.Insert(0, project);
		}

		public void Dispose()
		{
			for (int i = 0; i < services.Length; i++)
				EcoIdeIntegration.RegisterService(services[i], saved[i]);
			HostDte dte = Tests.VsPackage.VsPackageSetup.Site.Dte;
			dte.HostSolution.Projects.Remove(project);
			dte.ActiveProjects.Remove(project);
		}

		/// <summary>
		/// The started package's registration (run once a process by the start, so called here again) stops
		/// at the licence check, and the model service is registered as it is after.
		/// </summary>
		IModelService Start()
		{
			EcoVsPackage package = Tests.VsPackage.VsPackageSetup.Package;
			EcoIdeIntegration.RegisterService(typeof(IModelService), null);
			Assert.Throws<LicenseException>(() => Registration.IDERegister(package));
			Assert.Null(EcoIdeIntegration.GetService(typeof(IModelService)));
			EcoIdeIntegration.RegisterService(typeof(IModelService), new ModelServiceImpl(package));
			return (IModelService)EcoIdeIntegration.GetService(typeof(IModelService));
		}

		/// <summary>The model of the project selected in Solution Explorer, as the model's users ask for it.</summary>
		IModel ActiveModel()
		{
			IModelService service = Start();
			IIdeService ide = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
			IModel model = service.GetModelForProject(ide.GetActiveProject());
			Assert.Same(model, service.GetModelForProject(ide.GetActiveProject()));
			return model;
		}

		[Fact]
		public void ProjectEcopkgIsLoadedIntoTheModelLayer()
		{
			IModel model = ActiveModel();

			Package shop = model.Space.AllPackages.Single();
			Assert.Equal("ShopPackage", shop.Name);
			Assert.Equal(new[] { "Customer", "CustomerOrders", "Order" }, shop.OwnedElement.Select(e => e.Name).OrderBy(n => n).ToArray());
			global::Eco.ModelLayer.Class customer = (global::Eco.ModelLayer.Class)shop.OwnedElement.Single(e => e.Name == "Customer");
			Assert.Equal("Orders", customer.AssociationEnd.Single().OtherEnd.Name);
			// What was read is queued for code generation.
			Assert.True(model.NeedsRegen);
		}

		[Fact]
		public void StoredCodeFileNamesOfProjectItemsAreRestored()
		{
			global::Eco.ModelLayer.Vs.ModelImpl model = (global::Eco.ModelLayer.Vs.ModelImpl)ActiveModel();
			File.WriteAllText(Path.Combine(dir, "Code.cs"), "");

			model.SetEcoCodeFilesStorage("Code.cs;Gone.cs;");
			Assert.Equal("Code.cs;", model.GetEcoCodeFilesStorage());
		}

		[Fact]
		public void CodeIsGeneratedFromTheModel()
		{
			IModel model = ActiveModel();

			model.GenerateSource(false);
			string code = Path.Combine(dir, "ShopPackage.cs");
			Assert.True(File.Exists(code), string.Join(" | ", global::Eco.Handles.Design.MessageHelper.Messages));
			Assert.Contains("class Customer", File.ReadAllText(code));
			Assert.Contains("Orders", File.ReadAllText(code));
			Assert.False(model.NeedsRegen);
			// The file compiles against the framework; the model's Integer is the data types' int.
			Assert.Contains("public int Age", File.ReadAllText(code));
			CompilerParameters options = new CompilerParameters(new[] { "System.dll", typeof(global::Eco.Handles.DefaultEcoSpace).Assembly.Location, typeof(Elrevia.Delphi.TUnitNameAttribute).Assembly.Location });
			CompilerResults built = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromFile(options, code);
			Assert.False(built.Errors.HasErrors, string.Join(" | ", built.Errors.Cast<CompilerError>()));
		}
	}
}
