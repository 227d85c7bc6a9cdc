/*
 * Keeps each project's ECO code-file settings in the project file section named by SectionName. On
 * load, the section text is handed to the project's model through SetEcoCodeFilesStorage. On save,
 * the model's GetEcoCodeFilesStorage result replaces it. Project groups, and projects for which
 * GetModelImpl returns null, are skipped.
 */
using Elrevia.Studio.ToolsAPI;
using Eco.Ide;
using Eco.ModelLayer;

namespace Eco.ModelLayer.Bds
{
	class EcoCodeFilesProjectStorage : IOTAProjectFileStorageNotifier
	{
		private readonly ModelServiceImpl modelServiceImpl;
		public const string SectionName = "EcoCodeFiles";

		#region IOTAProjectFileStorageNotifier Members

		internal EcoCodeFilesProjectStorage(ModelServiceImpl modelServiceImpl)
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
					model.SetEcoCodeFilesStorage(Data);
			}
		}
		void IOTAProjectFileStorageNotifier.CreatingProject(IOTAModule ProjectOrGroup)
		{
		}
		/// <summary>
		/// When no model applies, Data is left unchanged, so whatever text the section already held
		/// is saved as is.
		/// </summary>
		void IOTAProjectFileStorageNotifier.ProjectSaving(IOTAModule ProjectOrGroup, ref string Data)
		{
			IOTAProject project = ProjectOrGroup as IOTAProject;
			if (project != null)
			{
				ModelImpl model = modelServiceImpl.GetModelImpl(project);
				if (model != null)
					Data = model.GetEcoCodeFilesStorage();
			}
		}
		void IOTAProjectFileStorageNotifier.ProjectClosing(IOTAModule ProjectOrGroup)
		{	
		}
		#endregion
	}
}
