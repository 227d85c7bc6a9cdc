/*
 * Keeps one VcsProject per open IDE project file in a static registry keyed by the lower-cased
 * path. Each project is tied to a StarTeam server association and to a map from working paths to
 * StarTeam folder paths for files outside its own working tree. A project that is a group file
 * becomes the shared ParentProject, and projects whose association has UsesParent set forward most
 * queries and edits to it. Associations and maps are written to and read from flat string lists,
 * with paths stored relative to the project folder. The StarTeam root folder is cached lazily, and
 * the first fetch pushes working paths into the client's alternate-path options;
 * RefetchFromAssociation clears the cache so the next fetch applies them again. Closing the last
 * project closes editors, server connections and cached views.
 */
using System;
using System.Collections;
using System.IO;


namespace Elrevia.StarTeam.IDE
{
	/********************************** VcsProject ************************************/
	/**********************************************************************************/
	public class VcsProject
	{
		/******************************** Pull from Server for Group ******************************/
		//                                                                                        //
		//----------------------------------------------------------------------------------------//

		public static void SetPullServerDesc(String pullServerDesc)
		{
			// The stored description is used by the next SetBaseAssociationFromStrings call, which
			// maps the IP it reads to this description and then clears it.
			m_pullServerDesc = pullServerDesc;

			Utils.IPServerDescMap.SetIsPull();
		}


		/*************************** Field: Sets and Accessors ****************************/
		/*                                                                                */
		/*--------------------------------------------------------------------------------*/

		public static UIUpdater UIUpdater { set { m_uiUpdater = value; } get { return m_uiUpdater; } }

		/// <summary>
		/// The three saved strings are plain holders with "" defaults; nothing in this class parses
		/// or updates them on its own.
		/// </summary>
		public String GetSavedAssociationString() { return m_savedAssociationString; }
		public void   SetSavedAssociationString(String savedAssociationString) { m_savedAssociationString = savedAssociationString; }

		public String GetSavedIPServerDescMapString() { return m_savedIPServerDescMapStorage; }
		public void   SetSavedIPServerDescMapString(String savedIPServerDescMapStorage) { m_savedIPServerDescMapStorage = savedIPServerDescMapStorage; }

		public String GetSavedNonRelativeFilesString() { return m_savedNonRelativeFilesString; }
		public void   SetSavedNonRelativeFilesString(String savedNonRelativeFilesString) { m_savedNonRelativeFilesString = savedNonRelativeFilesString; }


		/********************************** VcsProject ************************************/
		/*                                                                                */
		/*--------------------------------------------------------------------------------*/

		public static VcsProject getVcsProject(String projectFilePath)
		{
			/*
			 * Normalize the path to lower case before getting.
			 */
			String key = projectFilePath.ToLower();

			// The Hashtable indexer returns null for a missing key, so a miss falls through to
			// creating and registering a new project.
			VcsProject vcsProject = (VcsProject)m_projects[key];
			if (vcsProject != null)
			{
				return vcsProject;
			}

			// The project keeps the path with its original casing; only the registry key is
			// lower-cased.
			vcsProject = new VcsProject(projectFilePath);
			// A newly created group project replaces any earlier ParentProject, so children
			// delegate to the group file opened last.
			if (UIUpdater.IsGroupFile(projectFilePath))
			{
				ParentProject = vcsProject;
			}

			m_projects[key] = vcsProject;
			return vcsProject;
		}

		/// <summary>
		/// Moves this project's registry entry to the new path. The old key is computed from
		/// m_projectFilePath before that field is overwritten; doing the steps the other way round
		/// would leave the stale key in the registry.
		/// </summary>
		public void Rename(String newProjectFilePath)
		{
			/*
			 * Normalize the path to lower case before getting.
			 */
			String key = m_projectFilePath.ToLower();

			m_projects.Remove(key);

			key = newProjectFilePath.ToLower();
			m_projects[key] = this;
			m_projectFilePath = newProjectFilePath;
		}

		/// <summary>
		/// The single group-level project that children with UsesParent delegate to; set by
		/// getVcsProject for group files and cleared by Close.
		/// </summary>
		public static VcsProject ParentProject { set { m_parentProject = value; } get { return m_parentProject; } }

		/// <summary>
		/// Returns true at once when the project has its own association; otherwise it asks the
		/// user, naming this file and the parent file, and returns the answer.
		/// </summary>
		public bool ConfirmTurnOffParent()
		{
			if (!UsesParent)
			{
				return true;
			}

			return Utils.StarTeamUtils.showQuestionMessage(string.Format(
				IDE.Res.getString(ResIDs.VCSPROJECT_PROJECT_USING),
				Path.GetFileName(ProjectFilePath),
				Path.GetFileName(ParentProject.ProjectFilePath)));
		}

		/// <summary>
		/// Uses the argument directly as the key, without lower-casing it, and returns null rather
		/// than creating a project when nothing is registered under it.
		/// </summary>
		public static VcsProject getVcsProjectNoCreate(String projectFilePath) { return (VcsProject)m_projects[projectFilePath]; }


		/********************************* VcsProject *********************************/
		/*                                                                            */
		/*----------------------------------------------------------------------------*/

		public VcsProject(String projectFilePath)
		{
			m_projectFilePath = projectFilePath;

			// The root folder is fetched lazily by getStRootFolder.
			m_stRootFolder = null;

			m_eventClosure = new RefactorSupport.EventClosure(this);

			// If this is a new project they don't exist
			//--------------------------------------------
				m_nonRelativeFolderMap = null;
				// Both stay null until first use; the NonRelativeFolderMap and Association getters
				// create empty instances on demand.
				m_association          = null;
		}

		/// <summary>
		/// Returns a copy of the registered projects, so callers may open or close projects while
		/// iterating the result.
		/// </summary>
		public static ArrayList GetProjects()
		{
			ICollection projects = m_projects.Values;
			return new ArrayList(projects);
		}



		/******************************* Method GetAssociationToString ********************/
		//                                                                                //
		//--------------------------------------------------------------------------------//

		public String GetAssociationToString()
		{
			ArrayList strings = new ArrayList();


			if (!isAssociated())
			{
				return String.Empty;
			}

			if (UIUpdater.IsGroupFile(ProjectFilePath))
			{
				// Hashtable enumeration order is unspecified, so entries may come out in any
				// order; SetAssociationFromString finds each project by the path at the head of
				// its entry, so order does not matter when reading.
				IDictionaryEnumerator iter     = m_projects.GetEnumerator();
				String                project1 = Path.GetDirectoryName(ProjectFilePath);

				while (iter.MoveNext())
				{
					VcsProject project2 = (VcsProject) iter.Value;

					// For a child this asks the parent, so children are written whenever the group
					// is associated.
					if (project2.isAssociated())
					{
						String path = Utils.StarTeamUtils.GetDotRelativePath(project1, project2.ProjectFilePath);
						strings.Add(path);

						if (project2.UsesParent)
						{
							// The empty string marks the entry as using the parent;
							// SetAssociationFromString tests for it in the slot where a base
							// record would start with its IP.
							strings.Add("");

							path = Utils.StarTeamUtils.GetDotRelativePath(project1, project2.Association.RootWorkingPath);
							strings.Add(path);
						}
						else
						{
							project2.GetBaseAssociationToStrings(strings);
						}
					}
				}
			}
			else
			{
				GetBaseAssociationToStrings(strings);
			}

			return Utils.StarTeamUtils.ArrayListToString(strings);
		}

		/// <summary>
		/// Appends five fields in fixed order: server IP, StarTeam project name, view path, folder
		/// path, and working path relative to the project folder. The server description is written
		/// as the IP that IPServerDescMap returns for it, and SetBaseAssociationFromStrings maps it
		/// back.
		/// </summary>
		private void GetBaseAssociationToStrings(ArrayList strings)
		{
			String project  = Path.GetDirectoryName(ProjectFilePath);
			String working1 = Association.RootWorkingPath;
			String working2 = Utils.StarTeamUtils.GetDotRelativePath(project, working1);
			String server   = Association.ServerDescription;
			String address  = Utils.IPServerDescMap.GetIPFromServerDesc(server);

			strings.Add(address);
			strings.Add(Association.ProjectName);
			strings.Add(Association.ViewPath);
			strings.Add(Association.FolderPath);
			strings.Add(working2);
		}
			

		/******************************* Method SetAssociation ****************************/
		//                                                                                //
		//--------------------------------------------------------------------------------//

		public void SetAssociationFromString(String s)
		{
			if (Utils.StarTeamUtils.isEmpty(s))
			{
				Association = null;
				return;
			}

			try
			{
				ArrayList  strings = Utils.StarTeamUtils.StringToArrayList(s);
			
				String [] stringArray = (String [])strings.ToArray(typeof(String));
				int       index       = 0;

				if (UIUpdater.IsGroupFile(ProjectFilePath))
				{
					/*
					 * For group files each group project has a string for the project.
					 */
					String projectFolder = Path.GetDirectoryName(ProjectFilePath);

					while (index < stringArray.Length)
					{
						String project     = stringArray[index++];
						string project1    = Utils.StarTeamUtils.CombinePathAndRelativePath(projectFolder, project);
						// getVcsProject registers the sub-project if it is not open yet, so
						// reading a group can add entries to the registry.
						VcsProject vcsSubProject = getVcsProject(project1);
						String working     = stringArray[index++];

						// An empty second field marks a child that uses the parent, and the third
						// field is then its working path.
						if (Utils.StarTeamUtils.isEmpty(working))
						{
							vcsSubProject.UsesParent = true;

							project = stringArray[index++];
							String working1 = Utils.StarTeamUtils.CombinePathAndRelativePath(projectFolder, project);
							vcsSubProject.Association.RootWorkingPath = working1;
						}
						else
						{
							// The field just read was the IP of a base record, so the index steps
							// back one. For entries [path, ip, name, view, folder, working]
							// starting at 0, index is 2 here, drops to 1, and the sub-project
							// returns 6.
							index--;
							index = vcsSubProject.SetBaseAssociationFromStrings(stringArray, index);
						}
					}
				}
				else
				{
					/*
					 * For non-group files there is only one project to do.
					 */
					SetBaseAssociationFromStrings(stringArray, index);
				}
			}
			catch (Exception)
			{
				Association = null;
			}
		}

		/// <summary>
		/// Reads five fields starting at index into the association and returns the index just past
		/// them. The working path is stored relative to the project folder and is made absolute
		/// against it here.
		/// </summary>
		public int SetBaseAssociationFromStrings(String[] strings, int index)
		{
			String ip = strings[index++];

			// Only the first record read after SetPullServerDesc registers its IP under the pulled
			// description; clearing the field stops later records from doing so.
			if (!Utils.StarTeamUtils.isEmpty(m_pullServerDesc))
			{
				Utils.IPServerDescMap.AddIPToServerDesc(ip, m_pullServerDesc);
				m_pullServerDesc = null;
			}

			String server  = Utils.IPServerDescMap.GetServerDescFromIP(ip);
			// C# evaluates arguments left to right, so the four reads take name, view path, folder
			// path and working path in the order GetBaseAssociationToStrings wrote them.
			Association.Init(server, strings[index++], strings[index++], strings[index++], strings[index++], null);

			String projectFolder = Path.GetDirectoryName(ProjectFilePath);
			String working       = Association.RootWorkingPath;
			String working2      = Utils.StarTeamUtils.CombinePathAndRelativePath(projectFolder, working);
			Association.RootWorkingPath = working2;

			return index;
		}


		/******************************* Method GetNonRelativeMap *************************/
		//                                                                                //
		//--------------------------------------------------------------------------------//

		public String GetNonRelativeMapToString()
		{
			// Returns empty when unassociated, even if map entries exist.
			if (!isAssociated() || m_nonRelativeFolderMap == null || m_nonRelativeFolderMap.Count == 0)
			{
				return String.Empty;
			}

			Hashtable table   = m_nonRelativeFolderMap;
			// Keys and values alternate, so each mapping takes two list elements and the capacity
			// is twice the entry count.
			ArrayList strings = new ArrayList(table.Count * 2);

			IDictionaryEnumerator iter = table.GetEnumerator();
			while (iter.MoveNext())
			{
				strings.Add(iter.Key);
				strings.Add(iter.Value);
			}

			return Utils.StarTeamUtils.ArrayListToString(strings);
		}


		/******************************* Method SetNonRelativeMap *************************/
		//                                                                                //
		//--------------------------------------------------------------------------------//

		public void SetNonRelativeMapFromString(String s)
		{
			if (Utils.StarTeamUtils.isEmpty(s))
			{
				m_nonRelativeFolderMap = new Hashtable();
				return;
			}

			try
			{
				ArrayList strings = Utils.StarTeamUtils.StringToArrayList(s);
				String[] stringArray = (String[]) strings.ToArray(typeof(String));
				int index = 0;

				Hashtable table = new Hashtable(stringArray.Length/2);

				while (index < stringArray.Length)
				{
					String file   = stringArray[index++];
					String folder = stringArray[index++];
					table[file]   = folder;
				}

				// The field is replaced only after the whole list has been read, so a failure
				// never leaves a half-filled map.
				m_nonRelativeFolderMap = table;
			}
			catch (Exception)
			{
				m_nonRelativeFolderMap = new Hashtable();
			}
		}
		/******************************* Method ConvertNonRelativePathsToAbsolute ********/
		//                                                                               //
		//-------------------------------------------------------------------------------//

		private Hashtable ConvertNonRelativePathsToAbsolute(Hashtable nonRelativeFolderMap)
		{
			if (nonRelativeFolderMap.Count == 0)
			{
				return nonRelativeFolderMap;
			}

			Hashtable hashtable = new Hashtable();

			IDictionaryEnumerator iter = nonRelativeFolderMap.GetEnumerator();
			while (iter.MoveNext())
			{
				String working = (string) iter.Key;
				String folder  = Path.GetDirectoryName(m_projectFilePath);
				String working2 = Utils.StarTeamUtils.CombinePathAndRelativePath(folder, working);

				String folderPath = (String) iter.Value;

				hashtable[working2.ToLower()] = folderPath;
			}

			return hashtable;
		}


		/*************************** Method ConvertNonRelativePathsToDots ****************/
		//                                                                              //
		//---------------------------------------------------------------------------- --//

		private Hashtable ConvertNonRelativePathsToDots(Hashtable nonRelativeFolderMap)
		{
			if (nonRelativeFolderMap.Count == 0)
			{
				return nonRelativeFolderMap;
			}

			Hashtable hashtable = new Hashtable();

			IDictionaryEnumerator iter = nonRelativeFolderMap.GetEnumerator();
			while (iter.MoveNext())
			{
				String absFileName = (string) iter.Key;
				String folder      = Path.GetDirectoryName(m_projectFilePath);
				String working     = Utils.StarTeamUtils.GetDotRelativePath(folder, absFileName);
				String folderPath  = (String) iter.Value;

				hashtable[working] = folderPath;
			}

			return hashtable;
		}


		/*************************** Field: Miscellaneous Methods ************************/
		/*                                                                               */
		/*-------------------------------------------------------------------------------*/

		public void Disconnect()
		{
			if (ParentProject == this)
			{
				IDictionaryEnumerator iter = m_projects.GetEnumerator();
				while (iter.MoveNext())
				{
					VcsProject vcsProject = (VcsProject)iter.Value;
					if (vcsProject.isAssociated() && vcsProject.UsesParent)
					{
						vcsProject.Disconnect();
					}
				}
			}

			String tmp = m_association.RootWorkingPath;
			// The fresh association keeps only RootWorkingPath; project, view, folder and server
			// are reset, and UsesParent takes the new association's default value.
			m_association = new Utils.StarTeamAssociation();
			m_association.RootWorkingPath = tmp;

			NonRelativeFolderMap.Clear();
			UIUpdater.MarkProjectAsDirty(this);
		}


		/*************************** Field: Sets and Accessors ****************************/
		/*                                                                                */
		/*--------------------------------------------------------------------------------*/

		public RefactorSupport.EventClosure EventClosure { get { return m_eventClosure; } }

		public static bool SupportsNonRelativeFiles { get { return m_supportsNonRelativeFiles; } set { m_supportsNonRelativeFiles = value; } }


		/*************************** Field: Miscellaneous Methods *********************/
		/*                                                                                */
		/*--------------------------------------------------------------------------------*/

		public void Close(bool closeAll)
		{
			if (closeAll)
			{
				m_projects.Clear();
				ParentProject = null;
			}
			else
			{
				/*
				 * Normalize the path to lower case before removing.
				 */
				String key = m_projectFilePath.ToLower();

				m_projects.Remove(key);
				if (this == ParentProject)
				{
					ParentProject = null;
				}
			}

			// Once the registry is empty, open item editors are closed, all server connections are
			// dropped, cached views are flushed, the message window is closed and the folder tree
			// is reset, in that order.
			if (m_projects.Count == 0)
			{
				IDE.UI.Controls.ItemEditorControl.CloseOpenEditors();
				com.elrevia.starteam.gui.model.ServerConnectionsModel.getDefault().disconnectAllServers();
				ViewCache.FlushAllViews();
				UIUpdater.CloseMessageWindow();
				IDE.UI.Controls.FolderTreeControl.ResetForClosedProjects();
			}
		}

		/// <summary>
		/// Child projects forward to the parent, which owns the cached folder. Clearing the cache
		/// makes the next getStRootFolder fetch it again and reapply alternate paths.
		/// </summary>
		public void RefetchFromAssociation()
		{
			if (UsesParent)
			{
				ParentProject.RefetchFromAssociation();
				return;
			}

			m_stRootFolder = null;
		}

		/// <summary>
		/// Pushes working paths into the StarTeam client options as alternate paths: the root
		/// folder gets RootWorkingPath and each mapped folder gets its file's working path. Does
		/// nothing until the root folder is cached, or for a child project. The options are saved
		/// once at the end, and only when something changed.
		/// </summary>
		public void SetAlternatePaths()
		{
			if (m_stRootFolder == null)
			{
				return;
			}

			if (UsesParent)
			{
				return;
			}

			com.quavavio.starteam.StarTeamClientOptions opts =
				com.quavavio.starteam.StarTeamClientOptions.getDefault();
			opts.reloadIfNeeded();

			com.quavavio.starteam.View view = m_stRootFolder.getView();
			
			bool saveNeeded = false;
			// After a mapping is added or removed, earlier alternate-path settings are first
			// switched off under the root folder and every mapped folder, so that old paths are
			// not left enabled.
			if (m_needsResetOfAlternatePathSettings)
			{
				RemoveAlternateFolderSettings(view, opts);
				saveNeeded = true;
				m_needsResetOfAlternatePathSettings = false;
			}

			if (Utils.StarTeamUtils.SetAlternatePath(opts, m_stRootFolder, Association.RootWorkingPath))
			{
				saveNeeded = true;
			}

			ArrayList folderPathsToRemove = new ArrayList();

			IDictionaryEnumerator iter = NonRelativeFolderMap.GetEnumerator();
			while (iter.MoveNext())
			{
				String absFileName = (String) iter.Key;
				// Entries with an empty value are exclusions from AddExcludedNonRelativePath and
				// get no alternate path.
				if (Utils.StarTeamUtils.isEmpty(absFileName))
				{
					continue;
				}

				String folderPath = (String) iter.Value;
				if (Utils.StarTeamUtils.isEmpty(folderPath))
				{
					continue;
				}

				// Keeps the path from the first folder separator onward, so that it can be
				// searched for from the view's root folder.
				folderPath = folderPath.Substring(folderPath.IndexOf(Global.m_StarTeamFolderSeparator));
				com.quavavio.starteam.Folder folder = 
					com.quavavio.starteam.StarTeamFinder.findFolder(view.getRootFolder(), folderPath);
				if (folder == null)
				{
					/*
					 * Folder has been deleted.
					 */
					String shortMessage = String.Format(
						Res.getString(ResIDs.VCSPROJECT_FOLDER_PATH), folderPath, absFileName);
					Utils.StarTeamUtils.showErrorMessage(shortMessage);

					// Deleted folders are only collected here, because removing entries from the
					// Hashtable while it is being enumerated would make the enumerator throw.
					folderPathsToRemove.Add(absFileName);
					continue;
				}

				if (Utils.StarTeamUtils.SetAlternatePath(opts, folder, absFileName))
				{
					saveNeeded = true;
				}
			}

			/*
			 * Remove any of the non-relative file/folder mappings indicated above.
			 */
			for (int i = 0; i < folderPathsToRemove.Count; ++i)
			{
				// Each removal sets the reset flag again and marks the project dirty, so the next
				// call switches settings off once more.
				RemoveNonRelativeFolderPath((String) folderPathsToRemove[i]);
			}

			/*
			 * Now save the user properties if needed.
			 */
			if (saveNeeded)
			{
				opts.save();
			}
		}

		/// <summary>
		/// Returns true only for an entry whose value is the empty string, the exclusion marker;
		/// missing keys and real mappings return false. Lookup uses the lower-cased path, the same
		/// form the Add methods store.
		/// </summary>
		public bool IsNonRelativePathExcluded(String workingPath)
		{
			if (UsesParent)
			{
				return ParentProject.IsNonRelativePathExcluded(workingPath);
			}

			string key     = workingPath.ToLower();
			object element = NonRelativeFolderMap[key];
			if (   element != null
				&& ((String)element).Equals(String.Empty))
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// Returns the mapped folder path, or null both when there is no entry and when the entry
		/// is an exclusion.
		/// </summary>
		public String GetNonRelativeFolderPath(String workingPath)
		{
			if (UsesParent)
			{
				return ParentProject.GetNonRelativeFolderPath(workingPath);
			}

			String key     = workingPath.ToLower();
			object element = NonRelativeFolderMap[key];

			if (Utils.StarTeamUtils.isEmpty((String)element))
			{
				return null;
			}

			return (String)element;
		}
		/// <summary>
		/// Setting the reset flag makes the next SetAlternatePaths switch off old alternate-path
		/// settings before applying the remaining ones.
		/// </summary>
		public void RemoveNonRelativeFolderPath(String workingPath)
		{
			if (UsesParent)
			{
				ParentProject.RemoveNonRelativeFolderPath(workingPath);
				return;
			}

			String lowKey = workingPath.ToLower();
			NonRelativeFolderMap.Remove(lowKey);
			m_needsResetOfAlternatePathSettings = true;
			UIUpdater.MarkProjectAsDirty(this);
		}
		/// <summary>
		/// Stores the empty string as the exclusion marker; unlike the other edits it does not set
		/// the reset flag.
		/// </summary>
		public void AddExcludedNonRelativePath(String workingPath)
		{
			if (UsesParent)
			{
				ParentProject.AddExcludedNonRelativePath(workingPath);
				return;
			}

			string key = workingPath.ToLower();
			NonRelativeFolderMap[key] = String.Empty;
			UIUpdater.MarkProjectAsDirty(this);
		}
		/// <summary>
		/// Overwrites any existing mapping or exclusion stored for the same lower-cased path.
		/// </summary>
		public void AddNonRelativeFolderPath(String workingPath, String folderPath)
		{
			if (UsesParent)
			{
				ParentProject.AddNonRelativeFolderPath(workingPath, folderPath);
				return;
			}

			String lowKey = workingPath.ToLower();
			NonRelativeFolderMap[lowKey] = folderPath;
			m_needsResetOfAlternatePathSettings = true;
			UIUpdater.MarkProjectAsDirty(this);
		}
		/// <summary>
		/// A child always gets the parent's map, so edits made through this property all land in
		/// one shared table. Never returns null.
		/// </summary>
		public Hashtable NonRelativeFolderMap
		{
			get
			{
				if (UsesParent)
				{
					return ParentProject.NonRelativeFolderMap;
				}

				if (m_nonRelativeFolderMap == null)
				{
					m_nonRelativeFolderMap = new Hashtable();
				}

				return m_nonRelativeFolderMap;
			}
		}

		public String ProjectFilePath { get { return m_projectFilePath; } }

		/// <summary>
		/// The getter creates an empty association when none is set, so assigning null only
		/// discards the current one and the next read returns a fresh unassociated instance.
		/// </summary>
		public Utils.StarTeamAssociation Association
		{
			get
			{
				if (m_association == null)
				{
					m_association = new Utils.StarTeamAssociation();
				}

				return m_association;
			}
			set
			{
				m_association = value;
			}
		}

		/// <summary>
		/// Every registered project bound to the named server reloads its association from its
		/// view; the match is case-sensitive string equality.
		/// </summary>
		public static void LogOff(String serverDescription)
		{
			IDictionaryEnumerator iter = m_projects.GetEnumerator();
			while (iter.MoveNext())
			{
				VcsProject vcsProject = (VcsProject)iter.Value;
				if (serverDescription.Equals(vcsProject.Association.ServerDescription))
				{
					vcsProject.Association.RefetchFromView();
				}
			}
		}

		public bool IsLoggedOn()
		{
			if (UsesParent)
			{
				return ParentProject.IsLoggedOn();
			}

			return Utils.StarTeamUtils.IsLoggedOn(Association.ServerDescription);
		}

		/// <summary>
		/// A child shares the parent's view but is rooted at its own working path, so its folder is
		/// looked up through the parent by that path.
		/// </summary>
		public com.quavavio.starteam.Folder getRootWorkingFolder()
		{
			if (UsesParent)
			{
				return Utils.StarTeamUtils.getStFolder(ParentProject, Association.RootWorkingPath);
			}

			return getStRootFolder();
		}
		/// <summary>
		/// Caches the root folder from the association and returns null while the association
		/// yields none, trying again on the next call. The first successful fetch also calls
		/// SetAlternatePaths.
		/// </summary>
		public com.quavavio.starteam.Folder getStRootFolder()
		{
			if (UsesParent)
			{
				return ParentProject.getStRootFolder();
			}

			if (m_stRootFolder == null)
			{
				com.quavavio.starteam.Folder tempStRootFolder = m_association.getStRootFolder();
				if (tempStRootFolder == null)
				{
					return null;
				}

				if (m_stRootFolder != tempStRootFolder)
				{
					// Must be assigned before SetAlternatePaths runs, since that method returns at
					// once while the cache is null.
					m_stRootFolder = tempStRootFolder;
					SetAlternatePaths();
				}
			}

			return m_stRootFolder;
		}

		/// <summary>
		/// Reloads the view through ViewCache, refreshes server types, the project and the folders,
		/// and then resets every project bound to the same view. Returns without doing anything
		/// when the association has no root folder.
		/// </summary>
		public void RefreshFolders()
		{
			if (UsesParent)
			{
				ParentProject.RefreshFolders();
				return;
			}

			/*
			 * Changing association could change the folder path.
			 */
			com.quavavio.starteam.Folder folder = m_association.getStRootFolder();
			if (folder == null)
			{
				return;
			}

			com.quavavio.starteam.View view = folder.getView();
			view = ViewCache.getView(view.getProject(), view.getViewID());
			view.getServer().refreshTypes();		// In case new custom properties were added
			view.getProject().refresh();			// In case new custom properties were added
			view.refreshFolders();

			ResetProjectsUsingThisView();
		}
		/// <summary>
		/// Refreshes folders once per view, covering every associated project that has its own
		/// association; children are covered through their parent.
		/// </summary>
		public static void RefreshFoldersForGroup()
		{
			ArrayList views = new ArrayList();

			IDictionaryEnumerator iter = m_projects.GetEnumerator();
			while (iter.MoveNext())
			{
				VcsProject vcsProject = (VcsProject)iter.Value;
				if (vcsProject.isAssociated() && !vcsProject.UsesParent)
				{
					com.quavavio.starteam.Folder folder = vcsProject.getStRootFolder();
					if (folder == null)
					{
						continue;
					}
					com.quavavio.starteam.View   view   = folder.getView();

					// Several projects can share one view; each view is refreshed only once.
					if (!views.Contains(view))
					{
						vcsProject.RefreshFolders();
						views.Add(view);
					}
				}
			}
		}

		/// <summary>
		/// Refreshes files for each associated project that has its own association; projects using
		/// the parent are skipped.
		/// </summary>
		public static void RefreshFilesForGroup()
		{
			IDictionaryEnumerator iter = m_projects.GetEnumerator();
			while (iter.MoveNext())
			{
				VcsProject vcsProject = (VcsProject)iter.Value;
				if (vcsProject.isAssociated() && (!vcsProject.UsesParent))
				{
					vcsProject.RefreshFiles();
				}
			}
		}

		/// <summary>
		/// Updates the working root folder and then the StarTeam folder of each file in this
		/// project's own non-relative map. The field is read directly, so a map that was never
		/// created is skipped.
		/// </summary>
		public void RefreshFiles()
		{
			com.quavavio.starteam.Folder rootFolder = getRootWorkingFolder();
			if (rootFolder != null)
			{
				Utils.StarTeamUtils.updateFolder(rootFolder, true, true);
			}
			/*
			 * Also update any non-relative files.
			 */
			if (m_nonRelativeFolderMap == null)
			{
				return;
			}

			IDictionaryEnumerator iter = m_nonRelativeFolderMap.GetEnumerator();
			while (iter.MoveNext())
			{
				String fileName = (string)iter.Key;
				com.quavavio.starteam.Folder folder = Utils.StarTeamUtils.getStFolder(this, fileName);
				if (folder == null)
				{
					continue;
				}
				
				Utils.StarTeamUtils.updateFolder(folder, true, true);
			}
		}

		/// <summary>
		/// Children are replaced by the parent, which holds the association and cached folder, so
		/// the parent may be reset once per child. For each project on the same view, including
		/// this one, the cached folder is cleared and the association reloaded from its view.
		/// </summary>
		private void ResetProjectsUsingThisView()
		{
			IDictionaryEnumerator iter = m_projects.GetEnumerator();
			while (iter.MoveNext())
			{
				VcsProject vcsProject = (VcsProject)iter.Value;
				if (vcsProject.UsesParent)
				{
					vcsProject = ParentProject;
				}

				if (vcsProject.isAssociated())
				{
					Utils.StarTeamAssociation otherAssociation = vcsProject.Association;
					if (m_association.sameView(otherAssociation))
					{
						vcsProject.RefetchFromAssociation();
						otherAssociation.RefetchFromView();
					}
				}
			}
		}

		/// <summary>
		/// A file counts as controlled when a StarTeam file is found for its working path.
		/// </summary>
		public bool IsVcsControlled(String fileName)
		{
			return getStFile(fileName) != null;
		}

		public com.quavavio.starteam.File getStFile(String workingFilePath)
		{
			return Utils.StarTeamUtils.getStFile(this, workingFilePath);
		}

		public bool isAssociated()
		{
			if (UsesParent)
			{
				return ParentProject.isAssociated();
			}

			return Association.isAssociated();
		}

		private String ProjectName
		{
			get
			{
				return Path.GetFileName(ProjectFilePath);
			}
		}

		/// <summary>
		/// The flag lives on the association, so replacing the association, as Disconnect and
		/// SetAssociationFromString do, replaces the flag too.
		/// </summary>
		public bool UsesParent
		{
			get
			{
				return Association.UsesParent;
			}
			set
			{
				Association.UsesParent = value;
			}
		}

		/// <summary>
		/// Checks a proposed folder and working-path mapping against this project's root mapping,
		/// then against each non-relative mapping, skipping exclusions. On the first conflict it
		/// returns false with a formatted reason; otherwise reason is empty.
		/// </summary>
		public bool FolderMappingIsConsistant(
			String  folderPath,
			String  working,
			out String reason)
		{
			if (UsesParent)
			{
				return ParentProject.FolderMappingIsConsistant(folderPath, working, out reason);
			}

			if (!Utils.StarTeamUtils.AreMappingsConsistant(Association.FolderPath, Association.RootWorkingPath, folderPath, working))
			{
				reason = String.Format(
					Res.getString(ResIDs.VCSPROJECT_PROJECT_ROOT_FOLDER),
					ProjectName, Association.RootWorkingPath, Association.FolderPath);
				return false;
			}

			IDictionaryEnumerator iter = NonRelativeFolderMap.GetEnumerator();
			while (iter.MoveNext())
			{
				String absFileName = (String)iter.Key;
				if (Utils.StarTeamUtils.isEmpty(absFileName))
				{
					continue;
				}

				String fPath = (String)iter.Value;
				if (Utils.StarTeamUtils.isEmpty(fPath))
				{
					continue;
				}

				if(!Utils.StarTeamUtils.AreMappingsConsistant(fPath, absFileName, folderPath, working))
				{
					reason = String.Format(
						Res.getString(ResIDs.VCSPROJECT_PROJECT_NON_RELATIVE_FILE),
						ProjectName, fPath, absFileName);
					return false;
				}
			}

			reason = String.Empty;
			return true;
		}

		/// <summary>
		/// Checks this project's root mapping, then its non-relative mappings, against every other
		/// associated project that has its own association. A root conflict shows an error, clears
		/// this project's FolderPath and returns false; a non-relative conflict shows an error
		/// without returning false. An unassociated project passes at once.
		/// </summary>
		public bool VerifyNoAlternateFolderConflicts()
		{
			if (!isAssociated())
			{
				return true;
			}

			String folderPath = Association.FolderPath;

			IDictionaryEnumerator iter = m_projects.GetEnumerator();
			while (iter.MoveNext())
			{
				VcsProject vcsProject = (VcsProject)iter.Value;
				if (vcsProject.isAssociated() && this != vcsProject && !vcsProject.UsesParent)
				{
					String reason;
					if (!vcsProject.FolderMappingIsConsistant(
						folderPath, Association.RootWorkingPath, out reason))
					{
						String longMessage =
							String.Format(   
								Res.getString(ResIDs.VCSPROJECT_FOLDER_PATH_MAPPED),
								folderPath, Association.RootWorkingPath, ProjectName, reason, ProjectName);
						Utils.StarTeamUtils.showErrorMessage(longMessage);

						Association.FolderPath = String.Empty;
						return false;
					}

					IDictionaryEnumerator iter2 = NonRelativeFolderMap.GetEnumerator();
					while (iter2.MoveNext())
					{
						String absFileName = (String)iter2.Key;
						if (Utils.StarTeamUtils.isEmpty(absFileName))
						{
							continue;
						}

						String fPath = (String)iter2.Value;
						if (Utils.StarTeamUtils.isEmpty(fPath))
						{
							continue;
						}

						if (!vcsProject.FolderMappingIsConsistant(
							fPath, absFileName, out reason))
						{
							String longMessage =
								String.Format(
									Res.getString(ResIDs.VCSPROJECT_NON_RELATIVE_FILE_MAPPING),
									fPath, absFileName, ProjectName, reason, ProjectName);
							Utils.StarTeamUtils.showErrorMessage(longMessage);

							AddNonRelativeFolderPath(String.Empty, fPath);
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Keeps the path from the first folder separator onward, finds that folder in the view,
		/// and switches off alternate paths on it and all its subfolders; a folder no longer in the
		/// view is ignored.
		/// </summary>
		private void RemoveAlternateFolderSettings(
			com.quavavio.starteam.View    view,
			String                        folderPath,
			com.quavavio.starteam.StarTeamClientOptions opts)
		{
			folderPath = folderPath.Substring(folderPath.IndexOf(Global.m_StarTeamFolderSeparator));

			com.quavavio.starteam.Folder folder = 
				com.quavavio.starteam.StarTeamFinder.findFolder(view.getRootFolder(), folderPath);
			if (folder == null)
			{
				return;
			}

			RemoveAlternateFolderSettings(folder, opts);
		}
		/// <summary>
		/// Walks the whole subtree depth first, writing to a folder only when its alternate path is
		/// enabled.
		/// </summary>
		private void RemoveAlternateFolderSettings(
			com.quavavio.starteam.Folder               folder,
			com.quavavio.starteam.StarTeamClientOptions opts)
		{
			if (opts.getFolderAlternatePathEnabled(folder))
			{
				opts.setFolderAlternatePathEnabled(folder, false);
			}

			com.quavavio.starteam.Folder[] folders = folder.getSubFolders();
			for (int i = 0; i < folders.Length; i++)
			{
				RemoveAlternateFolderSettings(folders[i], opts);
			}
		}
		/// <summary>
		/// Clears settings under the root folder and under each mapping with a non-empty key and
		/// value, the same folders SetAlternatePaths sets.
		/// </summary>
		private void RemoveAlternateFolderSettings(
			com.quavavio.starteam.View                  view,
			com.quavavio.starteam.StarTeamClientOptions opts)
		{
			RemoveAlternateFolderSettings(view, Association.FolderPath, opts);

			IDictionaryEnumerator iter = NonRelativeFolderMap.GetEnumerator();
			while (iter.MoveNext())
			{
				String absFileName = (String)iter.Key;
				if (Utils.StarTeamUtils.isEmpty(absFileName))
				{
					continue;
				}

				String folderPath = (String)iter.Value;
				if (Utils.StarTeamUtils.isEmpty(folderPath))
				{
					continue;
				}

				RemoveAlternateFolderSettings(view, folderPath, opts);
			}
		}
		/// <summary>
		/// Registry of open projects keyed by lower-cased project file path, shared by all
		/// instances.
		/// </summary>
		private static Hashtable    m_projects = new Hashtable();
		private static bool         m_supportsNonRelativeFiles = false;
		private static VcsProject   m_parentProject = null;

		/************************** Private Fields ****************************************/
		/*                                                                                */
		/*--------------------------------------------------------------------------------*/

		/* Saved Fields -------------------------------------------------------------------*/
			private String m_projectFilePath;

			private String m_savedAssociationString = "";
			private String m_savedNonRelativeFilesString = "";
			private String m_savedIPServerDescMapStorage = "";

		/* Non-Saved Fields ---------------------------------------------------------------*/
			private static UIUpdater           m_uiUpdater;
			private Utils.StarTeamAssociation  m_association;
			private com.quavavio.starteam.Folder         m_stRootFolder;

			/// <summary>
			/// Set by mapping additions and removals; SetAlternatePaths clears it after switching
			/// old settings off.
			/// </summary>
			private bool m_needsResetOfAlternatePathSettings = false;
			/// <summary>
			/// Keys are lower-cased working paths; values are StarTeam folder paths, or the empty
			/// string for an excluded path.
			/// </summary>
			private Hashtable m_nonRelativeFolderMap = null;

			private RefactorSupport.EventClosure m_eventClosure;

			/// <summary>
			/// Held only until the next base association record is read.
			/// </summary>
			private static String          m_pullServerDesc;
	}
}
