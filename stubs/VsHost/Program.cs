// The `EnvDTE` host's stand-in (VsHost): does the host's part in running one of the product's template
// wizards and no more. It reads the template (its custom parameters and its items), hands the wizard
// the replacements and a plain solution over folders, runs it, and prints what was written.
//
//   VsHost solution TEMPLATE.vstemplate SOLUTIONDIR NAME
//   VsHost item TEMPLATE.vstemplate PROJECTDIR ITEMNAME [REFERENCED.dll ...]
//   VsHost package [PROJECTDIR] [MODEL.mmcseco ...]   (PackageCommand.cs: loads the product's package)
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using EnvDTE;
using Microsoft.VisualStudio.TemplateWizard;
using VSLangProj;

namespace VsHost
{
	public static partial class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length >= 1 && args[0] == "package")
				return RunPackage(args);
			if (args.Length < 4 || (args[0] != "solution" && args[0] != "item"))
			{
				Console.WriteLine("usage: VsHost solution TEMPLATE.vstemplate SOLUTIONDIR NAME");
				Console.WriteLine("       VsHost item TEMPLATE.vstemplate PROJECTDIR ITEMNAME [REFERENCED.dll ...]");
				Console.WriteLine("       VsHost package [PROJECTDIR] [MODEL.mmcseco ...]");
				return 2;
			}
			System.Windows.Forms.Application.EnableVisualStyles();
			HostDte dte;
			string folder = Path.GetFullPath(args[2]);
			try
			{
				if (args[0] == "solution")
					dte = RunSolutionTemplate(args[1], folder, args[3]);
				else
				{
					List<string> references = new List<string>(args);
					dte = RunItemTemplate(args[1], folder, args[3], references.GetRange(4, args.Length - 4));
				}
			}
			catch (WizardCancelledException)
			{
				Console.WriteLine("The wizard was cancelled.");
				return 1;
			}
			Print(dte, folder);
			return 0;
		}

		/// <summary>Runs a project template's wizard for a new solution in that folder.</summary>
		public static HostDte RunSolutionTemplate(string template, string solutionDir, string name)
		{
			HostDte dte = new HostDte(new HostSolution(solutionDir));
			Dictionary<string, string> replacements = new Dictionary<string, string>();
			replacements["$projectname$"] = name;
			replacements["$safeprojectname$"] = Regex.Replace(name, @"[^\w\.]", "_");
			replacements["$rootnamespace$"] = replacements["$safeprojectname$"];
			replacements["$solutiondirectory$"] = solutionDir;
			replacements["$destinationdirectory$"] = Path.Combine(solutionDir, name);
			Run(dte, template, replacements, WizardRunKind.AsNewProject, Path.Combine(solutionDir, name));
			return dte;
		}

		/// <summary>Runs an item template's wizard to add an item to the project in that folder, with the
		/// project selected and referencing the assemblies given.</summary>
		public static HostDte RunItemTemplate(string template, string projectDir, string itemName, IList<string> references)
		{
			HostDte dte = new HostDte(new HostSolution(Path.GetDirectoryName(projectDir)));
			HostProject project = new HostProject(dte.HostSolution, Path.GetFileName(projectDir), Path.Combine(projectDir, Path.GetFileName(projectDir) + ".csproj"));
			dte.HostSolution.Projects.Add(project);
			dte.ActiveProjects.Add(project);
			foreach (string reference in references)
				((VSProject)((Project)project).Object).References.Add(Path.GetFullPath(reference));
			Dictionary<string, string> replacements = new Dictionary<string, string>();
			replacements["$itemname$"] = itemName;
			replacements["$safeitemname$"] = Regex.Replace(itemName, @"\W", "_");
			replacements["$fileinputname$"] = Path.GetFileNameWithoutExtension(itemName);
			replacements["$rootnamespace$"] = project.ProjectName;
			Run(dte, template, replacements, WizardRunKind.AsNewItem, projectDir);
			return dte;
		}

		/// <summary>
		/// What the host does with a template: adds its custom parameters to the replacements, makes its
		/// wizard and starts it, writes the items the wizard accepts with the replacements made, and
		/// finishes the wizard.
		/// </summary>
		private static void Run(HostDte dte, string template, Dictionary<string, string> replacements, WizardRunKind runKind, string targetDir)
		{
			template = Path.GetFullPath(template);
			XmlDocument doc = new XmlDocument();
			doc.Load(template);
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("t", doc.DocumentElement.NamespaceURI);
			foreach (XmlElement parameter in doc.SelectNodes("//t:CustomParameter", ns))
				replacements[parameter.GetAttribute("Name")] = parameter.GetAttribute("Value");
			string wizardClass = doc.SelectSingleNode("//t:WizardExtension/t:FullClassName", ns).InnerText.Trim();
			IWizard wizard = (IWizard)Activator.CreateInstance(typeof(Eco.VsWizards.EcoWizard).Assembly.GetType(wizardClass, true));

			wizard.RunStarted(dte, replacements, runKind, new object[] { template });
			foreach (XmlElement item in doc.SelectNodes("//t:ProjectItem", ns))
			{
				string source = Path.Combine(Path.GetDirectoryName(template), item.InnerText.Trim());
				if (!wizard.ShouldAddProjectItem(source))
					continue;
				string targetName = item.HasAttribute("TargetFileName") ? item.GetAttribute("TargetFileName") : item.InnerText.Trim();
				string text = File.ReadAllText(source);
				foreach (KeyValuePair<string, string> replacement in replacements)
				{
					targetName = targetName.Replace(replacement.Key, replacement.Value);
					if (item.GetAttribute("ReplaceParameters") == "true")
						text = text.Replace(replacement.Key, replacement.Value);
				}
				Directory.CreateDirectory(targetDir);
				File.WriteAllText(Path.Combine(targetDir, targetName), text);
			}
			wizard.RunFinished();
		}

		private static void Print(HostDte dte, string folder)
		{
			Console.WriteLine("Files written under " + folder + ":");
			List<string> files = new List<string>(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
			files.Sort(StringComparer.Ordinal);
			foreach (string file in files)
				Console.WriteLine("  " + file.Substring(folder.Length + 1));
			foreach (HostProject project in dte.HostSolution.Projects)
			{
				Console.WriteLine("Project " + ((Project)project).UniqueName + ":");
				foreach (HostReference reference in project.ReferenceList.List)
					Console.WriteLine("  reference " + reference.RefName + (reference.IsCopyLocal ? " (copy local)" : ""));
				HostBuildDependency dependency;
				if (dte.HostSolution.Build.Dependencies.ByProject.TryGetValue(((Project)project).UniqueName, out dependency))
					foreach (string required in dependency.RequiredProjects)
						Console.WriteLine("  builds after " + required);
				foreach (KeyValuePair<string, Dictionary<string, object>> item in project.ItemProperties)
					foreach (KeyValuePair<string, object> property in item.Value)
						Console.WriteLine("  " + Path.GetFileName(item.Key) + ": " + property.Key + " = " + property.Value);
			}
			foreach (object startup in dte.HostSolution.Build.Startup)
				Console.WriteLine("Startup project: " + startup);
			foreach (string line in dte.Shell.SolutionExplorerFrame.Window.Log)
				Console.WriteLine("Solution Explorer: " + line);
		}
	}
}
