/*
 * Carries no request or reply data and runs over the logon route, so executing it only makes a
 * round trip; it is always retryable.
 */
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdPingServer : CommandMacro
	{
		public CmdPingServer()
		{
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void  push(Command cmd)
		{
		}
		protected internal override void  pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		private static CommandRoute m_route = CmdRoutes.m_logon;
	}
}
