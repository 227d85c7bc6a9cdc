/*
 * Creates and saves a new project on a server. A root folder carrying the name, description and
 * working-folder path, optionally filled with a derived folder tree, becomes the project's root.
 */
using System;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model
{
	
	
    public class ProjectModel
    {
        public const string EMPTY_STRING = "";

        public static com.quavavio.starteam.Project createNewProject(com.quavavio.starteam.Server server, System.String projName, System.String projDesc, System.String workingFolderPath, NodeDescription folders)
        {
            // A null server yields null instead of a project.
            if (server == null)
                return null;

            com.quavavio.starteam.Folder projRoot = new com.quavavio.starteam.Folder(server);
            projRoot.setName(projName);
            projRoot.setDescription(projDesc);
            projRoot.setDefaultPathFragment(workingFolderPath);
            if (folders != null)
                FolderModel.buildDerivedFolders(folders, projRoot);

            com.quavavio.starteam.Project project = new com.quavavio.starteam.Project(server, projName, projDesc, 0, 0, false, workingFolderPath, 0, EMPTY_STRING, EMPTY_STRING, projRoot);

            project.update();

            return project;
        }
    }
}
