/*
 * Registers a version-control integration with the IDE host and implements the handlers behind its
 * menu commands. IDERegister validates the feature license, initializes the shared Global state,
 * attaches storage notifiers and a history provider to IDE services, then builds the Project
 * Manager context menu and, through CreateTeamMenu, a top-level menu whose non-separator items
 * route Executed to the On_ handlers. Most handlers read the current selection from the static
 * MenuContext, gate on a Verify call and SaveAll, and wrap server work between
 * StarTeamUtils.StartMessageOperation and EndMessageOperation. Pull, update and commit share
 * PullProject, PullGroup, UpdateGroupFile and IsGroupModified, which judge the group file held by
 * VcsProject.ParentProject by the server status codes declared at the top. RemoveSccBinding moves
 * a project's .cdp file aside before binding state is rebuilt.
 */
using System;
using System.Collections;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.UI.Dialogs;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model.action;
using File = com.quavavio.starteam.File;
using View = com.quavavio.starteam.View;

namespace Elrevia.Studio.StarTeam
{
	// Initialize StarTeam
	public class Initialize
	{
		// File status values returned by FileMethods
		private const int StatusMerge = 1;
		/// <summary>
		/// UpdateGroupFile treats Merge, OutOfDate, Missing and Unknown as needing a fetch of the
		/// group file; IsGroupModified and On_ManageAssociations treat Merge or Modified as local
		/// changes waiting to be committed; On_CommitProject blocks on Merge or OutOfDate.
		/// </summary>
		private const int StatusMissing = 2;
		private const int StatusModified = 3;
		private const int StatusOutOfDate = 5;
		private const int StatusUnknown = 6;

		/// <summary>
		/// Must run before any menu handler: Global.init and the dialog owner window are set up
		/// before the menus exist, so handlers find initialized global state. License validation is
		/// the first step, ahead of any initialization.
		/// </summary>
		public static void IDERegister()
		{
			// Validate StarTeam Feature License
			((IInteropHostApplication)InteropHostApplication.HostApplication).LicenseServices.ValidateFeature("Starteam");

			// Initialize StarTeam
			Elrevia.StarTeam.IDE.Global.init();

			// The three notifiers are attached to project file storage; the same storage types are
			// read back through GetInstance().LoadFromFile in PullProject and UpdateGroupFile to
			// restore association and non-relative path data from saved files.
			IOTAProjectFileStorage fileStorage = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
			fileStorage.AddNotifier(new IPServerDescMapStorage());
			fileStorage.AddNotifier(new StarTeamAssociationStorage());
			fileStorage.AddNotifier(new NonRelativeFilesStorage());

			IOTAFileHistoryManager historyManager = (IOTAFileHistoryManager)ElreviaIDE.GetService(typeof(IOTAFileHistoryManager));
			historyManager.RegisterHistoryProvider(new StarTeamHistoryProvider());

			System.Windows.Forms.Design.IUIService uiService = (System.Windows.Forms.Design.IUIService)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(System.Windows.Forms.Design.IUIService));

			// The IDE's dialog owner window is kept in a global field for later dialogs and
			// messages to use as their parent.
			Elrevia.StarTeam.IDE.Global.m_applicationWindow = uiService.GetDialogOwnerWindow();
			// UIUpdater is used later to mark projects dirty and to open the process item editor;
			// SupportsNonRelativeFiles is set here, before any project is loaded by the handlers
			// below.
			VcsProject.UIUpdater = new DelphiUIUpdater();
			VcsProject.SupportsNonRelativeFiles = true;

			// Project Manager context menu
			ProjectManagerContextMenu menu = new ProjectManagerContextMenu();
			menu.Initialize();

			// Tools menu
			CreateTeamMenu();
		}

		private static void CreateTeamMenu()
		{
			// The parent entry is inserted after the existing ToolsMenu item under the name
			// StarTeamMenu; each TeamMenuItem below takes a name, a resource caption and a bitmap.
			IOTAMainMenuService mainMenuService = (IOTAMainMenuService)ElreviaIDE.GetService(typeof(IOTAMainMenuService));

			// Parent menu, placed after the Tools menu.
			mainMenuService.AddMenuItem("ToolsMenu",
				OTAMenuItemLocation.otamlAfter, "StarTeamMenu", "StarTeam");

			// "StarTeam" menu items
			TeamMenuItem item = null;

			// Each item wires its Executed event to a static handler in this class and sets an
			// enable rule on m_menuContext. The handlers still run their own checks (VerifyInView,
			// VerifyValidProjectConnection, SaveAll) before doing any work.
			item = new TeamMenuItem("UpdateGroupMenu", GlobalResources.GetString("strStarTeamUpdateGroup"), Elrevia.StarTeam.IDE.Global.updateprojectBitmap);
			item.m_menuItem.Executed += On_UpdateGroup;
			item.m_menuContext.EnableForAssociatedGroup();

			item = new TeamMenuItem("PlaceGroupMenu", GlobalResources.GetString("strStarTeamPlaceGroup"), Elrevia.StarTeam.IDE.Global.placeBitmap);
			item.m_menuItem.Executed += On_PlaceGroup;
			item.m_menuContext.EnableForUnAssociatedGroup();

			item = new TeamMenuItem("PullMenu", GlobalResources.GetString("strStarTeamPull"), Elrevia.StarTeam.IDE.Global.pullBitmap);
			item.m_menuItem.Executed += On_Pull;
			item.m_menuContext.EnableAlways();

			item = new TeamMenuItem("ManageAssocMenu", GlobalResources.GetString("strStarTeamManageAssociations"), Elrevia.StarTeam.IDE.Global.configureBitmap);
			item.m_menuItem.Executed += On_ManageAssociations;
			item.m_menuContext.EnableForProjects();

			// No enable rule is set for this item; instead it is kept in the static
			// m_activeProcessItem so it can be reached later through that field.
			item = new TeamMenuItem("ActiveProcessItemMenu", GlobalResources.GetString("strStarTeamActiveProcessItem"), Elrevia.StarTeam.IDE.Global.processItemBitmap);
			item.m_menuItem.Executed += On_ActiveProcessItem;
			TeamMenuItem.m_activeProcessItem = item;

			// "---------------"
			item = new TeamMenuItem("Separator1", "-", Elrevia.StarTeam.IDE.Global.refactoringBitmap);

			item = new TeamMenuItem("PlaceProjectMenu", GlobalResources.GetString("strStarTeamPlaceProject"), Elrevia.StarTeam.IDE.Global.placeBitmap);
			item.m_menuItem.Executed += On_PlaceProject;
			item.m_menuContext.EnableForNotAssociated();

			item = new TeamMenuItem("ManagePendingRefactorings", GlobalResources.GetString("strStarTeamPendingRenameDelete"), Elrevia.StarTeam.IDE.Global.refactoringBitmap);
			item.m_menuItem.Executed += On_ManagePendingRefactorings;
			// Like the process item, this one gets no enable rule and is kept in the static
			// m_refactorMenuItem.
			TeamMenuItem.m_refactorMenuItem = item;

			item = new TeamMenuItem("UpdateProjectMenu", GlobalResources.GetString("strStarTeamUpdateProject"), Elrevia.StarTeam.IDE.Global.updateprojectBitmap);
			item.m_menuItem.Executed += On_UpdateProject;
			item.m_menuContext.EnableForAssociated();

			item = new TeamMenuItem("CommitProjectMenu", GlobalResources.GetString("strStarTeamCommitProject"), Elrevia.StarTeam.IDE.Global.commitprojectBitmap);
			item.m_menuItem.Executed += On_CommitProject;
			item.m_menuContext.EnableForAssociated();

			// "---------------"
			item = new TeamMenuItem("Separator2", "-", Elrevia.StarTeam.IDE.Global.refactoringBitmap);

			// Add is enabled for files not yet in the view, while the following file commands
			// require the file to be in the view, the same split that VerifyNotInView and
			// VerifyInView enforce in their handlers.
			item = new TeamMenuItem("AddMenu", GlobalResources.GetString("strStarTeamAdd"), Elrevia.StarTeam.IDE.Global.addBitmap);
			item.m_menuItem.Executed += On_Add;
			item.m_menuContext.EnableForNotInView();

			item = new TeamMenuItem("CheckInMenu", GlobalResources.GetString("strStarTeamCheckIn"), Elrevia.StarTeam.IDE.Global.checkinBitmap);
			item.m_menuItem.Executed += On_CheckIn;
			item.m_menuContext.EnableForInView();

			item = new TeamMenuItem("CheckOutMenu", GlobalResources.GetString("strStarTeamCheckOut"), Elrevia.StarTeam.IDE.Global.checkoutBitmap);
			item.m_menuItem.Executed += On_CheckOut;
			item.m_menuContext.EnableForInView();

			item = new TeamMenuItem("RevertMenu", GlobalResources.GetString("strStarTeamRevert"), Elrevia.StarTeam.IDE.Global.revertBitmap);
			item.m_menuItem.Executed += On_Revert;
			item.m_menuContext.EnableForInView();

			item = new TeamMenuItem("LockUnlockMenu", GlobalResources.GetString("strStarTeamLockUnlock"), Elrevia.StarTeam.IDE.Global.lockBitmap);
			item.m_menuItem.Executed += On_LockUnlock;
			item.m_menuContext.EnableForInView();

			item = new TeamMenuItem("DiffMenu", GlobalResources.GetString("strStarTeamDifference"), Elrevia.StarTeam.IDE.Global.diffBitmap);
			item.m_menuItem.Executed += On_Diff;
			item.m_menuContext.EnableForInView();

			item = new TeamMenuItem("FindMenu", GlobalResources.GetString("strStarTeamFind"), Elrevia.StarTeam.IDE.Global.findBitmap);
			item.m_menuItem.Executed += On_Find;
			item.m_menuContext.EnableForInView();

			// "---------------"
			item = new TeamMenuItem("Separator3", "-", Elrevia.StarTeam.IDE.Global.refactoringBitmap);

			item = new TeamMenuItem("ItemsPaneMenu", GlobalResources.GetString("strStarTeamViewClient"), Elrevia.StarTeam.IDE.Global.starteamindelphiBitmap);
			item.m_menuItem.Executed += On_ItemsPane;
			item.m_menuContext.EnableForAssociated();

			item = new TeamMenuItem("LaunchMenu", GlobalResources.GetString("strStarTeamLaunchClient"), Elrevia.StarTeam.IDE.Global.clientBitmap);
			item.m_menuItem.Executed += On_LaunchStarTeam;
			item.m_menuContext.EnableForAssociated();

			item = new TeamMenuItem("PersonalOptionsMenu", GlobalResources.GetString("strStarTeamPersonalOptions"), Elrevia.StarTeam.IDE.Global.personalOptionsBitmap);
			item.m_menuItem.Executed += On_PersonalOptions;
			item.m_menuContext.EnableAlways();
		}

		///
		/// "Tools" Menu Operations
		///

		public static void On_ManageAssociations(System.Object sender, EventArgs args)
		{
			// The selected VcsProject is read before the group is walked and is the one handed to
			// AssociationManagerDialog.
			VcsProject vcsProject = MenuContext.vcsProject;

			IProjectCheckinList checkinList = (IProjectCheckinList)ElreviaIDE.GetService(typeof(IProjectCheckinList));
			// The checkin list is reset for the whole group before any association is edited.
			checkinList.SetProjectGroupCheckingList();

			IOTAProjectGroup projectGroup = DelphiUtils.ProjectGroup;
			// The return values of these GetVcsProject calls are discarded, so they matter only
			// for their effect on the group and each of its projects. With no open group the
			// per-project loop is skipped.
			MenuContext.GetVcsProject(projectGroup);

			if (projectGroup != null)
			{
				int count = projectGroup.ProjectCount;
				for (int i = 0; i < count; i++)
					MenuContext.GetVcsProject(projectGroup[i]);
			}

			// Any VcsProject whose project or group is no longer open in the IDE is closed;
			// Close(false) is the non-group form, as in CloseProject.
			ArrayList vcsProjects = VcsProject.GetProjects();
			for (int i = 0; i < vcsProjects.Count; i++)
			{
				VcsProject vcsp = (VcsProject)vcsProjects[i];
				if (MenuContext.GetProjectOrGroup(vcsp) == null)
					vcsp.Close(false);
			}

			// The dialog result is not checked, so the post-processing below runs whether or not
			// the user changed anything.
			AssociationManagerDialog dialog = new AssociationManagerDialog(vcsProject);
			dialog.ShowDialog();
			dialog.Dispose();

			// After associations changed, update project/group files if necessary.
			ArrayList files = new ArrayList();
			// files collects the VcsProjects whose project files will be committed, filesToCheckin
			// the matching server file items, and vcsProjectsCantCommit the projects skipped
			// because their file lives in a different view.
			ItemList filesToCheckin = new ItemList();
			ArrayList vcsProjectsCantCommit = new ArrayList();

			// The project list is read again after the dialog so the loop sees the current set
			// rather than the one taken before editing.
			vcsProjects = VcsProject.GetProjects();
			// view records the view of the first modified project file found; only files from that
			// same view are batched into the single checkin call.
			View view = null;

			for (int i = 0; i < vcsProjects.Count; i++)
			{
				VcsProject vcsp = (VcsProject)vcsProjects[i];
				// Only associated, logged-on projects are examined, and RemoveSccBinding moves
				// each one's .cdp aside before the project file is rewritten.
				if (vcsp.isAssociated() && vcsp.IsLoggedOn())
				{
					RemoveSccBinding(vcsp);

					File projFile = vcsp.getStFile(vcsp.ProjectFilePath);
					if (projFile != null)
					{
						// We always refresh open projects & group, because TeamSourceAware and IProjectCheckinList 
						// get out of sync when new associations are configured, or associations are removed.
						IOTAModule module = MenuContext.GetProjectOrGroup(vcsp);
						if (module != null)
						{
							// Marking the module modified and saving rewrites the project file
							// with its current association; this must happen before the checkin
							// list is reloaded and the status queried, so both see the rewritten
							// file.
							module.MarkModified();
							DelphiUtils.ActionService.SaveFile(vcsp.ProjectFilePath);
							checkinList.LoadCheckinListFromFile(vcsp.ProjectFilePath);

							int status = FileMethods.getStatusIgnoringWS(projFile);
							if (status == StatusModified)
							{
								// Example: projects A and B are modified in view V and C is
								// modified in view W, in that list order. A sets view to V and is
								// queued, B matches and is queued, C does not match and goes to
								// vcsProjectsCantCommit, to be reported after the commit.
								if (view != null && view != projFile.getView())
									vcsProjectsCantCommit.Add(vcsp);
								else
								{
									if (view == null)
										view = projFile.getView();
									files.Add(vcsp);
									filesToCheckin.addItem(projFile);
								}
							}
						}
					}
				}
			}

			// Commit all files in single operation
			if (files.Count > 0 && StarTeamUtils.showQuestionMessage(GlobalResources.GetString("strStarTeamCIUpdatedProjectFiles")))
			{
				// This block runs only when at least one file qualified and the user agreed, so
				// the other-view messages appear only on this path. EndMessageOperation is in
				// finally, so it pairs with the Start call even when the checkin throws.
				try
				{
					// Note: We don't know which "VCS Project" we are performing operation - pick the first one
					StarTeamUtils.StartMessageOperation((VcsProject)files[0]);
					// All gathered items go to the server in one checkinFiles call.
					FileActionUtils.checkinFiles(StarTeamUtils.ParentWindow, filesToCheckin);

					// Show message for projects still pending for CI
					for (int i = 0; i < vcsProjectsCantCommit.Count; i++)
					{
						VcsProject vcsp = (VcsProject)vcsProjectsCantCommit[i];
						StarTeamUtils.showErrorMessage(string.Format(GlobalResources.GetString("strStarTeamCIProjectsOnOtherViews"), vcsp.ProjectFilePath));
					}
				}
				catch (Exception ex)
				{
					StarTeamUtils.showErrorMessage(ex);
				}
				finally
				{
					StarTeamUtils.EndMessageOperation(GlobalResources.GetString("strStarTeamProjectCommit"));
				}
			}
		}

		public static void On_ManagePendingRefactorings(System.Object sender, EventArgs args)
		{
			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;

			// A failed connection check returns before anything else. RefreshFiles then updates
			// file state so the RefactorDialog works from current server data.
			bool validProjectConnection = MenuContext.VerifyValidProjectConnection();

			if (!validProjectConnection)
				return;

			vcsProject.RefreshFiles();

			RefactorDialog dialog = new RefactorDialog(vcsProject);
			dialog.ShowDialog();
			dialog.Dispose();
		}

		public static void On_LaunchStarTeam(System.Object sender, EventArgs args)
		{
			// The launch happens only after VerifyValidProjectConnection succeeds.
			if (!MenuContext.VerifyValidProjectConnection())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;

			StarTeamOperations.launchStarTeam(MenuContext.vcsProject);
		}

		public static void On_PlaceProject(System.Object sender, EventArgs args)
		{
			// If SaveAll returns false the placement stops, so the project file on disk matches
			// the IDE before its .cdp is moved aside.
			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			RemoveSccBinding(vcsProject);

			IOTAProject project = MenuContext.project;
			if (vcsProject.isAssociated())
			{
				StarTeamUtils.showErrorMessage(string.Format(GlobalResources.GetString("strStarTeamProjectAssociated"), project.FileName));
				return;
			}

			// The root working path derived from the project becomes the association's starting
			// folder before the config dialog opens.
			string rootPath = DelphiUtils.FindRootWorkingPath(project);
			vcsProject.Association.RootWorkingPath = rootPath;

			// UsesParent is set only when a parent group exists, is associated, and
			// getRelativePath returns non-null for the parent's root folder path and this
			// project's root path; a null result leaves UsesParent as it was.
			if (VcsProject.ParentProject != null && VcsProject.ParentProject.isAssociated())
			{
				Folder parentRootFolder = VcsProject.ParentProject.getStRootFolder();
				string parentRootPath = parentRootFolder.getPath();
				string relativePath = StarTeamUtils.getRelativePath(parentRootPath, rootPath);
				if (relativePath != null)
					vcsProject.UsesParent = true;
			}

			if (!vcsProject.isAssociated()) // Must have ActiveViewCB() returning true before IOTAProject::Save
			{
				ConfigDialog dialog = new ConfigDialog(vcsProject, true);
				dialog.ShowDialog();
				dialog.Dispose();
			}
			// isAssociated is checked again after the dialog; if the association was not
			// completed, nothing is saved and no files are added.
			if (vcsProject.isAssociated())
			{
				IProjectCheckinList checkinList = (IProjectCheckinList)ElreviaIDE.GetService(typeof(IProjectCheckinList));
				checkinList.SetProjectGroupCheckingList(); // Refresh - assume all files are part of checkin list

				project.MarkModified(); // Will save scc info in cdp with IOTAProject::Save
				DelphiUtils.ActionService.SaveFile(vcsProject.ProjectFilePath); // Save to match unmodified file

				// A project tied to its group also causes the group to be marked modified and its
				// file saved, so both files on disk are rewritten.
				if (vcsProject.UsesParent)
				{
					DelphiUtils.ProjectGroup.MarkModified();
					DelphiUtils.ActionService.SaveFile(VcsProject.ParentProject.ProjectFilePath);
				}

				// Inside one message operation the group file commit is offered first, then the
				// project's files are added; errors are shown and EndMessageOperation always runs.
				StarTeamUtils.StartMessageOperation(vcsProject);
				try
				{
					// Compare to that stored in group file
					if (IsGroupModified() && StarTeamUtils.showQuestionMessage(
						GlobalResources.GetString("strStarTeamGroupFileModified")))
						StarTeamOperations.CommitFiles(VcsProject.ParentProject, new string[] { VcsProject.ParentProject.ProjectFilePath });

					// First collect the unique files since project file may have changed #tcc 3864929
					string[] files = DelphiUtils.getFiles(project, null);
					// The true flag is passed here, while On_Add passes false for single-module
					// adds.
					StarTeamOperations.addFiles(vcsProject, files, true);
				}
				catch (Exception ex)
				{
					StarTeamUtils.showErrorMessage(ex);
				}
				finally
				{
					StarTeamUtils.EndMessageOperation(GlobalResources.GetString("strStarTeamEndOfPlaceProject"));
				}
			}
		}

		public static void On_PlaceGroup(System.Object sender, EventArgs args)
		{
			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			IOTAProjectGroup projectGroup = DelphiUtils.ProjectGroup;
			VcsProject vcsGroup = MenuContext.GetVcsProject(projectGroup);
			// An already associated group is rejected with a message and no other change.
			if (vcsGroup.isAssociated())
			{
				StarTeamUtils.showErrorMessage(GlobalResources.GetString("strStarTeamDisconnectGroupFromStarTeam"));
				return;
			}

			// filesToAdd accumulates items from every placed project plus the group file so they
			// can be added in a single addFiles call at the end.
			ItemList filesToAdd = new ItemList();
			vcsGroup.Association.RootWorkingPath = DelphiUtils.FindRootWorkingPath(projectGroup);

			// Note: May not need to navigate to root path and user can locate folder closser to where projectGroup resides. (Future?)
			ConfigDialog dialog = new ConfigDialog(vcsGroup, true);
			// Only an OK result proceeds; the dialog is disposed after this block either way,
			// since errors inside are caught.
			if (DialogResult.OK == dialog.ShowDialog())
			{
				StarTeamUtils.StartMessageOperation(vcsGroup);
				try
				{
					// The group's .cdp is moved aside inside the operation, and each project's
					// .cdp in the loop below.
					RemoveSccBinding(vcsGroup);
					IProjectCheckinList checkinList = (IProjectCheckinList)ElreviaIDE.GetService(typeof(IProjectCheckinList));
					checkinList.SetProjectGroupCheckingList(); // Refresh - assume all files are part of checkin list

					StarTeamAssociation groupAssoc = vcsGroup.Association;
					int count = projectGroup.ProjectCount;

					string rootSlashedPath = StarTeamUtils.GetRootSlashedPath(vcsGroup.Association.getStRootFolder());

					// This covers both ProjectGroups and ProjectGroup
					for (int i = 0; i < count; i++)
					{
						IOTAProject project = projectGroup[i];
						VcsProject vcsProject = MenuContext.GetVcsProject(project);
						RemoveSccBinding(vcsProject);
						// Projects that are already associated are reported and left unchanged;
						// every other project is mapped to a server folder found from its root
						// working path relative to the dialog's root.
						if (vcsProject.isAssociated())
							StarTeamUtils.showErrorMessage(string.Format(GlobalResources.GetString("strStarTeamProjectAlreadyAssociated"), project.FileName));
						else
						{
							string projRootPath = DelphiUtils.FindRootWorkingPath(project, dialog.getRootWorkingPath());
							Folder stRootFolder = StarTeamUtils.getStFolder(vcsGroup, projRootPath, true, false);
							// A null folder means no server folder could be found for the
							// project's root path; the project is reported with that path and
							// skipped, and the loop continues.
							if (stRootFolder == null)
								StarTeamUtils.showErrorMessage(string.Format(GlobalResources.GetString("strStarTeamProjectCannotPlaced"),
									project.FileName, projRootPath));
							else
							{
								// The project inherits the group's server description, project
								// name and view path, but gets its own folder hierarchy, root
								// slashed path and root folder; UsesParent ties it to the group
								// and the UI updater marks it dirty.
								vcsProject.Association.Init(groupAssoc.ServerDescription, groupAssoc.ProjectName,
									groupAssoc.ViewPath, stRootFolder.getFolderHierarchy(),
									StarTeamUtils.GetRootSlashedPath(stRootFolder), stRootFolder);
								vcsProject.UsesParent = true;
								VcsProject.UIUpdater.MarkProjectAsDirty(vcsProject);
								
								project.MarkModified(); // Will save scc info in cdp with IOTAProject::Save
								DelphiUtils.ActionService.SaveFile(vcsProject.ProjectFilePath);

								// First collect the unique files since project file may have changed #tcc 3864929
								string[] files = DelphiUtils.getFiles(project, null);
								// collectFilesForPlaceProject appends to filesToAdd instead of
								// adding right away.
								StarTeamOperations.collectFilesForPlaceProject(vcsProject, files, filesToAdd);
							}
						}
					}

					// The group file is saved only after all projects are bound, and collected
					// last, so the single addFiles call covers each placed project's files plus
					// the group file.
					DelphiUtils.ActionService.SaveFile(vcsGroup.ProjectFilePath);
					StarTeamOperations.collectFilesForPlaceProject(vcsGroup, new string[] { projectGroup.FileName }, filesToAdd);
					FileActionUtils.addFiles(StarTeamUtils.ParentWindow, filesToAdd);
				}
				catch (Exception ex)
				{
					StarTeamUtils.showErrorMessage(ex);
				}
				finally
				{
					StarTeamUtils.EndMessageOperation(GlobalResources.GetString("strStarTeamPlaceProjectGroup"));
				}
			}

			dialog.Dispose();
		}

		public static void On_DisconnectGroup(System.Object sender, EventArgs args)
		{
			IOTAProjectGroup projectGroup = DelphiUtils.ProjectGroup;
			VcsProject vcsGroup = MenuContext.GetVcsProject(projectGroup);
			try
			{
				// StartMessageOperation sits inside the try here, so EndMessageOperation in
				// finally also runs if Start itself throws.
				StarTeamUtils.StartMessageOperation(vcsGroup);

				DisconnectProjectOrGroup(projectGroup, vcsGroup);
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(GlobalResources.GetString("strStarTeamDisconnectProjectGroup"));
			}
		}

		public static void On_DisconnectProject(System.Object sender, EventArgs args)
		{
			VcsProject vcsProject = MenuContext.vcsProject;
			try
			{
				StarTeamUtils.StartMessageOperation(vcsProject);

				DisconnectProjectOrGroup(MenuContext.project, vcsProject);
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(GlobalResources.GetString("strStarTeamDisconnectProject"));
			}
		}

		/// <summary>
		/// Disconnects one module and reports the result; for a group it then recurses into each
		/// member project, and the recursion stops at projects because they are not
		/// IOTAProjectGroup. A group with more than one project needs the user's confirmation
		/// first, and declining leaves the group disconnected while its projects stay untouched; a
		/// group with exactly one project proceeds without asking.
		/// </summary>
		private static void DisconnectProjectOrGroup(IOTAModule projectOrGroup, VcsProject vcsProject)
		{
			vcsProject.Disconnect();

			if (vcsProject.isAssociated())
				StarTeamUtils.showMessage(string.Format(GlobalResources.GetString("strStarTeamDisconnectedFromStarTeam"), projectOrGroup.FileName));
			else
				StarTeamUtils.showMessage(string.Format(GlobalResources.GetString("strStarTeamalreadyDisconnectedFromStarTeam")), projectOrGroup.FileName);

			if (projectOrGroup is IOTAProjectGroup) // Also disconnect all projects in group
			{
				IOTAProjectGroup group = (IOTAProjectGroup)projectOrGroup;
				int count = group.ProjectCount;
				if (count > 1 && !StarTeamUtils.showQuestionMessage(GlobalResources.GetString("strStarTeamDisconnectAllProjects")))
					return;

				for (int i = 0; i < count; i++)
				{
					IOTAProject project = group[i];
					VcsProject vcsp = MenuContext.GetVcsProject(project);
					DisconnectProjectOrGroup(project, vcsp);
				}
			}
		}

		///
		/// Pull and Load Operations
		///

		private static void LoadProjectFile(VcsProject vcsProject, bool newProjGroup)
		{
			// Opens the file as a new project when no module is open for it, passing newProjGroup,
			// or reloads the open module from disk so freshly pulled content is shown. Errors are
			// shown rather than thrown, so callers carry on.
			try
			{
				IOTAActionService actionService = DelphiUtils.ActionService;
				if (MenuContext.GetProjectOrGroup(vcsProject) == null)
					actionService.OpenProject(vcsProject.ProjectFilePath, newProjGroup);
				else
					actionService.ReloadFile(vcsProject.ProjectFilePath);
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
		}

		private static void LoadGroupFile(VcsProject vcsProject)
		{
			// Group files are always opened with newProjGroup true.
			LoadProjectFile(vcsProject, true);
		}

		public static void On_Pull(System.Object sender, EventArgs args)
		{
			// All modules are saved and then closed, so the pulled files can replace what is on
			// disk and be reopened by LoadProjectFile.
			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			DelphiUtils.ModuleServices.CloseAll();

			// defaultAssoc is handed to the dialog; afterwards its ServerDescription is recorded
			// for the pull and the object itself becomes the chosen file's association.
			StarTeamAssociation defaultAssoc = new StarTeamAssociation();
			PullProjectDialog dialog = new PullProjectDialog(defaultAssoc);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// isProjectFile starts true so the closing message names a project pull even if an
				// exception occurs before the file type is known.
				bool isProjectFile = true;
				try
				{
					string location = dialog.RootProjectFile;

					// Support ability to pull any new projects
					string folder = System.IO.Path.GetDirectoryName(location);
					// Example: for C:\Work\App\App.dproj the folder C:\Work\App is created when
					// absent, giving pulled files a destination.
					if (!System.IO.Directory.Exists(folder))
						System.IO.Directory.CreateDirectory(folder);

					// The VcsProject is looked up by path, then its .cdp is moved aside and its
					// association replaced by the dialog's, in that order, before the operation
					// starts.
					VcsProject vcsProject = MenuContext.GetVcsProject(location);
					VcsProject.SetPullServerDesc(defaultAssoc.ServerDescription);
					RemoveSccBinding(vcsProject); // Compared to project file thats on disk
					vcsProject.Association = defaultAssoc;

					StarTeamUtils.StartMessageOperation(vcsProject);

					// A project file is pulled with resetFolder true and opened in a new group;
					// otherwise the file is treated as a group and goes through PullGroup with
					// isUpdate false, so no confirmation is asked before the group file is
					// fetched.
					isProjectFile = DelphiUtils.IsProjectFile(location);
					if (isProjectFile)
					{
						IOTAProjectGroup group = DelphiUtils.ProjectGroup; // Pull group file first if it exists
						PullProject(vcsProject, true);
						LoadProjectFile(vcsProject, true);
					}
					else
					{
						PullGroup(vcsProject, false);
						LoadGroupFile(vcsProject);
					}

					// When the server description map changed during the pull, the project is
					// passed to the UI updater to be marked dirty.
					if (IPServerDescMap.IsDirtyAfterPull())
						VcsProject.UIUpdater.MarkProjectAsDirty(vcsProject);
				}
				catch (Exception ex)
				{
					StarTeamUtils.showErrorMessage(ex);
				}
				finally
				{
					StarTeamUtils.EndMessageOperation(isProjectFile ? GlobalResources.GetString("strStarTeamPullProject") : GlobalResources.GetString("strStarTeamPullGroup"));
				}
			}

			dialog.Dispose();
		}

		///
		/// This pull group will not open or load project file.
		private static void PullGroup(VcsProject vcsGroup, bool isUpdate)
		{
			// UpdateGroupFile works on VcsProject.ParentProject, and a false result ends the group
			// pull. A true result, which includes the user declining, goes on: vcsGroup is
			// refetched from its association and every listed project other than the group itself
			// is pulled with PullProject(false). Unassociated projects get a message and are
			// skipped.
			if (!UpdateGroupFile(isUpdate))
				return;

			vcsGroup.RefetchFromAssociation();
			string[] files = DelphiUtils.getFiles(vcsGroup, true);
			foreach (string file in files)
			{
				VcsProject vcsProject = MenuContext.GetVcsProject(file);
				if (vcsProject != vcsGroup)// Skip projectGroup included with this array.
				{
					if (!vcsProject.isAssociated())
					{
						StarTeamUtils.showMessage(string.Format(GlobalResources.GetString("strStarTeamProjectBeenPlaced"), vcsProject.ProjectFilePath));
						continue;
					}

					RemoveSccBinding(vcsProject);

					// in case one wants to move the group to another folder, we need to use the root-working-path
					// to re-map the association
					string rootWorkingPath = vcsProject.Association.RootWorkingPath;
					// The folder lookup serves only as a check that the root working path still
					// maps to a server folder after the group may have moved; rootFolder is not
					// passed on, and a null result reports the file and skips it.
					Folder rootFolder = StarTeamUtils.getStFolder(vcsProject, rootWorkingPath, false, true);
					if (rootFolder == null)
					{
						StarTeamUtils.showErrorMessage(string.Format(GlobalResources.GetString("strStarTeamStarTeamFolderNotLocated"), file));
						continue;
					}
					PullProject(vcsProject, false);
				}
			}
		}

		///
		/// This pull operation will not open or load project file.
		private static void PullProject(VcsProject vcsProject, bool resetFolder)
		{
			VcsProject parentProject = vcsProject;
			// The project file is fetched before the other files are listed; with resetFolder the
			// VcsProject then refetches from its association.
			StarTeamOperations.UpdateFiles(parentProject, new string[] { vcsProject.ProjectFilePath });

			if (resetFolder)
				vcsProject.RefetchFromAssociation();

			// If the project file still does not exist after the fetch, the pull ends without
			// fetching anything else.
			if (!System.IO.File.Exists(vcsProject.ProjectFilePath))
				return;

			// Only a project not tied to a parent group reloads the non-relative path map stored
			// in its own project file before the rest of its files are listed and fetched.
			if (!vcsProject.UsesParent)
			{
				// Reset non-relative paths; pickup paths file
				string nonRelativeMaps = NonRelativeFilesStorage.GetInstance().LoadFromFile(vcsProject.ProjectFilePath);
				vcsProject.SetNonRelativeMapFromString(nonRelativeMaps);
			}

			string[] files = DelphiUtils.getFilesWOProjectFile(vcsProject, true);
			StarTeamOperations.UpdateFiles(vcsProject, files);
		}

		///
		/// "Team" Menu Operations
		///

		public static void On_Add(System.Object sender, EventArgs args)
		{
			// Guards run in order: the module must not already be in the view, must not be
			// excluded for the project (that call shows its own error), and SaveAll must succeed;
			// only then are the paired files gathered, with false where the in-view commands pass
			// true.
			if (!MenuContext.VerifyNotInView())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;
			string moduleName = MenuContext.moduleName;

			if (DelphiUtils.isFileExcludedAndDisplayErrorMsg(project, moduleName))
				return;

			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			string[] files = DelphiUtils.getPairedFiles(project, vcsProject, moduleName, false);

			StarTeamOperations.addFiles(vcsProject, files, false);
		}

		public static void On_Remove(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyInView())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;
			string moduleName = MenuContext.moduleName;

			// Unlike check-in and check-out, removal gathers and sends the paired files without
			// saving open modules first.
			string[] files = DelphiUtils.getPairedFiles(project, vcsProject, moduleName, true);
			StarTeamOperations.removeFiles(vcsProject, files);
		}

		public static void On_CheckIn(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyInView())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;
			string moduleName = MenuContext.moduleName;

			// Save the file first
			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			// Paired files for the selected module are gathered after saving, so checkinFiles
			// works on the saved content.
			string[] files = DelphiUtils.getPairedFiles(project, vcsProject, moduleName, true);
			StarTeamOperations.checkinFiles(vcsProject, files);
		}

		public static void On_CheckOut(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyInView())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;
			string moduleName = MenuContext.moduleName;

			// Save the file first
			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			string[] files = DelphiUtils.getPairedFiles(project, vcsProject, moduleName, true);
			StarTeamOperations.checkoutFiles(vcsProject, files);
		}

		public static void On_LockUnlock(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyInView())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;
			string moduleName = MenuContext.moduleName;

			// Lock and unlock, like revert below, act on the paired files without saving open
			// modules first.
			string[] files = DelphiUtils.getPairedFiles(project, vcsProject, moduleName, true);
			StarTeamOperations.lockUnlockFiles(vcsProject, files);
		}

		public static void On_Revert(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyInView())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;
			string moduleName = MenuContext.moduleName;

			string[] files = DelphiUtils.getPairedFiles(project, vcsProject, moduleName, true);
			StarTeamOperations.revertFiles(vcsProject, files);
		}

		public static void On_Diff(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyInView())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			string moduleName = MenuContext.moduleName;

			// Save the file first
			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			// Diff works from the module name alone rather than a list of paired files, after
			// saving so the comparison uses current local content.
			StarTeamOperations.diff(vcsProject, moduleName);
		}

		public static void On_Find(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyInView())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			string moduleName = MenuContext.moduleName;
			// The server file item matching the module is located and passed to the items pane
			// search.
			File stFile = vcsProject.getStFile(moduleName);

			ItemsPaneWindow.Find(vcsProject, stFile);
		}

		public static void On_Test(System.Object sender, EventArgs args)
		{
			VcsProject vcsProject = MenuContext.vcsProject;
			vcsProject.EventClosure.ResetOnNextReference();
		}

		public static void On_UpdateProject(System.Object sender, EventArgs args)
		{
			// Not checking vcsProject.isAssociatedAndLoggedOn() because reference could be stale.
			// Instead simply attempt to reconnect; show error message on failure.
			if (!MenuContext.VerifyValidProjectConnection())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;

			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			try
			{
				// StartMessageOperation runs inside the try, so the early return when
				// UpdateGroupFile returns false still reaches EndMessageOperation in finally. Only
				// a project tied to a parent group updates the group file first; folders and then
				// files are refreshed before PullProject fetches content without refetching the
				// association.
				StarTeamUtils.StartMessageOperation(vcsProject);

				// First update project file - update corresponding group file too
				if (vcsProject.UsesParent && !UpdateGroupFile(true))
					return;

				vcsProject.RefreshFolders();
				vcsProject.RefreshFiles();

				// Finally update project files.
				PullProject(vcsProject, false);
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(GlobalResources.GetString("strStarTeamProjectUpdate"));
			}
		}

		private static bool UpdateGroupFile(bool isUpdate)
		{
			// Brings the parent group file up to date and returns whether the caller should
			// continue. It returns false when the group file has no server item, when it is still
			// absent after the fetch, or when its stored association is empty; it returns true
			// when the status needs no fetch, when the user declines, or when UpdateFiles returns
			// false. After a successful fetch the association and non-relative map are re-read
			// from the new file.
			VcsProject groupVcsProject = VcsProject.ParentProject;
			IOTAProjectGroup projectGroup = DelphiUtils.ModuleServices.MainProjectGroup;

			File groupFile = StarTeamUtils.getStFile(groupVcsProject, groupVcsProject.ProjectFilePath, true);
			if (groupFile == null)
				return false;

			int groupFileStatus = FileMethods.getStatusIgnoringWS(groupFile);
			string message = null;
			if (groupFileStatus == StatusMerge
				|| groupFileStatus == StatusOutOfDate
				|| groupFileStatus == StatusMissing
				|| groupFileStatus == StatusUnknown)
			{
				// Only an update asks first; a pull (isUpdate false) fetches the group file
				// without a question.
				if (isUpdate)
				{
					// Example: an OutOfDate status builds the question with the out-of-date text,
					// the name of the user who last modified the server file and its modified
					// time; only StatusMerge selects the needs-merging text instead.
					message = String.Format(GlobalResources.GetString("strStarTeamGroupFileModified"),
						(groupFileStatus == StatusMerge) ? GlobalResources.GetString("strStarTeamNeedsMerging") : GlobalResources.GetString("strStarTeamOutOfDate"),
						groupFile.getServer().getUser(groupFile.getModifiedBy()).getName(),
						groupFile.getModifiedTime().ToString());

					if (!StarTeamUtils.showQuestionMessage(message))
						return true;
				}

				if (!StarTeamOperations.UpdateFiles(groupVcsProject, new string[]{ groupVcsProject.ProjectFilePath }))
					return true;

				if (!System.IO.File.Exists(groupVcsProject.ProjectFilePath))
					return false;

				string association = StarTeamAssociationStorage.GetInstance().LoadFromFile(groupVcsProject.ProjectFilePath);
				if (StarTeamUtils.isEmpty(association))
				{
					StarTeamUtils.showErrorMessage(GlobalResources.GetString("strStarTeamGroupMissingParameters"));
					return false;
				}

				// The association is applied before the non-relative map, both read from the
				// freshly fetched group file.
				groupVcsProject.SetAssociationFromString(association);

				string nonRelativeMaps = NonRelativeFilesStorage.GetInstance().LoadFromFile(groupVcsProject.ProjectFilePath);
				groupVcsProject.SetNonRelativeMapFromString(nonRelativeMaps);
			}
			return true;
		}

		public static void On_CommitProject(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyValidProjectConnection())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;

			// getStatus is used here, without the whitespace-ignoring variant used for the group
			// file; a project file that needs merging or is out of date blocks the commit until
			// updated. A null server file skips this check.
			File projFile = vcsProject.getStFile(vcsProject.ProjectFilePath);
			if (projFile != null)
			{
				int projFileStatus = FileMethods.getStatus(projFile);
				if (projFileStatus == StatusMerge
					|| projFileStatus == StatusOutOfDate)
				{
					StarTeamUtils.showMessage(GlobalResources.GetString("strStarTeamProjectUpdateNeeded"));
					return;
				}
			}

			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			try
			{
				StarTeamUtils.StartMessageOperation(vcsProject);
				// Folders and files are refreshed so CommitFiles sees current server state; the
				// project's files are committed first, then the group file if it is modified and
				// the user confirms.
				vcsProject.RefreshFolders();
				vcsProject.RefreshFiles();

				// Determine relevant files that may be checked in.
				// Determine all paired files for project including main project group.
				string[] pairedFiles = null;
				pairedFiles = DelphiUtils.getFiles(project, null);
				StarTeamOperations.CommitFiles(vcsProject, pairedFiles);

				// Checkin parent project file too after project
				// file is committed #tcc 3576125
				if (IsGroupModified() && StarTeamUtils.showQuestionMessage(GlobalResources.GetString("strStarTeamGroupFileModified")))
				{
					// Compare to that stored in group file
					StarTeamOperations.CommitFiles(VcsProject.ParentProject, new string[] { VcsProject.ParentProject.ProjectFilePath });
				}
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(GlobalResources.GetString("strStarTeamProjectCommit"));
			}
		}

		public static void On_UpdateGroup(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyValidProjectConnection())
				return;

			IOTAProjectGroup projectGroup = DelphiUtils.ProjectGroup;
			VcsProject vcsGroup = MenuContext.GetVcsProject(projectGroup);

			if (!DelphiUtils.ModuleServices.SaveAll())
				return;

			try
			{
				StarTeamUtils.StartMessageOperation(vcsGroup);

				// Folders and files for the whole group are refreshed before PullGroup runs with
				// isUpdate true, so the user is asked before an out-of-date group file is fetched.
				VcsProject.RefreshFoldersForGroup();
				VcsProject.RefreshFilesForGroup();

				PullGroup(vcsGroup, true);
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
			finally
			{
				StarTeamUtils.EndMessageOperation(GlobalResources.GetString("strStarTeamProjectGroupUpdate"));
			}
		}

		public static void On_ManageNonRelativePaths(System.Object sender, EventArgs args)
		{
			VcsProject vcsProject = MenuContext.vcsProject;
			IOTAProject project = MenuContext.project;

			StarTeamOperations.ManageNonRelativePaths(vcsProject);
		}

		public static void On_PersonalOptions(System.Object sender, EventArgs args)
		{
			StarTeamOperations.PersonalOptions();
		}

		public static void On_ItemsPane(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyValidProjectConnection())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;
			// The items pane opens at the project's root working folder.
			ItemsPaneWindow.Show(vcsProject, vcsProject.getRootWorkingFolder());
		}

		public static void On_ActiveProcessItem(System.Object sender, EventArgs args)
		{
			if (!MenuContext.VerifyValidProjectConnection())
				return;

			VcsProject vcsProject = MenuContext.vcsProject;

			// The process item is looked up in the view of the project's root folder; if none is
			// set, an error is shown in place of the item editor.
			com.quavavio.starteam.View view = vcsProject.getStRootFolder().getView();
			com.quavavio.starteam.Item processItem = FileMethods.getProcessItem(view);
			if (processItem == null)
			{
				StarTeamUtils.showErrorMessage(GlobalResources.GetString("strStarTeamNoActiveProcessItem"));
				return;
			}

			VcsProject.UIUpdater.DisplayItemEditor(processItem);
		}

		///
		/// Project/Project Group Operations
		///

		private static void CloseProject(IOTAModule projectOrGroup, VcsProject vcsProject)
		{
			// Both handlers are unsubscribed before closing, so this module raises no further
			// close or rename callbacks into a closed VcsProject. For a group, RemoveModule gets
			// null and Close gets true; for a project, RemoveModule gets the VcsProject itself and
			// Close gets false.
			projectOrGroup.Closed -= On_CloseProjectOrGroup;
			projectOrGroup.Renamed -= On_RenameProjectOrGroup;

			bool isProjectGroup = projectOrGroup is IOTAProjectGroup;
			MenuContext.RemoveModule(isProjectGroup ? null : vcsProject);
			vcsProject.Close(isProjectGroup);
		}

		/// Project or group module close event
		public static void On_CloseProjectOrGroup(System.Object sender, EventArgs e)
		{
			// sender must be the IOTAModule that raised the event; the cast throws
			// InvalidCastException otherwise.
			IOTAModule projectOrGroup = (IOTAModule)sender;
			VcsProject vcsProject = MenuContext.GetVcsProject(projectOrGroup);

			CloseProject(projectOrGroup, vcsProject);
		}

		public static void On_RenameProjectOrGroup(System.Object sender, EventArgs e)
		{
			IOTAModule projectOrGroup = (IOTAModule)sender;

			// The VcsProject is fetched with GetOldVcsProject rather than GetVcsProject, then
			// renamed to the module's current FileName.
			VcsProject vcsProject = MenuContext.GetOldVcsProject(projectOrGroup);
			vcsProject.Rename(projectOrGroup.FileName);
		}

		/// Determine if group file has been updated but not committed.
		public static bool IsGroupModified()
		{
			// Using IProjectCheckinList::IsFilesInCheckinList isn't good enough either when multiple projects are part of group
			// and a new one is added which results in modifying the group file.  ...getStatus returns NewerOnServer which is fine
			// since we could only update this group, not checkin.  #tcc 3630414
			if (DelphiUtils.ProjectGroup != null)
			{
				// Returns true only when a group is open, its parent VcsProject is associated and
				// the group file's server status, ignoring whitespace, is Merge or Modified;
				// OutOfDate, a missing server item and every other status give false.
				VcsProject vcsGroup = VcsProject.ParentProject;
				if (!vcsGroup.isAssociated())
					return false;

				IProjectCheckinList checkinList = (IProjectCheckinList)ElreviaIDE.GetService(typeof(IProjectCheckinList));
				// Each call reloads the checkin list from the group file as a side effect, and a
				// null result resets the list for the whole group before the status is read.
				string checkinListStr = checkinList.LoadCheckinListFromFile(vcsGroup.ProjectFilePath);
				if (checkinListStr == null)
				{
					// Group file not yet part of project checkin list - so refresh to include all project files #tcc 3630333
					checkinList.SetProjectGroupCheckingList();
				}


				File groupFile = vcsGroup.getStFile(vcsGroup.ProjectFilePath);
				if (groupFile != null)
				{
					int groupFileStatus = FileMethods.getStatusIgnoringWS(groupFile);
					return groupFileStatus == StatusMerge || groupFileStatus == StatusModified;
				}
			}
			return false;
		}

		// Important: Call on reconnect - when group is pulled in so scc property names are removed.
		// Clear cached checkin list to avoid /all/ files being checked for committing
		// #tcc 3636839
		private static void RemoveSccBinding(VcsProject vcsProject)
		{
			// Example: for C:\Work\App\App.dproj the .cdp path is C:\Work\App\App.cdp, which is
			// renamed to App.cdp.saved. An older .saved file is deleted first because File.Move
			// throws when the destination exists. With no .cdp nothing happens, so repeated calls
			// simply find nothing to move.
			string cdpPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(vcsProject.ProjectFilePath),
				System.IO.Path.GetFileNameWithoutExtension(vcsProject.ProjectFilePath) + ".cdp");

			if (System.IO.File.Exists(cdpPath))
			{
				string destName = cdpPath + ".saved";
				if (System.IO.File.Exists(destName))
				{
					System.IO.File.Delete(destName);
				}
				System.IO.File.Move(cdpPath, destName);
			}
		}
	}
}
