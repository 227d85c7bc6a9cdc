/*
 * Sends a modified user account to the server through UserAccountMarshaller and verifies the
 * reply: push writes the int 2 followed by the account, and pop reads one int that must equal the
 * ID of the user sent.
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
    internal partial class CmdModifySpecificUser : CmdMacroGlobalServiceCommand
    {
        private UserAccount m_User;
        private UserAccountMarshaller m_marshaller;
        private com.quavavio.starteam.vts.comm.CommandRoute m_route;
        public CmdModifySpecificUser(Server server, UserAccount user) :
            base(server, 0)
        {

            this.m_User = user;
            this.m_marshaller = new UserAccountMarshaller(server);
        }
        [JavaFlags(4)]
        protected internal override bool isRetrySupported()
        {

            // Always true, so the command may be resent without consulting
            // isRetrySupportedForEditCommand.
            return true;
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void push(Command cmd)
        {

            cmd.writeInt(2);
            this.m_marshaller.writeUserAccount(cmd, this.m_User);
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        protected internal override void pop(Command cmd)
        {

            int id = cmd.readInt();
            // A different ID is reported through Assert.internalError; nothing read from the reply
            // is stored on m_User.
            if (id != this.m_User.getID())
            {
                Assert.internalError("CmdModifySpecificUser.pop(), id=" + id + ", m_User.getID()=" +
                                       this.m_User.getID() + ".");
            }
        }
        [JavaFlags(4)]
        internal override CommandRoute getCommandRoute()
        {

            return this.m_route;
        }
    }
}
