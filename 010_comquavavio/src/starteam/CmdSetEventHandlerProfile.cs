/*
 * Sends a named profile for an event handler: the handler name, profile name and description, then
 * the property values written by PropertyValues.writeGuts. Unlike the ACL commands, the route is
 * built for each instance, and pop reads nothing back.
 */
using com.ms.vjsharp.cor;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdSetEventHandlerProfile : CmdMacroServerCommand
	{
		/// <summary>
		/// base(server, 1) runs before this body, so whatever the base constructor gives
		/// m_commandRouteFlag is in place when initFields builds the route.
		/// </summary>
		public CmdSetEventHandlerProfile(Server server, string handlerName, string profileName, string description, PropertyValues propertyValues) : base(server, 1)
		{
			CmdSetEventHandlerProfile instance = this;
			instance.initFields();
			this.m_handlerName = handlerName;
			this.m_profileName = profileName;
			this.m_description = description;
			this.m_propertyValues = propertyValues;
		}

		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeString(this.m_handlerName);
			cmd.writeString(this.m_profileName);
			cmd.writeString(this.m_description);
			// m_propertyValues must not be null, since writeGuts is called on it directly.
			this.m_propertyValues.writeGuts(cmd);
		}

		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}

		[JavaFlags(4)]
		internal override vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_handlerName = null;
			this.m_profileName = null;
			this.m_description = null;
			this.m_propertyValues = null;
			// The route combines the base-class route flag with fixed values and the command name,
			// and a new one is created for each instance.
			this.m_route = new vts.comm.CommandRoute(this.m_commandRouteFlag, 0, 106, "SRVR_COMMAND_SET_EVENT_HANDLER_PROFILE");
		}

		[JavaFlags(18)]
		private vts.comm.CommandRoute m_route;

		private string m_handlerName;

		private string m_profileName;

		private string m_description;

		private PropertyValues m_propertyValues;
	}
}
