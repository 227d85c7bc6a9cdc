/*
 * Asks the server whether a rights mask is granted on a component identified by GUID. push sends
 * the GUID followed by the rights mask, and pop stores the server's boolean answer in the public
 * m_granted field, which stays false until a reply is read.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using GUID = com.quavavio.util.GUID;
    using IOException = System.IO.IOException;
    
    
    internal class CmdTestComponentLevelAccess : CmdMacroGlobalServiceCommand
    {
        
        private GUID m_componentGUID;
        
        private int m_nDesiredRights;
        
        /// <summary>
        /// Public, so callers read the answer directly after the command has run.
        /// </summary>
        public bool m_granted;
        
        private static CommandRoute m_route;
        
        public CmdTestComponentLevelAccess(Server server, GUID componentGUID, int nDesiredRights) : 
                base(server, 65535)
        {
            this.initDefaults();
            this.m_componentGUID = componentGUID;
            this.m_nDesiredRights = nDesiredRights;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command cmd)
        {
            // The GUID must be written before the rights int, because writes carry no field names
            // and their order is the message format.
            cmd.writeGUID(this.m_componentGUID);
            cmd.writeInt(this.m_nDesiredRights);
        }
        
        protected internal override void pop(Command cmd)
        {
            this.m_granted = cmd.readBoolean();
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
        
        private void initDefaults()
        {
            this.m_nDesiredRights = -1;
            this.m_granted = false;
        }
    }
}
