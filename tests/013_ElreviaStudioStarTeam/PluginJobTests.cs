using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.UI.Controls;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.Studio.StarTeam;
using Elrevia.Studio.ToolsAPI;
using IdeHost;
using Tests.VtsServer;
using Xunit;
using File = com.quavavio.starteam.File;
using Folder = com.quavavio.starteam.Folder;

namespace Tests.StudioStarTeam
{
    /// <summary>
    /// The plug-in's jobs in the host stand-in, entered behind IDERegister's licence check: the
    /// host's services, then what IDERegister does after the check, then a project of the host
    /// associated with a folder of the server replacement.
    /// </summary>
    public class PluginJobTests : IClassFixture<VtsServerFixture>
    {
        private static bool registered;
        private static DelphiUIUpdater updater;
        private readonly string desc;
        private readonly Server admin;

        public PluginJobTests(VtsServerFixture server)
        {
            desc = "studio-" + server.Port;
            if (!registered)
            {
                java.lang.System.getProperties().setProperty("user.home", NewDir());
                Host.Start();
                // IDERegister after ValidateFeature("Starteam"), which the host refuses:
                Global.init();
                IOTAProjectFileStorage fileStorage = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
                fileStorage.AddNotifier(new IPServerDescMapStorage());
                fileStorage.AddNotifier(new StarTeamAssociationStorage());
                fileStorage.AddNotifier(new NonRelativeFilesStorage());
                IOTAFileHistoryManager historyManager = (IOTAFileHistoryManager)ElreviaIDE.GetService(typeof(IOTAFileHistoryManager));
                historyManager.RegisterHistoryProvider(new StarTeamHistoryProvider());
                System.Windows.Forms.Design.IUIService uiService = (System.Windows.Forms.Design.IUIService)ElreviaIDE.GetService(typeof(System.Windows.Forms.Design.IUIService));
                Global.m_applicationWindow = uiService.GetDialogOwnerWindow();
                updater = new DelphiUIUpdater();
                VcsProject.SupportsNonRelativeFiles = true;
                new ProjectManagerContextMenu().Initialize();
                typeof(Initialize).GetMethod("CreateTeamMenu", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                registered = true;
            }
            VcsProject.UIUpdater = updater;
            ServerList list = StarTeamUtils.getServerList();
            ServerInfo info = list.find(desc);
            if (info == null)
            {
                info = new ServerInfo(desc, 6, "127.0.0.1", server.Port.ToString(), false, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL);
                list.addServer(info);
                list.saveTo(ServerList.getDefaultFile());
            }
            admin = ServerConnectionsModel.getDefault().logOn(info, null, "Administrator", "Administrator", null, false, new com.elrevia.starteam.gui.ErrorHandlerImpl(null), true);
        }

        private static string NewDir()
        {
            // Capitals in the path, as a user's folders have: the sync records are kept by path
            string dir = Path.Combine(Path.GetTempPath(), "Work" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A server project whose root folder holds the given files.</summary>
        private Folder NewServerProject(string name, params string[] files)
        {
            string dir = NewDir();
            Project project = new Project(admin, name, dir);
            project.update();
            Folder root = project.getDefaultView().getRootFolder();
            foreach (string f in files)
            {
                string local = Path.Combine(dir, f);
                System.IO.File.WriteAllText(local, f + " one\n");
                new File(root).add(new java.io.File(local), f, "", "first", 0, false, true);
            }
            root.refreshItems(root.getTypeNames().FILE, null, 0);
            return root;
        }

        /// <summary>A project of the host with its files on disk, opened from its project file.</summary>
        private static HostProject OpenProject(params string[] files)
        {
            string dir = NewDir();
            string xml = "<Project>";
            foreach (string f in files)
            {
                System.IO.File.WriteAllText(Path.Combine(dir, f), f + " one\n");
                xml += "<File Name=\"" + f + "\"/>";
            }
            string projectFile = Path.Combine(dir, "app.bdsproj");
            System.IO.File.WriteAllText(projectFile, xml + "</Project>");
            return Host.OpenProject(projectFile);
        }

        /// <summary>The association the association dialog makes: the project's folder on the server, the project marked dirty.</summary>
        private VcsProject Associate(HostProject project, Folder folder)
        {
            VcsProject vcsProject = MenuContext.GetVcsProject(project);
            StarTeamAssociation association = new StarTeamAssociation();
            association.Init(desc, folder.getView().getProject().getName(), folder.getView().getFullName(), folder.getFolderHierarchy(), Path.GetDirectoryName(project.FileName), null);
            vcsProject.Association = association;
            VcsProject.UIUpdater.MarkProjectAsDirty(vcsProject);
            return vcsProject;
        }

        /// <summary>Clicks the plug-in's item of the project manager's context menu on the module's node.</summary>
        private static void ContextClick(HostModule module, string name)
        {
            Host.Window.ProjectManager.Select(module);
            foreach (HostMenuItem item in Host.Window.ProjectManager.ContextItems())
                foreach (ToolStripItem sub in item.MenuItem.DropDownItems)
                    if (sub.Name == name)
                    {
                        Assert.True(sub.Enabled, name + " is disabled");
                        Dialogs.Accept(() => sub.PerformClick());
                        return;
                    }
            Assert.True(false, name + " is not in the context menu");
        }

        private static string[] Errors()
        {
            IOTAMessageGroup group = ((IOTAMessageService)ElreviaIDE.GetService(typeof(IOTAMessageService))).GetGroup("StarTeam");
            List<string> errors = new List<string>();
            if (group != null)
                foreach (string m in ((HostMessageGroup)group).Messages)
                    if (m.Contains("strStarTeamError"))
                        errors.Add(m);
            return errors.ToArray();
        }

        [Fact]
        public void HostListsThePackageAsRefusedForWantOfALicence()
        {
            Packages.LoadAll(Host.Window);
            Assert.Contains(Host.Window.Packages, p => p.StartsWith("Elrevia.Studio.StarTeam.Initialize (failed: ") && p.Contains("Starteam"));
        }

        [Fact]
        public void AssociationIsStoredInTheProjectFileAndRestoredOnOpen()
        {
            Folder root = NewServerProject("Assoc", "app.bdsproj");
            HostProject project = OpenProject("unit1.pas");
            Associate(project, root);
            Assert.True(DelphiUtils.ActionService.SaveFile(project.FileName));

            string stored = StarTeamAssociationStorage.GetInstance().LoadFromFile(project.FileName);
            Assert.False(string.IsNullOrEmpty(stored));

            string fileName = project.FileName;
            project.Close(true);
            Assert.Null(VcsProject.getVcsProjectNoCreate(fileName));
            HostProject reopened = Host.OpenProject(fileName);
            VcsProject vcsProject = MenuContext.GetVcsProject(reopened);
            Assert.True(vcsProject.isAssociated());
            Assert.Equal("Assoc", vcsProject.Association.ProjectName);
            Assert.Equal(root.getItemID(), vcsProject.getStRootFolder().getItemID());
            reopened.Close(true);
        }

        [Fact]
        public void ContextMenuAddsRevertsComparesChecksInLocksAndChecksOutAFile()
        {
            Folder root = NewServerProject("Ops");
            HostProject project = OpenProject("unit1.pas");
            VcsProject vcsProject = Associate(project, root);
            HostModule unit = project.Files[0];

            ContextClick(unit, "AddCxtMenu");
            vcsProject.RefreshFiles();
            File file = vcsProject.getStFile(unit.FileName);
            Assert.NotNull(file);

            System.IO.File.WriteAllText(unit.FileName, "spoiled\n");
            ContextClick(unit, "RevertCxtMenu");
            Assert.Equal("unit1.pas one\n", System.IO.File.ReadAllText(unit.FileName));

            System.IO.File.WriteAllText(unit.FileName, "two\n");
            ContextClick(unit, "DifferenceCxtMenu");
            ContextClick(unit, "CheckInCxtMenu");
            file = vcsProject.getStFile(unit.FileName);
            Assert.Equal(1, file.getRevisionNumber());

            ContextClick(unit, "LockUnlock");
            file.refresh();
            Assert.Equal(StarTeamUtils.getUserID(admin), file.getLocker());
            ContextClick(unit, "LockUnlock");
            file.refresh();
            Assert.Equal(-1, file.getLocker());

            System.IO.File.Delete(unit.FileName);
            ContextClick(unit, "CheckOutCxtMenu");
            Assert.Equal("two\n", System.IO.File.ReadAllText(unit.FileName));
            Assert.Empty(Errors());
            project.Close(true);
        }

        [Fact]
        public void ItemsPaneAndItemEditorOpenAsEmbeddedWindows()
        {
            Folder root = NewServerProject("Pane", "unit1.pas");
            HostProject project = OpenProject("unit1.pas");
            VcsProject vcsProject = Associate(project, root);
            TypeNames types = admin.getTypeNames();

            Assert.True(ItemsPaneWindow.Show(vcsProject, vcsProject.getStRootFolder()));
            ItemsPaneWindow pane = (ItemsPaneWindow)EmbeddedWindowHolder.Find("StarTeam");
            Assert.Contains(pane, Host.Window.EmbeddedWindows);
            Assert.Equal(root.getItemID(), pane.FolderTreeControl.getFolderTree().getSelectedFolder().getItemID());

            File file = (File)root.getItems(types.FILE)[0];
            VcsProject.UIUpdater.DisplayItemEditor(file);
            Assert.True(VcsProject.UIUpdater.IsItemBeingEdited(file));
            Assert.True(Host.Window.CloseEmbedded(pane));
            Assert.Null(EmbeddedWindowHolder.Find("StarTeam"));
            project.Close(true);
        }

        [Fact]
        public void RenameAndDeleteOfProjectFilesReachTheServerThroughThePendingRefactorings()
        {
            Folder root = NewServerProject("Refactor", "old.pas", "gone.pas");
            HostProject project = OpenProject("old.pas", "gone.pas");
            VcsProject vcsProject = Associate(project, root);
            string dir = Path.GetDirectoryName(project.FileName);
            vcsProject.RefreshFiles();

            // The host renames old.pas and removes gone.pas from the project (and the disk).
            project.Rename(Path.Combine(dir, "old.pas"), Path.Combine(dir, "new.pas"));
            project.RemoveFile(Path.Combine(dir, "gone.pas"));
            System.IO.File.Delete(Path.Combine(dir, "gone.pas"));
            Assert.Equal(2, VcsProject.UIUpdater.GetFileEvents(vcsProject).Length);

            RefactorTree tree = new RefactorTree();
            tree.VcsProject = vcsProject;
            foreach (TreeNode group in tree.Nodes)
            {
                tree.SelectedNode = group.Nodes[group.Nodes.Count - 1];
                StarTeamUtils.StartMessageOperation(vcsProject);
                Dialogs.Accept(() => Elrevia.StarTeam.IDE.RefactorSupport.Utils.HandleRefactoring(tree.SelectedFileEvent, vcsProject));
                StarTeamUtils.EndMessageOperation("refactor");
            }
            Assert.Empty(VcsProject.UIUpdater.GetFileEvents(vcsProject));

            root.refreshItems(root.getTypeNames().FILE, null, 0);
            List<string> names = new List<string>();
            foreach (Item item in root.getItems(root.getTypeNames().FILE))
                names.Add(((File)item).getName());
            Assert.Equal(new[] { "new.pas" }, names.ToArray());
            project.Close(true);
        }

        [Fact]
        public void HistoryProviderListsAFilesRevisions()
        {
            Folder root = NewServerProject("History", "unit1.pas");
            File file = (File)root.getItems(root.getTypeNames().FILE)[0];
            string copy = Path.Combine(NewDir(), "unit1.pas");
            System.IO.File.WriteAllText(copy, "unit1.pas two\n");
            file.checkinFrom(new java.io.File(copy), "second", 0, true, false, false);
            HostProject project = OpenProject("unit1.pas");
            Associate(project, root);

            IOTAFileHistory history = Host.History.GetFileHistory(project.Files[0].FileName);
            Assert.NotNull(history);
            Assert.Equal(2, history.Count);
            Assert.Equal("second", history.GetComment(0));
            Assert.Equal("Administrator", history.GetAuthor(0));
            project.Close(true);
        }

        /// <summary>Answers the dialogs an operation shows as a user pressing OK would.</summary>
        private static class Dialogs
        {
            public static void Accept(Action action)
            {
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (!form.Modal || !form.Visible)
                            continue;
                        if (form.AcceptButton is Button ok && !ok.Enabled)
                            form.DialogResult = DialogResult.Cancel;
                        else if (form.AcceptButton != null)
                            form.AcceptButton.PerformClick();
                        else
                            form.DialogResult = DialogResult.OK;
                        break;
                    }
                };
                timer.Start();
                try { action(); }
                finally { timer.Dispose(); }
            }
        }
    }
}
