using com.quavavio.starteam.vts.comm;
using GUID = com.quavavio.util.GUID;
using Xunit;

namespace Tests.Quavavio
{
    public class ParameterCheckTests
    {
        [Fact]
        public void TaggedValuesAreReadBackWhenParametersAreChecked()
        {
            GUID clientId = new GUID("0F1E2D3C-4B5A-6978-8796-A5B4C3D2E1F0");
            java.io.ByteArrayOutputStream sent = new java.io.ByteArrayOutputStream();
            BinaryCommand client = new BinaryCommand(null, new java.io.ByteArrayInputStream(new sbyte[0]), sent);
            // CMDFLAG_CHECKPARAMETERS makes values go out tagged; the reader must carry the same
            // flag to read them back.
            client.resetForNewCommand(7, 99, Command.CMDFLAG_CHECKPARAMETERS, 0, 0, null, null, 14, clientId, 3, 0x20001, 2.5, -1);
            client.pushCommandHeader();
            // A negative int and a string, read back in the same order.
            client.writeInt(-5);
            client.writeString("Demo");
            client.getSendFile().close();

            BinaryCommand server = new BinaryCommand(null, new java.io.ByteArrayInputStream(sent.toByteArray()), new java.io.ByteArrayOutputStream());
            // Same flag as the client; the IDs come from the stream.
            server.resetForNewCommand(0, 0, Command.CMDFLAG_CHECKPARAMETERS, 0, 0, null, null, 0, null, 0, 0, 0.0, -1);
            server.terminatePush(); // reads the message header and the IDs
            Assert.Equal(new[] { 3, 0x20001, 14 }, new[] { server.getConnectID(), server.getComponentID(), server.getCommandID() });
            Assert.Equal(-5, server.readInt());
            Assert.Equal("Demo", server.readString());
        }
    }
}
