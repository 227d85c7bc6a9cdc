/*
 * Asks the server for one event handler profile, named by handler and profile name, and keeps the
 * reply. push writes the handler name, then the profile name. pop reads the description string,
 * then the property values, in that fixed order, into the fields the getters return. Until pop has
 * run, getDescription and getPropertyValues return null, as initFields leaves them.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetEventHandlerProfile.
/// </summary>
[JavaFlags(32)]
internal class CmdGetEventHandlerProfile : CmdMacroServerCommand
{
	private string m_handlerName;
	private string m_profileName;
	private string m_description;
	private PropertyValues m_propertyValues;
	
	/// <summary>
	/// Built once per instance in initFields from the command code and its name; getCommandRoute
	/// returns this same object each time.
	/// </summary>
	[JavaFlags(18)]
	private CommandRoute m_route;
	public CmdGetEventHandlerProfile(Server server, string handlerName, string profileName) : base(server, 0)
	{
		initFields();
		m_handlerName = handlerName;
		m_profileName = profileName;
	}

	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		return true;
	}

	public virtual string getDescription()
	{
		return m_description;
	}

	public virtual PropertyValues getPropertyValues()
	{
		return m_propertyValues;
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	[JavaFlags(4)]
	protected internal override void push(Command cmd)
	{
		cmd.writeString(m_handlerName);
		cmd.writeString(m_profileName);
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	[JavaFlags(4)]
	protected internal override void pop(Command cmd)
	{
		// A new PropertyValues is built on each pop rather than reusing an earlier one. The
		// description string comes before the property block in the reply, so the two reads must
		// stay in this order.
		m_propertyValues = new PropertyValues();
		m_description = cmd.readString();
		m_propertyValues.readGuts(cmd);
	}

	[JavaFlags(4)]
	internal override CommandRoute getCommandRoute()
	{
		return m_route;
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	[JavaFlags(32770)]
	private void initFields()
	{
		m_handlerName = null;
		m_profileName = null;
		m_description = null;
		m_propertyValues = null;
		m_route = new CommandRoute(m_commandRouteFlag, 0, 105, "SRVR_COMMAND_GET_EVENT_HANDLER_PROFILE");
	}
}
}
