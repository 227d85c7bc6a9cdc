/*
 * Sends a server access control list to the server as a command: the constructor keeps the ACE
 * array, push serializes it into the outgoing command with ACE.writeACL, and pop reads nothing
 * back because the reply carries no data for this class.
 */
namespace com.quavavio.starteam
{
    using ACE = com.quavavio.starteam.vts.pickle.ACE;
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdSetServerACL : CommandMacro
    {
        
        /// <summary>
        /// Entries written by push; set once in the constructor after initDefaults has cleared the
        /// field.
        /// </summary>
        private ACE[] m_acl;
        
        private static CommandRoute m_route;
        
        public CmdSetServerACL(ACE[] list)
        {
            this.initDefaults();
            this.m_acl = list;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command cmd)
        {
            ACE.writeACL(this.m_acl, cmd);
        }
        
        protected internal override void pop(Command cmd)
        {
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
        
        private void initDefaults()
        {
            this.m_acl = null;
        }
    }
}
