/*
 * Keeps a "StarTeamAssociation" section, with the local-file flag off, through the IDE's project
 * file storage service. On load, the raw text is stored on the project's VcsProject. Unless the
 * project uses its parent, the text is also parsed into the live association. On save, projects
 * that use a parent return the stored text and all others return the serialized association.
 * LoadFromFile reads the section directly from a named file.
 */
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using Elrevia.StarTeam.IDE;

namespace Elrevia.Studio.StarTeam
{
	public class StarTeamAssociationStorage : IOTAProjectFileStorageNotifier
	{
		private string Name = "StarTeamAssociation";
		private bool useLocalProjectFile = false;
		private static StarTeamAssociationStorage m_instance;

		public StarTeamAssociationStorage()
		{
			m_instance = this;
		}

		public static StarTeamAssociationStorage GetInstance()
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
			vcsProject.SetSavedAssociationString(Data);
			if (!vcsProject.UsesParent)
			{
				vcsProject.SetAssociationFromString(Data);
			}
		}

		public void CreatingProject(IOTAModule Project)
		{
			return;
		}

		public void ProjectSaving(IOTAModule Project, ref String outData)
		{
			// Saving a group first calls Close(false) on every known VcsProject that no open
			// project or group maps to.
			if (Project is IOTAProjectGroup)
			{
				// Disconnect all projects that are not currently open.
				ArrayList projects = VcsProject.GetProjects();
				for (int i=0; i < projects.Count; i++)
				{
					VcsProject vcsProject = (VcsProject)projects[i];
					if(MenuContext.GetProjectOrGroup(vcsProject) == null)
						vcsProject.Close(false);
				}
			}

			string projectName = Project.FileName;
			VcsProject vcsProj = VcsProject.getVcsProject(projectName);
			string buf;

			// Projects that use a parent write back, unchanged, the text read at load.
			if (vcsProj.UsesParent)
				buf = vcsProj.GetSavedAssociationString();
			else
				buf= vcsProj.GetAssociationToString();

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
