/*
 * Sends a modified group account to the server and checks the reply: push writes the int 2 and
 * then the account through GroupAccountMarshaller, and pop reads back a group ID that must equal
 * the ID of the group sent.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using java.net;
using java.io;
using javax.crypto;
using javax.crypto.spec;
namespace com.quavavio.starteam
{
    [JavaFlags(32)]
    internal partial class CmdModifyGroup : CmdMacroSecureServerCommand
    {
        private GroupAccount m_group;
        private GroupAccountMarshaller m_marshaller;
        private com.quavavio.starteam.vts.comm.CommandRoute m_route;
        public CmdModifyGroup(Server server, GroupAccount group) :
            base(server, true)
        {

            this.m_group = group;
            this.m_marshaller = new GroupAccountMarshaller(server);
        }
        [JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {

            // Retry is allowed unconditionally, unlike the query add and delete commands that ask
            // isRetrySupportedForEditCommand.
            return true;
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd)
        {

            cmd.writeInt(2);
            this.m_marshaller.writeGroupAccount(cmd, this.m_group);
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command cmd)
        {

            int gid = cmd.readInt();
            // A mismatched ID is reported through Assert.internalError; m_group itself is never
            // updated from the reply.
            if (gid != this.m_group.getID())
            {
                Assert.internalError("CmdModifyGroup.pop(), gid=" + gid + ", m_group.getID()=" + this.m_group.getID() + ".");
            }
        }
        [JavaFlags(4)]
        internal override CommandRoute getCommandRoute()
        {

            return this.m_route;
        }
    }
}
