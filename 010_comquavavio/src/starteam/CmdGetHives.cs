/*
 * Retrieves information about the server's hives. The request has no arguments, so push writes
 * nothing, and pop hands all parsing to HiveInfo.readHiveInfoArray. getHiveInfos returns the
 * resulting array, which stays null until pop runs, since initFields only builds the route.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetHives.
/// </summary>
[JavaFlags(32)]
internal class CmdGetHives : CmdMacroServerCommand
{
	private HiveInfo[] m_hiveInfos;
	
	[JavaFlags(18)]
	private CommandRoute m_route;
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	[JavaFlags(32770)]
	private void initFields()
	{
		m_route = new CommandRoute(m_commandRouteFlag, 0, com.quavavio.starteam.vts.commands.ServerCommands.SRVR_COMMAND_GET_HIVES, "SRVR_COMMAND_GET_HIVES");
	}

	public CmdGetHives(Server server) : base(server, 0)
	{
		initFields();
	}

	public virtual HiveInfo[] getHiveInfos()
	{
		return m_hiveInfos;
	}

	protected internal override bool isRetrySupported()
	{
		return true;
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void push(Command cmd)
	{
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void pop(Command cmd)
	{
		// The reply layout, including any count, is handled entirely inside HiveInfo, so changes
		// to the format belong there.
		m_hiveInfos = HiveInfo.readHiveInfoArray(cmd);
	}

	[JavaFlags(4)]
	internal override CommandRoute getCommandRoute()
	{
		return m_route;
	}
}
}
