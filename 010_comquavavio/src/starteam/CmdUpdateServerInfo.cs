/*
 * Sends a list of server endpoints and a key string to the server. push splits the ServerInfo
 * array into three parallel arrays of hosts, endpoints and connection types, each built by its own
 * helper. It writes them in that order before the keys, and index i in each array describes the
 * same entry.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdUpdateServerInfo : CommandMacro
    {
        
        private string m_keys;
        
        /// <summary>
        /// Must be non-null, because each helper reads its Length; an empty array sends three empty
        /// arrays.
        /// </summary>
        private ServerInfo[] m_info;
        
        private static CommandRoute m_route;
        
        public CmdUpdateServerInfo(string keys, ServerInfo[] info) : 
                base()
        {
            this.m_keys = keys;
            this.m_info = info;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command aCmd)
        {
            CmdUpdateServerInfo cmdUpdateServerInfo = this;aCmd.writeStringArray(cmdUpdateServerInfo.getAddresses());
            aCmd.writeStringArray(cmdUpdateServerInfo.getEndPoints());
            aCmd.writeIntArray(cmdUpdateServerInfo.getProtocols());
            aCmd.writeString(this.m_keys);
        }
        
        protected internal override void pop(Command aCmd)
        {
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
        
        private string[] getAddresses()
        {
            // i first holds the length used to size the result, then is reused as the loop index;
            // for example, two entries give a two-slot array filled at 0 and 1.
            int i = this.m_info.Length;
            string[] ret = new string[i];
            for (i = 0; (i < this.m_info.Length); i++)
            {
                ret[i] = this.m_info[i].getHost();
            }
            return ret;
        }
        
        private string[] getEndPoints()
        {
            int i = this.m_info.Length;
            string[] ret = new string[i];
            for (i = 0; (i < this.m_info.Length); i++)
            {
                ret[i] = this.m_info[i].getEndpoint();
            }
            return ret;
        }
        
        private int[] getProtocols()
        {
            int i = this.m_info.Length;
            int[] ret = new int[i];
            for (i = 0; (i < this.m_info.Length); i++)
            {
                // Each connection type is sent as an int in the same position as its host and
                // endpoint.
                ret[i] = this.m_info[i].getConnectionType();
            }
            return ret;
        }
    }
}
