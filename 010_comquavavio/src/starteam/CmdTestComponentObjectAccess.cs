/*
 * Asks the server whether a rights mask is granted on one object of a class within a component.
 * push sends the component GUID, object ID, class ID and rights mask, and pop stores the boolean
 * reply in m_granted, which is false until a reply arrives.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using GUID = com.quavavio.util.GUID;
    using IOException = System.IO.IOException;
    
    
    internal class CmdTestComponentObjectAccess : CmdMacroGlobalServiceCommand
    {
        
        private GUID m_componentGUID;
        
        private int m_classID;
        
        private int m_objectID;
        
        private int m_nDesiredRights;
        
        public bool m_granted;
        
        private static CommandRoute m_route;
        
        public CmdTestComponentObjectAccess(Server server, GUID componentGUID, int classID, int objectID, int nDesiredRights) : 
                base(server, 65535)
        {
            this.initDefaults();
            this.m_componentGUID = componentGUID;
            this.m_classID = classID;
            this.m_objectID = objectID;
            this.m_nDesiredRights = nDesiredRights;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command cmd)
        {
            cmd.writeGUID(this.m_componentGUID);
            // The object ID is written before the class ID, the reverse of the constructor's
            // parameter order. The write order is the message format, so swapping these lines
            // would exchange the two IDs.
            cmd.writeInt(this.m_objectID);
            cmd.writeInt(this.m_classID);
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
            // These are -1 sentinels, and the constructor replaces all three; m_granted is reset
            // so it reads false before any reply.
            this.m_classID = -1;
            this.m_objectID = -1;
            this.m_nDesiredRights = -1;
            this.m_granted = false;
        }
    }
}
