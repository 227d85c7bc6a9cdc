/*
 * Fetches selected properties of a named event handler. push writes the handler name followed by
 * the requested property names as a string array. pop fills a new PropertyValues from the reply,
 * which getPropertyValues returns; all reply parsing is done by PropertyValues.readGuts.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
/// <summary>
/// Summary description for CmdGetEventHandlerProps.
/// </summary>
[JavaFlags(32)]
internal class CmdGetEventHandlerProps : CmdMacroServerCommand
{
	private string[] m_props;
	private string m_name;
	private PropertyValues m_propertyValues;
	
	[JavaFlags(18)]
	private CommandRoute m_route;
	public CmdGetEventHandlerProps(Server server, string name, string[] props) : base(server, 0)
	{
		initFields();
		m_name = name;
		m_props = props;
	}

	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		return true;
	}

	public virtual PropertyValues getPropertyValues()
	{
		return m_propertyValues;
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void push(Command aCmd)
	{
		aCmd.writeString(m_name);
		// m_props is written exactly as the caller passed it; the constructor stores the array
		// reference without copying it.
		aCmd.writeStringArray(m_props);
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void pop(Command aCmd)
	{
		m_propertyValues = new PropertyValues();
		m_propertyValues.readGuts(aCmd);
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
		m_props = null;
		m_name = null;
		m_route = new CommandRoute(m_commandRouteFlag, 0, 103, "SRVR_COMMAND_GET_EVENT_HANDLER_PROPERTIES");
	}
}
}
