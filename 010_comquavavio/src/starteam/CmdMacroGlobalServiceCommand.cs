/*
 * Base for commands sent through the server's global service component. The constructor stores the
 * server's connection, its session ID and a component class ID from the caller, and execute passes
 * them to CommandMacro.execute with zero as the third argument. Subclasses write their request in
 * push and read the reply in pop.
 */
using System;

using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal abstract class CmdMacroGlobalServiceCommand : CommandMacro
	{
		public CmdMacroGlobalServiceCommand(Server server, int componentClassID)
		{
			InitBlock();
			m_connection = server.useConnection();
			m_sessionID = server.getSession().getID();
			m_componentClassID = componentClassID;
			m_server = server;
		}
		public override void execute()
		{
			base.execute(m_connection, m_sessionID, 0, m_componentClassID);
		}
		/// <summary>
		/// Writes the PID, then the constant tag 1, then the integer; pushTime and pushString use
		/// the same three-part layout with tags 3 and 4.
		/// </summary>
		protected internal virtual void pushInt(Command cmd, int PID, int value)
		{
			cmd.writeInt(PID);
			cmd.writeInt(1);
			cmd.writeInt(value);
		}
		protected internal virtual void pushTime(Command cmd, int PID, OLEDate value)
		{
			cmd.writeInt(PID);
			cmd.writeInt(3);
			cmd.writeTime(value.getDoubleValue());
		}
		protected internal virtual void pushString(Command cmd, int PID, String value)
		{
			cmd.writeInt(PID);
			cmd.writeInt(4);
			cmd.writeString(value);
		}
		private void  InitBlock()
		{
			m_connection = null;
			m_sessionID = null;
			m_componentClassID = - 1;
			m_server = null;
		}
		private Connection m_connection;
		private GUID m_sessionID;
		private int m_componentClassID;
		protected internal Server m_server;
		protected internal abstract override void  push(Command aCmd);
		
		protected internal abstract override void  pop(Command aCmd);
		internal abstract override CommandRoute getCommandRoute();
	}
}
