// Stand-in for the IDE host's Open Tools API (Elrevia.Studio.ToolsAPI): whether a file belongs to a project
// (IOTAProject.FileInProject), answered from the project's module list, so the hosts' projects need no member of it.
using System;
using System.IO;

namespace Elrevia.Studio.ToolsAPI
{
	public static class IOTAProjectFiles
	{
		/// <summary>Whether one of the project's modules is the file; paths compare in full and case-insensitively.</summary>
		public static bool FileInProject(this IOTAProject project, string fileName)
		{
			if (project == null || string.IsNullOrEmpty(fileName))
				return false;
			string wanted = Full(fileName);
			for (int i = 0; i < project.ModuleCount; i++)
			{
				IOTAModuleInfo info = project.GetModuleInfo(i);
				if (info != null && !string.IsNullOrEmpty(info.FileName)
					&& string.Equals(Full(info.FileName), wanted, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		private static string Full(string fileName)
		{
			try
			{
				return Path.GetFullPath(fileName);
			}
			catch (Exception)
			{
				return fileName;
			}
		}
	}
}
