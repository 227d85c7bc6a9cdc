/*
 * Asks the server to delete a named profile of a named event handler. It sends the two names as
 * strings and reads no reply data. Whether it may be retried is left to the base class's rule for
 * edit commands.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdDeleteEventHandlerProfile : CmdMacroServerCommand
	{
		private CommandRoute m_route;
		private string m_handlerName;
		private string m_profileName;
		private void initFields()
		{
			this.m_handlerName = null;
			this.m_profileName = null;
			// Like the other per-instance routes, this one uses the base class's route flag, so it
			// is built in initFields, which runs after the base constructor.
			this.m_route = new CommandRoute(this.m_commandRouteFlag, 0, 108, "SRVR_COMMAND_DELETE_EVENT_HANDLER_PROFILE");
		}
		public CmdDeleteEventHandlerProfile(Server server, string handlerName, string profileName) : base(server, 1)
		{
			CmdDeleteEventHandlerProfile cmdDeleteEventHandlerProfile = this;
			cmdDeleteEventHandlerProfile.initFields();
			this.m_handlerName = handlerName;
			this.m_profileName = profileName;
		}
		protected internal override bool isRetrySupported()
		{
			return base.isRetrySupportedForEditCommand();
		}
		protected internal override void push(Command cmd)
		{
			cmd.writeString(this.m_handlerName);
			cmd.writeString(this.m_profileName);
		}
		protected internal override void pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return this.m_route;
		}
	}
}
