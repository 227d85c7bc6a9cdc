using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
/// <summary>
/// Loads every user of the server for servers without the combined user and group list: the
/// reply is a count, then per user the ID, the full name and the deleted flag. Current and
/// deleted users are kept apart, each as a table from ID (Integer) to full name.
/// </summary>
[JavaFlags(32)]
internal class CmdLoadAllUsers : CmdMacroGlobalServiceCommand
{
	[JavaFlags(26)]
	private static CommandRoute m_route;
	private java.util.Hashtable m_currentUsers;
	private java.util.Hashtable m_deletedUsers;
	public CmdLoadAllUsers(Server server, int componentClassID) : base(server, componentClassID)
	{
		initFields();
	}
	public virtual java.util.Hashtable getCurrentUsers()
	{
		return m_currentUsers;
	}
	public virtual java.util.Hashtable getDeletedUsers()
	{
		return m_deletedUsers;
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
	}
	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void pop(Command cmd)
	{
		int n = cmd.readInt();
		for (int i = 0; i < n; i++)
		{
			int id = cmd.readInt();
			System.String fullName = cmd.readString();
			bool deleted = cmd.readBoolean();
			if (deleted)
				m_deletedUsers.put(new java.lang.Integer(id), fullName);
			else
				m_currentUsers.put(new java.lang.Integer(id), fullName);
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
		m_currentUsers = new java.util.Hashtable();
		m_deletedUsers = new java.util.Hashtable();
	}
}
}
