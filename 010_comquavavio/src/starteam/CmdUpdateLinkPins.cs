/*
 * Sends new revision pins for both ends of a link to the server. push writes the link ID, then the
 * parent end's item ID, pinned revision and update flag, then the same three values for the child
 * end; nothing is read back.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdUpdateLinkPins : CommandMacro
    {
        
        private Link m_Link;
        
        private RevisionID m_parentRevID;
        
        /// <summary>
        /// Tells the server whether to apply m_parentRevID; the revision itself is written either
        /// way.
        /// </summary>
        private bool m_bUpdateParent;
        
        private RevisionID m_childRevID;
        
        private bool m_bUpdateChild;
        
        private static CommandRoute m_route;
        
        public CmdUpdateLinkPins(Link link, RevisionID parentRevID, bool bUpdateParent, RevisionID childRevID, bool bUpdateChild) : 
                base()
        {
            this.m_Link = link;
            this.m_parentRevID = parentRevID;
            this.m_bUpdateParent = bUpdateParent;
            this.m_childRevID = childRevID;
            this.m_bUpdateChild = bUpdateChild;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command cmd)
        {
            cmd.writeInt(this.m_Link.getID());
            cmd.writeInt(this.m_Link.getParentEndpoint().getItemID());
            // Revision IDs serialize themselves, so each one's layout comes from
            // RevisionID.writeGuts. Both revision objects must be non-null, even when their update
            // flag is false.
            this.m_parentRevID.writeGuts(cmd);
            cmd.writeBoolean(this.m_bUpdateParent);
            cmd.writeInt(this.m_Link.getChildEndpoint().getItemID());
            this.m_childRevID.writeGuts(cmd);
            cmd.writeBoolean(this.m_bUpdateChild);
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
