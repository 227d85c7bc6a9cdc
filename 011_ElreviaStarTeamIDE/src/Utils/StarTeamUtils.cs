/*
 * Static helpers that tie IDE commands to a version-control server: they report messages, find or
 * log on to servers, map local working paths to repository folders and files, and convert between
 * path forms. Messages go to the message window installed by StartMessageOperation until
 * EndMessageOperation removes it, and to modal dialogs at other times. Every error clears a shared
 * success flag and first pings all active servers, dropping lost ones. Folder lookup goes through
 * the project's root folder first, then through the project's non-relative folder mappings, and
 * can create missing folders or ask the user to add a mapping. The updater, success flag,
 * declined-path list and parent window are static, so all callers share them.
 */
namespace Elrevia.StarTeam.IDE.Utils
{
	using System;
	using System.Text;
	using System.IO;
	using System.Collections;
	using System.Windows.Forms;

	using javax.swing.tree;
	using com.elrevia.starteam;
	using com.quavavio.starteam;
	using com.quavavio.util;
	using com.quavavio.starteam.vts.comm;
	using com.elrevia.starteam.gui.model;
	using com.elrevia.starteam.gui;

	using View = com.quavavio.starteam.View;

	/// <summary>
	/// set of utility functions used by the IDE package implementation.
	/// </summary>
	public partial class StarTeamUtils
	{
		/// <summary>
		/// Installs a new message updater and returns the previous one so the caller can restore
		/// it. Passing null sends later messages back to dialogs.
		/// </summary>
		public static UIUpdater UseMessageWindow(UIUpdater uiUpdater)
		{
			UIUpdater oldUpater = m_uiUpdater;
			m_uiUpdater = uiUpdater;
			return oldUpater;
		}

		/// <summary>
		/// True while an updater is installed, for example between StartMessageOperation and
		/// EndMessageOperation.
		/// </summary>
		public static bool UsingMessageWindow()
		{
			return m_uiUpdater != null;
		}

		public static bool isEmpty(string s)
		{
			// Null and "" both count as empty. A string of spaces does not.
			return s == null || s.Equals(String.Empty);
		}

		public static bool equalsIgnoreCase(string s1, string s2)
		{
			// Uses String.Compare with ignoreCase set to true, so the comparison follows the
			// current culture. Two nulls compare equal; null against a non-null string does not.
			return String.Compare(s1, s2, true) == 0;
		}

		public static bool StartsWithIgnoreCase(string s1, string s2)
		{
			// This guard stops Substring from throwing when the prefix is longer than s1. Example:
			// s1 "C:\Src", s2 "c:\" compares "C:\" with "c:\" and returns true.
			if(s2.Length > s1.Length)
			{
				return false;				
			}
			return equalsIgnoreCase(s1.Substring(0, s2.Length), s2);
		}

		public static string getServerDescription(com.quavavio.starteam.Server server)
		{
			return ServerConnectionsModel.getDefault().findDescriptionForServer(server);
		}

		public static ServerInfo getServerInfo(string serverDescription)
		{
			return getServerList().find(serverDescription);
		}

		public static void showErrorMessage(System.Exception e) 
		{
			showErrorMessage((string)null, e);
		}

		public static void showErrorMessage(string fileName, System.Exception e) 
		{
			showErrorMessage(fileName, getErrorMessage(e));
		}

		public static string getErrorMessage(System.Exception e) 
		{
			// A runtime wrapper is unwrapped one level first, so the inner server or command
			// exception supplies its own message instead of the wrapper's.
			if (e is SDKRuntimeException) 
			{
				SDKRuntimeException sre = (SDKRuntimeException)e;
				e = sre.getException();
			}
			if (e is ServerException) 
			{
				ServerException se = (ServerException)e;
				return se.getErrorMessage();
			} 
			if (e is CommandException) 
			{
				CommandException ce = (CommandException)e;
				return ce.getMessage();
			}
			// Any other exception type falls back to the standard Message text.
			return e.Message;
		}

		public static void showMessage(string msg) 
		{
			showMessage((string)null, msg);
		}

		public static void showMessage(string file, string msg) 
		{
			// With no updater installed the message is shown in a modal dialog; with one installed
			// it is appended to the message window without interrupting the operation.
			if (m_uiUpdater == null)
			{			
				showMessageDialog(file, msg, MessageBoxIcon.Information);
			}
			else
			{
				m_uiUpdater.AddMessage(file, msg);
			}
		}

		public static void showWarningMessage(string msg) 
		{
			showWarningMessage((string)null, msg);
		}

		public static void showWarningMessage(string file, string msg) 
		{
			if (m_uiUpdater == null)
			{			
				showMessageDialog(file, msg, MessageBoxIcon.Warning);
			}
			else
			{
				m_uiUpdater.AddWarning(file, msg);
			}
		}

		public static void showErrorMessage(string msg) 
		{
			showErrorMessage((string)null, msg);
		}

		public static void showErrorMessage(string file, string msg) 
		{
			// Every error first pings all active servers. This may show extra connection-lost
			// dialogs and remove servers before the error itself is reported.
			checkServerConnections();
			// Marks the current operation as failed so that EndMessageOperation reports failures.
			// The flag stays false until the next StartMessageOperation.
			m_messageOperationSuccess = false;
			if (m_uiUpdater == null)
			{			
				showMessageDialog(file, msg, MessageBoxIcon.Error);
			}
			else
			{
				m_uiUpdater.AddError(file, msg);
			}
		}

		public static void showErrorMessageDialog(string msg) 
		{
			// Always opens a dialog, even while a message window is active. It also skips the
			// connection check, so checkServerConnections can call it without recursing.
			showMessageDialog(String.Empty, msg, MessageBoxIcon.Error);
		}

		public static void showMessageDialog(string fileName, string msg, MessageBoxIcon icon) 
		{
			string finalMsg;
			// When a file name is given, the message is prefixed with the localized file label and
			// the name, then a blank line, then the message. Example: "<label> C:\src\a.cs", a
			// blank line, then the text.
			if (!isEmpty(fileName))
			{
				finalMsg = Res.getString(ResIDs.STARTEAMUTILS_FILE) + " " + fileName + "\n\n" + msg;
			}
			else
			{
				finalMsg = msg;
			}

			// Any icon other than Information or Warning falls through to the error dialog; this
			// includes Error, Question and None.
			if (icon == MessageBoxIcon.Information)
			{
				showGarudaInformationDialog(finalMsg);
			}
			else if (icon == MessageBoxIcon.Warning)
			{				
				showGarudaWarningDialog(finalMsg);
			}
			else
			{				
				showGarudaErrorDialog(finalMsg);
			}
		}

		/// <summary>
		/// Maps the user's three-way choice onto DialogResult. CANCEL and YES map directly; every
		/// other option becomes No.
		/// </summary>
		public static DialogResult showYesNoCancelMessage(string msg, string caption)
		{
			ErrorHandler errorHandler = new com.elrevia.starteam.gui.ErrorHandlerImpl(ParentWindow);
			ErrorHandlerOption option = UserInput.yesNoCancel(errorHandler, msg, 3);
			if (option == ErrorHandlerOption.CANCEL)
			{
				return DialogResult.Cancel;
			}
			else if (option == ErrorHandlerOption.YES)
			{
				return DialogResult.Yes;
			}
			else
			{
				return DialogResult.No;
			}
		}

		public static bool showQuestionMessage(string msg, string caption)
		{
			return showQuestionMessage(msg);
		}

		/// <summary>
		/// Only an explicit YES returns true, so Cancel and No both mean "no".
		/// </summary>
		public static bool showQuestionMessage(string msg)
		{
			ErrorHandler errorHandler = new com.elrevia.starteam.gui.ErrorHandlerImpl(ParentWindow);
			ErrorHandlerOption option = UserInput.yesNoCancel(errorHandler, msg, 3);
			return option == ErrorHandlerOption.YES;
		}
			
		/// <summary>
		/// Each dialog helper builds a new error handler bound to ParentWindow, so the dialog's
		/// owner is whatever window is current at the time of the call.
		/// </summary>
		private static void showGarudaErrorDialog(string msg) 
		{
			ErrorHandler eh	= new ErrorHandlerImpl(ParentWindow);
			UserInput.showError(eh, msg);
		}

		private static void showGarudaWarningDialog(string msg) 
		{
			ErrorHandler eh	= new ErrorHandlerImpl(ParentWindow);
			UserInput.showWarning(eh, msg);
		}

		private static void showGarudaInformationDialog(string msg) 
		{
			ErrorHandler eh	= new ErrorHandlerImpl(ParentWindow);
			UserInput.showInformation(eh, msg);
		}

		public static int getUserID(com.quavavio.starteam.Server server) 
		{
			// Returns -1 when there is no server or it is not logged on, so no session is queried.
			if (server == null || !server.isLoggedOn())
			{
				return -1;	
			}
			return server.getSession().getUserID();
		}

		public static string getUserName(com.quavavio.starteam.Server server)
		{
			return ServerConnectionsModel.getDefault().getUserName(server);
		}

		public static string getPassword(com.quavavio.starteam.Server server) 
		{
			// The cached password is keyed by the server's configured description together with
			// the current user name.
			string serverDesc = getServerDescription(server);		
			string username = getUserName(server);

			ServerInfo serverInfo = getServerList().find(serverDesc);
			return ServerConnectionsModel.getDefault().getCachedPassword(serverInfo, username);
		}

		/// <summary>
		/// Starts a batched operation: it sets the success flag, routes messages to the
		/// project-wide updater and forgets paths declined earlier. It also saves the updater's
		/// current message counter in the operation listener. Pair each call with
		/// EndMessageOperation.
		/// </summary>
		public static void StartMessageOperation(VcsProject vcsProject)
		{
			m_messageOperationSuccess = true;
			UseMessageWindow(VcsProject.UIUpdater);
			ResetAbortedNonRelativePath();
			OperationListener.m_startMessageCounter = VcsProject.UIUpdater.GetMessageCounter();
		}

		public static void EndMessageOperation(string operationName)
		{
			string endingMessage;
			// The closing line is the operation name plus a localized success or failure suffix.
			// Failure is chosen when showErrorMessage ran at least once since
			// StartMessageOperation.
			if (m_messageOperationSuccess)
			{
				endingMessage = operationName + Res.getString(ResIDs.STARTEAMUTILS_OPERATION_ENDED_SUCCESSFULLY);
			}
			else
			{
				endingMessage = operationName + Res.getString(ResIDs.STARTEAMUTILS_OPERATION_ENDED_FAILURES);
			}
			// Removing the updater here means any message after the operation ends is shown as a
			// dialog again.
			UseMessageWindow(null);
			ResetAbortedNonRelativePath();
			VcsProject.UIUpdater.EndOperation(endingMessage);
		}

		public static void LogOff(string serverDescription, com.quavavio.starteam.Server server)
		{
			// Steps run in this order: the projects are logged off by description, the views
			// cached for that description are flushed, and then the server connection is closed.
			VcsProject.LogOff(serverDescription);
			ViewCache.FlushViews(serverDescription);
			server.disconnect();
		}

		public static bool HasEmbeddedWindowsOpen()
		{
			// True if any item editor window is open or the item list toolbar control instance
			// exists.
			return Elrevia.StarTeam.IDE.UI.Controls.ItemEditorControl.HasWindowsOpen() ||
				Elrevia.StarTeam.IDE.UI.Controls.ItemListTBControl.getInstance() != null;
		}

		/// <summary>
		/// A server counts as lost if its ping fails or it is no longer logged on. Each lost server
		/// gets its own dialog and is removed from the model. The projects are then reconciled
		/// once, after the loop.
		/// </summary>
		public static void checkServerConnections()
		{
			bool projectNeedsCleanup = false;			
			foreach (Server server in ServerConnectionsModel.getDefault().getActiveServers())
			{
				bool connected = server.ping();
				// Short-circuit evaluation means isLoggedOn is only asked when the ping succeeded.
				bool loggedOn = connected && server.isLoggedOn();	
				
				if (!loggedOn)
				{
					showErrorMessageDialog(Res.getString(ResIDs.STARTEAMUTILS_CONNECTION_LOST));
					ServerConnectionsModel.getDefault().removeServer(server);
					projectNeedsCleanup = true;
				}
			}

			if (projectNeedsCleanup)
			{
				cleanUpServerConnections();
			}
		}

		/// <summary>
		/// Only projects with their own association are checked; child projects resolve through
		/// their parent. A logged-on project whose server still answers is left alone. Every other
		/// checked project has a lost server removed, re-reads its association and view, and has
		/// its cached views flushed.
		/// </summary>
		private static void cleanUpServerConnections()
		{
			ArrayList projects = VcsProject.GetProjects();
			for(int i = 0; i < projects.Count; i++)
			{
				VcsProject vcsProject = (VcsProject)projects[i];
				if (!vcsProject.UsesParent)
				{			
					string serverDescription = vcsProject.Association.ServerDescription;
					if(vcsProject.IsLoggedOn())
					{									
						ServerInfo serverInfo = getServerList().find(serverDescription);
						Server server = ServerConnectionsModel.getDefault().findActiveServer(serverInfo);
						bool connected = server.ping();
						bool loggedOn = connected && server.isLoggedOn();	
						if (loggedOn)
						{
							continue;
						}
						// This message is a literal string, unlike the localized resource that
						// checkServerConnections shows.
						showErrorMessageDialog("Connection to active server has been lost.");
						ServerConnectionsModel.getDefault().removeServer(server);
					}
					vcsProject.RefetchFromAssociation();
					vcsProject.Association.RefetchFromView();
					ViewCache.FlushViews(serverDescription);
				}
			}
		}

		/// <summary>
		/// No logon is attempted. An unknown description produces an error, which also runs the
		/// connection check. A known one returns true only if the model already holds an active
		/// server for it.
		/// </summary>
		public static bool IsLoggedOn(string serverDesc)
		{				
			com.quavavio.starteam.ServerInfo serverInfo = getServerList().find(serverDesc);
			if(serverInfo == null)
			{										
				string msg = String.Format(Res.getString(ResIDs.STARTEAMUTILS_NO_SERVER_WITH_DESCRIPTION), serverDesc);
				showErrorMessage(msg);
				return false;
			}
			return ServerConnectionsModel.getDefault().findActiveServer(serverInfo) != null;
		}

		public static Server getStServer(string serverDesc, bool forceLoginDialog, Control parent)
		{			
			// An empty description means the project has no server association yet. It is reported
			// instead of being looked up.
			if(isEmpty(serverDesc))
			{
				showErrorMessage(Res.getString(ResIDs.STARTEAMUTILS_PROJECT_HAS_NOT_BEEN_PLACED));
				return null;
			}
			com.quavavio.starteam.ServerInfo serverInfo = getServerList().find(serverDesc);
			if(serverInfo == null)
			{										
				string msg = String.Format(Res.getString(ResIDs.STARTEAMUTILS_NO_SERVER_WITH_DESCRIPTION), serverDesc);
				showErrorMessage(msg);
				return null;
			}
			return getStServer1(serverInfo, forceLoginDialog, parent);
		}

		/// <summary>
		/// Reuses the active server for this server info unless forceLoginDialog is set. Otherwise
		/// it logs on through the model, with the authenticator, password chooser and error handler
		/// bound to parent. Any exception returns null without a message.
		/// </summary>
		private static Server getStServer1(com.quavavio.starteam.ServerInfo serverInfo, bool forceLoginDialog, Control parent)
		{
			if(serverInfo == null)
			{
				return null;
			}
			try
			{		
				Server oldServer = ServerConnectionsModel.getDefault().findActiveServer(serverInfo);
				if(!forceLoginDialog)
				{
					if(oldServer != null)
					{
						return oldServer;
					}
				}
				
				PasswordAuthenticator	authenticator		= new com.elrevia.starteam.gui.StarTeamAuthenticator(parent);
				PasswordChooser			passwordChooser		= new com.elrevia.starteam.gui.StarTeamPasswordChooser(parent);
				ErrorHandler			errorHandler		= new ErrorHandlerImpl(parent);
			
				Server server = ServerConnectionsModel.getDefault().logOn(serverInfo, authenticator, "", passwordChooser, forceLoginDialog, errorHandler);
				// If logging on produced a different server object than the one already active,
				// the old one is fully logged off, so only the new connection remains.
				if(oldServer != null && server != null)
				{
					if(server != oldServer)
					{
						LogOff(serverInfo.getDescription(), oldServer);
					}
				}
				return server;
			}
			catch(System.Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Scans the server's projects in order and returns the first whose name matches
		/// case-insensitively, or null if none does.
		/// </summary>
		public static com.quavavio.starteam.Project getProject(Server server, string projectName)
		{			
			Project[] projects = server.getProjects();
			for(int i = 0; i < projects.Length; i++)
			{
				if(equalsIgnoreCase(projects[i].getName(), projectName))
				{
					return projects[i];
				}
			}
			return null;
		}

		public static Folder getStRootFolder(StarTeamAssociation association)
		{
			// Child associations recurse into the parent project's association, so both resolve to
			// the same root folder.
			if (association.UsesParent)
			{
				return getStRootFolder(VcsProject.ParentProject.Association);
			}			
			View view = ViewCache.getView(association);
			if(view == null)
			{
				return null;
			}
			Folder rootFolder = view.getRootFolder();			
			string folderName = association.FolderPath;
			// Drops everything before the first folder separator, so the search starts below the
			// view's root folder. Example: "Root<sep>Src" becomes "<sep>Src". The stored path must
			// contain the separator.
			folderName = folderName.Substring(folderName.IndexOf(Global.m_StarTeamFolderSeparator));
			Folder selectedFolder = StarTeamFinder.findFolder(rootFolder, folderName);
			if(selectedFolder == null)
			{
				string msg = String.Format(Res.getString(ResIDs.STARTEAMUTILS_FOLDER_PATH_NOT_EXISTS), folderName, association.ViewPath);
				showErrorMessage(msg);
				return null;
			}
			return selectedFolder;
		}

		/// <summary>
		/// Walks a backslash-separated relative path one segment at a time and returns the deepest
		/// folder. Each segment reuses an existing subfolder or creates, names and saves a new one
		/// on the server. Example: "A\B" under P finds or creates A under P, then B under A, and
		/// returns B. An empty path returns parentFolder unchanged.
		/// </summary>
		private static Folder buildFolders(Folder parentFolder, string relativePath)
		{
			Folder newFolder = null;
			string next;
			string remaining;
			ParseRelativePath(relativePath, out next, out remaining);
			// The loop tests relativePath, the segments still to handle. next was already parsed
			// from it before the loop and at the end of each pass.
			while (!isEmpty(relativePath))
			{
				newFolder = StarTeamFinder.findSubFolder(parentFolder, next);
				if(newFolder == null)
				{
					newFolder = new Folder(parentFolder);
					newFolder.setName(next);					
					newFolder.setDefaultPathFragment(next);
					newFolder.update();								
				}
				parentFolder = newFolder;
				relativePath = remaining;
				ParseRelativePath(relativePath, out next, out remaining);
			}
			return parentFolder;
		}

		/// <summary>
		/// Uses the explicitly set window when there is one and the application window otherwise.
		/// Setting null restores that fallback.
		/// </summary>
		public static IWin32Window ParentWindow
		{
			get
			{
				if (m_parentWindow == null)
				{
					return Global.m_applicationWindow;
				}
				return m_parentWindow;
			}
			set
			{
				m_parentWindow = value;
			}
		}

		public static void setApplicationWindow(IntPtr handle)
		{
			// Wraps a raw window handle so it can serve as the IWin32Window owner of dialogs.
			Global.m_applicationWindow = new WindowWrapper(handle);
		}

		public static void setApplicationWindow(IWin32Window window)
		{
			Global.m_applicationWindow = window;
		}

		/// <summary>
		/// Declined paths are only tracked while a message window is active. Outside a batch
		/// operation this always returns false, so the user may be asked again.
		/// </summary>
		private static bool IsAbortedNonRelativePath(string workingFolderPath)
		{
			if (m_uiUpdater == null)
			{
				return false;
			}
			return m_abortedNonRelativePaths.Contains(workingFolderPath);
		}

		private static void AddAbortedNonRelativePath(string workingFolderPath)
		{
			if (m_uiUpdater == null)
			{
				return;
			}
			m_abortedNonRelativePaths.Add(workingFolderPath);
		}

		/// <summary>
		/// The list is cleared at the start and end of each message operation, so a path declined
		/// in one operation is asked about again in the next.
		/// </summary>
		private static void ResetAbortedNonRelativePath()
		{
			m_abortedNonRelativePaths.Clear();
		}
		
		/// <summary>
		/// Asks the user whether to map a working folder that lies outside the project hierarchy.
		/// On yes, the path is registered with an empty target, the mapping dialog is shown and
		/// alternate paths are applied. The nearest mapped ancestor is then resolved in the view.
		/// On no, the path is excluded in the project. Returns null if the user declines or if no
		/// mapping exists after the dialog.
		/// </summary>
		private static Folder createNonRelativeRootFolder(VcsProject vcsProject, string workingFolderPath)
		{
			// Paths already declined during this operation are not asked about again.
			if (IsAbortedNonRelativePath(workingFolderPath))
			{
				return null;
			}

			Folder nonRelativeRootFolder = null;
			View view = vcsProject.getStRootFolder().getView();
			string msg = string.Format(Res.getString(ResIDs.STARTEAMUTILS_WORKING_PATH_OUTSIDE_HIERARCHY), workingFolderPath, Path.GetFileName(vcsProject.ProjectFilePath));
			bool createMapping = showQuestionMessage(msg);
			if (createMapping)
			{	
				vcsProject.AddNonRelativeFolderPath(workingFolderPath, String.Empty);
				Elrevia.StarTeam.IDE.UI.Dialogs.NonRelativePathDialog dlg = new Elrevia.StarTeam.IDE.UI.Dialogs.NonRelativePathDialog(vcsProject);
				dlg.ShowDialog();
				dlg.Dispose();
				vcsProject.SetAlternatePaths();

				// Walks up the ancestors; at a drive root Path.GetDirectoryName returns null,
				// which ends the loop. Example: C:\w\a → C:\w → C:\ → null.
				for(string path = workingFolderPath; !isEmpty(path); path = Path.GetDirectoryName(path))
				{
					string mappedPath = vcsProject.GetNonRelativeFolderPath(path);
					if (!isEmpty(mappedPath))
					{
						// The mapped repository path is trimmed to start at its first separator,
						// as in getStRootFolder.
						mappedPath = mappedPath.Substring(mappedPath.IndexOf(Global.m_StarTeamFolderSeparator));
						nonRelativeRootFolder = StarTeamFinder.findFolder(view.getRootFolder(), mappedPath);
						break;
					}
				}
			}
			else
			{
				vcsProject.AddExcludedNonRelativePath(workingFolderPath);
			}
			return nonRelativeRootFolder;
		}

		/// <summary>
		/// Removes a folder's non-relative mapping when the mapping exists but the folder cannot be
		/// resolved. The check neither creates folders nor reports errors.
		/// </summary>
		public static void removeEmptyFolderFromNonRelativeFolderMap(string workingFolderPath, VcsProject vcsProject)
		{			
			bool hasFolderMappings = !isEmpty(vcsProject.GetNonRelativeFolderPath(workingFolderPath));
			if (hasFolderMappings)
			{				
				bool nullFolder = null == getStFolder(vcsProject, workingFolderPath, false, false);			
				if (hasFolderMappings && nullFolder)
				{
					vcsProject.RemoveNonRelativeFolderPath(workingFolderPath);
				}
			}
		}

		public static Folder getStFolder(VcsProject vcsProject, string workingFolderPath)
		{
			return getStFolder(vcsProject, workingFolderPath, false, true);
		}

		/// <summary>
		/// Resolves a working folder to a repository folder. Paths under the project root are
		/// looked up directly. Other paths use non-relative mappings, when the project type
		/// supports them. createFolder allows creating missing folders and prompting for a mapping;
		/// generateError controls whether failures are reported.
		/// </summary>
		public static Folder getStFolder(VcsProject vcsProject, string workingFolderPath, bool createFolder, bool generateError)
		{			
			if (vcsProject.UsesParent)
			{
				// Child projects always resolve against the parent project.
				return getStFolder(VcsProject.ParentProject, workingFolderPath, createFolder, generateError);
			}
			Folder rootFolder = vcsProject.getStRootFolder();
			if(rootFolder == null)
			{
				return null;
			}
			View view = rootFolder.getView();

			// A drive-only root such as "C:" gets a trailing backslash, so getRelativePath
			// compares against "C:\".
			string rootPath = GetRootSlashedPath(rootFolder);
			// null means the working folder lies outside the root's path. "" means it is the root
			// itself.
			string relativePath = getRelativePath(rootPath, workingFolderPath);
			Folder newFolder = null;
			if (relativePath != null)
			{			
				newFolder = StarTeamFinder.findFolder(rootFolder, relativePath);

				if(newFolder == null)
				{					
					// If the folder is missing and neither createFolder nor generateError is set,
					// newFolder stays null. The non-relative branch below is also skipped because
					// relativePath is not null, so null is returned silently.
					if (createFolder)
					{
						newFolder = buildFolders(vcsProject.getStRootFolder(), relativePath);
					}
					else if (generateError)
					{
						string msg = String.Format(Res.getString(ResIDs.STARTEAMUTILS_FOUND_ROOT_FOLDER_BUT_NO_SUB), relativePath, workingFolderPath);
						showErrorMessage(msg);
						return null;
					}
				}				
				if (newFolder != null)
				{
					string folderPath = GetRootSlashedPath(newFolder);
				}
			}

			// Only paths outside the root are tried against non-relative mappings.
			if (relativePath == null && VcsProject.SupportsNonRelativeFiles)
			{
				string checkingFolderPath = workingFolderPath;
				Folder nonRelativeFolder = null;
				// Checks the folder and then each ancestor. Example: for C:\ext\lib\src with only
				// C:\ext mapped, the walk stops at C:\ext. The remaining "lib\src" is then
				// resolved below that mapped folder.
				for(; !isEmpty(checkingFolderPath); checkingFolderPath = Path.GetDirectoryName(checkingFolderPath))
				{
					// At each level the exclusion check runs before the mapping check, so an
					// excluded folder hides any mapping on its ancestors.
					if (vcsProject.IsNonRelativePathExcluded(checkingFolderPath))
					{
						return null;
					}
					relativePath = vcsProject.GetNonRelativeFolderPath(checkingFolderPath);
					if (!isEmpty(relativePath))
					{
						relativePath = relativePath.Substring(relativePath.IndexOf(Global.m_StarTeamFolderSeparator));
						nonRelativeFolder = StarTeamFinder.findFolder(view.getRootFolder(), relativePath);
						break;
					}
				}

				Folder newFolder2 = null;
				if (nonRelativeFolder == null)
				{
					if (createFolder)
					{
						nonRelativeFolder = createNonRelativeRootFolder(vcsProject, workingFolderPath);
					}

					if (nonRelativeFolder == null)
					{
						if (generateError)
						{
							string msg = String.Format(Res.getString(ResIDs.STARTEAMUTILS_UNABLE_TO_LOCATE_ROOT), workingFolderPath);
							showErrorMessage(msg);
						}
						return null;
					}
				}

				// The relative path is recomputed against the mapped folder's own path, because
				// the earlier value was a mapping target, not a path below the folder.
				rootPath = GetRootSlashedPath(nonRelativeFolder);
				relativePath = getRelativePath(rootPath, workingFolderPath);
				newFolder2 = StarTeamFinder.findFolder(nonRelativeFolder, relativePath);

				if(newFolder2 == null)
				{				
					if (createFolder)
					{
						relativePath = getRelativePath(rootPath, workingFolderPath);
						newFolder2 = buildFolders(nonRelativeFolder, relativePath);					
					}
					if(newFolder2 == null)
					{
						if (generateError)
						{
							string msg = String.Format(Res.getString(ResIDs.STARTEAMUTILS_FOUND_ROOT_FOLDER_FOR_NONRELATIVE), nonRelativeFolder.getFolderHierarchy(), relativePath, workingFolderPath);
							showErrorMessage(msg);
						}
						return null;
					}
				}
				newFolder = newFolder2;
			}

			// Any resolved folder is filled with its file items before it is returned, so callers
			// can search its files at once.
			if (newFolder != null)
			{
				populateFolder(newFolder);
			}
			return newFolder;
		}

		public static string RemoveEndSlash(string s)
		{
			// Drive roots such as "C:\" keep their slash, since "C:" alone would not name the
			// root. At most one trailing slash is removed.
			if (s.EndsWith(@":\"))
			{
				return s;
			}
			if (s.EndsWith("/") || s.EndsWith("\\"))
			{
				s = s.Substring(0, s.Length - 1);
			}
			return s;
		}

		public static string AddEndSlash(string s, string slash)
		{
			// Appends the slash only when it is missing. An empty slash leaves s unchanged,
			// because every string ends with "".
			if (s.EndsWith(slash))
			{
				return s;
			}
			return s + slash;
		}

		/// <summary>
		/// A backslash wins when both kinds are present. Empty is returned when there are neither,
		/// so single-segment paths get no separator appended.
		/// </summary>
		private static string GetSlashChar(string s)
		{
			if (s.IndexOf("\\") != -1)
			{
				return "\\";
			}
			else if(s.IndexOf("/") != -1)
			{
				return "/";
			}
			return string.Empty;
		}

		/// <summary>
		/// Checks one direction of consistency between two folder-to-working-path mappings. If
		/// folder2 lies under folder1, working2 must equal working1 plus the same relative part;
		/// this compare ignores case. If working2 lies under working1, folder2 must equal folder1
		/// plus that part; this compare is case-sensitive. Example: "\A"→"C:\w" with
		/// "\A\B"→"C:\w\B" passes, but "\A\B"→"C:\x" fails. Unrelated pairs pass.
		/// </summary>
		private static bool AreMappingsConsistant1(string folderPath1, string working1, string folderPath2, string relWorking2)
		{
			string rel1To2 = getRelativePath(folderPath1, folderPath2);						
			if (rel1To2 != null)
			{
				string newWorking1 = working1;
				if (!isEmpty(rel1To2))
				{
					newWorking1 = RemoveEndSlash(Path.Combine(working1, rel1To2));
				}
				bool areEqual = equalsIgnoreCase(newWorking1, relWorking2);
				if (!areEqual)
				{
					return false;
				}
			}

			string rel1To2W = getRelativePath(working1, relWorking2);
			if (rel1To2W != null)
			{					
				string newFolderPath2 = isEmpty(rel1To2W) ? folderPath1 : RemoveEndSlash(Path.Combine(folderPath1, rel1To2W));
				folderPath2 = RemoveEndSlash(folderPath2); 
				bool areEqual = newFolderPath2.Equals(folderPath2);
				if (!areEqual)
				{
					return false;
				}
			}
			return true;
		}

		public static bool AreMappingsConsistant(string folderPath1, string working1, string folderPath2, string working2)
		{
			// Runs the one-way check in both directions, so whichever mapping is nested under the
			// other gets checked.
			return AreMappingsConsistant1(folderPath1, working1, folderPath2, working2) &&
					AreMappingsConsistant1(folderPath2, working2, folderPath1, working1);
		}

		/// <summary>
		/// Splits a full path into its parent directory and last segment. Example: "C:\a\b" gives
		/// "C:\a" and "b". "C:\a" gives "C:\" and "a", with no extra character skipped because the
		/// root already ends in a separator.
		/// </summary>
		public static void ParsePath(string path, out string rootDir, out string restPath)
		{
			rootDir = Path.GetDirectoryName(path);
			if (rootDir.Length == path.Length)
			{
				restPath = String.Empty;
			}
			else if (rootDir[rootDir.Length - 1] == Path.DirectorySeparatorChar)
			{				
				restPath = path.Substring(rootDir.Length);
			}
			else
			{
				restPath = path.Substring(rootDir.Length + 1);
			}
		}

		/// <summary>
		/// Splits at the first backslash only. Example: "A\B\C" gives "A" and "B\C", and "A" gives
		/// "A" and "". Forward slashes are not treated as separators.
		/// </summary>
		public static void ParseRelativePath(string path, out string rootName, out string restPath)
		{
			int index = path.IndexOf("\\");
			if(index == -1)
			{
				rootName = path;
				restPath = string.Empty;
			}
			else
			{
				rootName = path.Substring(0, index);
				restPath = path.Substring(index + 1);
			}
		}

		/// <summary>
		/// Returns the parent part of a backslash-separated relative path, ignoring one trailing
		/// slash. Example: "A\B\" gives "A", and a single segment gives null.
		/// </summary>
		public static string getRelativePathParent(string path)
		{
			path = RemoveEndSlash(path);
			int index = path.LastIndexOf("\\");
			if(index == -1)
			{
				return null;
			}
			return path.Substring(0, index);	
		}

		public static string getRelativePathChild(string path)
		{
			path = RemoveEndSlash(path);
			int index = path.LastIndexOf("\\");
			// With no backslash, index is -1, so the whole path is returned.
			return path.Substring(index+1);	
		}

		public static string getRelativePath(string root, string child)
		{
			string slashChar = GetSlashChar(child);
			child = AddEndSlash(child, slashChar);
			root = AddEndSlash(root, slashChar);
			
			string childLower = child.ToLower();
			string rootLower = root.ToLower();
			if (childLower.Equals(rootLower))
			{
				return String.Empty;
			}

			if (!child.ToLower().StartsWith(root.ToLower()))
			{
				return null;
			}
			return RemoveEndSlash(child.Substring(root.Length));
		}

		/// <summary>
		/// Climbs rootPath until targetPath starts with it, adding "..\" for each step. Example:
		/// root C:\a\b and target C:\a\c\d give "..\c\d". If no common ancestor is reached, as with
		/// different drives, targetPath is returned unchanged.
		/// </summary>
		public static string GetDotRelativePath(string rootPath, string targetPath)
		{
			string dotPath = String.Empty;
			while (!PathStartsWith(targetPath, rootPath))
			{
				string parent = Path.GetDirectoryName(rootPath);
				if (parent == null || equalsIgnoreCase(parent, rootPath))
				{
					return targetPath;
				}
				rootPath = parent;
				dotPath += ".." + "\\";

			}
			return dotPath + getRelativePath(rootPath, targetPath);
		}

		/// <summary>
		/// Regardless of the parameter names, this is true when root begins with child, meaning
		/// child is root or one of its ancestors. Both get a trailing separator taken from root
		/// first.
		/// </summary>
		public static bool PathStartsWith(string root, string child)
		{
			string slashChar = GetSlashChar(root);
			root = AddEndSlash(root, slashChar);
			child = AddEndSlash(child, slashChar);

			return StartsWithIgnoreCase(root, child);
		}

		/// <summary>
		/// Climbs path2 until path1 starts with it. Example: C:\a\b\c and C:\a\d give C:\a. If
		/// path2's drive root is passed without a match, path1 is returned.
		/// </summary>
		public static string GetCommonAncestor(string path1, string path2)
		{
			while (!PathStartsWith(path1, path2))
			{
				string parent = Path.GetDirectoryName(path2);
				if (parent == null || equalsIgnoreCase(parent, path2))
				{
					return path1;
				}
				path2 = parent;
			}
			return path2;
		}

		/// <summary>
		/// Each leading ".." segment removes one directory from path before the rest is combined.
		/// Example: "C:\a\b" with "..\c" gives "C:\a\c". This reverses GetDotRelativePath.
		/// </summary>
		public static string CombinePathAndRelativePath(string path, string relativePath)
		{
			string dotdot, remainingRelativePath;
			while (relativePath.StartsWith(".."))
			{
				ParseRelativePath(relativePath, out dotdot, out remainingRelativePath);
				path = Path.GetDirectoryName(path);
				relativePath = remainingRelativePath;
			}

			return Path.Combine(path, relativePath);
		}

		/// <summary>
		/// Returns a new, unsaved file object only when the file is not yet in the repository.
		/// Returns null if the file already exists or its folder cannot be resolved. Resolving may
		/// create repository folders and prompt for a mapping.
		/// </summary>
		public static com.quavavio.starteam.File getStFileNotInRepository(VcsProject vcsProject, string workingFilePath)
		{		
			string folderPath = Path.GetDirectoryName(workingFilePath);
			string fileName = Path.GetFileName(workingFilePath);
			
			Folder newFolder = getStFolder(vcsProject, folderPath, true, true);					
			if(newFolder == null)
			{
				return null;
			}

			bool isCaseSensitive = newFolder.getCaseSensitiveFileNames();
			com.quavavio.starteam.File newFile = FileMethods.findFile(newFolder, fileName, isCaseSensitive);
			if(newFile == null)
			{
				newFile = new com.quavavio.starteam.File(newFolder);
				newFile.setName(fileName);
				return newFile;
			}			
			return null;
		}

		public static string createRootFolderSTXFile(VcsProject vcsProject)
		{
			string tempPath = Path.GetTempPath();
			string sppFile = Path.Combine(tempPath, "ElreviaDelphiInt.stx");
			// File.Delete does not throw when the file is absent, so any earlier shortcut file is
			// simply replaced.
			System.IO.File.Delete(sppFile);
			StreamWriter w = System.IO.File.CreateText(sppFile);		
			w.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
			w.WriteLine("<starteamshortcut version=\"1.0\">\n");
			w.WriteLine("<projectshortcut>\n");
			// The shortcut points at the project's server, project, view, file component and root
			// folder, in that order of elements.
			com.quavavio.starteam.ServerInfo serverInfo = getServerList().find(vcsProject.Association.ServerDescription);
			string tmp = string.Format("<server endpoint=\"{0}\" host=\"{1}\" protocol=\"6\"/>\n", serverInfo.getEndpoint(), serverInfo.getHost());
			w.WriteLine(tmp);
			
			Folder folder = vcsProject.getStRootFolder();
			Project project = folder.getView().getProject();
			tmp = string.Format("<project id=\"{0}\" name=\"{1}\"/>\n", project.getID(), project.getName());
			w.WriteLine((String)tmp);
			tmp = string.Format("<view id=\"{0}\" name=\"\" path=\"\"/>\n", folder.getView().getID());
			w.WriteLine(tmp);
			com.quavavio.starteam.Server server = folder.getServer();
			tmp = string.Format("<component guid=\"{0}\">\n", server.typeForName(server.getTypeNames().FILE).getComponentGUID());
			w.WriteLine(tmp);
			tmp = string.Format("<selectedfolder id=\"{0}\"/>\n", folder.getItemID());			
			w.WriteLine(tmp);
			w.WriteLine("</component>\n");
			w.WriteLine("</projectshortcut>\n");
			w.WriteLine("</starteamshortcut>\n");
			w.Close();		
			return sppFile;
		}

		/// <summary>
		/// Loads only the folder's direct file items. IO failures are reported instead of thrown.
		/// </summary>
		public static void populateFolder(Folder folder)
		{			
			try
			{
				updateFolder(folder, false, false);
			}
			catch(java.io.IOException ie)
			{
				showErrorMessage(ie);
			}
		}
		
		public static void updateFolder(Folder folder, bool recurse, bool refresh)
		{		
			PropertyNames pn = folder.getPropertyNames();

			string[] workingPropertyNames = new string[]
			{
				pn.ROOT_OBJECT_ID, 
				pn.FILE_CONTENT_REVISION,
				pn.DOTNOTATION,
				pn.FILE_NAME,
				pn.FILE_ENCODING,
				pn.FILE_VIEW_VERSION,
				pn.FILE_FILE_TIME_AT_CHECKIN
			};

			// When unlocked files are marked read-only by either the client option or the project
			// option, the exclusive locker property is also loaded.
			bool useMarkedReadOnly = 
				FileMethods.ClientMarkUnlockedFilesReadOnly ||
				FileMethods.getProjectMarkUnlockedFilesReadOnly(folder.getView().getProject());

			string[] changedPropertyNames = new string[]
			{
				pn.ROOT_OBJECT_ID, 
				pn.FILE_CONTENT_REVISION,
				pn.DOTNOTATION,
				pn.FILE_NAME,
				pn.FILE_ENCODING,
				pn.FILE_VIEW_VERSION,
				pn.FILE_FILE_TIME_AT_CHECKIN,
				pn.EXCLUSIVE_LOCKER
			};
			if (refresh)
			{
				// refresh chooses refreshItems, while populateNow is used for a first load. A
				// depth of -1 covers all subfolders; 0 covers this folder only.
				folder.refreshItems(folder.getServer().getTypeNames().FILE, useMarkedReadOnly ? changedPropertyNames : workingPropertyNames, recurse ? -1 : 0);
			}
			else
			{
				folder.populateNow(folder.getServer().getTypeNames().FILE, useMarkedReadOnly ? changedPropertyNames : workingPropertyNames, recurse ? -1 : 0);
			}
		}

		/// <summary>
		/// Searches every associated project. Each project's own lookup is tried first, then the
		/// path is matched against the root of that project's view. The hashtable ensures a view
		/// shared by several projects is searched only once. Returns the first match found.
		/// </summary>
		public static com.quavavio.starteam.File getStFile(string filePath)
		{
			com.quavavio.starteam.File file = null;
			Hashtable views = new Hashtable();
			ArrayList vcsProjects = VcsProject.GetProjects();
			for (int i = 0; i < vcsProjects.Count; i++)
			{
				VcsProject vcsProject = (VcsProject) vcsProjects[i];
				if (vcsProject.isAssociated())
				{
					file = vcsProject.getStFile(filePath);
					if (file != null)
					{
						return file;
					}
		            
					Folder folder = vcsProject.getStRootFolder();
					if (folder != null)
					{
						View view = folder.getView();
						if (!views.Contains(view))
						{
							views.Add(view, view);
							file = getStFile(view, filePath);
							if (file != null)
							{
								return file;
							}			            
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Maps the file's directory onto the view's root path. Returns null if the path is outside
		/// the root, the folder is missing, or the file is missing. Name matching follows the
		/// folder's case-sensitivity setting.
		/// </summary>
		private static com.quavavio.starteam.File getStFile(View view, string filePath)
		{			
			Folder rootFolder = view.getRootFolder();
			string rootPath = GetRootSlashedPath(rootFolder);
			string folderPath = Path.GetDirectoryName(filePath);			
			string relativePath = getRelativePath(rootPath, folderPath);
			if (relativePath == null)
			{
				return null;
			}			
			Folder newFolder = StarTeamFinder.findFolder(rootFolder, relativePath);
			if (newFolder == null)
			{
				return null;
			}
            
			bool isCaseSensitive = newFolder.getCaseSensitiveFileNames();
			string fileName = Path.GetFileName(filePath);			
			return FileMethods.findFile(newFolder, fileName, isCaseSensitive);
		}

		
		public static com.quavavio.starteam.File getStFile(VcsProject vcsProject, string fileName)
		{
			return getStFile(vcsProject, fileName, false);
		}

		public static com.quavavio.starteam.File getStFileWithError(VcsProject vcsProject, string fileName)
		{
			return getStFile(vcsProject, fileName, true);
		}

		public static com.quavavio.starteam.File getStFile(VcsProject vcsProject, string workingFilePath, bool generateError)
		{		
			return getStFile(vcsProject, workingFilePath, generateError, true);
		}

		public static com.quavavio.starteam.File getStFile(VcsProject vcsProject, string workingFilePath, bool generateError, bool useRefactored)
		{	
			if (useRefactored)
			{
				// The working path is translated through the project's pending-refactor map. A
				// null result means the file is pending a rename or delete, so the lookup stops
				// there.
				var eventClosure = vcsProject.EventClosure;
				string refactoredPath = eventClosure.GetPreRefactoredPath(workingFilePath);
				if (refactoredPath == null)
				{				
					if (generateError)
					{
						string msg = String.Format("File {0} is on the list of deleted pending renames/deletes.", workingFilePath);
						showErrorMessage(msg);
					}
					return null;
				}
				workingFilePath = refactoredPath;
			}
			if (workingFilePath == null)
			{
				return null;
			}
			string folderPath = Path.GetDirectoryName(workingFilePath);			
			string fileName = Path.GetFileName(workingFilePath);					
			
			// Folders are never created here, and the folder-level error is reported only when
			// generateError is set.
			Folder folder = getStFolder(vcsProject, folderPath, false, generateError);			
			if(folder == null)
			{
				return null;
			}
			bool isCaseSensitive = folder.getCaseSensitiveFileNames();
			com.quavavio.starteam.File stFile = FileMethods.findFile(folder, fileName, isCaseSensitive);
			if(stFile == null)
			{
				if (generateError)
				{
					string msg = String.Format(Res.getString(ResIDs.STARTEAMUTILS_FOUND_FOLDER_BUT_NO_FILE), folder.getFolderHierarchy(), fileName);
					showErrorMessage(msg);
				}
			}        
			return stFile;
		}

		/// <summary>
		/// Builds an item list of repository files for the given paths. Paths for which
		/// pending-refactor handling returns false are skipped. An exception on one path is
		/// reported and the loop goes on, so the list can be partial. null is returned only when
		/// the project has no root folder.
		/// </summary>
		public static ItemList getFilesInRepositoryWithError(VcsProject vcsProject, string[] filePaths)
		{
			Folder rootFolder = vcsProject.getStRootFolder();
			if (rootFolder == null)
			{
				return null;
			}
			
			ItemList fileItems = new ItemList();			
			java.util.Set processedFolders = new java.util.HashSet();
			string testType = rootFolder.getServer().getTypeNames().FILE;
			for(int i = 0; i < filePaths.Length; i++)
			{				
				try
				{
					string workingPath = filePaths[i];
					if (!Elrevia.StarTeam.IDE.RefactorSupport.Utils.HandlePendingRefactors(workingPath, vcsProject))
					{
						continue;
					}
					string folderPath = Path.GetDirectoryName(workingPath);
					Folder folder = getStFolder(vcsProject, folderPath, false, true);
					string hierarchy = folder.getFolderHierarchy();
					// Each folder is refreshed once per call, tracked by its hierarchy string, so
					// server-side changes are seen before its files are looked up.
					if (!processedFolders.contains(hierarchy))
					{
						updateFolder(folder, false, true);
						processedFolders.add(hierarchy);
					}

					com.quavavio.starteam.File stFile = getStFileWithError(vcsProject, workingPath);
					if(stFile != null)
					{
						fileItems.addItem(stFile);
					}
				}
				catch (System.Exception e)
				{
					showErrorMessage(e);
				}
			}
			return fileItems;

		}		

		/// <summary>
		/// Builds a display label for an item. A new item gives the localized "new" text plus the
		/// type's display name, and a file gives its full name. Change requests, tasks, topics and
		/// requirements give the display name plus their number. Any other type gives "".
		/// </summary>
		public static string getItemDescription(Item item)
		{
			TypeNames tn = item.getTypeNames();
			string typeName = item.getType().getName();
			string displayName = item.getType().getDisplayName();

			string description;

			if (item.isNew())
			{
				description = Res.getString(ResIDs.STARTEAMUTILS_NEW);
				return (description + displayName);
			}

			if (typeName.Equals(tn.FILE))
			{
				description = ((com.quavavio.starteam.File)item).getFullName();
			}
			else if(typeName.Equals(tn.CHANGEREQUEST))
			{
				description = displayName + " " + ((ChangeRequest)item).getNumber();
			}
			else if(typeName.Equals(tn.TASK))
			{
				description = displayName + " " + ((Task)item).getNumber();
			}
			else if(typeName.Equals(tn.TOPIC))
			{
				description = displayName + " " + ((Topic)item).getNumber();
			}
			else if(typeName.Equals(tn.REQUIREMENT))
			{
				description = displayName + " " + item.get("RequirementNumber");
			}
			else
			{
				return string.Empty;
			}
			View view = item.getView();        
			// The current copy of the same item is fetched from the view, so an item from an older
			// view version can be labelled with its revision.
			Item ci = view.findItem(item.getType(), item.getItemID());            
			try
			{
				bool updated = ci.getViewVersion() == item.getViewVersion();
				if(!updated)
				{
					description = String.Format(Res.getString(ResIDs.STARTEAMUTILS_REV), description, item.getDotNotation());
				}
			}
			catch(System.Exception)
			{}
			return description;
		}

		/// <summary>
		/// A missing file counts as not binary. An IO error while checking is reported and also
		/// yields false.
		/// </summary>
		public static bool IsBinary(string fileFullName) 
		{		        
			java.io.File file = new java.io.File(fileFullName);
			bool bRet;
			if(file.exists())
			{
				try 
				{				
					bRet = FileUtils.isBinary(file);				
				}
				catch(java.io.IOException ex)
				{
					showErrorMessage(ex);
					bRet = false;
				}
			}
			else
			{
				return false;
			}
			return bRet;				
		}


		/// <summary>
		/// Reloads the client options if needed and applies the alternate path. The options are
		/// saved only when that changed something.
		/// </summary>
		public static void SetAlternatePath(Folder folder, string workingPath)
		{
			StarTeamClientOptions stCltOptions = StarTeamClientOptions.getDefault();
			stCltOptions.reloadIfNeeded();
            
			if(SetAlternatePath(stCltOptions, folder, workingPath))
			{
				stCltOptions.save();
			}
		}
		
		public static string GetRootSlashedPath(Folder folder)
		{
			string path = folder.getPath();
			// A drive-only path such as "C:" gets a backslash so it names the root.
			if (path.EndsWith(":"))
			{
				path += "\\";
			}
			return path;
		}
		
		public static string GetDefaultSlashedPath(Folder folder)
		{
			// Works on a copy with the alternate fragment cleared, so the original folder is
			// untouched and its default path is returned.
			Folder copyFolder = folder.copy() as Folder;
			copyFolder.setAlternatePathFragment(null);
			string path = copyFolder.getPath();
			if (path.EndsWith(":"))
			{
				path += "\\";
			}
			return path;
		}

		/// <summary>
		/// Enables the alternate path and stores workingPath in the options when either differs;
		/// the path compare ignores case. The folder's fragment is always set. The return value
		/// says whether the options changed and need saving.
		/// </summary>
		public static bool SetAlternatePath(StarTeamClientOptions opts, Folder folder, string workingPath)
		{
			bool bRet = false;		
			folder.getFolderHierarchy();
			string originalPath = GetRootSlashedPath(folder);
			if(!opts.getFolderAlternatePathEnabled(folder))
			{
				opts.setFolderAlternatePathEnabled(folder, true);
				bRet = true;
			}
			string altPath = opts.getFolderAlternatePath(folder);
			if(altPath == null || !equalsIgnoreCase(altPath, workingPath))
			{
				opts.setFolderAlternatePath(folder, workingPath);
				opts.setFolderAlternatePathEnabled(folder, true);
				bRet = true;
			}
			folder.setAlternatePathFragment(workingPath);
			return bRet;
		}
	    
		public static bool sameView(View v1, View v2)
		{
			// Servers are compared by reference, and views by their view ID.
			return v1.getServer() == v2.getServer() && 
							v1.getViewID() == v2.getViewID();			
		}

		public static bool sameViewAndConfiguration(View v1, View v2)
		{
			// Configurations are compared through their string form.
			return 
				sameView(v1,v2) &&
				v1.getConfiguration().ToString().Equals(v2.getConfiguration().ToString());
		}		

		public static void LayoutControl(Control control, string constraints)
		{
			FormLayoutEngine layoutEngine = new FormLayoutEngine();
			layoutEngine.setConstraints(constraints);				
			layoutEngine.SetEnabled(control, true);
		}
	
		public static void setInitDialogSize(Form dialog, int width, int height)
		{
			// The size is applied only when both dimensions are positive; otherwise the dialog
			// keeps its current size.
			if ((height > 0) & (width > 0))
			{
				dialog.Size = new System.Drawing.Size(width, height);				
			}
		}

		/// <summary>
		/// Encodes a list as one string that begins with the delimiter, followed by each item and
		/// the delimiter. The delimiter starts as "; " and gains a leading ";" while the joined
		/// items still contain it. Example: ["x; y","z"] joins to "x; yz", which contains "; ". The
		/// delimiter becomes ";; " and the result is ";; x; y;; z;; ". A null or empty list gives
		/// "".
		/// </summary>
		public static string ArrayListToString(ArrayList list)
		{
			string delimiter = ";";
			string delimiter2 = delimiter + " " ;
			if (list == null || list.Count == 0)
			{
				return string.Empty;
			}
			IEnumerator enumer = list.GetEnumerator();
			StringBuilder sb = new StringBuilder();
			while (enumer.MoveNext()) 
			{
				sb.Append(enumer.Current);
			}
			string tmp = sb.ToString();
			while (tmp.IndexOf(delimiter2) > 0)
			{
				delimiter2 = delimiter + delimiter2;
			}
			sb = new StringBuilder();
			enumer.Reset();
			while (enumer.MoveNext()) 
			{
				sb.Append(enumer.Current);
				sb.Append(delimiter2);
			}
			tmp = delimiter2 + sb.ToString();
			return tmp;
		}


		/// <summary>
		/// Reverses ArrayListToString: the delimiter is everything up to and including the first
		/// space, and items are cut at each later occurrence. Example: ";; x; y;; z;; " yields "x;
		/// y" and "z". A null or empty string gives an empty list.
		/// </summary>
		public static ArrayList StringToArrayList(string str)
		{
			if (str == null || str.Length == 0)
			{
				return new ArrayList();
			}
			int index1 = str.IndexOf(" ");
			index1 += 1;
			string delimiter = str.Substring(0, index1);
			ArrayList list = new ArrayList();

			while (index1 < str.Length)
			{
				int index2 = str.IndexOf(delimiter, index1);
				int length = index2 - index1;
				string elem = str.Substring(index1, length);
				list.Add(elem);
				index1 = index2 + delimiter.Length;
			}
			return list;
		}

		private static System.DateTime m_lastModifiedDateOnServerList;
		/// <summary>
		/// Set true by StartMessageOperation, cleared by any showErrorMessage, and read by
		/// EndMessageOperation.
		/// </summary>
		private static bool m_messageOperationSuccess;
		private static readonly string m_caption = Global.m_applicationName;				
		private static ServerList m_serverList = null;			
		/// <summary>
		/// Working folder paths the user declined to map during the current message operation.
		/// </summary>
		private static ArrayList m_abortedNonRelativePaths = new ArrayList();
		/// <summary>
		/// When null, messages go to modal dialogs instead of the message window.
		/// </summary>
		private static UIUpdater m_uiUpdater = null;
		/// <summary>
		/// Explicit owner for dialogs. When null, ParentWindow falls back to the application
		/// window.
		/// </summary>
		public static IWin32Window m_parentWindow = null;
	}
}
