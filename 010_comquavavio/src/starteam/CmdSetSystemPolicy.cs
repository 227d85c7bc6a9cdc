/*
 * Sends a SystemPolicy to the server: the policy object writes its own contents into the command
 * in push, and pop reads nothing back.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal class CmdSetSystemPolicy : CommandMacro
    {
        
        private SystemPolicy m_policy;
        
        private static CommandRoute m_route;
        
        public CmdSetSystemPolicy(SystemPolicy policy)
        {
            this.initDefaults();
            // Replaces the null set by initDefaults; push calls writeGuts on this field, so the
            // policy must be non-null by the time the command is sent.
            this.m_policy = policy;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command aCmd)
        {
            this.m_policy.writeGuts(aCmd);
        }
        
        protected internal override void pop(Command aCmd)
        {
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
        
        private void initDefaults()
        {
            this.m_policy = null;
        }
    }
}
