/*
 * Reads group records into three parallel arrays, where each record is a group ID, a parent ID and
 * an array of member IDs. A groupID of -1, left by the one-argument constructor, asks for every
 * group: pop reads a record count and then that many records. Any other groupID yields exactly one
 * record at index 0. initializeIDArrays must run before popByIndex, because popByIndex writes into
 * the arrays by index.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetGroupMemberIDs.
/// </summary>
[JavaFlags(32)]
internal partial class CmdGetGroupMemberIDs : CmdMacroSecureServerCommand
{
	private int m_groupID;
	private int m_nSize;
	private int[] m_IDs;
	private int[] m_parentIDs;
	private int[][] m_memberIDs;
	[JavaFlags(26)]
	private static CommandRoute m_route;
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	[JavaFlags(32770)]
	private void initFields()
	{
	m_groupID = -1;
		m_nSize = -1;
		m_IDs = null;
		m_parentIDs = null;
		m_memberIDs = null;
	}

	public CmdGetGroupMemberIDs(Server server) : base(server, true)
	{
		initFields();
	}

	public CmdGetGroupMemberIDs(Server server, int groupID) : base(server, true)
	{
		initFields();
		m_groupID = groupID;
	}

	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		return true;
	}

	public virtual int[] getIDs()
	{
		return m_IDs;
	}

	public virtual int[] getParentIDs()
	{
		return m_parentIDs;
	}

	public virtual int[][] getMemberIDs()
	{
		return m_memberIDs;
	}

	/// <summary>
	/// Sizes the three result arrays for m_nSize records.
	/// </summary>
	private void initializeIDArrays()
	{
		m_IDs = new int[m_nSize];
		m_parentIDs = new int[m_nSize];
		m_memberIDs = new int[m_nSize][];
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	private void popByIndex(Command cmd, int nIndex)
	{
		
		m_IDs[nIndex] = cmd.readInt();
		m_parentIDs[nIndex] = cmd.readInt();
		
		// Each member list is its own int array, so m_memberIDs is jagged and its entries can
		// differ in length.
		m_memberIDs[nIndex] = cmd.readIntArray();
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
		// The -1 sentinel from initFields decides the reply shape: a counted list, or a single
		// record with no count.
		if (m_groupID == -1)
		{
			
			// For example, a count of 3 sizes all three arrays to 3 and reads records 0, 1 and 2.
			// A count of 0 leaves empty arrays that are not null.
			m_nSize = cmd.readInt();
			initializeIDArrays();
			for (int i = 0; i < m_nSize; i++)
			{
				popByIndex(cmd, i);
			}
		}
		else
		{
			
			m_nSize = 1;
			initializeIDArrays();
			popByIndex(cmd, 0);
		}
	}

	[JavaFlags(4)]
	internal override CommandRoute getCommandRoute()
	{
		return m_route;
	}
}
}
