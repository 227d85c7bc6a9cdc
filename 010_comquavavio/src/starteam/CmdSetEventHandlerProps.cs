/*
 * Sends property values for an event handler: the handler name followed by whatever
 * PropertyValues.writeGuts writes. The route is created per instance in initFields after
 * base(server, 1) has run, and pop reads nothing back.
 */
using com.ms.vjsharp.cor;
using java.lang;
using System.ComponentModel;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdSetEventHandlerProps : CmdMacroServerCommand
	{
		public CmdSetEventHandlerProps(Server server, string handlerName, PropertyValues propertyValues) : base(server, 1)
		{
			CmdSetEventHandlerProps instance = this;
			instance.initFields();
			this.m_handlerName = handlerName;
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
			// A null m_propertyValues would throw here, since writeGuts is called on it directly.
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
			// The route combines the base-class flag, fixed values and this command's name; the
			// base constructor has already run, so its flag value is available here.
			this.m_route = new vts.comm.CommandRoute(this.m_commandRouteFlag, 0, 104, "SRVR_COMMAND_SET_EVENT_HANDLER_PROPERTIES");
		}

		[JavaFlags(18)]
		private vts.comm.CommandRoute m_route;

		private string m_handlerName;

		private string m_profileName;

		private string m_description;

		private PropertyValues m_propertyValues;
	}
}
