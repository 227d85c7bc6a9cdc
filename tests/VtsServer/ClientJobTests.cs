using System;
using System.IO;
using com.quavavio.starteam;
using Xunit;
using File = com.quavavio.starteam.File;

namespace Tests.VtsServer
{
    /// <summary>The client's jobs through its public API against the server replacement.</summary>
    public class ClientJobTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public ClientJobTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        /// <summary>
        /// Every call opens its own session, by default as the administrator.
        /// </summary>
        private Server LogOn(string user = "Administrator", string password = "Administrator")
        {
            Server server = new Server("127.0.0.1", port);
            server.connect();
            server.logOn(user, password);
            return server;
        }

        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void LogOnAndBrowse()
        {
            // A wrong password is refused, but the exception still reports that the user name
            // itself is valid.
            LogonException refused = Assert.Throws<LogonException>(() => new Server("127.0.0.1", port).logOn("Administrator", "wrong"));
            Assert.True(refused.isUserNameValid());

            Server server = LogOn();
            new Project(server, "Browse", NewDir()).update();
            Project project = Array.Find(server.getProjects(), p => p.getName() == "Browse");
            Folder root = project.getViews()[0].getRootFolder();
            new Folder(root, "src", "src").update();
            // The root is refreshed so the folder just saved appears in its subfolders.
            root.refresh();
            Assert.Equal("src", Assert.Single(root.getSubFolders()).getName());
            Assert.Empty(root.getSubFolders()[0].getItems("File"));
            // The project name appears twice before the folder in this path.
            Folder byUrl = StarTeamFinder.openFolder("Administrator:Administrator@127.0.0.1:" + port + "/Browse/Browse/src");
            Assert.Equal("src", byUrl.getName());
        }

        [Fact]
        public void AddCheckOutCheckInLockAndHistory()
        {
            Server server = LogOn();
            string dir = NewDir();
            Project project = new Project(server, "Files", dir);
            project.update();
            Folder root = project.getDefaultView().getRootFolder();
            string local = Path.Combine(dir, "a.txt");
            System.IO.File.WriteAllText(local, "one\n");
            new File(root).add(new java.io.File(local), "a.txt", "a text file", "first", 0, false, true);
            // The items are refreshed so getItems sees the file that was just added.
            root.refreshItems("File", null, 0);
            File file = (File)Assert.Single(root.getItems("File"));

            // The working file is deleted first, so the content check proves the checkout wrote
            // it.
            System.IO.File.Delete(local);
            file.checkout(1, false, false, true);
            Assert.Equal("one\n", System.IO.File.ReadAllText(local));
            System.IO.File.WriteAllText(local, "one\ntwo\n");
            // The local edit alone, before any check-in, makes the status MODIFIED.
            Assert.Equal(Status.MODIFIED, file.getStatus());
            file.checkin("second", 0, false, false, true);
            // Adding gives revision 0 and one check-in gives 1.
            Assert.Equal(1, file.getRevisionNumber());
            Assert.Equal(Status.CURRENT, file.getStatus());

            Item[] history = file.getHistory();
            Assert.Equal(2, history.Length);
            // The tip and its history entry give one view version, the one its dot notation gives.
            Assert.Equal(new[] { 2, 1 }, Array.ConvertAll(history, h => h.getViewVersion()));
            Assert.Equal(file.getViewVersion(), Item.getViewVersionFromDotNotation(file.getDotNotation()));
            // The history lists the newest entry first, so history[0] is the tip.
            Assert.Equal(file.getRevisionNumber(), history[0].getRevisionNumber());
            // The last history entry is the oldest one and still holds the added text.
            java.io.ByteArrayOutputStream old = new java.io.ByteArrayOutputStream();
            ((File)history[history.Length - 1]).checkoutToStream(old, 3, false);
            Assert.Equal("one\n", old.toString("UTF-8"));

            file.@lock();
            Assert.Equal(server.getMyUserAccount().getID(), file.getLocker());
            file.unlock();
            // -1 means nobody holds the lock.
            Assert.Equal(-1, file.getLocker());
        }

        [Fact]
        public void WorkItemsQueriesAndFilters()
        {
            Server server = LogOn();
            Project project = new Project(server, "Work", NewDir());
            project.update();
            Folder root = project.getDefaultView().getRootFolder();
            ChangeRequest cr = new ChangeRequest(root);
            cr.setSynopsis("crash on start");
            cr.update();
            // Status is set in a second update, after the change request already exists.
            cr.setStatus(server.getPropertyEnums().CR_STATUS_OPEN);
            cr.update();
            Task task = new Task(root);
            task.put(server.getPropertyNames().TASK_NAME, "write the fix");
            task.update();
            Topic topic = new Topic(root);
            topic.put(server.getPropertyNames().TOPIC_TITLE, "release plan");
            topic.update();

            // A second session reads back what the first one saved on the server.
            Server other = LogOn();
            Folder otherRoot = Array.Find(other.getProjects(), p => p.getName() == "Work").getDefaultView().getRootFolder();
            ChangeRequest readBack = (ChangeRequest)Assert.Single(otherRoot.getItems("ChangeRequest"));
            Assert.Equal("crash on start", readBack.getSynopsis());
            Assert.Equal("write the fix", Assert.Single(otherRoot.getItems("Task")).get(other.getPropertyNames().TASK_NAME));
            Assert.Equal("release plan", Assert.Single(otherRoot.getItems("Topic")).get(other.getPropertyNames().TOPIC_TITLE));

            com.quavavio.starteam.Type crType = other.typeForName("ChangeRequest");
            QueryNode open = new QueryNode(QueryNode.OP_AND);
            open.appendQueryPart(new QueryPart(crType.propertyForName("Status").getID(), QueryPart.REL_EQUAL, other.getPropertyEnums().CR_STATUS_OPEN));
            QueryInfo query = new QueryInfo(crType, true, "open CRs", open);
            // The query is evaluated locally before it is saved; it is listed on the type only
            // after update.
            Assert.True(query.evaluate(readBack));
            QueryNode fresh = new QueryNode(QueryNode.OP_AND);
            fresh.appendQueryPart(new QueryPart(crType.propertyForName("Status").getID(), QueryPart.REL_EQUAL, other.getPropertyEnums().CR_STATUS_NEW));
            Assert.False(new QueryInfo(crType, true, "new CRs", fresh).evaluate(readBack));
            query.update();
            Assert.Contains(crType.getQueries(), q => q.getName() == "open CRs");
            new Filter(crType, "my filter", 1, true).update();
            Assert.Contains(crType.getFilters(), f => f.getName() == "my filter");
        }

        [Fact]
        public void LabelsLinksAndPromotionStates()
        {
            Server server = LogOn();
            string dir = NewDir();
            Project project = new Project(server, "Labels", dir);
            project.update();
            View view = project.getDefaultView();
            Folder root = view.getRootFolder();
            string local = Path.Combine(dir, "b.txt");
            System.IO.File.WriteAllText(local, "v1\n");
            File file = new File(root);
            file.add(new java.io.File(local), "b.txt", "", "first", 0, false, true);

            Label label = view.createViewLabel("Build 1", "first build", new com.quavavio.util.OLEDate(0.0), true, false);
            // The label is attached before the check-in, so it marks the v1 revision.
            label.attachToItems(new int[] { file.getItemID() }, view.getConfiguration());
            System.IO.File.WriteAllText(local, "v2\n");
            file.checkin("second", 0, true, false, true);
            Assert.Equal("Build 1", Assert.Single(view.getLabels()).getName());
            // The revision found by the label keeps v1 after v2 is checked in.
            java.io.ByteArrayOutputStream labeled = new java.io.ByteArrayOutputStream();
            ((File)file.getFromHistoryByLabelID(label.getID())).checkoutToStream(labeled, 3, false);
            Assert.Equal("v1\n", labeled.toString("UTF-8"));
            // A view configured from the label shows the labeled revision and not the tip.
            View asLabeled = new View(view, ViewConfiguration.createFromLabel(label.getID()));
            java.io.ByteArrayOutputStream rolledBack = new java.io.ByteArrayOutputStream();
            ((File)Assert.Single(asLabeled.getRootFolder().getItems("File"))).checkoutToStream(rolledBack, 3, false);
            Assert.Equal("v1\n", rolledBack.toString("UTF-8"));

            ChangeRequest cr = new ChangeRequest(root);
            cr.setSynopsis("needs b.txt");
            cr.update();
            new Link(cr, file).update();
            // The change request is the parent end of the link and the file is the child end.
            Assert.Equal(file.getItemID(), Assert.Single(server.findLinks(cr)).getChildEndpoint().getItemID());

            PromotionModel model = view.getPromotionModel();
            PromotionState state = new PromotionState(model);
            state.setName("Test");
            state.setLabelID(label.getID());
            // The state list is set, saved with update, and then read back after
            // refreshPromotionModel.
            model.setPromotionStates(new PromotionState[] { state });
            model.update();
            view.refreshPromotionModel();
            PromotionState readBack = Assert.Single(view.getPromotionModel().getPromotionStates());
            Assert.Equal(label.getID(), readBack.getLabelID());
        }

        /// <summary>
        /// The file is written into dir and stays there, so later edits to that path can be checked
        /// in.
        /// </summary>
        private static File AddFile(Folder folder, string dir, string name, string text)
        {
            string local = Path.Combine(dir, name);
            System.IO.File.WriteAllText(local, text);
            File file = new File(folder);
            file.add(new java.io.File(local), name, "", "first", 0, false, true);
            return file;
        }

        [Fact]
        public void ProjectPropertiesFromASecondSession()
        {
            Server server = LogOn();
            // The server reports the STANDARD product code but not ENTERPRISE.
            Assert.True(server.hasProductCode(ProductCodes.STANDARD));
            Assert.False(server.hasProductCode(ProductCodes.ENTERPRISE));
            Project project = new Project(server, "Props", NewDir());
            project.setDescription("first words");
            project.update();

            // Every LogOn is a separate session, so each read goes to the server and shows the
            // previous session's update.
            Project other = Array.Find(LogOn().getProjects(), p => p.getName() == "Props");
            Assert.Equal("first words", other.getDescription());
            other.setDescription("second words");
            other.setExpandKeywords(true);
            other.update();
            Project third = Array.Find(LogOn().getProjects(), p => p.getName() == "Props");
            Assert.Equal("second words", third.getDescription());
            Assert.True(third.isExpandKeywords());
        }

        [Fact]
        public void CheckOutFromASecondSessionAndSeeItOutOfDate()
        {
            Server server = LogOn();
            string dir = NewDir();
            Project project = new Project(server, "Shared", dir);
            project.update();
            File mine = AddFile(project.getDefaultView().getRootFolder(), dir, "c.txt", "one\n");

            Folder otherRoot = Array.Find(LogOn().getProjects(), p => p.getName() == "Shared").getDefaultView().getRootFolder();
            string otherDir = NewDir();
            // The second session checks out into its own folder and not into the first session's
            // working folder.
            otherRoot.setAlternatePathFragment(otherDir);
            File theirs = (File)Assert.Single(otherRoot.getItems("File"));
            theirs.checkout(0, false, false, true);
            Assert.Equal("one\n", System.IO.File.ReadAllText(Path.Combine(otherDir, "c.txt")));
            Assert.Equal(Status.CURRENT, theirs.getStatus());

            // The first session checks in a change, and after a refresh the second session's copy
            // shows OUTOFDATE.
            System.IO.File.WriteAllText(Path.Combine(dir, "c.txt"), "one\ntwo\n");
            mine.checkin("second", 0, false, false, true);
            theirs.refresh();
            Assert.Equal(Status.OUTOFDATE, theirs.getStatus());
        }

        [Fact]
        public void FileStatusReadsByItsName()
        {
            Server server = LogOn();
            string dir = NewDir();
            Project project = new Project(server, "Names", dir);
            project.update();
            File file = AddFile(project.getDefaultView().getRootFolder(), dir, "n.txt", "one\n");
            Property status = file.getType().propertyForName(server.getPropertyNames().FILE_STATUS);
            Assert.Equal("Status", status.getDisplayName());

            // Deleting the working file makes the status display as Missing, and a checkout brings
            // it back to Current.
            System.IO.File.Delete(Path.Combine(dir, "n.txt"));
            Assert.Equal("Missing", file.getDisplayValue(status));
            file.checkout(0, false, false, true);
            Assert.Equal("Current", file.getDisplayValue(status));
        }

        [Fact]
        public void ChildViewCheckOut()
        {
            Server server = LogOn();
            string dir = NewDir();
            Project project = new Project(server, "Parent", dir);
            project.update();
            View main = project.getDefaultView();
            AddFile(main.getRootFolder(), dir, "d.txt", "parent text\n");

            new View(main, "Child", "a child view", NewDir()).update();
            Project other = Array.Find(LogOn().getProjects(), p => p.getName() == "Parent");
            View child = Array.Find(other.getViews(), v => v.getName() == "Child");
            // A child view read from another session still points to its parent.
            Assert.Equal(main.getID(), child.getParentView().getID());
            // The child view sees the file that was added to the parent before the child was
            // created.
            File file = (File)Assert.Single(child.getRootFolder().getItems("File"));
            string target = Path.Combine(NewDir(), "d.txt");
            file.checkoutTo(new java.io.File(target), 0, false, false, false);
            Assert.Equal("parent text\n", System.IO.File.ReadAllText(target));
        }

        [Fact]
        public void DeleteMoveAndShareItems()
        {
            Server server = LogOn();
            string dir = NewDir();
            Project project = new Project(server, "Moves", dir);
            project.update();
            Folder root = project.getDefaultView().getRootFolder();
            new Folder(root, "sub", "sub").update();
            root.refresh();
            Folder sub = Assert.Single(root.getSubFolders());
            File gone = AddFile(root, dir, "gone.txt", "x\n");
            File moved = AddFile(root, dir, "moved.txt", "y\n");
            File shared = AddFile(root, dir, "shared.txt", "z\n");
            gone.remove();
            moved.move(sub);
            // Adding to sub shares the file, so it stays in root and also appears in sub.
            sub.add(shared);
            Assert.Contains(shared.getReferences(), x => x.getFolderItemID() == sub.getItemID());

            Folder otherRoot = Array.Find(LogOn().getProjects(), p => p.getName() == "Moves").getDefaultView().getRootFolder();
            // The removed file is gone and the moved one has left root, so only the shared file is
            // still there.
            Assert.Equal(new[] { "shared.txt" }, Array.ConvertAll(otherRoot.getItems("File"), i => ((File)i).getName()));
            string[] inSub = Array.ConvertAll(otherRoot.getSubFolders()[0].getItems("File"), i => ((File)i).getName());
            // The names are sorted so the check does not depend on listing order.
            Array.Sort(inSub);
            Assert.Equal(new[] { "moved.txt", "shared.txt" }, inSub);
        }

        [Fact]
        public void MergeAChangeFromAChildViewIntoItsParent()
        {
            Server server = LogOn();
            string dir = NewDir();
            Project project = new Project(server, "Merge", dir);
            project.update();
            View main = project.getDefaultView();
            File target = AddFile(main.getRootFolder(), dir, "m.txt", "a\nb\nc\n");
            string childDir = NewDir();
            // childDir is the child's working folder, where the file is edited below.
            new View(main, true, false, "Branch", "", null, childDir, null, true).update();
            project.refresh();

            View child = Array.Find(project.getViews(), v => v.getName() == "Branch");
            File source = (File)Assert.Single(child.getRootFolder().getItems("File"));
            source.checkout(0, false, false, true);
            System.IO.File.WriteAllText(Path.Combine(childDir, "m.txt"), "a\nb\nc\nd\n");
            source.checkin("child change", 0, false, false, true);
            System.IO.File.WriteAllText(Path.Combine(dir, "m.txt"), "A\nb\nc\n");
            target.checkin("parent change", 0, false, false, true);

            // The merge point names the source revision both sides share, and its history entry is
            // the merge base.
            MergePoint point = target.resolveMergePoint(source);
            File common = (File)Array.Find(source.getHistory(), h => h.getRevisionNumber() == point.getSource().getRevision());
            string work = NewDir();
            java.io.File mine = new java.io.File(Path.Combine(work, "mine")), @base = new java.io.File(Path.Combine(work, "base")), yours = new java.io.File(Path.Combine(work, "yours"));
            target.checkoutTo(mine, 0, false, false, false);
            common.checkoutTo(@base, 0, false, false, false);
            source.checkoutTo(yours, 0, false, false, false);
            // The "\n" line ending matches the one the files are written with.
            com.quavavio.diff.StarTeamMerge.mergeToFile(mine, @base, yours, new com.quavavio.diff.BasicCompare(), new java.io.File(Path.Combine(dir, "m.txt")), "mine", "base", "yours", false, false, "\n");
            Assert.Equal("A\nb\nc\nd\n", System.IO.File.ReadAllText(Path.Combine(dir, "m.txt")));
            target.checkin("merged from Branch", 0, false, false, true);
            // After recording, the merge point moves to the source's tip.
            target.recordMergePoint(source);
            Assert.Equal(source.getRevisionNumber(), target.resolveMergePoint(source).getSource().getRevision());
        }

        [Fact]
        public void CheckOutWithKeywordExpansion()
        {
            Server server = LogOn();
            string dir = NewDir();
            Project project = new Project(server, "Keywords", dir);
            // Expansion and the extension pattern are set before the project is saved, and "*.txt"
            // covers k.txt.
            project.setExpandKeywords(true);
            project.setKeywordExpansionFileExtensions("*.txt");
            project.update();
            File file = AddFile(project.getDefaultView().getRootFolder(), dir, "k.txt", "name $Workfile$ by $Author$\n");
            string target = Path.Combine(NewDir(), "k.txt");
            file.checkoutTo(new java.io.File(target), 0, false, false, false);
            // $Workfile$ expands to the file name and $Author$ to the user who added the file.
            Assert.Equal("name $Workfile: k.txt $ by $Author: Administrator $\n", System.IO.File.ReadAllText(target));
        }

        [Fact]
        public void CompressedSession()
        {
            // This session uses no encryption but turns compression on.
            Server server = new Server("127.0.0.1", port, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL, true);
            server.logOn("Administrator", "Administrator");
            string dir = NewDir();
            Project project = new Project(server, "Zipped", dir);
            project.update();
            File file = AddFile(project.getDefaultView().getRootFolder(), dir, "z.txt", new string('z', 100000));
            java.io.ByteArrayOutputStream back = new java.io.ByteArrayOutputStream();
            file.checkoutToStream(back, 3, false);
            // 'z' is one byte in UTF-8, so 100000 characters come back as 100000 bytes.
            Assert.Equal(100000, back.size());
        }

        [Fact]
        public void EncryptedSessionRefusedWithoutTheNativeLibrary()
        {
            // Any exception type is accepted, and only the message key in its text identifies the
            // refusal.
            Exception refused = Assert.ThrowsAny<Exception>(() => new Server("127.0.0.1", port, com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC4, false).logOn("Administrator", "Administrator"));
            Assert.Contains("ENCRYPTION_SUPPORT_NOT_AVAILABLE_FMT", refused.ToString());
        }
    }
}
