/*
 * Starts a server login by sending an empty request body. The reply yields a login ID, which
 * callers read through getLoginID after the command has run.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdBeginLogin : CmdMacroServerCommand
	{
		private CommandRoute m_route;
		private int m_nLoginID;
		private void initFields()
		{
			// Stays -1 until pop reads the server's reply.
			this.m_nLoginID = -1;
			// The route is built per instance from the base class's route flag. That is why
			// initFields is called from the constructor body, after the base constructor has run.
			this.m_route = new CommandRoute(this.m_commandRouteFlag, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_CMD_BEGIN_LOGIN, "SRVR_CMD_BEGIN_LOGIN");
		}
		public CmdBeginLogin(Server server) : base(server, 2)
		{
			CmdBeginLogin cmdBeginLogin = this;
			cmdBeginLogin.initFields();
		}
		public virtual int getLoginID()
		{
			return this.m_nLoginID;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void push(Command aCmd)
		{
		}
		protected internal override void pop(Command aCmd)
		{
			this.m_nLoginID = aCmd.readInt();
		}
		internal override CommandRoute getCommandRoute()
		{
			return this.m_route;
		}
	}
}
