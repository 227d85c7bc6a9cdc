using System;
using System.IO;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
	/// <summary>
	/// A gallery wizard that adds a unit made from a template (and, for a page, its code-behind file) to
	/// the active project, in the project's language.
	/// </summary>
	public abstract class EcoItemWizard : EcoGalleryWizard, IOTAFormWizard
	{
		protected abstract string TemplateName { get; }
		/// <summary>The new unit's name without its number ("WebForm" gives WebForm1, WebForm2, ...).</summary>
		protected abstract string UnitPrefix { get; }
		protected abstract string CreatorType { get; }

		public abstract string Name { get; }

		public string IDString
		{
			// Each wizard class gets its own ID from its type name.
			get { return "RalleVex.Eco.4.0." + GetType().Name; }
		}

		public string Comment
		{
			get { return Name; }
		}

		public string Designer
		{
			get { return OTADesignerTypes.dDotNet; }
		}

		public string Personality
		{
			get { return OTAIDEPersonalities.sDelphiDotNetPersonality; }
		}

		public IOTAGalleryCategory GalleryCategory
		{
			get { return EcoCategory; }
		}

		protected IOTAProject Project
		{
			get { return moduleServices.ActiveProject; }
		}

		protected override string SourceExtension
		{
			// Any personality but C#, including no active project, gives Delphi's "pas".
			get { return Project != null && Project.Personality == OTAIDEPersonalities.sCSharpPersonality ? "cs" : "pas"; }
		}

		/// <summary>The first unit name of the prefix whose file is not yet in the project's folder.</summary>
		private string NewUnitName(string directory, string extension)
		{
			// Only the folder is checked, not the project. With Unit1.pas and Unit2.pas present,
			// the name is Unit3. For page wizards, the extension checked is the source one, not
			// aspx or asmx.
			int i = 1;
			while (File.Exists(Path.Combine(directory, UnitPrefix + i + extension)))
				i++;
			return UnitPrefix + i;
		}

		public void Execute()
		{
			IOTAProject project = Project;
			if (project == null)
				return;
			// Messages from an earlier run must not show up again.
			errors.Length = 0;
			string directory = Path.GetDirectoryName(project.FileName);
			string unitName = NewUnitName(directory, "." + SourceExtension);
			string projectName = Path.GetFileNameWithoutExtension(project.FileName);
			IOTAProjectOptions options = project.ProjectOptions;
			string nameSpace = options == null ? null : options.GetOptionValue("DefaultNamespace") as string;
			// Every variable must be set before CreateModule fills the templates. Overrides add
			// theirs in CreateModule before creating.
			AddVariable("Year", DateTime.Now.Year.ToString());
			AddVariable("ProjectName", projectName);
			// A missing or empty DefaultNamespace falls back to the project name.
			AddVariable("NameSpace", string.IsNullOrEmpty(nameSpace) ? projectName : nameSpace);
			AddVariable("SourceExt", SourceExtension);
			// Delphi class names take the T prefix, as in TWebForm1. C# names take none.
			AddVariable("ClassNamePrefix", SourceExtension == "pas" ? "T" : string.Empty);
			AddVariable("UnitName", unitName);
			AddVariable("ClassName", unitName);
			AddVariable("EcoSpaceClassName", projectName + "EcoSpace");
			AddVariable("EcoSpaceTypeName", projectName + "EcoSpace");
			IOTAModule module = CreateModule(project, directory, unitName);
			module.Show();
			// The module is shown even when errors were collected. The warning follows.
			if (errors.Length > 0)
				MessageBox.Show(errors.ToString(), Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		protected virtual IOTAModule CreateModule(IOTAProject project, string directory, string unitName)
		{
			return CreateTemplateModule(project, TemplateName, unitName, CreatorType);
		}

		public void Destroyed()
		{
		}
	}

	/// <summary>An ASP.NET page (or web service) and its code-behind file.</summary>
	public abstract class EcoPageWizard : EcoItemWizard
	{
		protected abstract string PageExtension { get; }

		protected override string CreatorType
		{
			get { return OTACreatorTypes.sText; }
		}

		protected override IOTAModule CreateModule(IOTAProject project, string directory, string unitName)
		{
			// The code-behind file is made in the folder only. AddFile below puts it into the
			// project as the page's companion.
			IOTAModule backing = CreateTemplateModule(directory, TemplateName + ".<EXT>", unitName + "." + PageExtension + ".<EXT>", OTACreatorTypes.sText);
			IOTAModule page = CreateTemplateModule(project, TemplateName + "." + PageExtension, unitName + "." + PageExtension, OTACreatorTypes.sText);
			project.AddFile(page.FileName, backing.FileName);
			return page;
		}
	}

	public class EcoVCLFormWizard : EcoItemWizard
	{
		public override string Name { get { return BdsStringRes.NewEcoVclForm; } }
		protected override string TemplateName { get { return "VclFormTemplate"; } }
		protected override string UnitPrefix { get { return "Unit"; } }
		protected override string CreatorType { get { return OTACreatorTypes.sForm; } }

		protected override IOTAModule CreateModule(IOTAProject project, string directory, string unitName)
		{
			// The number after the prefix carries over, so Unit3 gives Form3.
			AddVariable("VclFormClassName", "Form" + unitName.Substring(UnitPrefix.Length));
			AddVariable("VclFormUnitName", unitName);
			return CreateTemplateDfmModule(project, TemplateName, unitName, CreatorType, true, "Form" + unitName.Substring(UnitPrefix.Length), false);
		}
	}

	public class EcoEcoSpaceWizard : EcoItemWizard
	{
		public override string Name { get { return BdsStringRes.NewEcoSpace; } }
		protected override string TemplateName { get { return "EcoSpaceTemplate"; } }
		protected override string UnitPrefix { get { return "EcoSpace"; } }
		protected override string CreatorType { get { return OTACreatorTypes.sWinForm; } }

		protected override IOTAModule CreateModule(IOTAProject project, string directory, string unitName)
		{
			// This is set before the base fills the template.
			AddVariable("EcoSpaceUnitName", unitName);
			return base.CreateModule(project, directory, unitName);
		}
	}

	public class EcoWebFormWizard : EcoPageWizard
	{
		public override string Name { get { return BdsStringRes.NewAspWebform; } }
		protected override string TemplateName { get { return "WebFormTemplate"; } }
		protected override string UnitPrefix { get { return "WebForm"; } }
		protected override string PageExtension { get { return "aspx"; } }
	}

	public class EcoWebServiceWizard : EcoPageWizard
	{
		public override string Name { get { return BdsStringRes.NewWebService; } }
		protected override string TemplateName { get { return "WebServiceTemplate"; } }
		protected override string UnitPrefix { get { return "WebService"; } }
		protected override string PageExtension { get { return "asmx"; } }
	}

	public class EcoWebAutoFormWizard : EcoPageWizard
	{
		public override string Name { get { return BdsStringRes.NewAspAutoWebform; } }
		protected override string TemplateName { get { return "AutoWebFormTemplate"; } }
		protected override string UnitPrefix { get { return "AutoForm"; } }
		protected override string PageExtension { get { return "aspx"; } }
	}
}
