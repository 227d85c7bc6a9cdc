/*
 * Sorts arrays of StarTeam servers, projects, views and folders in place. Each comparison uses a
 * text key and ignores case. Each sort method creates its matching nested IComparer and passes it
 * to Array.Sort. The keys are the server description, the project name, the view's full name and
 * the folder name.
 */
using System;
using System.Collections;

namespace Elrevia.StarTeam.IDE.Utils
{
	using com.quavavio.starteam;
	/// <summary>
	/// Provides some common comparers to sort various  data structures.
	/// </summary>
	public class StarTeamComparers
	{
		public StarTeamComparers()
		{
		}
		
		public static void sortServerInfo(com.quavavio.starteam.ServerInfo[] serverInfos)
		{
			StarTeamComparers.ServerInfoComparer comparer = new StarTeamComparers.ServerInfoComparer();

			// Array.Sort is not stable, so entries whose keys differ only in case may end up in
			// any relative order.
			Array.Sort(serverInfos, comparer);
		}

		public static void sortProjects(com.quavavio.starteam.Project[] projects)
		{
			StarTeamComparers.ProjectComparer comparer = new StarTeamComparers.ProjectComparer();
			Array.Sort(projects, comparer);
		}
		
		public static void sortViews(com.quavavio.starteam.View[] views )
		{
			StarTeamComparers.ViewComparer comparer = new StarTeamComparers.ViewComparer();
			Array.Sort(views, comparer);
		}

		public static void sortFolders(com.quavavio.starteam.Folder[] folders )
		{
			StarTeamComparers.FolderComparer comparer = new StarTeamComparers.FolderComparer();
			Array.Sort(folders, comparer);
		}

		internal class ServerInfoComparer : IComparer
		{
			public virtual int Compare(System.Object o1, System.Object o2)
			{
				// Each cast throws InvalidCastException if the array holds objects of another
				// type.
				ServerInfo s1 = (ServerInfo)o1;
				ServerInfo s2 = (ServerInfo)o2;
				string desc1 = s1.getDescription();
				string desc2 = s2.getDescription();
				// With ignoreCase true, "alpha" and "Alpha" compare as equal, and a null
				// description sorts before any string.
				return String.Compare(desc1 ,desc2, true);
			}
		}

		internal class ProjectComparer : IComparer
		{
			public virtual int Compare(System.Object o1, System.Object o2)
			{
				Project s1 = (Project)o1;
				Project s2 = (Project)o2;
				string desc1 = s1.getName();
				string desc2 = s2.getName();
				return String.Compare(desc1 ,desc2, true);
			}
		}
		
		
		private class ViewComparer : IComparer
		{
			public virtual int Compare(System.Object o1, System.Object o2)
			{
				View v1 = (View)o1;
				View v2 = (View)o2;
				// Views are ordered by full name, while projects and folders use getName.
				string desc1 = v1.getFullName();
				string desc2 = v2.getFullName();
				return String.Compare(desc1 ,desc2, true);
			}
		}
		private class FolderComparer : IComparer
		{
			public virtual int Compare(System.Object o1, System.Object o2)
			{
				Folder f1 = (Folder)o1;
				Folder f2 = (Folder)o2;
				string desc1 = f1.getName();
				string desc2 = f2.getName();
				return String.Compare(desc1 ,desc2, true);
			}
		}

	}
}
