using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.UI.Controls;
using Elrevia.StarTeam.IDE.Utils;
using Elrevia.Studio.StarTeam;
using Tests.VtsServer;
using Xunit;
using File = com.quavavio.starteam.File;
using Folder = com.quavavio.starteam.Folder;

namespace Tests.ElreviaStarTeamIDE
{
    /// <summary>
    /// The IDE integration's jobs as the IDE plug-in runs them after its licence check:
    /// Global.init(), the plug-in's UIUpdater in the host stand-in, a logged-on server of the
    /// client's server list, and 011's classes.
    /// </summary>
    public class IdeJobTests : IClassFixture<VtsServerFixture>, IDisposable
    {
        private static bool initialized;
        private readonly List<VcsProject> projects = new List<VcsProject>();
        private readonly int port;
        private readonly string desc;
        private readonly Server admin;
        private readonly DelphiUIUpdater ui;

        public IdeJobTests(VtsServerFixture server)
        {
            port = server.Port;
            desc = "ide-" + port;
            if (!initialized)
            {
                // The client keeps its server list and status files under the user's home: a fresh one.
                java.lang.System.getProperties().setProperty("user.home", NewDir());
                IdeHost.Host.Start();
                Global.init();
                initialized = true;
            }
            VcsProject.UIUpdater = ui = new DelphiUIUpdater();
            ServerList list = StarTeamUtils.getServerList();
            ServerInfo info = list.find(desc);
            if (info == null)
            {
                info = new ServerInfo(desc, 6, "127.0.0.1", port.ToString(), false, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL);
                list.addServer(info);
                list.saveTo(ServerList.getDefaultFile());
            }
            // The user logs on once; the integration then finds the open session.
            admin = ServerConnectionsModel.getDefault().logOn(info, null, "Administrator", "Administrator", null, false, new com.elrevia.starteam.gui.ErrorHandlerImpl(null), true);
        }

        /// <summary>A server project whose root folder holds the given files, added by another client.</summary>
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

        private static string NewDir()
        {
            // Capitals in the path, as a user's folders have: the sync records are kept by path
            string dir = Path.Combine(Path.GetTempPath(), "Work" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A project of the IDE in an empty working folder, associated with the folder.</summary>
        private VcsProject Associate(Folder folder, string projectFile)
        {
            string dir = NewDir();
            VcsProject vcsProject = VcsProject.getVcsProject(Path.Combine(dir, projectFile));
            StarTeamAssociation association = new StarTeamAssociation();
            association.Init(desc, folder.getView().getProject().getName(), folder.getView().getFullName(), folder.getFolderHierarchy(), dir, null);
            vcsProject.Association = association;
            projects.Add(vcsProject);
            return vcsProject;
        }

        /// <summary>The test's projects close as the IDE closes them, so no later test finds them (and this server) among the open ones.</summary>
        public void Dispose()
        {
            foreach (VcsProject vcsProject in projects)
                vcsProject.Close(false);
        }

        [Fact]
        public void AssociationResolvesToTheServerFolderAndSurvivesItsStoredForm()
        {
            Folder root = NewServerProject("Assoc", "a.txt");
            new Folder(root, "src", "src").update();
            root.refresh();
            Folder src = StarTeamFinder.findFolder(root, "src");
            VcsProject vcsProject = Associate(src, "app.bdsproj");

            Folder resolved = vcsProject.getStRootFolder();
            Assert.Equal(src.getItemID(), resolved.getItemID());
            Assert.True(vcsProject.IsLoggedOn());

            string stored = vcsProject.GetAssociationToString();
            VcsProject reopened = new VcsProject(Path.Combine(NewDir(), "app.bdsproj"));
            reopened.SetAssociationFromString(stored);
            Assert.True(reopened.isAssociated());
            Assert.Equal(desc, reopened.Association.ServerDescription);
            Assert.Equal("Assoc", reopened.Association.ProjectName);
            Assert.Equal(src.getFolderHierarchy(), reopened.Association.FolderPath);
            Assert.Equal(src.getItemID(), reopened.getStRootFolder().getItemID());
        }

        [Fact]
        public void AssociationWithAnAddressMissingFromTheServerListIsStoredAgainAsItWas()
        {
            Folder root = NewServerProject("Moved", "a.txt");
            string stored = Associate(root, "app.bdsproj").GetAssociationToString();
            // The project was associated on a machine that knew a server at another address.
            string moved = stored.Replace("127.0.0.1:" + port, "127.0.0.2:" + port);
            Assert.NotEqual(stored, moved);

            VcsProject reopened = new VcsProject(Path.Combine(NewDir(), "app.bdsproj"));
            // The user declines to pick a server for the unknown address, which then stands for the server.
            Dialogs.Decline(() => reopened.SetAssociationFromString(moved));
            Assert.Equal("127.0.0.2:" + port, reopened.Association.ServerDescription);
            Assert.Equal(moved, reopened.GetAssociationToString());
        }

        [Fact]
        public void AssociationDialogKeepsTheFolderOnOk()
        {
            Folder root = NewServerProject("Dialog", "a.txt");
            new Folder(root, "src", "src").update();
            root.refresh();
            Folder src = StarTeamFinder.findFolder(root, "src");
            VcsProject vcsProject = Associate(src, "app.bdsproj");

            DialogResult result = DialogResult.None;
            using (Elrevia.StarTeam.IDE.UI.Dialogs.ConfigDialog dialog = new Elrevia.StarTeam.IDE.UI.Dialogs.ConfigDialog(vcsProject, false))
                Dialogs.Accept(() => result = dialog.ShowDialog());
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Dialog", vcsProject.Association.ProjectName);
            Assert.Equal(src.getFolderHierarchy(), vcsProject.Association.FolderPath);
            Assert.Equal(src.getItemID(), vcsProject.getStRootFolder().getItemID());
        }

        [Fact]
        public void GroupFolderRefreshPassesOverAProjectWhoseFolderIsGone()
        {
            Folder root = NewServerProject("Lost", "a.txt");
            new Folder(root, "src", "src").update();
            root.refresh();
            VcsProject vcsProject = Associate(StarTeamFinder.findFolder(root, "src"), "app.bdsproj");
            // The associated folder no longer stands on the server under that path.
            StarTeamAssociation a = vcsProject.Association;
            a.Init(a.ServerDescription, a.ProjectName, a.ViewPath, a.FolderPath.Replace("src", "gone"), a.RootWorkingPath, null);

            StarTeamUtils.StartMessageOperation(vcsProject);
            try
            {
                VcsProject.RefreshFoldersForGroup();
                VcsProject.RefreshFilesForGroup();
            }
            finally { StarTeamUtils.EndMessageOperation("update"); }
            Assert.Contains("STARTEAMUTILS_FOLDER_PATH_NOT_EXISTS", ui.GetLastError());
            IdeHost.Host.Messages.ClearMessageGroup(IdeHost.Host.Messages.GetGroup("StarTeam"));
        }

        [Fact]
        public void PullFetchesTheProjectFilesIntoAnEmptyWorkingFolder()
        {
            Folder root = NewServerProject("Pull", "app.bdsproj", "unit1.pas");
            VcsProject vcsProject = Associate(root, "app.bdsproj");
            string unit = Path.Combine(Path.GetDirectoryName(vcsProject.ProjectFilePath), "unit1.pas");

            StarTeamUtils.StartMessageOperation(vcsProject);
            StarTeamOperations.UpdateFiles(vcsProject, new string[] { vcsProject.ProjectFilePath, unit });
            StarTeamUtils.EndMessageOperation("pull");

            Assert.Null(ui.GetLastError());
            Assert.Equal("app.bdsproj one\n", System.IO.File.ReadAllText(vcsProject.ProjectFilePath));
            Assert.Equal("unit1.pas one\n", System.IO.File.ReadAllText(unit));
            Assert.Equal(Status.CURRENT, FileMethods.getStatus(vcsProject.getStFile(unit)));
        }

        [Fact]
        public void UpdateFetchesAnOutOfDateFileAndCommitRefusesOneThatNeedsAMerge()
        {
            Folder root = NewServerProject("Update", "app.bdsproj", "a.pas", "b.pas");
            VcsProject vcsProject = Associate(root, "app.bdsproj");
            string dir = Path.GetDirectoryName(vcsProject.ProjectFilePath);
            string a = Path.Combine(dir, "a.pas"), b = Path.Combine(dir, "b.pas");
            StarTeamUtils.StartMessageOperation(vcsProject);
            StarTeamOperations.UpdateFiles(vcsProject, new string[] { a, b });
            StarTeamUtils.EndMessageOperation("pull");

            // Another user checks in new revisions of both files.
            foreach (File other in root.getItems(root.getTypeNames().FILE))
            {
                string copy = Path.Combine(NewDir(), other.getName());
                System.IO.File.WriteAllText(copy, other.getName() + " two\n");
                other.checkinFrom(new java.io.File(copy), "second", 0, true, false, false);
            }
            System.IO.File.WriteAllText(b, "b.pas mine\n");
            vcsProject.RefreshFiles();

            StarTeamUtils.StartMessageOperation(vcsProject);
            Assert.True(StarTeamOperations.UpdateFiles(vcsProject, new string[] { a }));
            StarTeamUtils.EndMessageOperation("update");
            Assert.Equal("a.pas two\n", System.IO.File.ReadAllText(a));

            Assert.Equal(FileMethods.GET_OUT_OF_DATE, FileMethods.getStatus(vcsProject.getStFile(b)));
            StarTeamUtils.StartMessageOperation(vcsProject);
            StarTeamOperations.CommitFiles(vcsProject, new string[] { b });
            StarTeamUtils.EndMessageOperation("commit");
            Assert.Contains("STARTEAMOPERATIONS_NEEDS_MERGE_CKECKOUT", ui.GetLastError());
            IdeHost.Host.Messages.ClearMessageGroup(IdeHost.Host.Messages.GetGroup("StarTeam"));
            Assert.Equal("b.pas mine\n", System.IO.File.ReadAllText(b));
            Assert.Equal(1, vcsProject.getStFile(b).getRevisionNumber());
        }

        [Fact]
        public void AddCheckInLockRevertAndCompareAFile()
        {
            Folder root = NewServerProject("Ops", "app.bdsproj");
            VcsProject vcsProject = Associate(root, "app.bdsproj");
            string unit = Path.Combine(Path.GetDirectoryName(vcsProject.ProjectFilePath), "unit2.pas");
            System.IO.File.WriteAllText(unit, "first\n");

            Dialogs.Accept(() => StarTeamOperations.addFiles(vcsProject, new string[] { unit }, false));
            Assert.Null(ui.GetLastError());
            vcsProject.RefreshFiles();
            File file = vcsProject.getStFile(unit);
            Assert.NotNull(file);
            Assert.Equal(Status.CURRENT, FileMethods.getStatus(file));

            System.IO.File.WriteAllText(unit, "spoiled\n");
            Assert.False(FileMethods.Diff(file, false, false));
            StarTeamOperations.revertFiles(vcsProject, new string[] { unit });
            Assert.Null(ui.GetLastError());
            Assert.Equal("first\n", System.IO.File.ReadAllText(unit));
            Assert.True(FileMethods.Diff(file, false, false));

            System.IO.File.WriteAllText(unit, "first\nsecond\n");
            Assert.Equal(FileMethods.GET_MODIFIED_FILE, FileMethods.getStatus(file));
            Dialogs.Accept(() => StarTeamOperations.checkinFiles(vcsProject, new string[] { unit }));
            Assert.Null(ui.GetLastError());
            file = vcsProject.getStFile(unit);
            Assert.Equal(1, file.getRevisionNumber());
            Assert.Equal(FileMethods.GET_STATUS_CURRENT, FileMethods.getStatus(file));
            // A revert at the second revision restores that revision, not the one before it.
            System.IO.File.WriteAllText(unit, "spoiled\n");
            StarTeamOperations.revertFiles(vcsProject, new string[] { unit });
            Assert.Null(ui.GetLastError());
            Assert.Equal("first\nsecond\n", System.IO.File.ReadAllText(unit));

            Dialogs.Accept(() => StarTeamOperations.lockUnlockFiles(vcsProject, new string[] { unit }));
            file.refresh();
            Assert.Equal(StarTeamUtils.getUserID(admin), file.getLocker());
            Dialogs.Accept(() => StarTeamOperations.lockUnlockFiles(vcsProject, new string[] { unit }));
            file.refresh();
            Assert.Equal(-1, file.getLocker());

            System.IO.File.Delete(unit);
            Dialogs.Accept(() => StarTeamOperations.checkoutFiles(vcsProject, new string[] { unit }));
            Assert.Null(ui.GetLastError());
            Assert.Equal("first\nsecond\n", System.IO.File.ReadAllText(unit));
        }

        [Fact]
        public void CommitChecksInAProjectFileChangedBeyondWhitespace()
        {
            Folder root = NewServerProject("Proj", "app.bdsproj");
            VcsProject vcsProject = Associate(root, "app.bdsproj");
            StarTeamUtils.StartMessageOperation(vcsProject);
            StarTeamOperations.UpdateFiles(vcsProject, new string[] { vcsProject.ProjectFilePath });
            StarTeamUtils.EndMessageOperation("pull");

            // The project file's status is read ignoring whitespace, against the revision on disk.
            System.IO.File.WriteAllText(vcsProject.ProjectFilePath, "app.bdsproj second\n");
            vcsProject.RefreshFiles();
            Dialogs.Accept(() => StarTeamOperations.CommitFiles(vcsProject, new string[] { vcsProject.ProjectFilePath }));
            Assert.Null(ui.GetLastError());
            Assert.Equal(1, vcsProject.getStFile(vcsProject.ProjectFilePath).getRevisionNumber());
        }

        [Fact]
        public void RevertRestoresTheRevisionTheWorkingFileCameFrom()
        {
            Folder root = NewServerProject("Revert", "app.bdsproj", "a.pas");
            VcsProject vcsProject = Associate(root, "app.bdsproj");
            string a = Path.Combine(Path.GetDirectoryName(vcsProject.ProjectFilePath), "a.pas");
            File other = FileMethods.findFile(root, "a.pas", true);
            string copy = Path.Combine(NewDir(), "a.pas");
            System.IO.File.WriteAllText(copy, "a.pas two\n");
            other.checkinFrom(new java.io.File(copy), "second", 0, true, false, false);
            StarTeamUtils.StartMessageOperation(vcsProject);
            StarTeamOperations.UpdateFiles(vcsProject, new string[] { a });
            StarTeamUtils.EndMessageOperation("pull");

            // Another user checks in a third revision; the working file still comes from the second.
            System.IO.File.WriteAllText(copy, "a.pas three\n");
            other.checkinFrom(new java.io.File(copy), "third", 0, true, false, false);
            System.IO.File.WriteAllText(a, "spoiled\n");
            vcsProject.RefreshFiles();
            StarTeamOperations.revertFiles(vcsProject, new string[] { a });
            Assert.Null(ui.GetLastError());
            Assert.Equal("a.pas two\n", System.IO.File.ReadAllText(a));
        }

        [Fact]
        public void MergeCopiesAKeywordFileWithItsKeywordsCollapsed()
        {
            string source = Path.Combine(NewDir(), "a.pas"), target = Path.Combine(NewDir(), "b.pas");
            System.IO.File.WriteAllText(source, "one $Revision: 1.2 $\ntwo\n");
            FileMethods.expandKeywords(new java.io.File(source), new java.io.File(target), new Keywords().getKeywords(), false);
            Assert.Equal("one $Revision$\ntwo\n", System.IO.File.ReadAllText(target));
        }

        [Fact]
        public void ItemsPaneAndItemEditorShowAFolder()
        {
            Folder root = NewServerProject("Pane", "app.bdsproj", "unit1.pas");
            VcsProject vcsProject = Associate(root, "app.bdsproj");
            using (Form form = new Form())
            {
                ItemListTBControl pane = new ItemListTBControl(vcsProject, true);
                pane.Dock = DockStyle.Fill;
                form.Controls.Add(pane);
                form.Show();
                Application.DoEvents();
                Assert.Equal(root.getItemID(), pane.FolderTreeControl.getFolderTree().getSelectedFolder().getItemID());

                File file = (File)root.getItems(root.getTypeNames().FILE)[0];
                ItemEditorControl editor = new ItemEditorControl();
                form.Controls.Add(editor);
                editor.Item = file;
                Application.DoEvents();
                Assert.Same(file, editor.Item);
                pane.Clean();
            }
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
                        // A dialog whose OK stays disabled is cancelled, so the test fails rather than waits.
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

            /// <summary>Closes the dialogs an operation shows as a user pressing Cancel would.</summary>
            public static void Decline(Action action)
            {
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.Modal && form.Visible)
                        {
                            form.DialogResult = DialogResult.Cancel;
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
