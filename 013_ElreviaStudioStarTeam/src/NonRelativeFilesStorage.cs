/*
 * Keeps a "StarTeamNonRelativeFiles" section, with the local-file flag off, through the IDE's
 * project file storage service. On load, the raw section text is stored on the project's
 * VcsProject. Unless the project uses its parent, the text is also parsed into the non-relative
 * file map. On save, projects that use a parent write back the stored text and all others write
 * the current map. LoadFromFile reads the section directly from a named file.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.StarTeam.IDE;

namespace Elrevia.Studio.StarTeam
{
	public class NonRelativeFilesStorage : IOTAProjectFileStorageNotifier
	{
		private string Name = "StarTeamNonRelativeFiles";
		private bool useLocalProjectFile = false;
		private static NonRelativeFilesStorage m_instance;

		public NonRelativeFilesStorage()
		{
			m_instance = this;
		}

		public static NonRelativeFilesStorage GetInstance()
		{
			return m_instance;
		}

		public String GetName()
		{
			return Name;
		}

		public void AddNewSection(IOTAModule Project)
		{
			IOTAProjectFileStorage PFS = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
			PFS.AddNewSection(Project, this.Name, useLocalProjectFile);
		}

		public void ProjectLoaded(IOTAModule Project, String Data)
		{
			VcsProject vcsProject = MenuContext.GetVcsProject(Project);
			vcsProject.SetSavedNonRelativeFilesString(Data);
			if (!vcsProject.UsesParent)
			{
				vcsProject.SetNonRelativeMapFromString(Data);
			}
		}

		public void CreatingProject(IOTAModule Project)
		{
			return;
		}

		public void ProjectSaving(IOTAModule Project, ref String outData)
		{
			string projectName = Project.FileName;
			VcsProject vcsProj = VcsProject.getVcsProject(projectName);
			string buf;

			// A project that uses its parent writes back, unchanged, the text it read at load.
			if (vcsProj.UsesParent)
				buf = vcsProj.GetSavedNonRelativeFilesString();
			else
				buf= vcsProj.GetNonRelativeMapToString();

			outData = buf;
		}

		public void ProjectClosing(IOTAModule Project)
		{
			return;
		}

		public String LoadFromFile(string FileName)
		{
			IOTAProjectFileStorage PFS = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
			return PFS.LoadNodeFromFile(FileName, GetName(), useLocalProjectFile);
		}
	}
}
