/*
 * Asks the server whether mail is available. No arguments are sent, pop reads a single boolean,
 * and getMailAvailable returns it, which is false until a reply has been read. The route is built
 * on each call from public server command constants.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;


namespace com.quavavio.starteam
{
	internal class CmdGetMailAvailability : CommandMacro
	{
		private bool m_enabled;

		public CmdGetMailAvailability()
		{
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		public virtual bool getMailAvailable()
		{
			return m_enabled;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command aCmd)
		{
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command aCmd)
		{
			m_enabled = aCmd.readBoolean();
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return new CommandRoute(Command.CMDFLAG_PUBLIC_SERVER_COMMAND, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_CMD_GET_MAIL_AVAILABILITY, "SRVR_CMD_GET_MAIL_AVAILABILITY");
		}
	}
}
