using vjso = com.ms.vjsharp.cor;
namespace com.quavavio.starteam.vts.comm
{
	/// <summary> Routes shared by kind of command. They carry the kind only; the command's own
	/// number is taken from CommandRouting's table for the command's class when it is prepared.
	/// @exclude Not intended for external use
	/// </summary>
	[vjso.JavaFlags(32)]
	internal sealed class CmdRoutes
	{
		/// <summary> Logon and session commands.</summary>
		internal static readonly CommandRoute m_logon = new CommandRoute(Command.CMDFLAG_LOGIN_SERVER_COMMAND, 0, 0, null);
		/// <summary> Commands that only read or edit server-wide data.</summary>
		internal static readonly CommandRoute m_readOnly = new CommandRoute(Command.CMDFLAG_SECURE_SERVER_COMMAND, 0, 0, null);
		/// <summary> Commands that work on a view's contents.</summary>
		internal static readonly CommandRoute m_viewOperation = new CommandRoute(Command.CMDFLAG_SECURE_PROJECT_COMMAND, 0, 0, null);
		
		private CmdRoutes()
		{
		}
	}
}
