using System;
using System.Text;
using System.Windows.Forms;
using EnvDTE;
using Eco.Ide.VS2005;

namespace Eco.Ide.Vs2005.EcoModelerPlugin
{
	/// <summary>
	/// Contains general methods for performing common tasks on a Visual Studio solution.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Documentation is based on the Microsoft Visual Studio .NET Automation Overview, found at MSDN, VS.NET SDK,
	/// "Getting Started with Automation in Visual Studio .NET".  It can be viewed online here:
	/// http://msdn.microsoft.com/library/en-us/vsintro7/html/vxconvsautoverview.asp
	/// </para>
	/// </remarks>
	internal static class SolutionUtils {
		/// <summary>
		/// Appends a "project=" header line, then one "file=" line for every file of every item in
		/// the project, nested items included.
		/// </summary>
		public static void BuildProjectFileList(Project project, StringBuilder output)
		{
			// Print the name of the project to identify the start of the list
			output.AppendFormat("project={0}\n", project.FullName);
			AppendProjectItems(project.ProjectItems, output);
		}

		public static void AppendProjectItems(ProjectItems projectItems, StringBuilder output) {
			// EnvDTE collections are indexed from 1, so the loop runs from 1 through Count
			// inclusive.
			for (int itemIndex =1; itemIndex<= projectItems.Count; itemIndex++)
			{
				ProjectItem projectItem = projectItems.Item(itemIndex);
				// One item can stand for several files on disk; FileCount gives how many, and
				// those are also indexed from 1.
				for (short subFileIndex= 1; subFileIndex <= projectItem.FileCount; subFileIndex++) {
					// The default subFileIndex is 1 when no subFile exists
					output.AppendFormat("file={0}\n", projectItem.get_FileNames(subFileIndex));
				}
				ProjectItems subProjectItems = projectItem.ProjectItems;
				// Recursion descends into folders and dependent items; a null child collection
				// ends that branch.
				if (subProjectItems != null) AppendProjectItems(subProjectItems, output);
			}
		}
	
		#region SolutionBuilder methods
		/// <summary>
		/// Builds a list of the files of all C# projects in the solution, followed by the open editor documents.
		/// </summary>
		/// <param name="application">A reference to the application object.</param>
		/// <returns>The file list, one "project=" or "file=" entry per line.</returns>
		static private string BuildSolutionFileList(EnvDTE._DTE application) {
			// Build the results of the solution build
			StringBuilder sb = new StringBuilder();

			Projects projects = ((Projects)application.GetObject("CSharpProjects"));
			foreach (Project project in projects) BuildProjectFileList(project, sb);
			// Print the name of the project to identify the start of the list
			sb.Append("project=Editor Files\n");
			foreach (EnvDTE.Document doc in application.Documents) {
				sb.AppendFormat("file={0}\n", doc.FullName);
			}
			return sb.ToString();
		}

		static private string BuildActiveProjectFileList(EnvDTE._DTE application) {
			// Build the results of the solution build
			StringBuilder sb = new StringBuilder();

			Array projects = application.ActiveSolutionProjects as Array;
			foreach (Project project in projects) BuildProjectFileList(project, sb);
			return sb.ToString();
		}

		/// <summary>
		/// Each line is a one-character flag followed by a path. For example, "+C:\a.cs" adds
		/// C:\a.cs unless the project already has it, and "-C:\a.cs" removes it if found. Any other
		/// flag is ignored.
		/// </summary>
		public static void UpdateProjectFiles(Project project, string fileList) {
			IMessageService messageService = EcoIdeIntegration.GetService(typeof(IMessageService)) as IMessageService;
			// Splitting on both '\n' and '\r' turns each "\r\n" into an empty entry, and the loop
			// skips those.
			string[] names = fileList.Split('\n', '\r');
			foreach (string t in names) {
				if (t == null || t=="") continue;
				char flag = t[0];
				string filename = t.Remove(0, 1);
				// Errors are reported per line, so one failing file does not stop the rest of the
				// list.
				try {
					switch (flag) {
						case '+':
							// If the file is already in the project, then no need to add it
							if (ProjectFileFinder.ContainsFile(filename, project)) continue;
							project.ProjectItems.AddFromFile(filename);
							messageService.AddMessage(string.Format("Adding file \"{0}\"", filename));
							break;
						case '-':
							ProjectItem item = ProjectFileFinder.LocateFile(filename, project);
							if (item != null) {
								item.Remove();
								messageService.AddMessage(string.Format("Removing file \"{0}\"", filename));
							}
							break;
						default:
							break;
					}
				}
				catch (Exception exception) {
					MessageBox.Show(exception.Message, "Error updating project files", MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
			}
		}
		#endregion
	}
}
