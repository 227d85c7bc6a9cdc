/*
 * Base for commands aimed at one component by its ID. It captures the connection, session and view
 * session when built and passes them with the component ID to the base execute, while subclasses
 * supply push, pop and route.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal abstract class CmdMacroComponentSpecificCommand : CommandMacro
	{
		private Connection m_connection;

		private com.quavavio.util.GUID m_sessionID;

		private int m_viewSessionID;

		private int m_componentID;

		protected internal abstract override void push(Command aCmd);

		protected internal abstract override void pop(Command aCmd);

		internal abstract override CommandRoute getCommandRoute();

		public CmdMacroComponentSpecificCommand(Server server, View view, int componentID)
		{
			initFields();
			m_connection = server.useConnection();
			m_sessionID = server.getSession().getID();
			// The view session ID always comes from the given view; there is no fallback to 0
			// here.
			m_viewSessionID = server.getViewSession(view).getID();
			m_componentID = componentID;
		}

		public override void execute()
		{
			execute(m_connection, m_sessionID, m_viewSessionID, m_componentID);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_connection = null;
			m_sessionID = null;
			m_viewSessionID = -1;
			m_componentID = -1;
		}
	}
}
