/*
 * Sends a command with no arguments and reads no reply.
 */
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdDropServerACL : CommandMacro
	{
		private static CommandRoute m_route;
		
		public CmdDropServerACL()
		{
		}
		
		override internal protected bool isRetrySupported()
		{
			// Retry is always allowed here, with no check of the edit-command rule.
			return true;
		}
		
		override internal protected void  push(Command cmd)
		{
		}
		
		override internal protected void  pop(Command cmd)
		{
		}
		
		override internal CommandRoute getCommandRoute()
		{
            return m_route;
		}
	}
}
