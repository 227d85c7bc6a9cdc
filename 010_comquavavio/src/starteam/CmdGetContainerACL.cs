/*
 * Queries the ACL of a container. push sends the type and the folder item ID. pop sets the public
 * m_exists flag and the m_acl entries, which callers read directly.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	internal class CmdGetContainerACL:CommandMacro
	{
		private int m_folderItemID;

		private int m_type;

		/// <summary> Indicates wether the acl query parameters matched an entry in the database.</summary>
		public bool m_exists = false;

		/// <summary> Queried ACL from the server</summary>
		public ACE[] m_acl = null;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.ACL_SET, CommandType.ACL_GET_CONTAINER_ACL);
		
		/// <summary>
		/// InitBlock sets -1 sentinels before the arguments replace them.
		/// </summary>
		public CmdGetContainerACL(int type, int folderItemID)
		{
			InitBlock();
			m_folderItemID = folderItemID;
			m_type = type;
			// The type must be 0, 1 or 2; any other value is reported through
			// Assert.internalError.
			if (m_type != 0 && m_type != 1 && m_type != 2)
			{
				com.quavavio.util.Assert.internalError("CmdGetContainerACL.CmdGetContainerACL(), m_type=" + m_type + ".");
			}
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_type);
			cmd.writeInt(m_folderItemID);
		}

		protected internal override void pop(Command cmd)
		{
			// m_exists reports whether the query matched an entry, and the ACL is read after it in
			// any case.
			m_exists = cmd.readBoolean();
			m_acl = ACE.readACL(cmd);
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_folderItemID = - 1;
			m_type = - 1;
			m_exists = false;
			m_acl = null;
		}
	}
}
