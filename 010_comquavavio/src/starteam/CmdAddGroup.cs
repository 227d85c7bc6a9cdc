/*
 * Sends a new group account to the server and records it locally when the reply arrives. push
 * writes a leading 1 and then the marshalled group; pop reads the server-assigned ID into that
 * same group object and registers it with the server's administration. pop therefore works on the
 * group that push sent.
 */
namespace com.quavavio.starteam
{
	using com.ms.vjsharp.cor;

	[JavaFlags(32)]
	internal partial class CmdAddGroup : CmdMacroSecureServerCommand
	{
		private GroupAccount m_group;
		private GroupAccountMarshaller m_marshaller;
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		private Server m_server;
		public CmdAddGroup(Server server, GroupAccount group) : base(server, true)
		{
			m_server = server;
			m_group = group;
			m_marshaller = new GroupAccountMarshaller(server);
		}

		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return this.isRetrySupportedForEditCommand();
		}

		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeInt(1);
			m_marshaller.writeGroupAccount(cmd, m_group);
		}

		[JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(4)]
		protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// The ID is stored on the group before it is registered, so the administration
			// receives an object that already carries the server's ID.
			m_marshaller.setGroupID(cmd.readInt(), m_group);
			m_server.getAdministration().addGroupAccount(m_group);
		}

		[JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
