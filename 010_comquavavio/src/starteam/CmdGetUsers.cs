/*
 * Fetches user information from the server for one user ID. push sends that ID, and pop reads a
 * count followed by that many UserInfo records, each filled by readUserInfo and stored in reply
 * order. getUsers returns the array, or null before pop runs.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetUsers.
/// </summary>
[JavaFlags(32)]
internal class CmdGetUsers : CmdMacroGlobalServiceCommand
{
	private com.quavavio.starteam.vts.pickle.UserInfo[] m_users;
	[JavaFlags(26)]
	private static CommandRoute m_route;
	private int m_nUserID;
	public CmdGetUsers(Server server, int nUserID) : base(server, 65535)
	{
		initFields();
		m_nUserID = nUserID;
	}
	
	public virtual com.quavavio.starteam.vts.pickle.UserInfo[] getUsers()
	{
		return m_users;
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
		cmd.writeInt(m_nUserID);
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void pop(Command cmd)
	{
		// The count is read here regardless of the value of m_nUserID, and a count of 0 leaves an
		// empty array rather than null.
		int i = cmd.readInt();
		m_users = new com.quavavio.starteam.vts.pickle.UserInfo[i];
		for (int j = 0; j < i; j++)
		{
			com.quavavio.starteam.vts.pickle.UserInfo userinfo = new com.quavavio.starteam.vts.pickle.UserInfo();
			userinfo.readUserInfo(cmd);
			m_users[j] = userinfo;
		}
		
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
		m_users = null;
		m_nUserID = -1;
	}
}
}
