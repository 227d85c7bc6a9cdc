/*
 * Asks the server to shut down; the command has no payload in either direction, so push and pop
 * are empty and only the route identifies it.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdShutdownServer : CommandMacro
    {
        
        private static CommandRoute m_route;
        
        public CmdShutdownServer()
        {
        }
        
        protected internal override bool isRetrySupported()
        {
            // Retry is not unconditional here; it follows the base class rule for edit commands.
            return this.isRetrySupportedForEditCommand();
        }
        
        protected internal override void push(Command cmd)
        {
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
