using System.IO;
using System.Threading;
using com.quavavio.starteam;
using Tests.VtsServer;
using Xunit;

namespace Tests.Quavavio
{
    /// <summary>The event marshalers of a view against the server replacement.</summary>
    public class MarshalerTests : IClassFixture<VtsServerFixture>
    {
        private readonly int port;

        public MarshalerTests(VtsServerFixture server)
        {
            port = server.Port;
        }

        /// <summary>
        /// Empty adapters: a listener only has to exist for its registration to add a marshaler.
        /// </summary>
        private class Folders : FolderAdapter { }
        private class Items : ItemAdapter { }
        private class ItemIDs : ItemIDAdapter { }
        private class Labels : LabelAdapter { }

        private class Done : java.lang.Runnable
        {
            /// <summary>
            /// Set on the event queue's thread while the test thread waits on it.
            /// </summary>
            internal readonly ManualResetEvent Ran = new ManualResetEvent(false);
            public void run() { Ran.Set(); }
        }

        [Fact]
        public void DeletingAViewUnhooksItsListeners()
        {
            Server server = new Server("127.0.0.1", port);
            server.connect();
            server.logOn("Administrator", "Administrator");
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Project project = new Project(server, "Deleted", dir);
            project.update();
            View view = project.getDefaultView();
            com.quavavio.starteam.Type fileType = server.typeForName("File");
            view.addFolderListener(new Folders());
            view.addItemListener(new Items(), fileType);
            view.addItemListener(new ItemIDs(), fileType);
            view.addLabelListener(new Labels());
            ItemType_CacheManager folders = view.getViewConfigCacheManager().getFolderCacheManager();
            Item_Cache files = view.getViewConfigCacheManager().getItemTypeCacheManager(fileType).getItemCache();
            Label_Cache labels = view.getViewConfigCacheManager().getViewCacheManager().getLabelCache();
            Assert.Equal(1, folders.m_MPXFolderHierarchyEventMarshalers.size());
            Assert.Equal(1, folders.m_MPXFolderContentEventMarshalers.size());
            Assert.Equal(1, folders.getItemCache().m_MPXItemEventMarshalers.size());
            // The two File-type item listeners give two marshalers in the file cache.
            Assert.Equal(2, files.m_MPXItemEventMarshalers.size());
            Assert.Equal(1, labels.m_MPXLabelEventMarshalers.size());

            // The server reports the view deleted; its marshalers drop their listeners on the queue.
            string xml = "<STEvent><EventHeader><EventType>Object</EventType><EventSubtype>View</EventSubtype>"
                + "<EventVerb>Delete</EventVerb><Revision>1</Revision></EventHeader><EventData><Object>"
                + "<ClassID>" + server.typeForName("View").getClassID() + "</ClassID>"
                + "<ObjectID>" + view.getID() + "</ObjectID></Object></EventData></STEvent>";
            // The event is handed to the cache manager directly, as if the server had sent it.
            server.getServerCacheManager().handleMPXViewEvent(new MPXObjectEvent(StringHelper.GetBytes(xml)));
            Done done = new Done();
            // Removal runs on the event queue, so the test posts its own runnable behind it and
            // waits up to ten seconds before checking the counts.
            server.getEventQueue().postEvent(done);
            Assert.True(done.Ran.WaitOne(10000));

            Assert.Equal(0, folders.m_MPXFolderHierarchyEventMarshalers.size());
            Assert.Equal(0, folders.m_MPXFolderContentEventMarshalers.size());
            Assert.Equal(0, folders.getItemCache().m_MPXItemEventMarshalers.size());
            Assert.Equal(0, files.m_MPXItemEventMarshalers.size());
            Assert.Equal(0, labels.m_MPXLabelEventMarshalers.size());
        }
    }
}
