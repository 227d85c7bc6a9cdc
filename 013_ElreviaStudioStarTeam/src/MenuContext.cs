using System;
using System.Collections;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.StarTeam
{
	/// <summary>
	/// The selection the menus act on (project, module and its VcsProject, shared by the main and
	/// the project manager's menus) and each menu item's rule for when it is enabled. A project or
	/// group gets its VcsProject on first use, with its close and rename handlers hooked.
	/// </summary>
	public class MenuContext
	{
		public static VcsProject vcsProject;
		public static IOTAProject project;
		public static string moduleName;
		public static bool associated;
		public static bool isLoggedOn;
		public static bool inView;

		// Open projects and groups with a VcsProject, and the file name each had when last seen.
		private static Hashtable m_modules = new Hashtable();
		private static Hashtable m_fileNames = new Hashtable();

		private enum Rule
		{
			Always, Projects, Associated, NotAssociated, AssociatedGroup, UnAssociatedGroup, InView, NotInView
		}

		private Rule m_rule = Rule.Always;

		public void EnableAlways() { m_rule = Rule.Always; }
		public void EnableForProjects() { m_rule = Rule.Projects; }
		public void EnableForAssociated() { m_rule = Rule.Associated; }
		public void EnableForNotAssociated() { m_rule = Rule.NotAssociated; }
		public void EnableForAssociatedGroup() { m_rule = Rule.AssociatedGroup; }
		public void EnableForUnAssociatedGroup() { m_rule = Rule.UnAssociatedGroup; }
		public void EnableForInView() { m_rule = Rule.InView; }
		public void EnableForNotInView() { m_rule = Rule.NotInView; }

		/// <summary>
		/// Evaluates this item's rule on the context SetupContext made. Logged off, whether a file
		/// is in the view is unknown, so both file rules allow the item.
		/// </summary>
		public bool IsEnabled()
		{
			switch (m_rule)
			{
				case Rule.Always:
					return true;
				case Rule.Projects:
					return project != null;
				case Rule.Associated:
					return vcsProject != null && associated;
				case Rule.NotAssociated:
					return project != null && !associated;
				case Rule.AssociatedGroup:
				case Rule.UnAssociatedGroup:
					IOTAProjectGroup group = DelphiUtils.ProjectGroup;
					if (group == null)
						return false;
					bool groupAssociated = GetVcsProject(group).isAssociated();
					return m_rule == Rule.AssociatedGroup ? groupAssociated : !groupAssociated;
				case Rule.InView:
					return associated && moduleName != null && (!isLoggedOn || inView);
				case Rule.NotInView:
					return associated && moduleName != null && (!isLoggedOn || !inView);
			}
			return false;
		}

		/// <summary>
		/// Reads project and moduleName into the VcsProject and its association, log-on and
		/// whether the module is in the view.
		/// </summary>
		public static void SetupContext()
		{
			vcsProject = GetVcsProject(project);
			associated = vcsProject != null && vcsProject.isAssociated();
			isLoggedOn = associated && vcsProject.IsLoggedOn();
			inView = isLoggedOn && moduleName != null && vcsProject.IsVcsControlled(moduleName);
		}

		public static VcsProject GetVcsProject(string fileName)
		{
			return VcsProject.getVcsProject(fileName);
		}

		/// <summary>
		/// The VcsProject of a project or group; the first call hooks the module's close and
		/// rename, a group becomes the parent project, and a project's file renames and removals
		/// are recorded as pending refactorings.
		/// </summary>
		public static VcsProject GetVcsProject(IOTAModule projectOrGroup)
		{
			if (projectOrGroup == null)
				return null;
			VcsProject vcsp = VcsProject.getVcsProject(projectOrGroup.FileName);
			if (!m_fileNames.ContainsKey(projectOrGroup))
			{
				m_fileNames[projectOrGroup] = projectOrGroup.FileName;
				projectOrGroup.Closed += Initialize.On_CloseProjectOrGroup;
				projectOrGroup.Renamed += Initialize.On_RenameProjectOrGroup;
				if (projectOrGroup is IOTAProject)
					DelphiUIUpdater.Watch((IOTAProject)projectOrGroup);
			}
			if (projectOrGroup is IOTAProjectGroup)
				VcsProject.ParentProject = vcsp;
			m_modules[vcsp] = projectOrGroup;
			return vcsp;
		}

		/// <summary>
		/// The VcsProject under the module's former file name (after a rename); the new name is
		/// remembered from now on.
		/// </summary>
		public static VcsProject GetOldVcsProject(IOTAModule projectOrGroup)
		{
			string oldName = (string)m_fileNames[projectOrGroup];
			m_fileNames[projectOrGroup] = projectOrGroup.FileName;
			return VcsProject.getVcsProject(oldName == null ? projectOrGroup.FileName : oldName);
		}

		/// <summary>
		/// The open project or group of the VcsProject; null when it is not open.
		/// </summary>
		public static IOTAModule GetProjectOrGroup(VcsProject vcsp)
		{
			IOTAProjectGroup group = DelphiUtils.ProjectGroup;
			if (vcsp == null || group == null)
				return null;
			if (SameFile(group.FileName, vcsp.ProjectFilePath))
				return group;
			for (int i = 0; i < group.ProjectCount; i++)
				if (SameFile(group[i].FileName, vcsp.ProjectFilePath))
					return group[i];
			return null;
		}

		/// <summary>
		/// Forgets a closed project; null forgets the group and everything in it.
		/// </summary>
		public static void RemoveModule(VcsProject vcsp)
		{
			ArrayList keys = new ArrayList(m_modules.Keys);
			foreach (VcsProject key in keys)
			{
				if (vcsp == null || key == vcsp)
				{
					m_fileNames.Remove(m_modules[key]);
					m_modules.Remove(key);
				}
			}
			if (vcsp == null || vcsp == vcsProject)
			{
				vcsProject = null;
				project = null;
				associated = false;
			}
		}

		/// <summary>
		/// The selected project must be associated and its server folder reachable; otherwise the
		/// reason is shown.
		/// </summary>
		public static bool VerifyValidProjectConnection()
		{
			if (vcsProject == null || !vcsProject.isAssociated())
			{
				StarTeamUtils.showErrorMessage(GlobalResources.GetString("strStarTeamProjectNotAssociated"));
				return false;
			}
			if (vcsProject.getStRootFolder() == null)
			{
				StarTeamUtils.showErrorMessage(GlobalResources.GetString("strStarTeamNoConnection"));
				return false;
			}
			isLoggedOn = true;
			return true;
		}

		public static bool VerifyInView()
		{
			if (!VerifyValidProjectConnection())
				return false;
			inView = moduleName != null && vcsProject.IsVcsControlled(moduleName);
			if (!inView)
				StarTeamUtils.showErrorMessage(moduleName, GlobalResources.GetString("strStarTeamFileNotInView"));
			return inView;
		}

		public static bool VerifyNotInView()
		{
			if (!VerifyValidProjectConnection())
				return false;
			inView = moduleName != null && vcsProject.IsVcsControlled(moduleName);
			if (inView)
				StarTeamUtils.showErrorMessage(moduleName, GlobalResources.GetString("strStarTeamFileInView"));
			return moduleName != null && !inView;
		}

		private static bool SameFile(string a, string b)
		{
			return a != null && b != null && String.Compare(System.IO.Path.GetFullPath(a), System.IO.Path.GetFullPath(b), true) == 0;
		}
	}
}
