using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	internal class CmdGetItemACL:CommandMacro
	{
		private int m_itemID;

		/// <summary> Indicates wether the acl query parameters matched an entry in the database.</summary>
		public bool m_exists = false;

		/// <summary> Queried ACL from the server</summary>
		public ACE[] m_acl = null;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.ACL_SET, CommandType.ACL_GET_ITEM_ACL);
		
		/// <summary>
		/// Queries the ACL set directly on one item.
		/// </summary>
		public CmdGetItemACL(int itemID)
		{
			InitBlock();
			m_itemID = itemID;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_itemID);
		}

		/// <summary>
		/// The existence flag comes first, then the ACL, which is read in every case.
		/// </summary>
		protected internal override void pop(Command cmd)
		{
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
			m_itemID = - 1;
			m_exists = false;
			m_acl = null;
		}
	}
}
