/*
 * Base for commands sent to a component type rather than to one component. The constructor
 * captures the connection, session ID and view session ID from the server when the command is
 * built. execute passes them with the component class ID to the base execute overload, and
 * subclasses supply the request, reply and route.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal abstract class CmdMacroComponentServiceCommand : CommandMacro
	{
		private Connection m_connection;

		private com.quavavio.util.GUID m_sessionID;

		private int m_viewSessionID;

		private int m_componentClassID;

		protected internal abstract override void push(Command aCmd);

		protected internal abstract override void pop(Command aCmd);

		internal abstract override CommandRoute getCommandRoute();

		public CmdMacroComponentServiceCommand(Server server, View view, string strTypeName)
			: this(server, view, server.getClassID(strTypeName))
		{
		}

		public CmdMacroComponentServiceCommand(Server server, View view, int componentClassID)
		{
			initFields();
			m_connection = server.useConnection();
			m_sessionID = server.getSession().getID();
			// A null view sends 0 as the view session ID.
			m_viewSessionID = ((view == null) ? 0 : server.getViewSession(view).getID());
			m_componentClassID = componentClassID;
		}

		public override void execute()
		{
			execute(m_connection, m_sessionID, m_viewSessionID, m_componentClassID);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_connection = null;
			m_sessionID = null;
			m_viewSessionID = -1;
			m_componentClassID = -1;
		}
	}
}
