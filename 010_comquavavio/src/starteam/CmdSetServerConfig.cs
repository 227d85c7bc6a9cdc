/*
 * Sends a ServerConfiguration to the server: push has the configuration object serialize its own
 * fields into the command, and no reply data is read.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdSetServerConfig : CommandMacro
    {
        
        /// <summary>
        /// Held by reference, so the configuration's state at the moment push runs is what gets
        /// sent.
        /// </summary>
        private ServerConfiguration m_config;
        
        private static CommandRoute m_route;
        
        public CmdSetServerConfig(ServerConfiguration cfg)
        {
            this.m_config = cfg;
        }
        
        /// <summary>
        /// Returns true for every call, unlike the lock and shutdown commands, which use
        /// isRetrySupportedForEditCommand.
        /// </summary>
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command aCmd)
        {
            this.m_config.writeGuts(aCmd);
        }
        
        protected internal override void pop(Command aCmd)
        {
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
    }
}
