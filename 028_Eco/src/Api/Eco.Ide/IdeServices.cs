using System.Reflection;

namespace Eco.Ide
{
	/// <summary>The framework's tab of the IDE's message view.</summary>
	public interface IMessageService
	{
		void AddMessage(string message);
		void AddErrorMessage(string message);
		/// <summary>Empties the framework's tab.</summary>
		void ClearEcoTab();
	}

	/// <summary>Whether a feature of the product may be used in this IDE.</summary>
	public interface IFeatureService
	{
		bool CheckFeature(string featureName);
		/// <summary>Throws when the feature may not be used.</summary>
		void ValidateFeature(string featureName);
	}

	/// <summary>What the tools need to know of the IDE's Delphi language.</summary>
	public interface IDelphiSupportService
	{
		bool ProjectIsDelphi(IIdeProject project);
		bool AssemblyIsDelphi(Assembly asm);
	}

	/// <summary>Checks the framework's components on a project's forms and reports what is wrong with them.</summary>
	public interface IFormValidationService
	{
		void ValidateProject(IIdeProject project);
		void ValidateForm(IIdeFile file);
	}

	/// <summary>Whether the model code of a project was compiled since it was last generated.</summary>
	public interface IModelCodeCompiledService
	{
		bool IsRecentlyCompiled(IIdeProject project);
	}
}
