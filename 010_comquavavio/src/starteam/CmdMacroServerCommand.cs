using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Base for server-level commands where the constructor flag decides whether the login session
	/// ID is sent.
	/// </summary>
	internal abstract class CmdMacroServerCommand : CommandMacro
	{
		/*
		* This constructor is used when a parameter on the constructor will dictate if the
		* command is a "Secured" or "Non Secured" command.
		*/
		/* constants to be passed to the constructor */
		internal const int SECURED_OR_NONSECURED_COMMAND = 0;
		internal const int SECURED_COMMAND = 1;
		internal const int NONSECURED_COMMAND = 2;
		/* end constants for 'Secured or Non Secured' constructor */
		
		public CmdMacroServerCommand(Server server, int commandFlag)
		{
			InitBlock();
			m_connection = server.useConnection();
			// Any flag other than the three constants leaves the session ID null and keeps the
			// default route flag.
			switch (commandFlag)
			{
				case SECURED_COMMAND: 
					m_sessionID = server.getSession().getID();
					break;

				case NONSECURED_COMMAND: 
					m_sessionID = null;
					// A non-secured command replaces the default route flag set in InitBlock.
					m_commandRouteFlag = 268435456;
					break;

				// Sends the session ID when a session exists and falls back to the unsecured form
				// when there is none.
				case SECURED_OR_NONSECURED_COMMAND: 
					if (server.getSession() == null)
					{
						m_sessionID = null;
						m_commandRouteFlag = 268435456;
					}
					else
					{
						m_sessionID = server.getSession().getID();
					}
					break;
				
			}
		}
		public override void  execute()
		{
			base.execute(m_connection, m_sessionID, 0, 0);
		}
		
		private void  InitBlock()
		{
			m_connection = null;
			m_sessionID = null;
			m_commandRouteFlag = 1073741824;
		}
		private Connection m_connection;
		private GUID m_sessionID;
		protected internal int m_commandRouteFlag;
		protected internal abstract override void  push(Command aCmd);
		
		protected internal abstract override void  pop(Command aCmd);
		internal abstract override CommandRoute getCommandRoute();
	}
}
