/*
 * Sends a file's sync status to the server and reads back the status the server returns. push
 * writes the IDs and revisions from the given StStatusData, the file name, flags, a destination
 * ID, and the last sync time, size and MD5. pop then builds a new StStatusData from the reply,
 * using the server GUID given to the constructor.
 */
namespace com.quavavio.starteam
{
    using StStatusData = com.quavavio.starteam.vts.pickle.StStatusData;
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using GUID = com.quavavio.util.GUID;
    using IOException = System.IO.IOException;
    
    
    internal class CmdUpdateStatus : CommandMacro
    {
        
        private string m_Name;
        
        private StStatusData m_statusData;
        
        private StStatusData m_newStatusData;
        
        private bool m_CaseSens;
        
        private int m_DestID;
        
        private GUID m_serverID;
        
        private static CommandRoute m_route;
        
        public CmdUpdateStatus(string filename, StStatusData statusData, bool casesensitve, int destID, GUID serverID) : 
                base()
        {
            this.m_statusData = statusData;
            this.m_Name = filename;
            this.m_CaseSens = casesensitve;
            this.m_DestID = destID;
            this.m_serverID = serverID;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        /// <summary>
        /// Null until pop has run; the input status in m_statusData is not changed by this class.
        /// </summary>
        internal virtual StStatusData getNewStatusData()
        {
            return this.m_newStatusData;
        }
        
        protected internal override void push(Command cmd)
        {
            cmd.writeInt(this.m_statusData.m_rootObjectID);
            cmd.writeInt(this.m_statusData.m_objectID);
            cmd.writeInt(this.m_statusData.m_version);
            // Sent as an offset from the version rather than as the raw value: with
            // m_fullPathRevision 7 and m_version 4, 7 - (4 + 1) gives 2.
            int fullPathRevision = (this.m_statusData.m_fullPathRevision - (this.m_statusData.m_version + 1));
            cmd.writeInt(fullPathRevision);
            cmd.writeInt(this.m_statusData.m_contentRevision);
            cmd.writeString(this.m_Name);
            cmd.writeBoolean(this.m_CaseSens);
            // A constant true is always sent here, between the case flag and the destination ID;
            // no field supplies it.
            cmd.writeBoolean(true);
            cmd.writeInt(this.m_DestID);
            cmd.writeTime(this.m_statusData.m_syncTime);
            cmd.writeInt(this.m_statusData.m_syncSize);
            cmd.writeMD5(this.m_statusData.m_syncMD5);
        }
        
        protected internal override void pop(Command cmd)
        {
            this.m_newStatusData = StStatusData.read(this.m_serverID, cmd);
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
    }
}
