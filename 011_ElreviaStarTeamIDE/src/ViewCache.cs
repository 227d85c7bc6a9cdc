/*
 * Caches, per server and project, the views the user has access rights to, so that repeated
 * lookups don't query the server again. A static two-level map goes from server description to
 * project name to view array. getViews fills it on a project's first use, the string-based getView
 * reads it and falls back to the server on a miss, and the Flush methods drop entries so the next
 * lookup reloads.
 */
using System;
using System.Collections;

using Elrevia.StarTeam.IDE.Utils;

namespace Elrevia.StarTeam.IDE {
    /// <summary>
    /// Has only static members, and the private constructor prevents instances.
    /// </summary>
    public class ViewCache {
        private ViewCache() {
        }


        public static com.quavavio.starteam.View getView(StarTeamAssociation association) {
            return ViewCache.getView(association.ServerDescription, association.ProjectName, association.ViewPath);
        }
    
        /// <summary>
        /// Searches the cache first, matching the view's full name to viewPath ignoring case. On a
        /// miss it fetches the server, finds the project by exact name and loads it through
        /// getView(project, viewPath), which also caches the views. A missing project or view shows
        /// an error and returns null, while a null server returns null with no message here.
        /// </summary>
        public static com.quavavio.starteam.View getView(String serverDescription, String projectName, String viewPath) {
            Hashtable projectViewMap = (Hashtable) m_ServerNameToProjectViewMap[serverDescription];
            if (projectViewMap != null) {
                com.quavavio.starteam.View[] views = (com.quavavio.starteam.View[] ) projectViewMap[projectName];
                if (views != null) {
                    for (int i=0; i<views.Length; ++i) {
                        com.quavavio.starteam.View view = views[i];
                        if (StarTeamUtils.equalsIgnoreCase(view.getFullName(), viewPath)) {
                            return view;
                        }
                    }
                }               
            }

            // Not in cache -- go looking for it
            com.quavavio.starteam.Server server = StarTeamUtils.getStServer(serverDescription, false, null);
            if (server == null) {
                return null;
            }
            com.quavavio.starteam.Project project = ViewCache.getProject(server, projectName);
            if (project == null) {
                String msg = String.Format(Res.getString(ResIDs.VIEWCACHE_NO_PROJECT_ON_SERVER), serverDescription, projectName);
                StarTeamUtils.showErrorMessage(msg);

                return null;
            }

            com.quavavio.starteam.View retval = ViewCache.getView(project, viewPath);
            if (retval == null) {
                String msg = String.Format(Res.getString(ResIDs.VIEWCACHE_NO_VIEW_IN_PROJECT), projectName, viewPath);
                StarTeamUtils.showErrorMessage(msg);

                return null;
            }
            return retval;
        }

        public static com.quavavio.starteam.Project getProject(com.quavavio.starteam.Server server, String projectName) {
           // Asks the server for its project list on every call, with no caching. Names must match
           // exactly, including case, unlike view names.
           com.quavavio.starteam.Project[] projects = server.getProjects();
           for (int i=0; i<projects.Length; ++i) {
               if (projects[i].getName().Equals(projectName)) {
                   return projects[i];
               }
           }
            return null;
        }

        public static com.quavavio.starteam.View[] getViews(com.quavavio.starteam.Project project) {
            com.quavavio.starteam.Server server = project.getServer();
            String serverDescription = StarTeamUtils.getServerDescription(server);

            // The server description is the first-level key, so projects on the same server share
            // one inner table.
            Hashtable projectViewMap = (Hashtable) m_ServerNameToProjectViewMap[serverDescription];
            if (projectViewMap == null) {
                projectViewMap = new Hashtable();
                m_ServerNameToProjectViewMap[serverDescription] = projectViewMap;
            }

            String projectName = project.getName();
            com.quavavio.starteam.View[]  views = (com.quavavio.starteam.View[] ) projectViewMap[projectName];
            // Loaded once per project. Later calls return the stored array, even if views or
            // rights change on the server, until FlushViews clears it.
            if (views == null) {
                // Add all the views to the cache which the user has access to
                views = project.getViews();

                ArrayList viewsWithAccess = new ArrayList();
                for (int i=0; i<views.Length; ++i) {
                    com.quavavio.starteam.View view = views[i];
                    if (view.getHaveAccessRights()) {
                        viewsWithAccess.Add(view);
                    }
                }
                views = (com.quavavio.starteam.View[] )viewsWithAccess.ToArray(typeof(com.quavavio.starteam.View));
                

                // Only views with access rights are stored, so no lookup here finds a view without
                // them. For example, a project with three views where one lacks rights caches an
                // array of two.
                projectViewMap[projectName] = views;
            }
            return views;
        }

        public static com.quavavio.starteam.View getView(com.quavavio.starteam.Project project, String viewPath) {
            com.quavavio.starteam.View[] views = ViewCache.getViews(project);
            for (int j=0; j<views.Length; ++j) {
                com.quavavio.starteam.View view = views[j];
                if (StarTeamUtils.equalsIgnoreCase(view.getFullName(), viewPath)) {
                    return view;
                }			
            }
            return null;
        }

        /// <summary>
        /// Runs the same search as the path overload but matches the numeric ID, and returns null
        /// when no accessible view has it.
        /// </summary>
        public static com.quavavio.starteam.View getView(com.quavavio.starteam.Project project, int viewID) {
            com.quavavio.starteam.View[] views = ViewCache.getViews(project);
            for (int j=0; j<views.Length; ++j) {
                com.quavavio.starteam.View view = views[j];
                if (view.getID() == viewID) {
                    return views[j];
                }			
            }
            return null;
        }

        /// <summary>
        /// Removes only this project's array, so the server's inner table and other projects'
        /// entries stay cached.
        /// </summary>
        public static void FlushViews(com.quavavio.starteam.Project project) {
            String serverDescription = StarTeamUtils.getServerDescription(project.getServer());
            Hashtable projectViewMap = (Hashtable) m_ServerNameToProjectViewMap[serverDescription];
            if (projectViewMap == null) {
                return;
            }

            String projectName = project.getName();
            projectViewMap.Remove(projectName);
        }

        public static void FlushViews(String serverDescription) {
            m_ServerNameToProjectViewMap.Remove(serverDescription);
        }

        public static void FlushAllViews() {
            m_ServerNameToProjectViewMap.Clear();
        }

        /// <summary>
        /// Shared across all calls in the process. Keys use Hashtable's default string equality, so
        /// a description or project name that differs only in case gets a separate entry.
        /// </summary>
        private static Hashtable m_ServerNameToProjectViewMap = new Hashtable();

    }
}
