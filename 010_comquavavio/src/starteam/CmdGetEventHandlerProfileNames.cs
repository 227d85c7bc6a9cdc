/*
 * Requests the profile names of one event handler. push sends only the handler name. pop reads two
 * string arrays, names first and descriptions second, which getNames and getDescriptions return as
 * read, or null before a reply. The route is built per instance from the ServerCommands constant.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetEventHandlerProfileNames.
/// </summary>
[JavaFlags(32)]
internal class CmdGetEventHandlerProfileNames : CmdMacroServerCommand
{
	/// <summary>
	/// Constructor.
	/// </summary>
	public CmdGetEventHandlerProfileNames(Server server, string handlerName) : base(server, 0)
	{
		initFields();
		m_handlerName = handlerName;
	}
	private string m_handlerName;
	private string[] m_names;
	private string[] m_descriptions;
	
	[JavaFlags(18)]
	private CommandRoute m_route;
	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		return true;
	}

	public virtual string[] getNames()
	{
		return m_names;
	}

	public virtual string[] getDescriptions()
	{
		return m_descriptions;
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	[JavaFlags(4)]
	protected internal override void push(Command cmd)
	{
		cmd.writeString(m_handlerName);
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	[JavaFlags(4)]
	protected internal override void pop(Command cmd)
	{
		// Names and descriptions arrive as two separate arrays, names first; an entry in one
		// matches the other only by position.
		m_names = cmd.readStringArray();
		m_descriptions = cmd.readStringArray();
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
		m_names = null;
		m_descriptions = null;
		m_route = new CommandRoute(m_commandRouteFlag, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_COMMAND_GET_EVENT_HANDLER_PROFILE_NAMES, "SRVR_COMMAND_GET_EVENT_HANDLER_PROFILE_NAMES");
	}
}
}
