using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using GUID = com.quavavio.util.GUID;
using Xunit;

namespace Tests.Quavavio
{
    public class CommandCodecTests
    {
        [Fact]
        public void LogonCommandIsReadBackFieldByField()
        {
            GUID clientId = new GUID("0F1E2D3C-4B5A-6978-8796-A5B4C3D2E1F0");
            java.io.ByteArrayOutputStream sent = new java.io.ByteArrayOutputStream();
            BinaryCommand client = new BinaryCommand(null, new java.io.ByteArrayInputStream(new sbyte[0]), sent);
            client.resetForNewCommand(7, 99, 1, 0, 6, null, null, 14, clientId, 3, 0x20001, 2.5, -1);
            client.pushCommandHeader();
            new CmdNewServerLogin(5, "Admin", new sbyte[] { 1, -2, 3 }).push(client);
            client.getSendFile().close();

            BinaryCommand server = new BinaryCommand(null, new java.io.ByteArrayInputStream(sent.toByteArray()), new java.io.ByteArrayOutputStream());
            server.resetForNewCommand(0, 0, 1, 0, 6, null, null, 0, null, 0, 0, 0.0, -1);
            server.terminatePush(); // reads the message header and the IDs
            Assert.Equal(clientId, server.getClientID());
            Assert.Equal(new[] { 3, 0x20001, 14 }, new[] { server.getConnectID(), server.getComponentID(), server.getCommandID() });
            Assert.Equal(5, server.readInt());
            Assert.Equal("admin", server.readString());
            Assert.Equal(new sbyte[] { 1, -2, 3 }, server.readRawLoginInfo());
        }

        private class Quiet : ServerCommandListener
        {
            public void start(ServerCommandEvent e) { }
            public void end(ServerCommandEvent e) { }
            public void error(ServerCommandEvent e) { }
        }

        [Fact]
        public void MonitoringTurnsOffWhenTheLastListenerGoesAfterKill()
        {
            NetMonitor.onFile(new java.io.File(System.IO.Path.GetTempFileName()));
            NetMonitor.kill();
            Quiet listener = new Quiet();
            NetMonitor.addServerCommandListener(listener);
            NetMonitor.removeServerCommandListener(listener);
            NetMonitor monitor = new NetMonitor(null);
            monitor.start(14, "CmdTest", 1);
            monitor.end();
            Assert.Equal(0, monitor.getCommandNumber());
        }
    }
}
