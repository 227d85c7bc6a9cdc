using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam
{
	/// 
	/// <summary>StarTeamFinder contains utility methods to locate StarTeam objects.</summary>
	/// 
	/// <remarks> Methods range in functionality from opening projects, folders, etc. to
	/// locating a sub folder in a given folder hierarchy.
	/// 
	/// </remarks>
	[JavaFlags(0)]
	public partial class StarTeamFinder
	{
		private StarTeamFinder()
		{
		}

		/// 
		/// <summary>Opens a StarTeam project without specifying password or protocol. Use this
		/// method if user is already stored in user preferences.</summary>
		/// 
		/// <remarks> 
		/// This method uses the StarTeamURL class to parse the given URL.
		/// 
		/// Format is:
		/// 
		/// [starteam:[//]]
		///   [<username>[:<password>]@]
		///   <host-and-port>[/<project-name>[/<view-name>[<folder-name>]*]]
		/// 
		/// The user(s) or host(s) must either be registered with StarTeam using the StarTeam
		/// administration utility. The password, protocol, project, and view portions
		/// may be optional as indicated by the square brackets. If the user and password
		/// are not given they will be retrieved from the user preferences.
		/// 
		/// NOTE:  you are responsible for closing connections w/ server.  Calling this method
		/// will open a connection to the server.  This method fails fast.  It will
		/// return null if it can't open the project.  Make sure the URL is valid enough
		/// and the provided username/password are correct.
		/// 
		///</remarks>
		/// <param name="url">StarTeam URL
		/// </param>
		/// <returns> Project implementing this URL or null 
		/// </returns>
		/// <seealso cref="com.quavavio.starteam.StarTeamURL">
		/// </seealso>
		public static Project openProject(string url)
		{
			// A server connection is opened before any project is matched. From here on, every
			// path out of this method either hands the open connection to the caller through the
			// returned project or disconnects it.
			Server server = openServer(url);
			StarTeamURL stURL = new StarTeamURL(url);

			// find and open desired project
			Project[] projects = server.getProjects();
			Project p = null;
			// Project names are compared without regard to case, and the first match wins. A URL
			// with no project part yields a null name, which this comparison is given as is.
			for (int i = 0; i < projects.Length; i++)
			{
				Project testProject = projects[i];

				// if project's name matches open it
				if (StringImpl.equalsIgnoreCase(testProject.getName(), stURL.getProjectName()))
				{
					p = testProject;
					break;
				}
			}

			// if we didn't find project disconnect from server
			if (p == null)
			{
				// The connection is closed only when no project matched. On success the caller
				// owns the connection and must disconnect it.
				server.disconnect();
			}

			return p;
		}

		/// 
		/// <summary> Opens a StarTeam view without a username or protocol. Use this
		/// method if user is already stored in user preferences.
		/// 
		/// </summary>
		/// <param name="url">StarTeam URL
		/// </param>
		/// <param name="viewPath">applies an alternate path-fragment setting for
		/// the view's root folder
		/// </param>
		/// <returns> View implementing this URL or null
		/// 
		/// </returns>
		/// <seealso cref="openProject(String)">
		/// </seealso>
		/// <seealso cref="View.getRootFolder()">
		/// </seealso>
		/// <seealso cref="Folder.setAlternatePathFragment(String)">
		/// </seealso>
		///
		public static View openViewWithOverride(string url, string viewPath)
		{
			// openProject has already disconnected if it returned null, so returning null here
			// leaves no connection open.
			Project project = openProject(url);

			// if project wasn't opened exit
			if (project == null)
			{
				return null;
			}

			// parse url for any folders included and search through the views
			// looking for one that matches
			StarTeamURL stURL = new StarTeamURL(url);
			// The first path token names the view and any later tokens name folders. Both '/' and
			// '\' act as separators.
			java.util.StringTokenizer folders = stURL.getFolders();

			View v = null;

			// if there are any folders included get root folder passed to find()
			if (folders.hasMoreTokens())
			{
				// 1st token is view name
				string viewName = folders.nextToken();

				View targetView = null;

				// View names match without regard to case, and the first match is taken. If no
				// view matches, v stays null and the branch below disconnects.
				foreach (View testView in project.getViews())
				{
					if (StringImpl.equalsIgnoreCase(testView.getName(), viewName))
					{
						// found desired view
						targetView = testView;
						break;
					}
				}
				v = targetView;
			}
			else
			{
				// A URL that names only a project falls back to the project's default view.
				v = project.getDefaultView();
			}

			// if view is still null indicates we didn't find it so no need to
			// continue, 
			// also disconnect from server
			if (v == null)
			{
				// The server is reached through the project, because no view exists to reach it
				// by.
				project.getServer().disconnect();
			}
			else
			{
				if (viewPath != null)
				{
					// The override is applied only to a view that was found. A null viewPath
					// leaves the root folder's path fragment untouched.
					v.getRootFolder().setAlternatePathFragment(viewPath);
				}
			}

			return v;
		}

		/// 
		/// <summary> This method internally calls openViewWithOverride with second parameter set to null.  The
		/// root folder's alternate path fragment setting won't be updated.
		/// 
		/// </summary>
		/// <param name="url">starteam URL
		/// </param>
		/// <returns> 
		/// 
		/// </returns>
		/// <seealso cref="View.getRootFolder()">
		/// </seealso>
		/// <seealso cref="Folder.setAlternatePathFragment(String)">
		/// </seealso>
		/// <seealso cref="openViewWithOverride(String,String)">
		/// </seealso>
		public static View openView(string url)
		{
			// Passing null skips the alternate path fragment step in openViewWithOverride.
			return openViewWithOverride(url, null);
		}

		/// 
		/// <summary>Opens a StarTeam folder without a password, protocol, or username. Use
		/// this method if the user is already stored in user preferences.</summary>
		/// 
		/// <remarks> 
		/// There are a couple of notes that should be considered when using this
		/// method.  If the URL specifies a project then the default view for that
		/// project will be opened. 
		/// 
		/// NOTE: you are responsible for disconnecting from the server.  Calling this
		/// method will connect to the server.  This method fails fast.  It will return
		/// null if it can't find the folder specified.
		/// </remarks>
		/// <param name="url"> StarTeam URL specified for the folder
		/// 
		/// </param>
		/// <param name="viewPath">applies an alternate path-fragment setting for
		/// the view's root folder
		/// </param>
		/// <returns> Folder specified by the URL or null if it could not be opened
		/// </returns>
		/// <seealso cref="openViewWithOverride(String,String)">
		/// </seealso>
		public static Folder openFolderWithOverride(string url, string viewPath)
		{
			// Any failure inside openViewWithOverride has already disconnected, so a null here
			// needs no cleanup.
			View view = openViewWithOverride(url, viewPath);

		if (view == null)
		{
			return null;
		}

		// The URL is parsed again to get a fresh tokenizer, because the one used to find the view
		// is not returned.
		StarTeamURL stURL = new StarTeamURL(url);
		java.util.StringTokenizer folders = stURL.getFolders();

		// eat up the view name
		if (folders.hasMoreTokens()) folders.nextToken();

		// After the view name is skipped, the remaining tokens are resolved from the view's root
		// folder. With no folder tokens left, the root folder itself is returned.
		Folder folder = find(view.getRootFolder(), folders);
		// if folder is null indicated we didn't find it so no need to
		// continue, also disconnect from server
		if (folder == null)
		{
			// The view is found but the folder is not, so the connection opened for this call is
			// closed before returning null.
			view.getServer().disconnect();
		}

			return folder;
		}

		/// 
		/// <summary> This method framework specified URL.  It will not attempt to resolve any
		/// differences that may exist for a folder with respect to it's parent folder's
		/// path fragment setting.
		/// 
		/// </summary>
		/// <param name="url">a valid starteam url
		/// 
		/// 
		/// </param>
		/// <returns> Folder specified by url or null
		/// </returns>
		/// <seealso cref="openFolderWithOverride(String,String)">
		/// </seealso>
		public static Folder openFolder(string url)
		{
			// A null override keeps the root folder's current path fragment.
			return openFolderWithOverride(url, null);
		}

		/// 
		/// <summary>Locate a folder using a forward-slashed path from root folder</summary>
		/// 
		/// <param name="from">initial folder to start the search from
		/// 
		/// </param>
		/// <param name="folderPath">a folder path (ex: /java/source).  This path should be specified
		/// relative to the initial search directory.  If this folder exist it will
		/// return a reference to the folder.  Any format that <i>java.util.StringTokenizer</i>
		/// will tokenize properly in a search of a named folder path.
		/// 
		/// </param>
		/// <returns> 
		/// </returns>
		public static Folder findFolder(Folder from, string folderPath)
		{
			// Both slash kinds split the path, and the tokenizer drops empty segments. For
			// example, "/java//source" and "java\source" both resolve to the java folder and then
			// its source subfolder. An empty path returns from itself.
			java.util.StringTokenizer toks = new java.util.StringTokenizer(folderPath, "/\\");
			return find(from, toks);
		}

		/// 
		/// <summary>Locate a sub folder by name within a folder</summary>
		/// 
		/// <param name="from">folder to find sub folder in
		/// 
		/// </param>
		/// <param name="subFolderName">sub folder name to find
		/// 
		/// </param>
		/// <returns> requested sub folder or null
		/// </returns>
		public static Folder findSubFolder(Folder from, string subFolderName)
		{
			// Only the direct children of from are searched. Nested folders are not searched.
			Folder[] subFolders = from.getSubFolders();

			for (int i = 0; i < subFolders.Length; i++)
			{
				// The match ignores case, and the first child in array order wins when names
				// differ only by case.
				if (StringImpl.equalsIgnoreCase(subFolderName, subFolders[i].getName()))
				{
					return subFolders[i];
				}
			}

			// if we got here we failed to find the folder		
			return null;
		}

		/// 
		/// <summary>Locate a file in a given folder.  Do not specify path fragment, application wild-card
		/// characters, or file extensions.</summary>
		/// 
		/// <remarks> The search is performed on the files view for the specified folder. To locate those 
		/// file(s) that do not actually reside in the view, set the ITEM_OP_INCLUDE_NON_WORKING_FILES 
		/// operation option with ViewConfiguration.setItemOpOption.
		/// </remarks>
		/// <param name="source">folder in which to search
		/// 
		/// </param>
		/// <param name="name">the base name (no appl. wildcards or file extension) of
		/// the file being sought
		/// 
		/// 
		/// </param>
		/// <param name="matchCase">indicates whether to search for name ignoring or preserving
		/// letter case.
		/// 
		/// 
		/// </param>
		/// <returns> first file in source matching the given name or null if the
		/// file could not be found
		/// </returns>
		/// <seealso cref="ViewConfiguration.setItemOpOption">
		/// </seealso>
		public static File findFile(Folder source, string name, bool matchCase)
		{
			File result = null;

			// Only items of the FILE type for this folder are enumerated.
			java.util.Enumeration files = source.enumerateItems(((Item)source).getTypeNames().FILE);
			string nameToFind = name;
			// For a case-insensitive search both sides are lowercased before an exact compare.
			// With matchCase true, "Readme" and "README" are different names.
			if (!matchCase)
			{
				nameToFind = StringImpl.toLowerCase(nameToFind);
			}
			while(files.hasMoreElements())
			{
				File nextFile = (File)files.nextElement();
				string fileName = nextFile.getName();
				if (!matchCase)
				{
					fileName = StringImpl.toLowerCase(fileName);
				}
				// The first file whose name matches ends the scan. Later files with the same name
				// are never returned.
				if (StringImpl.equals(fileName, nameToFind))
				{
					result = nextFile;
					break;
				}
			}
			return result;
		}

		[JavaThrownExceptions(new string[] {"1;java/lang/CloneNotSupportedException;"}), JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		private static Folder find(Folder parent, java.util.StringTokenizer toks)
		{
			// Each level consumes one token. The search follows the first case-insensitive match
			// and never backtracks to a sibling with a similar name.
			if (toks.hasMoreElements())
			{
				// get name of sub folder to find in this folder
				string next = toks.nextToken();              
				// do search in this level 
				Folder[] subFolders = parent.getSubFolders();

				for (int i = 0; i < subFolders.Length; i++)
				{
					Folder f = subFolders[i];
					if (StringImpl.equalsIgnoreCase(f.getName(), next))
					{
						// The recursion depth equals the number of path tokens, and the same
						// tokenizer is advanced across calls.
						return find(f, toks);
					}
				}
				// failed to find sub folder in this parent folder
				return null;
			}
			else
			{
				// base case: no more tokens, return parent folder
				return parent;
			}
		}
	}
}
