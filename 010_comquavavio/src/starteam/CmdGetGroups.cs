/*
 * Loads group account data from the server, either for one group or for all of them. push sends
 * the group ID, where -1 means all groups. pop builds a GroupAccount_Data array whose length
 * depends on that choice, and fills each entry with GroupAccount_Data.read in reply order.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetGroups.
/// </summary>
[JavaFlags(32)]
internal partial class CmdGetGroups : CmdMacroSecureServerCommand
{
	private GroupAccount_Data[] m_groups;
	private int m_groupID;
	[JavaFlags(26)]
	private static CommandRoute m_route;
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	[JavaFlags(32770)]
	private void initFields()
	{
	m_groups = null;
	m_groupID = -1;
	}

	public CmdGetGroups(Server server) : base(server, true)
	{
		initFields();
	}

	public CmdGetGroups(Server server, int groupID) : base(server, true)
	{
		initFields();
		m_groupID = groupID;
	}

	public virtual GroupAccount_Data[] getGroupAccounts()
	{
		return m_groups;
	}

	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		return true;
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void push(Command cmd)
	{
		cmd.writeInt(m_groupID);
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void pop(Command cmd)
	{
		// The count defaults to 1 for a single group. Only when m_groupID is -1 does the reply
		// start with a count: 4 means four records follow, and 0 gives an empty array.
		int i = 1;
		if (m_groupID == -1)
			i = cmd.readInt();
		{
			m_groups = new GroupAccount_Data[i];
			for (int j = 0; j < i; j++)
			{
				GroupAccount_Data groupaccount_data = new GroupAccount_Data();
				groupaccount_data.read(cmd);
				m_groups[j] = groupaccount_data;
			}
			
		}
	}

	[JavaFlags(4)]
	internal override CommandRoute getCommandRoute()
	{
		return m_route;
	}
}
}
