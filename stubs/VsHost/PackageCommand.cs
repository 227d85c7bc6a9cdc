// Part of the `EnvDTE` host's stand-in (VsHost): the `package` command. It loads the product's
// package as the shell does (sites it with the shell's services, which starts it; stocks the toolbox),
// opens the model files given with the package's editor factory, and prints what the package registered
// (before its licence check refused, when it refuses).
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using Eco.Ide;
using Eco.Ide.VS2005;
using EnvDTE;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace VsHost
{
	public static partial class Program
	{
		/// <summary>VsHost package [PROJECTDIR] [MODEL.mmcseco ...]</summary>
		public static int RunPackage(string[] args)
		{
			string projectDir = null;
			List<string> models = new List<string>();
			for (int i = 1; i < args.Length; i++)
				if (args[i].EndsWith(".mmcseco", StringComparison.OrdinalIgnoreCase))
					models.Add(Path.GetFullPath(args[i]));
				else
					projectDir = Path.GetFullPath(args[i]);
			// The solution folder is the project folder's parent and the project file is taken to
			// be FOLDER.csproj; no solution file is read.
			HostDte dte = new HostDte(new HostSolution(projectDir == null ? Directory.GetCurrentDirectory() : Path.GetDirectoryName(projectDir)));
			if (projectDir != null)
			{
				HostProject project = new HostProject(dte.HostSolution, Path.GetFileName(projectDir), Path.Combine(projectDir, Path.GetFileName(projectDir) + ".csproj"));
				dte.HostSolution.Projects.Add(project);
				dte.ActiveProjects.Add(project);
			}
			HostPackageSite site = new HostPackageSite(dte);
			EcoVsPackage package = new EcoVsPackage();
			List<string> messageBoxes = new List<string>();
			site.Load(package, messageBoxes.Add);
			PrintPackage(site, package, messageBoxes);
			if (projectDir != null)
				PrintModel(projectDir);
			foreach (string model in models)
			{
				messageBoxes.Clear();
				int hr = 0;
				site.Answering(delegate { hr = site.Editors.Open(typeof(EditorFactory_mmcseco).GUID, model); }, messageBoxes.Add);
				Console.WriteLine("Open " + model + ": " + (hr < 0 ? "refused (0x" + hr.ToString("X8") + ")" : "opened"));
				foreach (string box in messageBoxes)
					Console.WriteLine("  message box " + box.Replace("\n", " "));
			}
			return 0;
		}

		private static void PrintPackage(HostPackageSite site, EcoVsPackage package, List<string> messageBoxes)
		{
			foreach (string box in messageBoxes)
				Console.WriteLine("Message box " + FirstLines(box, 2));
			foreach (HostOutputPane pane in site.OutputWindow.Panes.Values)
				foreach (string line in pane.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
					Console.WriteLine("Output pane " + pane.Name + ": " + line);
			foreach (string error in site.ErrorList.Errors)
				Console.WriteLine("Error list: " + error);
			Type[] types;
			try { types = typeof(EcoVsPackage).Assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
			List<string> services = new List<string>();
			foreach (Type type in types)
				if (type.IsInterface && type.Namespace != null && type.Namespace.StartsWith("Eco.") && EcoIdeIntegration.GetService(type) != null)
					services.Add(type.FullName + ": " + EcoIdeIntegration.GetService(type).GetType().FullName);
			services.Sort(StringComparer.Ordinal);
			foreach (string service in services)
				Console.WriteLine("Service " + service);
			foreach (KeyValuePair<Guid, IVsEditorFactory> factory in site.Editors.Factories.Values)
				Console.WriteLine("Editor factory {" + factory.Key + "}: " + factory.Value.GetType().FullName);
			OleMenuCommandService menus = ((IServiceProvider)package).GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
			if (menus != null)
				foreach (MenuCommand command in menus.Commands)
				{
					int status = command.OleStatus;
					Console.WriteLine("Menu command {" + command.CommandID.Guid + "}:0x" + command.CommandID.ID.ToString("x") + " " + (command.Enabled ? "enabled" : "disabled"));
				}
			foreach (KeyValuePair<string, List<string>> category in site.Toolbox.Categories)
				Console.WriteLine("Toolbox " + category.Key + ": " + category.Value.Count + " items: " + string.Join(", ", category.Value.ToArray()));
		}

		/// <summary>
		/// Asks the model service (registered behind the licence check) for the active project's model, as the
		/// model's users do, prints its packages and their elements, has its code generated and prints the
		/// files the project folder holds then.
		/// </summary>
		private static void PrintModel(string projectDir)
		{
			Eco.ModelLayer.Bds.IModelService modelService = EcoIdeIntegration.GetService(typeof(Eco.ModelLayer.Bds.IModelService)) as Eco.ModelLayer.Bds.IModelService;
			if (modelService == null)
			{
				Console.WriteLine("Model service: none registered");
				return;
			}
			try
			{
				IIdeService ide = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
				Eco.ModelLayer.Bds.IModel model = modelService.GetModelForProject(ide.GetActiveProject());
				foreach (Eco.ModelLayer.Package package in model.Space.AllPackages)
				{
					List<string> elements = new List<string>();
					foreach (Eco.ModelLayer.ModelElement element in package.OwnedElement)
						elements.Add(element.Name);
					Console.WriteLine("Model package " + package.Name + ": " + string.Join(", ", elements.ToArray()));
				}
				model.GenerateSource(true);
				List<string> files = new List<string>(Directory.GetFiles(projectDir, "*", SearchOption.AllDirectories));
				files.Sort(StringComparer.Ordinal);
				foreach (string file in files)
					Console.WriteLine("Project file " + file.Substring(projectDir.Length + 1));
			}
			catch (Exception e)
			{
				Console.WriteLine("Model service failed: " + FirstLines(e.ToString(), 2));
			}
		}

		private static string FirstLines(string text, int count)
		{
			string[] lines = text.Split(new char[] { '\n' }, count + 1);
			return string.Join("\n  ", lines, 0, Math.Min(count, lines.Length)).TrimEnd() + (lines.Length > count ? " ..." : "");
		}
	}
}
