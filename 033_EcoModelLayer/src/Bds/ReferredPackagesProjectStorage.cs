/*
 * Keeps each project's referred ECO package list in the project file section named by SectionName.
 * On load, the section text goes to the model through SetReferredPackagesStorage. On save,
 * GetReferredPackagesStorage supplies the new text. Project groups, and projects without a model,
 * are skipped.
 */
using Elrevia.Studio.ToolsAPI;
using Eco.Ide;
using Eco.ModelLayer;

namespace Eco.ModelLayer.Bds
{
	class ReferredPackagesProjectStorage : IOTAProjectFileStorageNotifier
	{
		private readonly ModelServiceImpl modelServiceImpl;
		/// <summary>
		/// The referred-packages menu also uses this constant when adding the section, so the two
		/// names always match.
		/// </summary>
		public const string SectionName = "ReferredEcoPackages";

		#region IOTAProjectFileStorageNotifier Members

		internal ReferredPackagesProjectStorage(ModelServiceImpl modelServiceImpl)
		{
			this.modelServiceImpl = modelServiceImpl;
		}

		string IOTAProjectFileStorageNotifier.GetName()
		{
			return SectionName;
		}

		void IOTAProjectFileStorageNotifier.ProjectLoaded(IOTAModule ProjectOrGroup, string Data)
		{
			IOTAProject project = ProjectOrGroup as IOTAProject;
			if (project != null)
			{
				ModelImpl model = modelServiceImpl.GetModelImpl(project);
				if (model != null)
					model.SetReferredPackagesStorage(Data);
			}
		}
		void IOTAProjectFileStorageNotifier.CreatingProject(IOTAModule ProjectOrGroup)
		{
		}
		/// <summary>
		/// Without a model, Data keeps its incoming text, so the section is saved unchanged.
		/// </summary>
		void IOTAProjectFileStorageNotifier.ProjectSaving(IOTAModule ProjectOrGroup, ref string Data)
		{
			IOTAProject project = ProjectOrGroup as IOTAProject;
			if (project != null)
			{
				ModelImpl model = modelServiceImpl.GetModelImpl(project);
				if (model != null)
					Data = model.GetReferredPackagesStorage();
			}
		}
		void IOTAProjectFileStorageNotifier.ProjectClosing(IOTAModule ProjectOrGroup)
		{	
		}
		#endregion
	}
}
