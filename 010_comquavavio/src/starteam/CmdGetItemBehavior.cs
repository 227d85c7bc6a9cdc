/*
 * Fetches the behavior settings of one item.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdGetItemBehavior:CommandMacro
	{
		private ItemBehavior m_ItemBehavior;

		/// <summary> Command route for this command.</summary>
		private static CommandRoute m_route = new CommandRoute(CommandSet.AFT_SET, CommandType.FIL_GET_ITEM_BEHAVIOR);
		
		/// <summary>
		/// The ItemBehavior object holds the item ID that push sends, and pop fills in the rest of
		/// that same object, so getItemBehavior returns it once pop has run.
		/// </summary>
		public CmdGetItemBehavior(int nItemID)
		{
			InitBlock();
			m_ItemBehavior = new ItemBehavior(nItemID);
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_ItemBehavior.getItemID());
		}

		protected internal override void pop(Command cmd)
		{
			// readGuts updates the object in place, so nothing new is allocated for the reply.
			m_ItemBehavior.readGuts(cmd);
		}

		public virtual ItemBehavior getItemBehavior()
		{
			return m_ItemBehavior;
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_ItemBehavior = null;
		}
	}
}
