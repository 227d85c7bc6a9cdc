/*
 * Sends updated properties of a link to the server: the link ID, the parent and child item IDs,
 * and a comment, in that order, with no reply data read.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdUpdateLinkProperties : CommandMacro
    {
        
        private Link m_Link;
        
        /// <summary>
        /// Taken from the caller rather than from the link's endpoints, unlike CmdUpdateLinkPins,
        /// which reads the item IDs from the link itself.
        /// </summary>
        private int m_nParentItemID;
        
        private int m_nChildItemID;
        
        private string m_comment;
        
        private static CommandRoute m_route;
        
        public CmdUpdateLinkProperties(Link link, int nParentItemID, int nChildItemID, string comment) : 
                base()
        {
            this.m_Link = link;
            this.m_nParentItemID = nParentItemID;
            this.m_nChildItemID = nChildItemID;
            this.m_comment = comment;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command cmd)
        {
            // Only the link's ID is used from m_Link; every other value comes from the constructor
            // arguments.
            cmd.writeInt(this.m_Link.getID());
            cmd.writeInt(this.m_nParentItemID);
            cmd.writeInt(this.m_nChildItemID);
            cmd.writeString(this.m_comment);
        }
        
        protected internal override void pop(Command cmd)
        {
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
    }
}
