/*
 * Fetches the event handlers the server reports, reading a string array of names and then one of
 * descriptions; both stay null until pop has run. The request body is empty, and the request can
 * be retried.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdGetEventHandlerNames : CmdMacroServerCommand
	{
		private CommandRoute m_route;
		private string[] m_names;
		private string[] m_descriptions;
		private void initFields()
		{
			this.m_names = null;
			this.m_descriptions = null;
			// The route is built per instance from the base class's route flag, so initFields is
			// called from the constructor body, after the base constructor.
			this.m_route = new CommandRoute(this.m_commandRouteFlag, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_COMMAND_GET_EVENT_HANDLER_NAMES, "SRVR_COMMAND_GET_EVENT_HANDLER_NAMES");
		}
		public CmdGetEventHandlerNames(Server server) : base(server, 0)
		{
			CmdGetEventHandlerNames cmdGetEventHandlerNames = this;
			cmdGetEventHandlerNames.initFields();
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		public virtual string[] getNames()
		{
			return this.m_names;
		}
		public virtual string[] getDescriptions()
		{
			return this.m_descriptions;
		}
		protected internal override void push(Command cmd)
		{
		}
		protected internal override void pop(Command cmd)
		{
			this.m_names = cmd.readStringArray();
			this.m_descriptions = cmd.readStringArray();
		}
		internal override CommandRoute getCommandRoute()
		{
			return this.m_route;
		}
	}
}
