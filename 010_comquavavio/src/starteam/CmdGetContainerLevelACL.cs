/*
 * Queries a container's ACL for one class. push sends the type, the folder item ID and the class
 * ID. pop fills the public m_exists flag and the m_acl array for callers to read.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	internal class CmdGetContainerLevelACL:CommandMacro
	{
		private int m_folderItemID;

		private int m_type;

		private int m_classID;

		/// <summary> Indicates wether the acl query parameters matched an entry in the database.</summary>
		public bool m_exists = false;

		/// <summary> Queried ACL from the server</summary>
		public ACE[] m_acl = null;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.ACL_SET, CommandType.ACL_GET_CONTAINER_LEVEL_ACL);
		
		/// <summary>
		/// InitBlock sets -1 sentinels and the arguments replace them.
		/// </summary>
		public CmdGetContainerLevelACL(int type, int folderItemID, int classID)
		{
			InitBlock();
			m_folderItemID = folderItemID;
			m_type = type;
			m_classID = classID;
			// A type other than 0, 1 or 2 throws IllegalArgumentException, so an invalid command
			// object is never built.
			if (m_type != 0 && m_type != 1 && m_type != 2)
			{
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_ACL_CONTAINER_TYPE_FMT, new object[]{new java.lang.Integer(m_type)}));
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
			cmd.writeInt(m_classID);
		}

		protected internal override void pop(Command cmd)
		{
			// The flag is read before the ACL because the reply carries them in that order.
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
			m_classID = - 1;
			m_exists = false;
			m_acl = null;
		}
	}
}
