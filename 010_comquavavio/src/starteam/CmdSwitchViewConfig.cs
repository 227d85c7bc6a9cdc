/*
 * Sends a ViewConfiguration to the server, which the configuration serializes itself in push; the
 * reply carries nothing this class reads.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdSwitchViewConfig : CommandMacro
    {
        
        /// <summary>
        /// Must be non-null when push runs, because writeGuts is called on it directly.
        /// </summary>
        private ViewConfiguration m_Config;
        
        private static CommandRoute m_route;
        
        public CmdSwitchViewConfig(ViewConfiguration config) : 
                base()
        {
            this.m_Config = config;
        }
        
        protected internal override bool isRetrySupported()
        {
            // Retry is allowed for every call, the same as the other configuration-sending
            // commands.
            return true;
        }
        
        protected internal override void push(Command cmd)
        {
            this.m_Config.writeGuts(cmd);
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
