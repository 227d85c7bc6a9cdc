// Stands in for the template wizard interface of `Microsoft.VisualStudio.TemplateWizard`, which no package serves.
using System.Collections.Generic;
using EnvDTE;

namespace Microsoft.VisualStudio.TemplateWizard
{
	/// <summary>A wizard that the `EnvDTE` host runs while it adds a project or item from a template.</summary>
	public interface IWizard
	{
		/// <summary>Called before the template is expanded, with the host's automation object, the template's replacements and its custom parameters.</summary>
		void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);
		void ProjectFinishedGenerating(Project project);
		void ProjectItemFinishedGenerating(ProjectItem projectItem);
		/// <summary>Whether the host adds the template's file at that path.</summary>
		bool ShouldAddProjectItem(string filePath);
		void BeforeOpeningFile(ProjectItem projectItem);
		/// <summary>Called after the host has added all of the template's files.</summary>
		void RunFinished();
	}

	/// <summary>What the template being run makes.</summary>
	public enum WizardRunKind
	{
		AsNewItem,
		AsNewProject,
	}
}
