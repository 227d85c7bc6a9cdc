/*
 * Sends a new user account to the server and records it locally when the reply arrives. push
 * writes a leading 1 and then the marshalled user; pop reads the server-assigned ID into that same
 * user object and registers it with the server's administration. Retry support follows the
 * edit-command rule.
 */
namespace com.quavavio.starteam
{
	using com.ms.vjsharp.cor;

	[JavaFlags(32)]
	internal partial class CmdAddUser : CmdMacroGlobalServiceCommand
	{
		private UserAccount m_User;
		private UserAccountMarshaller m_marshaller;
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		public CmdAddUser(Server server, UserAccount user) : base(server, 0)
		{
			m_server = server;
			m_User = user;
			m_marshaller = new UserAccountMarshaller(server);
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
			m_marshaller.writeUserAccount(cmd, m_User);
		}

		[JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(4)]
		protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// The ID is set first, so the user handed to addUserAccount already carries the ID the
			// server returned.
			m_marshaller.setUserID(cmd.readInt(), m_User);
			m_server.getAdministration().addUserAccount(m_User);
		}

		[JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
