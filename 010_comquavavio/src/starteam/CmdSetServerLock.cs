/*
 * Asks the server to switch to a lock mode given as an integer. The constructor accepts only modes
 * 1, 2 or 3 and reports any other value through Assert.internalError; push writes the mode as a
 * single int and the reply is ignored.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using Assert = com.quavavio.util.Assert;
    using IOException = System.IO.IOException;
    
    
    internal class CmdSetServerLock : CommandMacro
    {
        
        /// <summary>
        /// Starts at -1 from initDefaults and keeps that value when the constructor rejects the
        /// mode; for example, lockMode 4 leaves -1 in place if the call to Assert.internalError
        /// returns.
        /// </summary>
        private int m_lockMode;
        
        private static CommandRoute m_route;
        
        public CmdSetServerLock(int lockMode)
        {
            this.initDefaults();
            if ((lockMode == 1)
                        || ((lockMode == 2) || (lockMode == 3)))
            {
                this.m_lockMode = lockMode;
            }
            else
            {
                Assert.internalError((("CmdSetServerLock.CmdSetServerLock(), lockMode=" + lockMode) + "."));
            }
        }
        
        protected internal override bool isRetrySupported()
        {
            // Retry follows the base class rule for edit commands rather than always being
            // allowed.
            return this.isRetrySupportedForEditCommand();
        }
        
        protected internal override void push(Command aCmd)
        {
            aCmd.writeInt(this.m_lockMode);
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
            this.m_lockMode = -1;
        }
    }
}
