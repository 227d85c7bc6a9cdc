/*
 * Builds the StarTeam menus of the IDE and decides which of their items are enabled.
 * ProjectManagerContextMenu registers with the project manager's menu services and builds a
 * StarTeam submenu for a right-clicked file, project or group. TeamMenuItem chains items into the
 * main StarTeam menu, and the first item's Updated event refreshes the enabled state of all of
 * them. Both classes first write the current project and module into MenuContext's static fields
 * and call SetupContext. The Enable checks that follow read that shared state, so the values must
 * be set first.
 */
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.Utils;
using System;

namespace Elrevia.Studio.StarTeam
{
    public class ProjectManagerContextMenu : IOTAProjectMenuCreatorNotifier
    {
        /// <summary>
        /// Registration handle returned by AddMenuCreatorNotifier, and the only value Destroyed
        /// uses to unregister, so Initialize must run before Destroyed.
        /// </summary>
        private int m_index;
        /// <summary>
        /// Per-menu enable rules: each item first calls one EnableFor method on this object and
        /// then reads IsEnabled, so the two calls must stay paired and in that order.
        /// </summary>
        private MenuContext m_menuContext;

        public ProjectManagerContextMenu()
        {
            m_menuContext = new MenuContext();
        }

        public void Initialize()
        {
            IOTAProjectManagerMenuServices menuServices =
                (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(
                typeof(IOTAProjectManagerMenuServices));
            m_index = menuServices.AddMenuCreatorNotifier((IOTAProjectMenuCreatorNotifier)this);
        }

        public bool CanHandle(string ident)
        {
            // The project manager builds a StarTeam submenu only for idents that pass this test,
            // here file and project containers.
            return ident.Equals(OTAContainerTypes.sFileContainer) ||
                ident.Equals(OTAContainerTypes.sProjectContainer);
        }

        public void Destroyed()
        {
            IOTAProjectManagerMenuServices menuServices =
                (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(
                typeof(IOTAProjectManagerMenuServices));
            menuServices.RemoveMenuCreatorNotifier(m_index);
        }

        public IOTAMenuItem AddMenu(string ident)
        {
            IOTAProjectManager projMgr = (IOTAProjectManager)ElreviaIDE.GetService(typeof(IOTAProjectManager));
            // Writes the static context shared with TeamMenuItem.On_Update, so a right-click also
            // changes what the main menu sees. For a project container moduleName is not assigned
            // and keeps its earlier value.
            MenuContext.project = projMgr.CurrentSelectionProject;
            if (ident.Equals(OTAContainerTypes.sFileContainer))
            {
                string moduleName = projMgr.CurrentSelectionIdent;
                // The selection ident may be relative to the project. For a project file
                // C:\Proj\App.dproj the directory passed on is C:\Proj, joined with the relative
                // ident.
                if (!System.IO.Path.IsPathRooted(moduleName))
                { //Only relative paths pertain to the item here
                    //Construct full file path based on project
                    string projectDir = System.IO.Path.GetDirectoryName(MenuContext.project.FileName);
                    moduleName = StarTeamUtils.CombinePathAndRelativePath(projectDir, moduleName);
                }
                MenuContext.moduleName = moduleName;
            }
            // Runs only after project and moduleName are assigned, so the context is set up from
            // this selection before any item below asks IsEnabled.
            MenuContext.SetupContext();

            IOTAProjectManagerMenuServices menuServices =
                (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(
                typeof(IOTAProjectManagerMenuServices));
            IOTAMenuItem mi;
            // Parent item that every Create*Menu method hangs its entries on. It is returned even
            // when the ident matches no branch and it stays empty.
            mi = menuServices.CreateMenuItem("StarTeamP", "StarTeam");
            if (ident.Equals(OTAContainerTypes.sFileContainer))
                CreateFileMenu(mi);
            else if (ident.Equals(OTAContainerTypes.sProjectContainer))
                CreateProjectMenu(mi);
            else if (ident.Equals(DelphiUtils.ProjectGroup.FileName))
                CreateGroupMenu(mi);

            return mi;
        }

        private void CreateGroupMenu(IOTAMenuItem parentMenuItem)
        {
            IOTAProjectManagerMenuServices menuServices =
                (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(
                typeof(IOTAProjectManagerMenuServices));

            IOTAMenuItem mi;

            mi = menuServices.AddMenuItem(parentMenuItem, "UpdateCxtMenu",
                GlobalResources.GetString("strStarTeamUpdate"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_UpdateGroup);

            // Group-level update depends only on whether the project group is associated.
            m_menuContext.EnableForAssociatedGroup();
            mi.Enabled = m_menuContext.IsEnabled();
        }

        private void CreateProjectMenu(IOTAMenuItem parentMenuItem)
        {

            IOTAProjectManagerMenuServices menuServices =
                (IOTAProjectManagerMenuServices)
                ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices)
                );
            m_menuContext.EnableForAssociated();
            bool associated = m_menuContext.IsEnabled();
            // ResetOnNextReference is called only for an associated project, where vcsProject is
            // used below.
            if (associated)
                MenuContext.vcsProject.EventClosure.ResetOnNextReference();

            IOTAMenuItem mi;
            mi = menuServices.AddMenuItem(parentMenuItem, "AssociationMgrCxtMenu",
                    GlobalResources.GetString("strStarTeamManageAssociation"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_ManageAssociations);
            // Managing associations is offered whether or not the project is associated.
            mi.Enabled = true;

            mi = menuServices.AddMenuItem(parentMenuItem, "ManagePendingRefactoringsCxtMenu",
                    GlobalResources.GetString("strStarTeamPendingRenameDelete"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_ManagePendingRefactorings);
            // Stays false for an unassociated project. Otherwise it counts pending renames and
            // deletes: from the UI updater's recorded file events when not logged on, or from the
            // live event closure when logged on.
            bool pendingRefactorings = false;
            if (associated)
            {
                if (!MenuContext.isLoggedOn)
                {
                    pendingRefactorings = VcsProject.UIUpdater.GetFileEvents(MenuContext.vcsProject).Length > 0;
                }
                else
                {
                    pendingRefactorings = MenuContext.vcsProject.EventClosure.GetPendingRefactorOperations().Length > 0;
                }
            }
            mi.Enabled = pendingRefactorings;

            mi = menuServices.AddMenuItem(parentMenuItem, "PlaceCxtMenu",
                    GlobalResources.GetString("strStarTeamPlaceProject"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_PlaceProject);
            // Reconfigures the shared m_menuContext, so the associated flag read earlier is kept
            // in a local for the later items.
            m_menuContext.EnableForNotAssociated();
            mi.Enabled = m_menuContext.IsEnabled();

            mi = menuServices.AddMenuItem(parentMenuItem, "UpdateCxtMenu",
                GlobalResources.GetString("strStarTeamUpdateProject"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_UpdateProject);
            // Update, commit and the items pane reuse the one association result rather than
            // calling IsEnabled again, because m_menuContext now holds the not-associated rule.
            mi.Enabled = associated;

            mi = menuServices.AddMenuItem(parentMenuItem, "CommitCxtMenu",
                GlobalResources.GetString("strStarTeamCommitProject"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_CommitProject);
            mi.Enabled = associated;

            mi = menuServices.AddMenuItem(parentMenuItem, "ItemsPaneCxtMenu", GlobalResources.GetString("strStarTeamViewClient"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_ItemsPane);
            mi.Enabled = associated;
        }

        private void CreateFileMenu(IOTAMenuItem parentMenuItem)
        {
            IOTAProjectManagerMenuServices menuServices =
                (IOTAProjectManagerMenuServices)ElreviaIDE.GetService(
                typeof(IOTAProjectManagerMenuServices));

            m_menuContext.EnableForAssociated();
            bool associated = m_menuContext.IsEnabled();
            if (associated)
                MenuContext.vcsProject.EventClosure.ResetOnNextReference();

            IOTAMenuItem mi;

            mi = menuServices.AddMenuItem(parentMenuItem, "AddCxtMenu", GlobalResources.GetString("strStarTeamAdd"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_Add);
            // Add applies only to a file not yet in the view. Every later item switches back to
            // the in-view rule before reading IsEnabled.
            m_menuContext.EnableForNotInView();
            mi.Enabled = m_menuContext.IsEnabled();

            mi = menuServices.AddMenuItem(parentMenuItem, "CheckInCxtMenu", GlobalResources.GetString("strStarTeamCheckIn"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_CheckIn);
            m_menuContext.EnableForInView();
            mi.Enabled = m_menuContext.IsEnabled();

            mi = menuServices.AddMenuItem(parentMenuItem, "CheckOutCxtMenu", GlobalResources.GetString("strStarTeamCheckOut"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_CheckOut);
            m_menuContext.EnableForInView();
            mi.Enabled = m_menuContext.IsEnabled();

            mi = menuServices.AddMenuItem(parentMenuItem, "RevertCxtMenu", GlobalResources.GetString("strStarTeamRevert"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_Revert);
            m_menuContext.EnableForInView();
            mi.Enabled = m_menuContext.IsEnabled();

            mi = menuServices.AddMenuItem(parentMenuItem, "LockUnlock", GlobalResources.GetString("strStarTeamLockUnlock"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_LockUnlock);
            m_menuContext.EnableForInView();
            mi.Enabled = m_menuContext.IsEnabled();

            mi = menuServices.AddMenuItem(parentMenuItem, "DifferenceCxtMenu", GlobalResources.GetString("strStarTeamDifference"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_Diff);
            m_menuContext.EnableForInView();
            mi.Enabled = m_menuContext.IsEnabled();

            mi = menuServices.AddMenuItem(parentMenuItem, "FindCxtMenu", GlobalResources.GetString("strStarTeamFind"));
            mi.Executed += new EventHandler(Elrevia.Studio.StarTeam.Initialize.On_Find);
            m_menuContext.EnableForInView();
            mi.Enabled = m_menuContext.IsEnabled();
        }
    } //public class ProjectManagerContextMenu : Elrevia.Studio.ToolsAPI.IOTAProjectMenuCreatorNotifier

    /// <summary>
    /// One entry of the main StarTeam menu. Instances are built in order, and static state links
    /// each to the one before it.
    /// </summary>
    public class TeamMenuItem
    {
        public TeamMenuItem(string name, string text, System.Drawing.Bitmap bitmap)
        {
            m_menuContext = new MenuContext();

            var mainMenu = (IOTAMainMenuService)ElreviaIDE.GetService(typeof(IOTAMainMenuService));

            // The first item is placed as a child of "StarTeamMenu" and each later one directly
            // after the previous item's name. For a, b, c the order is a, b, c under StarTeamMenu.
            m_menuItem = mainMenu.AddMenuItem(
                prevMenuLabel == null ? "StarTeamMenu" : prevMenuLabel,
                prevMenuLabel == null ?
                OTAMenuItemLocation.otamlChild : OTAMenuItemLocation.otamlAfter,
                name, text, bitmap.GetHbitmap());

            bool separator = text.Equals("-");
            // Only the first item gets the Updated handler, and On_Update then refreshes every
            // listed item, so each item doesn't need its own hook.
            if (prevMenuLabel == null)
            {
                m_menuItem.Updated += new EventHandler(On_Update);
            }

            // Set for separators too, so an item added after a separator is placed after it.
            prevMenuLabel = name;

            // Separators ("-") are kept out of the list, so On_Update never changes their enabled
            // state.
            if (!separator)
                teamMenuItems.Add(this);
        }

        public static void On_Update(object sender, EventArgs args)
        {
            // Refreshes the shared static context from the active project and editor module. With
            // no open module, moduleName keeps its previous value.
            MenuContext.project = DelphiUtils.CurrentProject;

            IOTAModule module = DelphiUtils.CurrentModule;
            if (module != null)
                MenuContext.moduleName = module.FileName;
            MenuContext.SetupContext();

            // Checks vcsProject for null before use, since an unassociated or absent project may
            // leave it unset.
            if ((MenuContext.vcsProject != null) && MenuContext.associated)
                MenuContext.vcsProject.EventClosure.ResetOnNextReference();

            for (int i = 0; i < teamMenuItems.Count; ++i)
            {
                TeamMenuItem teamMenuItem = (TeamMenuItem)teamMenuItems[i];
                bool enable = false;
                // Compared by reference to the static slots, so an item gets the custom rule only
                // if it was stored in that slot.
                if (teamMenuItem == m_refactorMenuItem)
                {
                    //Custom behavior for refactorings
                    if ((MenuContext.vcsProject != null) && MenuContext.associated)
                    {
                        // Not logged on, pending operations come from the UI updater's recorded
                        // file events, and logged on from the event closure, the same rule as the
                        // project context menu.
                        if (!MenuContext.isLoggedOn)
                        {
                            enable = VcsProject.UIUpdater.GetFileEvents(MenuContext.vcsProject).Length > 0;
                        }
                        else
                        {
                            enable = MenuContext.vcsProject.EventClosure.GetPendingRefactorOperations().Length > 0;
                        }
                    }
                }
                else if (teamMenuItem == m_activeProcessItem)
                {
                    //Custom behavior for Active Change Process
                    if ((MenuContext.vcsProject != null) && MenuContext.associated)
                    {
                        VcsProject project = MenuContext.vcsProject;
                        if (MenuContext.isLoggedOn)
                        {
                            // Logged on, the item is enabled only when the root folder's view has
                            // a process item.
                            enable = (FileMethods.getProcessItem(project.getStRootFolder().getView()) != null);
                        }
                        else
                        {
                            enable = true; //Anything is better than nothing
                        }
                    }
                }
                else
                {
                    // Other items use the rule stored in their own m_menuContext, evaluated
                    // against the shared static context set up above.
                    enable = teamMenuItem.m_menuContext.IsEnabled();
                }

                teamMenuItem.m_menuItem.Enabled = enable;
            }

        }

        /// <summary>
        /// Public slots that callers fill to give an item the custom refactoring or process rule in
        /// On_Update. If a slot is left null it matches no item, which then falls back to its own
        /// m_menuContext.
        /// </summary>
        public static TeamMenuItem m_refactorMenuItem;
        public static TeamMenuItem m_activeProcessItem;

        public MenuContext m_menuContext;
        public IOTAMenuItem m_menuItem;
        /// <summary>
        /// Name of the last item added, used as the placement anchor for the next. Null means no
        /// item exists yet, which also marks the item that gets the Updated handler.
        /// </summary>
        private static string prevMenuLabel = null;
        /// <summary>
        /// Every non-separator item in creation order, walked by On_Update.
        /// </summary>
        private static ArrayList teamMenuItems = new ArrayList();
    } //public class TeamMenuItem
} //namespace Elrevia.Studio.StarTeam
