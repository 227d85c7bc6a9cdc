/*
 * Asks the server to test a connection to an LDAP endpoint, given by URL, port and a secure flag,
 * and reports whether it worked. push writes the three settings in that order; pop reads a success
 * flag and, only on failure, an error message.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdTestLDAP : CmdMacroServerCommand
    {
        
        private bool m_bSuccess;
        
        private string m_ErrMsg;
        
        private string m_url;
        
        private int m_port;
        
        private bool m_bSecure;
        
        private static CommandRoute m_route;
        
        public CmdTestLDAP(Server server, string url, int port, bool bSecure) : 
                base(server, 0)
        {
            this.initDefaults();
            this.m_url = url;
            this.m_port = port;
            this.m_bSecure = bSecure;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        /// <summary>
        /// Meaningful only after pop has run; before that it returns false.
        /// </summary>
        public virtual bool getSuccess()
        {
            return this.m_bSuccess;
        }
        
        /// <summary>
        /// Returns an empty string on success or before a reply, since pop sets the message only on
        /// failure.
        /// </summary>
        public virtual string getErrMsg()
        {
            return this.m_ErrMsg;
        }
        
        protected internal override void push(Command cmd)
        {
            cmd.writeString(this.m_url);
            cmd.writeInt(this.m_port);
            cmd.writeBoolean(this.m_bSecure);
        }
        
        protected internal override void pop(Command cmd)
        {
            this.m_bSuccess = cmd.readBoolean();
            // The reply carries a message only when the test failed, so reading a string on
            // success would consume data that was never written.
            if (!this.m_bSuccess)
            {
                this.m_ErrMsg = cmd.readString();
            }
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
        
        private void initDefaults()
        {
            this.m_bSuccess = false;
            this.m_ErrMsg = "";
            this.m_url = "";
            this.m_port = -1;
            this.m_bSecure = false;
        }
    }
}
