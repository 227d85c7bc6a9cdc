using System;
using System.IO;
using com.quavavio.starteam;
using Xunit;
using File = com.quavavio.starteam.File;

namespace Tests.VtsServer
{
    /// <summary>The client core's domain objects (finder, tasks and topics, groups, item lists) against the server replacement.</summary>
    public class ClientCoreTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public ClientCoreTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        /// <summary>
        /// Each call opens a new session on the fixture server's port.
        /// </summary>
        private Server LogOn()
        {
            Server server = new Server("127.0.0.1", port);
            server.connect();
            server.logOn("Administrator", "Administrator");
            return server;
        }

        private static string NewDir()
        {
            // Each project gets its own random working folder, so tests that share one server do
            // not collide on disk.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void AGroupNotYetSavedHasNoMembers()
        {
            Server server = LogOn();
            UserAccount user = new UserAccount(server);
            user.setName("Member");
            user.setLogOnName("member");
            user.setPassword("member");
            // The user is saved as a member of the root group, so the server has members. A group
            // that has never been saved still reports none.
            user.addToGroupAccount(Array.Find(server.getAdministration().getGroupAccounts(), g => g.isRoot()));
            user.update();
            Assert.False(new GroupAccount(server).isMember(user.getID()));
        }

        [Fact]
        public void FileListWithLocalFilesNotInTheView()
        {
            Server server = LogOn();
            string dir = NewDir();
            Project project = new Project(server, "Local", dir);
            project.update();
            View view = project.getDefaultView();
            string local = Path.Combine(dir, "in.txt");
            System.IO.File.WriteAllText(local, "x\n");
            // in.txt is added to the view, while local.txt only exists on disk.
            new File(view.getRootFolder()).add(new java.io.File(local), "in.txt", "", "first", 0, false, true);
            System.IO.File.WriteAllText(Path.Combine(dir, "local.txt"), "y\n");

            FolderListManager folders = new FolderListManager(view);
            folders.includeFolder(view.getRootFolder());
            ItemListManager files = new ItemListManager(server.typeForName("File"), folders);
            files.setFilter(new Filter(server.typeForName("File"), "all", 3, false));
            // The two items are the added file and the local-only one, so the list includes files
            // that are not in the view.
            Assert.Equal(2, files.getItems().size());
        }

        [Fact]
        public void OpenFolderByAProjectOnlyUrl()
        {
            new Project(LogOn(), "UrlProject", NewDir()).update();
            // The URL names only the project and opens a root folder named after it.
            Folder root = StarTeamFinder.openFolder("Administrator:Administrator@127.0.0.1:" + port + "/UrlProject");
            Assert.Equal("UrlProject", root.getName());
        }

        [Fact]
        public void RepliesAndSubtasksCountInAChildView()
        {
            Server server = LogOn();
            Project project = new Project(server, "Threads", NewDir());
            project.update();
            View main = project.getDefaultView();
            Task task = new Task(main.getRootFolder());
            task.put(server.getPropertyNames().TASK_NAME, "plan");
            task.update();
            Topic topic = new Topic(main.getRootFolder());
            topic.put(server.getPropertyNames().TOPIC_TITLE, "ideas");
            topic.update();
            // The view is created after the task and topic exist, and the project is refreshed so
            // that getViews lists it.
            new View(main, "Shared", "a reference view", NewDir()).update();
            project.refresh();

            Folder root = Array.Find(project.getViews(), v => v.getName() == "Shared").getRootFolder();
            Task parentTask = (Task)Assert.Single(root.getItems("Task"));
            Topic parentTopic = (Topic)Assert.Single(root.getItems("Topic"));
            // In a reference view an item's id differs from its object's id.
            Assert.NotEqual(parentTask.getItemID(), parentTask.getObjectID());
            // A child is added under the item as seen through the reference view, and it still
            // counts toward that item.
            Task subtask = new Task(parentTask);
            subtask.put(server.getPropertyNames().TASK_NAME, "step");
            subtask.update();
            Topic reply = new Topic(parentTopic);
            reply.put(server.getPropertyNames().TOPIC_TITLE, "re: ideas");
            reply.update();
            Assert.Equal(1, parentTask.getChildrenCount());
            Assert.Equal(1, parentTopic.getChildrenCount());
        }
    }
}
