using System;
using System.Collections;
using System.IO;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.StarTeam
{
	/// <summary>
	/// The host's services as the plug-in uses them, and the files of a project or group: a
	/// project's files are its project file and its modules, each with the files paired with it
	/// (a unit's form, a class's resources); a group's are its file and its projects' files.
	/// </summary>
	public class DelphiUtils
	{
		// Files kept beside a module under its name: forms and resources.
		private static readonly string[] PairedExtensions = { ".dfm", ".nfm", ".xfm", ".resx", ".bdsproj" };
		// Project group files.
		private static readonly string[] GroupExtensions = { ".bdsgroup", ".bpg", ".groupproj" };

		public static IOTAModuleServices ModuleServices
		{
			get { return ElreviaIDE.ModuleServices; }
		}

		public static IOTAProjectGroup ProjectGroup
		{
			get { return ModuleServices == null ? null : ModuleServices.MainProjectGroup; }
		}

		public static IOTAActionService ActionService
		{
			get { return (IOTAActionService)ElreviaIDE.GetService(typeof(IOTAActionService)); }
		}

		public static IOTAProject CurrentProject
		{
			get { return ProjectGroup == null ? null : ProjectGroup.ActiveProject; }
		}

		public static IOTAModule CurrentModule
		{
			get { return ModuleServices == null ? null : ModuleServices.CurrentModule; }
		}

		public static bool IsProjectFile(string fileName)
		{
			return !IsGroupFile(fileName);
		}

		public static bool IsGroupFile(string fileName)
		{
			string ext = Path.GetExtension(fileName);
			foreach (string groupExt in GroupExtensions)
				if (String.Compare(ext, groupExt, true) == 0)
					return true;
			return false;
		}

		/// <summary>
		/// The folder that holds the project or group file and all of its files.
		/// </summary>
		public static string FindRootWorkingPath(IOTAModule projectOrGroup)
		{
			return FindRootWorkingPath(projectOrGroup, null);
		}

		/// <summary>
		/// As above; a project with no file of its own on disk starts from rootPath.
		/// </summary>
		public static string FindRootWorkingPath(IOTAModule projectOrGroup, string rootPath)
		{
			string root = null;
			foreach (string file in getFiles(projectOrGroup, null))
			{
				string dir = Path.GetDirectoryName(file);
				root = root == null ? dir : StarTeamUtils.GetCommonAncestor(root, dir);
			}
			if (root == null)
				root = rootPath;
			return root;
		}

		/// <summary>
		/// A file in a non-relative path that the project excludes from version control is
		/// reported and gives true.
		/// </summary>
		public static bool isFileExcludedAndDisplayErrorMsg(IOTAProject project, string fileName)
		{
			VcsProject vcsProject = MenuContext.GetVcsProject(project);
			if (vcsProject == null || !vcsProject.IsNonRelativePathExcluded(fileName))
				return false;
			StarTeamUtils.showErrorMessage(fileName, GlobalResources.GetString("strStarTeamFileExcluded"));
			return true;
		}

		/// <summary>
		/// The module's file and its paired files on disk that are in the view (inView) or not.
		/// </summary>
		public static string[] getPairedFiles(IOTAProject project, VcsProject vcsProject, string moduleName, bool inView)
		{
			ArrayList files = new ArrayList();
			AddPaired(files, moduleName, null);
			ArrayList result = new ArrayList();
			foreach (string file in files)
				if (vcsProject.IsVcsControlled(file) == inView)
					result.Add(file);
			return (string[])result.ToArray(typeof(string));
		}

		/// <summary>
		/// All files of a project or group, without excludeFile.
		/// </summary>
		public static string[] getFiles(IOTAModule projectOrGroup, string excludeFile)
		{
			ArrayList files = new ArrayList();
			if (projectOrGroup is IOTAProjectGroup)
			{
				IOTAProjectGroup group = (IOTAProjectGroup)projectOrGroup;
				AddFile(files, group.FileName, excludeFile);
				for (int i = 0; i < group.ProjectCount; i++)
					AddFile(files, group[i].FileName, excludeFile);
			}
			else if (projectOrGroup is IOTAProject)
			{
				IOTAProject project = (IOTAProject)projectOrGroup;
				AddPaired(files, project.FileName, excludeFile);
				for (int i = 0; i < project.ModuleCount; i++)
					AddPaired(files, project.GetModuleFileName(i), excludeFile);
			}
			return (string[])files.ToArray(typeof(string));
		}

		/// <summary>
		/// All files of the open project or group of vcsProject (paired files too when paired);
		/// only its project file when it is not open.
		/// </summary>
		public static string[] getFiles(VcsProject vcsProject, bool paired)
		{
			IOTAModule module = MenuContext.GetProjectOrGroup(vcsProject);
			if (module == null)
				return new string[] { vcsProject.ProjectFilePath };
			if (paired)
				return getFiles(module, null);

			ArrayList files = new ArrayList();
			files.Add(module.FileName);
			if (module is IOTAProjectGroup)
			{
				for (int i = 0; i < ((IOTAProjectGroup)module).ProjectCount; i++)
					files.Add(((IOTAProjectGroup)module)[i].FileName);
			}
			else
			{
				for (int i = 0; i < ((IOTAProject)module).ModuleCount; i++)
					files.Add(((IOTAProject)module).GetModuleFileName(i));
			}
			return (string[])files.ToArray(typeof(string));
		}

		public static string[] getFilesWOProjectFile(VcsProject vcsProject, bool paired)
		{
			ArrayList files = new ArrayList(getFiles(vcsProject, paired));
			for (int i = files.Count - 1; i >= 0; i--)
				if (String.Compare((string)files[i], vcsProject.ProjectFilePath, true) == 0)
					files.RemoveAt(i);
			return (string[])files.ToArray(typeof(string));
		}

		private static void AddFile(ArrayList files, string file, string excludeFile)
		{
			if (file == null || (excludeFile != null && String.Compare(file, excludeFile, true) == 0))
				return;
			foreach (string f in files)
				if (String.Compare(f, file, true) == 0)
					return;
			files.Add(file);
		}

		private static void AddPaired(ArrayList files, string file, string excludeFile)
		{
			if (file == null)
				return;
			AddFile(files, file, excludeFile);
			foreach (string ext in PairedExtensions)
			{
				string paired = Path.ChangeExtension(file, ext);
				if (String.Compare(paired, file, true) != 0 && System.IO.File.Exists(paired))
					AddFile(files, paired, excludeFile);
			}
		}
	}
}
