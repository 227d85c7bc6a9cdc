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

        private Server LogOn()
        {
            Server server = new Server("127.0.0.1", port);
            server.connect();
            server.logOn("Administrator", "Administrator");
            return server;
        }

        private static string NewDir()
        {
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
            user.addToGroupAccount(Array.Find(server.getAdministration().getGroupAccounts(), g => g.isRoot()));
            user.update();
            Assert.False(new GroupAccount(server).isMember(user.getID()));
        }
    }
}
