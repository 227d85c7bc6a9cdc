using System;
using EnvDTE;

namespace Eco.Ide.VS2005
{
    /// <summary>
    /// Helpclass to find the files in the project corresponding a filename.
    /// ContainsFile() also considers template files (like x.aspx) having associated 
    /// codefiles (like x.aspx.cs). 
    /// </summary>
    internal static class ProjectFileFinder
    {
        /// <summary>
        /// Return true if the file was found.
        /// </summary>
        /// <param name="fileName">filename to find</param>
        /// <returns>True if the file was found</returns>
        internal static bool ContainsFile(string fileName, EnvDTE.Project project)
        {
            return LocateFile(fileName, project) != null;
        }

        internal static ProjectItem LocateFile(string fileName, EnvDTE.Project project)
        {
            return LocateInProjectItems(project.ProjectItems, fileName);
        }

        static ProjectItem LocateInProjectItems(ProjectItems projectItems, string fileName)
        {
            if (projectItems == null)
                return null;

            // DTE collections are 1-based, so the loops run from 1 up to Count inclusive.
            for (int i = 1; i <= projectItems.Count; i++)
            {
                ProjectItem projectItem = projectItems.Item(i);

                for (short j = 1; j <= projectItem.FileCount; j++)
                {
                    // Exact, case-sensitive comparison of full paths; a name differing only in
                    // case is not found.
                    if (String.Equals(fileName, projectItem.get_FileNames(j)))
                        return projectItem;
                }

                // Searches nested items depth-first, which also finds dependent code files under a
                // template file; the first match wins.
                ProjectItem projectItemFound = LocateInProjectItems(projectItem.ProjectItems, fileName);
                if (projectItemFound != null)
                    return projectItemFound;
            }
            return null;
        }
    }
}
