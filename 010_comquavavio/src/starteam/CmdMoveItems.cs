/*
 * Moves a batch of items under a new parent folder in one view-operation command.
 */
using java.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal partial class CmdMoveItems : CommandMacro
	{
		private Folder m_newParent;
		public CmdMoveItems(Vector items, Folder newParent)
		{
			m_newParent = newParent;
			m_items = items;
			// An empty vector is reported through Assert.internalError, because push takes the
			// repository, view and configuration from the first element.
			if (items.size() <= 0)
				Assert.internalError("CmdMoveItems.CmdMoveItems()");
		}
		protected internal override bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		protected internal override void  push(Command cmd)
		{
			int i;
			Item firstItem;
			Item item;
		
			// The repository, view ID and configuration come from the first item alone, and no
			// other item's view is read. After them come the new parent's item ID, the item count
			// and each item ID in vector order.
			firstItem = (Item) m_items.elementAt(0);
			cmd.writeGUID(firstItem.getServer().getRepositoryID());
			cmd.writeInt(firstItem.getView().getViewID());
			firstItem.getView().getConfiguration().writeGuts(cmd);
			cmd.writeInt(((Item) m_newParent).getItemID());
			cmd.writeInt(m_items.size());
			for (i = 0; i < m_items.size(); i++)
			{
				item = (Item) m_items.elementAt(i);
				cmd.writeInt(item.getItemID());
			}
		}
		protected internal override void  pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		private Vector m_items;
		
		private static CommandRoute m_route = CmdRoutes.m_viewOperation;
	}
}
