/*
 * Sends a new comment for one revision to the server. The revision is identified by item ID,
 * object ID and version, written as three ints followed by the comment string; the reply is not
 * read.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdUpdateRevisionComment : CommandMacro
    {
        
        private int m_itemID;
        
        private int m_objectID;
        
        private int m_version;
        
        private string m_comment;
        
        private static CommandRoute m_route;
        
        public CmdUpdateRevisionComment(int itemID, int objectID, int version, string comment) : 
                base()
        {
            this.m_itemID = itemID;
            this.m_objectID = objectID;
            this.m_version = version;
            this.m_comment = comment;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command cmd)
        {
            // Writes carry no field names, so this order is the message format; reordering the
            // writes would shift each value into another slot.
            cmd.writeInt(this.m_itemID);
            cmd.writeInt(this.m_objectID);
            cmd.writeInt(this.m_version);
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
