/*
 * Base for commands aimed at one view of a project. The constructor takes the connection and
 * session ID from the server, the view session ID for the given view, and the component ID that
 * the server returns for ServerComponentInfo.PROJECT. execute hands all four to
 * CommandMacro.execute, and subclasses supply push, pop and the route.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal abstract class CmdMacroProjectSpecificCommand : CommandMacro
	{
		public CmdMacroProjectSpecificCommand(Server server, View view)
		{
			InitBlock();
			m_connection = server.useConnection();
			m_sessionID = server.getSession().getID();
			m_viewSessionID = server.getViewSession(view).getID();
			m_projectComponentID = server.getComponentID(ServerComponentInfo.PROJECT);
		}
		public override void  execute()
		{
			base.execute(m_connection, m_sessionID, m_viewSessionID, m_projectComponentID);
		}
		private void  InitBlock()
		{
			m_connection = null;
			m_sessionID = null;
			m_viewSessionID = - 1;
			m_projectComponentID = - 1;
		}
		private Connection m_connection;
		private GUID m_sessionID;
		private int m_viewSessionID;
		private int m_projectComponentID;
		
		protected internal abstract override void  push(Command aCmd);
		
		protected internal abstract override void  pop(Command aCmd);
		internal abstract override CommandRoute getCommandRoute();
	}
}
