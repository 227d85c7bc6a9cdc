/*
 * Asks the server to remove one user by ID. It is built as a global service command on the given
 * server, and the reply is empty.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class CmdRemoveUser : CmdMacroGlobalServiceCommand
	{
		private int m_userID;
		
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		/// <summary>
		/// The base receives the server and 0; the constructor stores only the user ID.
		/// </summary>
		public CmdRemoveUser(Server server, int userID) : base(server, 0)
		{
			m_userID = userID;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			// Retry follows the rule shared by edit commands.
			return isRetrySupportedForEditCommand();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeInt(m_userID);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
