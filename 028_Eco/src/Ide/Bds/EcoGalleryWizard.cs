using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
	/// <summary>
	/// The ECO templates (in the IDE service's template folder) and the wizard's variables: a template's
	/// $Name$ is replaced by the variable's value.
	/// </summary>
	public class TemplateManager
	{
		private static readonly Regex variableRef = new Regex(@"\$(\w+)\$");
		private readonly Dictionary<string, string> variables = new Dictionary<string, string>();
		private readonly StringBuilder errors;
		private readonly EcoGalleryWizard wizard;

		public TemplateManager(EcoGalleryWizard wizard, StringBuilder errors)
		{
			this.wizard = wizard;
			this.errors = errors;
		}

		private string sourceExtension
		{
			get { return wizard.Extension; }
		}

		public void AddVariable(string name, string value)
		{
			variables[name] = value;
		}

		/// <summary>Replaces the source extension's place holder in a template or file name.</summary>
		public string FixExtension(string name)
		{
			return name.Replace("<EXT>", sourceExtension);
		}

		/// <summary>
		/// The template's text with the variables filled in. A template is found under its name with the
		/// source extension, or under its name; a missing one is reported and stands as its name.
		/// </summary>
		public string Expand(string templateName)
		{
			string name = FixExtension(templateName);
			IIdeService ideService = (IIdeService)EcoIdeIntegration.GetService(typeof(IIdeService));
			string dir = ideService == null ? "" : ideService.GetEcoTemplateDir();
			string text = name;
			string withExt = Path.Combine(dir, name + "." + sourceExtension);
			if (File.Exists(withExt))
				text = File.ReadAllText(withExt);
			else if (File.Exists(Path.Combine(dir, name)))
				text = File.ReadAllText(Path.Combine(dir, name));
			else
				errors.AppendLine(BdsStringRes.UnableToFindTemplate(name));
			return variableRef.Replace(text, delegate(Match m)
			{
				string value;
				if (variables.TryGetValue(m.Groups[1].Value, out value))
					return value;
				errors.AppendLine(BdsStringRes.UndefinedVariableInTemplate(m.Groups[1].Value, name));
				return m.Value;
			});
		}
	}

	/// <summary>The ECO category of the IDE's gallery.</summary>
	internal sealed class EcoGalleryCategory : IOTAGalleryCategory
	{
		internal static readonly EcoGalleryCategory Instance = new EcoGalleryCategory();

		public string IDString
		{
			get { return "RalleVex.Eco.4.0"; }
		}

		public string DisplayName
		{
			get { return "ECO"; }
		}
	}

	/// <summary>
	/// The base of the ECO wizards of the IDE's gallery: the template manager and its variables, the
	/// modules made from templates, the references added to the projects made, and the errors met on
	/// the way (shown once at the end).
	/// </summary>
	public abstract class EcoGalleryWizard
	{
		protected readonly StringBuilder errors = new StringBuilder();
		protected readonly TemplateManager templateManager;

		protected EcoGalleryWizard()
		{
			templateManager = new TemplateManager(this, errors);
		}

		/// <summary>The language's source file extension without the dot ("cs", "pas").</summary>
		protected abstract string SourceExtension { get; }

		internal string Extension
		{
			get { return SourceExtension; }
		}

		protected IOTAModuleServices moduleServices
		{
			get { return ElreviaIDE.ModuleServices; }
		}

		protected IOTAGalleryCategory EcoCategory
		{
			get { return EcoGalleryCategory.Instance; }
		}

		protected void AddVariable(string name, string value)
		{
			templateManager.AddVariable(name, value);
		}

		protected string FixExtension(string name)
		{
			return templateManager.FixExtension(name);
		}

		/// <summary>The folder new projects go into: the developer's projects folder.</summary>
		protected string GetDefaultProjectDirectory()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Projects");
		}

		/// <summary>Adds an assembly reference to a .NET project.</summary>
		protected void AddReference(IOTAProject project, string assemblyName)
		{
			IOTADotNetProject dotNetProject = (IOTADotNetProject)project.GetService(typeof(IOTADotNetProject));
			if (dotNetProject == null)
				errors.AppendLine(BdsStringRes.UnsupportedPersonality);
			else
				dotNetProject.References.AddReference(assemblyName);
		}

		/// <summary>Makes a project refer to the assembly another project builds (in the latter's folder).</summary>
		protected void AddReference(IOTAProject project, IOTAProject referred)
		{
			if (project == null || referred == null || project == referred)
				return;
			AddReference(project, Path.ChangeExtension(referred.FileName, ".dll"));
		}

		/// <summary>The file name of a unit: the unit name with the source extension, unless it has an extension.</summary>
		private string UnitFileName(string directory, string unitName)
		{
			string fileName = FixExtension(unitName);
			if (!Path.HasExtension(fileName))
				fileName += "." + SourceExtension;
			return Path.Combine(directory, fileName);
		}

		/// <summary>Makes a module of the project from a template and shows it.</summary>
		protected IOTAModule CreateTemplateModule(IOTAProject project, string templateName, string unitName, string creatorType)
		{
			return CreateTemplateModule(project, templateName, unitName, creatorType, true);
		}

		protected IOTAModule CreateTemplateModule(IOTAProject project, string templateName, string unitName, string creatorType, bool showSource)
		{
			string fileName = UnitFileName(Path.GetDirectoryName(project.FileName), unitName);
			return moduleServices.CreateModule(new SourceFileCreator(fileName, false, showSource, creatorType, project, templateManager.Expand(templateName)));
		}

		/// <summary>Makes a file from a template in a folder, belonging to no project (a code-behind file added with its page later).</summary>
		protected IOTAModule CreateTemplateModule(string directory, string templateName, string fileName, string creatorType)
		{
			return moduleServices.CreateModule(new SourceFileCreator(UnitFileName(directory, fileName), false, false, creatorType, null, templateManager.Expand(templateName)));
		}

		/// <summary>Makes a form unit of the project from a template and its form file from the template's form part ("...Dfm").</summary>
		protected IOTAModule CreateTemplateDfmModule(IOTAProject project, string templateName, string unitName, string creatorType, bool showSource, string formName, bool mainForm)
		{
			string fileName = UnitFileName(Path.GetDirectoryName(project.FileName), unitName);
			return moduleServices.CreateModule(new VclFormSourceFileCreator(fileName, false, showSource, creatorType, project,
				templateManager.Expand(templateName), templateManager.Expand(templateName + "Dfm"), mainForm, formName));
		}
	}

	/// <summary>Makes a project from its template: the host writes the project file.</summary>
	public class ProjectCreator : IOTAProjectCreator
	{
		private readonly string projectName;
		private readonly string fileName;
		private readonly string personality;
		private readonly string creatorType;
		protected readonly TemplateManager templateManager;
		protected readonly string projectTemplate;

		public ProjectCreator(string projectName, string fileName, string personality, TemplateManager templateManager, string creatorType, string projectTemplate)
		{
			this.projectName = projectName;
			this.fileName = fileName;
			this.personality = personality;
			this.templateManager = templateManager;
			this.creatorType = creatorType;
			this.projectTemplate = projectTemplate;
		}

		public string CreatorType { get { return creatorType; } }
		public bool Existing { get { return false; } }
		public string FileSystem { get { return string.Empty; } }
		/// <summary>The project joins the host's project group.</summary>
		public IOTAModule Owner { get { return ElreviaIDE.ModuleServices.MainProjectGroup as IOTAModule; } }
		public bool Unnamed { get { return false; } }
		public string FileName { get { return fileName; } }
		public string ProjectPersonality { get { return personality; } }

		/// <summary>A C# project file is the host's own; the template has the project's settings only.</summary>
		public virtual IOTAFile NewProjectSource(string ProjectName)
		{
			return null;
		}

		public virtual void NewDefaultProjectModule(IOTAProject Project)
		{
		}
	}

	/// <summary>Makes a Delphi project: its project file (.dpr, .dpk) is source, made from the template.</summary>
	public class DelphiProjectCreator : ProjectCreator
	{
		public DelphiProjectCreator(string projectName, string fileName, string personality, TemplateManager templateManager, string creatorType, string projectTemplate)
			: base(projectName, fileName, personality, templateManager, creatorType, projectTemplate)
		{
		}

		public override IOTAFile NewProjectSource(string ProjectName)
		{
			return new SourceFile(templateManager.Expand(projectTemplate));
		}
	}
}
