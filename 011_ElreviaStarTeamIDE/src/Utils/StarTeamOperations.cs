/*
 * Runs the IDE's source-control commands against a project's StarTeam repository. It verifies the
 * connection, updates, commits, adds, checks out, locks, reverts, removes and checks in files,
 * launches the desktop client and shows diffs. Each command takes local file paths and resolves
 * them to repository items through the project. It then reports results per file through message
 * helpers and passes batches to the GUI library's file actions. Most file commands wrap their work
 * in a StartMessageOperation/EndMessageOperation pair, with the end call in a finally block so
 * every started operation is closed. Most commands catch exceptions and show them instead of
 * throwing.
 */
namespace Elrevia.StarTeam.IDE.Utils
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Windows.Forms;
    using System.Diagnostics;
    using System.Text.RegularExpressions;

	using Elrevia.StarTeam.IDE.UI.Dialogs;
    using Elrevia.StarTeam.IDE.RefactorSupport;

	using com.quavavio.starteam;
	using com.elrevia.starteam.gui.model;
	using com.elrevia.starteam.gui;
	using com.elrevia.starteam.gui.model.action;
    using StarTeamFile = com.quavavio.starteam.File;

	public class StarTeamOperations
	{
		/// <summary>
		/// Returns true only when the project resolves to a working root folder and, if a
		/// repository root exists, the user is logged on. Tracing the branches, a null repository
		/// root always yields false. A non-null root yields true exactly when the user is logged on
		/// and getRootWorkingFolder() returns non-null. Any exception is shown and turns into
		/// false.
		/// </summary>
		public static bool VerifyValidProjectConnection(VcsProject vcsProject)
		{
			try
			{
				Folder rf = vcsProject.getStRootFolder();
				if (rf != null)
				{
					// Server connections are checked before the logon test so that the logon state
					// is read after that check.
					StarTeamUtils.checkServerConnections();
					if (!vcsProject.IsLoggedOn())
						return false;
					//reset the root working folder as user may have changed local path mapping
					rf = vcsProject.getRootWorkingFolder();
				}
				else if (vcsProject.IsLoggedOn() && vcsProject.isAssociated())
					return false;

				// This is reached when logged on with a repository root, or with no repository
				// root and not both logged on and associated. The error is shown only in the
				// second case, and rf is then null, so false follows.
				if (!vcsProject.IsLoggedOn())
					StarTeamUtils.showErrorMessage(Res.getString(ResIDs.STARTEAMOPERATIONS_SELECTED_COMMAND));

				if (rf == null)
					return false;

				return true;
			}
			catch (Exception e)
			{
				StarTeamUtils.showErrorMessage(e);
			}

			return false;
		}

		/// <summary>
		/// The dialog is disposed right after its modal run, because ShowDialog does not dispose a
		/// form itself.
		/// </summary>
		public static void ManageNonRelativePaths(VcsProject vcsProject)
		{
			NonRelativePathDialog nonRelativePathDialog = new NonRelativePathDialog(vcsProject);
			nonRelativePathDialog.ShowDialog();
			nonRelativePathDialog.Dispose();
		}

		public static void PersonalOptions()
		{
			com.elrevia.starteam.gui.PersonalOptions.editOptions(StarTeamUtils.ParentWindow);
		}

		#region Source Commands

		/// <summary>
		/// Brings local copies up to date one file at a time, each inside its own try, so one
		/// failing file does not stop the rest. Files blocked by pending refactors and files the
		/// project cannot resolve are skipped. The return value is true when, for any processed
		/// file, the status computed before acting differs from file.getStatus() afterwards.
		/// </summary>
		public static bool UpdateFiles(VcsProject vcsProject, string[] fileNames)
		{
			bool anySyncUpdateToSC = false;

			for (int i = 0; i < fileNames.Length; i++)
			{
				String fileName = fileNames[i];
				try
				{
					// DR 42-00785: avoid updating files that are pending deletion/renaming
					if (RefactorSupport.Utils.IsVCSBlockedByPendingRefactors(fileName, vcsProject))
					{
						string message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_UPDATE_SKIPPED),fileName);
						StarTeamUtils.showErrorMessage(fileName,message);
					}
					else
					{
						StarTeamFile file = vcsProject.getStFile(fileName);
						if (file == null)
							continue;

						int status = 0;
						// Group and project files are rated with the whitespace-ignoring status,
						// so whitespace-only differences in them do not count as changes.
						if (VcsProject.UIUpdater.IsGroupFile(fileName)
							|| VcsProject.UIUpdater.IsProjectFile(fileName))
							status = FileMethods.getStatusIgnoringWS(file);
						else
							status = FileMethods.getStatus(file);
						// New files and files that are outdated but not locally modified are
						// overwritten by a plain checkout without asking.
						if ((status == FileMethods.GET_NEW_FILE)
							|| (status == FileMethods.GET_OUT_OF_DATE_NOT_LATEST))
						{
							FileMethods.checkout(file, 3);
							string message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_CHECKED_OUT_VERSION), file.getViewVersion(), fileName);
							StarTeamUtils.showMessage(fileName, message);
							// now refresh the solution explorer
							VcsProject.UIUpdater.WorkingFileChanged(file);
						}
						else if (status == FileMethods.GET_OUT_OF_DATE)
						{
							// An out-of-date file needs a merge, so the user must confirm before
							// doCheckoutMerge runs.
							bool yes = StarTeamUtils.showQuestionMessage(
								string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_NEEDS_MERGE), fileName));

							if (!yes)
								StarTeamUtils.showMessage(fileName,
									string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_MERGING_SKIPPED), fileName));
							else
							{
								// The merge version is read before the merge so the success
								// message can report the version merged from.
								int mergedVersion = file.findMergeVersion().getViewVersion();
								bool success = FileActionUtils.doCheckoutMerge(StarTeamUtils.ParentWindow, file);
								if (success)
								{
									string message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_MERGED_VERSION), 
										mergedVersion, fileName);
									StarTeamUtils.showMessage(fileName, message);
									// now refresh the solution explorer
									VcsProject.UIUpdater.WorkingFileChanged(file);
								}
								else
								{
									string message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_MERGING_SKIPPED), fileName);
									StarTeamUtils.showMessage(fileName, message);
								}

							}
						}
						else if (status == FileMethods.GET_UNKNOWN_FILE_STATUS)
						{
							string message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_UNKNOWN_FILE_SKIPPED), fileName);
							StarTeamUtils.showMessage(fileName, message);		
						}

						if (status != file.getStatus())
							anySyncUpdateToSC = true;
					}
				}
				catch (Exception e)
				{
					StarTeamUtils.showErrorMessage(fileName, e);
				}
			}

			return anySyncUpdateToSC;
		}

		/// <summary>
		/// Sorts the given files into one batch and hands it to a single GUI action. Pending
		/// refactors must be resolved first, or the command does nothing. Missing local files,
		/// outdated files and files of unknown status are reported and left out. Other statuses,
		/// such as current, are dropped silently.
		/// </summary>
		public static void CommitFiles(VcsProject vcsProject, string[] fileNames)
		{
			try
			{
				if (!RefactorSupport.Utils.HandlePendingRefactors(vcsProject))
					return;		
		
				StarTeamFile file;

				ItemList itemList = new ItemList();
				bool hasFileOutForEdit = false;
				for (int i = 0; i < fileNames.Length; i++)
				{
				  string fileName = fileNames[i];
				  if (!System.IO.File.Exists(fileName))
				  {
					  String message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_COMMIT_NON_EXIST_FILE), fileName);
					  StarTeamUtils.showErrorMessage(fileName, message);
				  }
				  else
				  {
					  file = vcsProject.getStFile(fileName);
					  //if the file is not in repository, then we need to call addFiles
					  if (file == null)
					  {
						  // A file unknown to the repository is added as a new item if the project
						  // can create one for it.
						  file = StarTeamUtils.getStFileNotInRepository(vcsProject, fileName);
						  if (file != null)
							  itemList.addItem(file);
					  }
					  else
					  {
						  int status = 0;
						  if (VcsProject.UIUpdater.IsGroupFile(fileName)
							  || VcsProject.UIUpdater.IsProjectFile(fileName))
							  status = FileMethods.getStatusIgnoringWS(file);
						  else
							  status = FileMethods.getStatus(file);

						  if (status == FileMethods.GET_OUT_OF_DATE)
						  {
							  String message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_NEEDS_MERGE_CKECKOUT), fileName);
							  StarTeamUtils.showErrorMessage(fileName, message);
						  }
						  else if (status == FileMethods.GET_MODIFIED_FILE)
						  {
							  itemList.addItem(file);
							  hasFileOutForEdit = true;
						  }
						  else if (status == FileMethods.GET_UNKNOWN_FILE_STATUS)
						  {
							  String message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_HAS_UNKNOWN_STATUS), fileName);
							  StarTeamUtils.showErrorMessage(fileName, message);
						  }
					  }
				  }
				}			

				// The batch goes to the check-in action if even one file was modified. New items
				// then travel with that check-in rather than through a separate add. Otherwise the
				// whole batch is an add.
				if (itemList.size() > 0)
				{
					if (hasFileOutForEdit)
						FileActionUtils.checkinFiles(StarTeamUtils.ParentWindow, itemList);
					else
						FileActionUtils.addFiles(StarTeamUtils.ParentWindow, itemList);
				}				
			}
			catch (Exception e)
			{
				StarTeamUtils.showErrorMessage(e);
			}
		}
		#endregion Source Commands

		#region Place Command

		/// <summary>
		/// Extends itemList with the files of filePaths that are not yet in the repository,
		/// comparing paths case-insensitively. The list of known names is seeded from items already
		/// in itemList and grows as paths are seen. For example, "C:\A.cs" is skipped if "c:\a.cs"
		/// was already collected. Files already in the repository are not added. Instead they get a
		/// warning that depends on whether they are out of date, modified or otherwise.
		/// </summary>
		public static void collectFilesForPlaceProject(VcsProject vcsProject,
			string[] filePaths, ItemList itemList)
		{
            try
            {
                ArrayList filesInPath = new ArrayList();
                for (int i = 0; i < itemList.size(); i++)
                {
                    String fileName = ((StarTeamFile)itemList.getAt(i)).getFullName();
                    filesInPath.Add(fileName.ToLower());
                }

                for (int i = 0; i < filePaths.Length; i++)
                {
                    String fileName = filePaths[i];
                    String lowerFileName = fileName.ToLower();
                    // ArrayList.Contains is a linear search, so this dedup costs time proportional
                    // to the number of names collected so far.
                    if (!filesInPath.Contains(lowerFileName))
                    {
                        filesInPath.Add(lowerFileName);
                        StarTeamFile file = StarTeamUtils.getStFileNotInRepository(vcsProject, fileName);
                        if (file == null)
                        {
                            file = StarTeamUtils.getStFile(vcsProject, fileName, false);
                            // this check corrects a bug that Project::setPushPinInWorkingStatus() 
                            // doesn't handle Group project file case correctly
                            if (file != null)
                            {
                                String message;
                                int status = FileMethods.getStatus(file);

                                if (status == FileMethods.GET_OUT_OF_DATE
                                    || status == FileMethods.GET_OUT_OF_DATE_NOT_LATEST)
                                {
                                    message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_FILE_IN_STARTEAM_OUTOFDATE), fileName);
                                }
                                else if (status == FileMethods.GET_MODIFIED_FILE)
                                {
                                    message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_FILE_IN_STARTEAM_MODIFIED), fileName);
                                }
                                else
                                {
                                    message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_FILE_IN_STARTEAM), fileName);
                                }
                                StarTeamUtils.showWarningMessage(fileName, message);
                            }
                        }
                        else
                        {
                            itemList.addItem(file);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                StarTeamUtils.showErrorMessage(e);
            }
		}
		#endregion Place Command

		#region File Commands
		/// <summary>
		/// Used context menu commands to add file
		/// </summary>
		public static void addFiles(VcsProject vcsProject, string[] filePaths, bool isPlace)
		{
			// When isPlace is true, the caller manages the message operation, so no start/end pair
			// is opened here. The finally block applies the same test, so the pair stays balanced.
			if (!isPlace)
				StarTeamUtils.StartMessageOperation(vcsProject);

			try
			{
				ItemList itemList = new ItemList();
				for (int i = 0; i < filePaths.Length; i++)
				{
					String fileName = filePaths[i];
					if (!System.IO.File.Exists(fileName))
					{
					  String message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_ADD_NON_EXIST_FILE), fileName);
					  StarTeamUtils.showErrorMessage(fileName, message);
					}
					else
					{
						StarTeamFile file = StarTeamUtils.getStFileNotInRepository(vcsProject, fileName);
						if (file == null)
						{
							// A null from the not-in-repository lookup can mean the file is
							// already stored, so the repository lookup separates that case from an
							// unaddable one.
							file = StarTeamUtils.getStFile(vcsProject, fileName, false);
							// this check corrects a bug that Project::setPushPinInWorkingStatus() 
							// doesn't handle Group project file case correctly
							if (file != null)
							{
								String message;
								int status = FileMethods.getStatus(file);
								if (status == FileMethods.GET_STATUS_CURRENT)
									message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_IN_STARTEAM_CURRENT), fileName);
								else
									message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_IN_STARTEAM_NOT_CURRENT), fileName);
								StarTeamUtils.showWarningMessage(fileName,message);
							}
							else
							{
								// See if it's because the folder is non-relative-path 
								// excluded
								String parentFolder = System.IO.Path.GetDirectoryName(fileName);
								// A file that is neither new nor stored is only explained when its
								// folder is excluded as a non-relative path. Otherwise it is
								// skipped without a message.
								if (vcsProject.IsNonRelativePathExcluded(parentFolder))
								{
									String message = string.Format(Res.getString
										(ResIDs.STARTEAMUTILS_CANNOT_ADD), fileName);
									StarTeamUtils.showWarningMessage(fileName, message);
								}
							}
						}
						else
						{
							itemList.addItem(file);
						}
					}
				}				

				// The early return still runs the finally block, so the message operation is
				// ended.
				if (itemList.size() == 0)
					return;

				FileActionUtils.addFiles(StarTeamUtils.ParentWindow, itemList);
			}
			catch (Exception e)
			{
				StarTeamUtils.showErrorMessage(e);
			}
			finally
			{
				if (!isPlace)
				{
					StarTeamUtils.EndMessageOperation(Res.getString(ResIDs.STARTEAMOPERATIONS_ADD_FILES));
				}
			}
		}

		public static void checkoutFiles(VcsProject vcsProject, string[] filePaths)
		{    
			StarTeamUtils.StartMessageOperation(vcsProject);
			try
			{
				// The helper reports paths it cannot resolve, so an empty or null result just ends
				// the command.
				ItemList itemList = StarTeamUtils.getFilesInRepositoryWithError(vcsProject, filePaths);
				if (itemList == null || itemList.size() == 0)
					return;

				FileActionUtils.checkoutFiles(StarTeamUtils.ParentWindow, itemList);
			}
			catch (Exception e)
			{
				StarTeamUtils.showErrorMessage(e);		
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(Res.getString(ResIDs.STARTEAMOPERATIONS_CHECKOUT_FILES));
			}
		}

		public static void lockUnlockFiles(VcsProject vcsProject, string[] filePaths)
		{    
			StarTeamUtils.StartMessageOperation(vcsProject);
			try
			{
				ItemList itemList = StarTeamUtils.getFilesInRepositoryWithError(vcsProject, filePaths);
				if (itemList == null || itemList.size() == 0)
					return;

                // The lock operation is chosen once, from the first item only: 1 when that item's
                // locker is -1, otherwise 0. The same value is then applied to every item in the
                // list.
                int lockOp = itemList.getAt(0).getLocker() == -1 ? 1 : 0;
				FileActionUtils.lockItems(StarTeamUtils.ParentWindow, itemList, true, lockOp);
			}
			catch (Exception e)
			{
				StarTeamUtils.showErrorMessage(e);		
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(Res.getString(ResIDs.STARTEAMOPERATIONS_LOCK_UNLOCK_FILES));
			}
		}

		/// <summary>
		/// Restores each file to the version it was last synced from. The merge version identifies
		/// that base, and -1 means it cannot be determined. When the base differs from the item's
		/// current view version, that historical revision is checked out instead. The message
		/// reports the version actually checked out.
		/// </summary>
		public static void revertFiles(VcsProject vcsProject, string[] filePaths)
		{    
			StarTeamUtils.StartMessageOperation(vcsProject);
			try
			{
				ItemList itemList = StarTeamUtils.getFilesInRepositoryWithError(vcsProject, filePaths);
				if (itemList == null || itemList.size() == 0)
					return;

				for (int i = 0; i < itemList.size(); i++)
				{
					StarTeamFile file = (StarTeamFile)itemList.getAt(i);
					string name = file.getFullName();
					int mergeVersion = file.findMergeVersion().getViewVersion();
					if (mergeVersion == -1)
						StarTeamUtils.showErrorMessage(name, Res.getString(ResIDs.STARTEAMOPERATIONS_UNABLE_TO_DETERMINE));
					else
					{
						if (mergeVersion != file.getViewVersion())
						{
							file = (StarTeamFile)file.getFromHistoryByVersion(mergeVersion);
						}
						FileMethods.checkout(file, 0);
						string msg = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_REVERTED_FILE),
							name, file.getViewVersion().ToString());
						StarTeamUtils.showMessage(name, msg);
					}
				}
			}
			catch (Exception e)
			{
				StarTeamUtils.showErrorMessage(e);		
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(Res.getString(ResIDs.STARTEAMOPERATIONS_CHECKOUT_FILES));
			}
		}

		public static void removeFiles(VcsProject vcsProject, string[] filePaths)
		{    
			StarTeamUtils.StartMessageOperation(vcsProject);
			try
			{
				ItemList itemList = StarTeamUtils.getFilesInRepositoryWithError(vcsProject, filePaths);
				if (itemList == null || itemList.size() == 0)
					return;

				// The whole loop sits in one try, so an exception from remove() ends the command
				// and skips the remaining files. Each file is removed only after its own
				// confirmation.
				for (int i = 0; i < itemList.size(); i++)
				{
					StarTeamFile file = (StarTeamFile)itemList.getAt(i);
					string name = file.getFullName();
					if (StarTeamUtils.showQuestionMessage(string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_REMOVE_FILE), name)))
					{
						file.remove();
						string message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_REMOVED_FILE),name);
						StarTeamUtils.showMessage(name, message);
					}
				}
			}
			catch (Exception e)
			{
				StarTeamUtils.showErrorMessage(e);		
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(Res.getString(ResIDs.STARTEAMOPERATIONS_REMOVE_FILES));
			}
		}

		public static void checkinFiles(VcsProject vcsProject, string[] filePaths)
		{    
			StarTeamUtils.StartMessageOperation(vcsProject);
			try
			{
				ItemList itemList = StarTeamUtils.getFilesInRepositoryWithError(vcsProject, filePaths);
				if (itemList == null || itemList.size() == 0)
					return;
						
				// Current files are collected first and removed in a second pass, so the indexed
				// loop over itemList is not disturbed by removals during iteration.
				ArrayList currentList = new ArrayList();
				for (int i = 0; i < itemList.size(); i++)
				{
					StarTeamFile file = (StarTeamFile)itemList.getAt(i);
					int status = FileMethods.getStatus(file);
					if (status == FileMethods.GET_STATUS_CURRENT)
					{
						string name = file.getFullName();
						string message = string.Format(Res.getString(ResIDs.STARTEAMOPERATIONS_CURREENT_NOT_CHECKIN), name);
						StarTeamUtils.showMessage(name, message);
						currentList.Add(file);
					}
				}

				//remove files out of itemlist
				for (int i = 0; i < currentList.Count; i++)
					itemList.removeItem((StarTeamFile)currentList[i]);

				FileActionUtils.checkinFiles(StarTeamUtils.ParentWindow, itemList);
			}
			catch (Exception e)
			{
				StarTeamUtils.showErrorMessage(e);		
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(Res.getString(ResIDs.STARTEAMOPERATIONS_CHECKIN_FILES));
			}
		}
		#endregion File Commands

		#region Project Commands
		public static void launchStarTeam(VcsProject vcsProject)
		{
			try
			{
				// The client executable must both be configured and exist on disk, and either
				// failure shows the same install message.
				if (StarTeamUtils.isEmpty(Global.m_starteamAppDir))
				{
					StarTeamUtils.showErrorMessage(Res.getString(ResIDs.STARTEAMOPERATIONS_INSTALL_WIN32));
					return;
				}

				string appPath = System.IO.Path.Combine(Global.m_starteamAppDir,"StarTeam.exe");
				if (!System.IO.File.Exists(appPath))
				{
					StarTeamUtils.showErrorMessage(Res.getString(ResIDs.STARTEAMOPERATIONS_INSTALL_WIN32));
					return;
				}

				// The client is started with a shortcut file for the project root and the server's
				// credentials as arguments.
				string rootName = StarTeamUtils.createRootFolderSTXFile(vcsProject);
				Server server = ((Item)vcsProject.getStRootFolder()).getServer();
				string username = StarTeamUtils.getUserName(server);
				string password = StarTeamUtils.getPassword(server);

				// The executable path is quoted so a directory containing spaces stays one token.
				string fileName = "\"" + appPath + "\"";
				string arguments = string.Format("\"{0}\" -username \"{1}\" -password \"{2}\" -deleteshortcut"
					, EscapeArgument(rootName), EscapeArgument(username), EscapeArgument(password));
				Process.Start(fileName, arguments);
			}
			catch (Exception e) 
			{
				StarTeamUtils.showErrorMessage(e);		
			}
		}

		/// <summary>
		/// Escapes a value so that it stays a single quoted command line argument
		/// </summary>
		private static string EscapeArgument(string value)
		{
			if (value == null)
				return value;
			// Each quote gets a backslash, and any backslashes right before it are doubled. For
			// example, a\"b becomes a\\\"b, which parses back to a\"b.
			string escaped = Regex.Replace(value, "(\\\\*)\"", "$1$1\\\"");
			// Trailing backslashes are doubled so they do not escape the closing quote that the
			// caller adds. For example, c:\dir\ becomes c:\dir\\.
			return Regex.Replace(escaped, "(\\\\+)$", "$1$1");
		}
		#endregion Project Commands

		#region Future Features
        /// <summary>
        /// Diff using default difftool, no configuration available
        /// </summary>
		public static void diff(VcsProject vcsProject, string fileName)
		{
			// A path the project cannot resolve gives a null item, which the overload below
			// ignores.
			StarTeamFile file = vcsProject.getStFile(fileName);
			diff(file, fileName);
		}
        /// <summary>
        /// Diff using default difftool, no configuration available
        /// </summary>
		public static void diff(StarTeamFile stFile, string fileName)
		{				
			if (stFile == null)
				return;	

			// The local path is wrapped as a java.io.File because the diff helper takes Java file
			// objects. The final false argument is passed through to diffLocalRemote as given.
			java.io.File localFile = new java.io.File(fileName);
			FileDiffUtils.diffLocalRemote(StarTeamUtils.ParentWindow, 
				new com.elrevia.starteam.gui.ErrorHandlerImpl(StarTeamUtils.ParentWindow), 
                localFile, stFile, false);
		}
		#endregion Future Features
	}
}
