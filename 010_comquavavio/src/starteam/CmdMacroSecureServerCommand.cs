/*
 * Base for server-level commands, which pass zero as both the view-session and the component
 * arguments of CommandMacro.execute.
 */
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using Connection = com.quavavio.starteam.vts.comm.Connection;
	using Command = com.quavavio.starteam.vts.comm.Command;
	using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
	using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
	internal abstract class CmdMacroSecureServerCommand : CommandMacro
	{
		public CmdMacroSecureServerCommand(Server server, bool bUseSessionID)
		{
			InitBlock();
			m_connection = server.useConnection();
			// When bUseSessionID is false the session ID stays null and the command goes out
			// without one; the server's session is read only when the flag is true.
			m_sessionID = (bUseSessionID ? server.getSession().getID() : null);
		}
		public override void execute()
		{
			base.execute(m_connection, m_sessionID, 0, 0);
		}
		private void InitBlock()
		{
			m_connection = null;
			m_sessionID = null;
		}
		private Connection m_connection;
		private GUID m_sessionID;
		protected internal abstract override void push(Command aCmd);
		protected internal abstract override void pop(Command aCmd);
		internal abstract override CommandRoute getCommandRoute();
	}
}
