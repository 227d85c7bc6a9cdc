/*
 * Keeps an "IPServerDescMap" section in the local project file through the IDE's project file
 * storage service. The constructor records its instance so that GetInstance can return it. On
 * load, the section text is stored on the project's VcsProject. On save, that stored string is
 * written back as is.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.StarTeam.IDE;
namespace Elrevia.Studio.StarTeam
{
	public class IPServerDescMapStorage : IOTAProjectFileStorageNotifier
	{
		private string Name = "IPServerDescMap";

		private bool useLocalProjectFile = true;
		private static IPServerDescMapStorage m_instance;

		public IPServerDescMapStorage()
		{
			m_instance = this;
		}

		public static IPServerDescMapStorage GetInstance()
		{
			return m_instance; 
		}

		public String GetName()
		{
			return Name;
		}

		public void AddNewSection(IOTAModule Project)
		{
			// While a project group is open, only the group itself gets the section, and a plain
			// project returns early.
			if ((DelphiUtils.ProjectGroup != null) && !(Project is IOTAProjectGroup))
				return;
			
			IOTAProjectFileStorage PFS = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
			PFS.AddNewSection(Project, this.Name, useLocalProjectFile);
		}

		public void ProjectLoaded(IOTAModule Project, String Data)
		{
			VcsProject vcsProject = MenuContext.GetVcsProject(Project);
			vcsProject.SetSavedIPServerDescMapString(Data);
		}

		public void CreatingProject(IOTAModule Project)
		{
			return;
		}

		public void ProjectSaving(IOTAModule Project, ref String outData)
		{
			string projectName = Project.FileName;
			VcsProject vcsProj = VcsProject.getVcsProject(projectName);
			outData = vcsProj.GetSavedIPServerDescMapString();
		}

		public void ProjectClosing(IOTAModule Project)
		{
			return;
		}

	}
}
