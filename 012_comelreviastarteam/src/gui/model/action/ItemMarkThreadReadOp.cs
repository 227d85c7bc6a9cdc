/*
 * Marks every item in the tree that one selected item belongs to as read or unread for the current
 * user. isEnabled accepts exactly one item whose type is a tree type with READ_STATUS.
 * doBulkOperation expands that item with SDKTreeItemUtils.getWholeTree, sends all the tree's IDs
 * in one call on its view, and refreshes the whole tree in the container, because rows beyond the
 * selection change too.
 */
using System;
using System.Resources;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.action
{
	public class ItemMarkThreadReadOp : BulkItemsOperation
	{
		public ItemMarkThreadReadOp(bool markAsRead)
		{
			m_mark = true;
			m_mark = markAsRead;
		}
		public override bool isEnabled(Items items)
		{
			// Exactly one item, unlike ItemMarkReadOp, which accepts many.
			if (items.size() == 1)
			{
				//	Make sure we have a non-deleted item to mark.
				Item firstItem = items.getAt(0);
				com.quavavio.starteam.Type type = firstItem.getType();
				if (SDKTypeUtils.isTreeType(type) && type.hasPropertyForName(firstItem.getView().getServer().getPropertyNames().READ_STATUS))
				{
					int[] validItems = getValidItemIDs(items);
					return (validItems.Length > 0);
				}
			}
			return false;
		}
		public override Items[] segregate(Items list)
		{
			return BulkItemsOperation.segregateByViewAndType(list);
		}
		public override Items getValidItems(Items selection, ItemCollection skipped)
		{
			ItemCollection validItems = new ItemCollection();
			int count = selection.size();
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					Item item = selection.getAt(i);
					if (item.isNew())
						skipped.add(item);
					else
						validItems.add(item);
				}
			}
			return validItems;
		}
		public override bool doBulkOperation(ItemContainer container, Items validItems, ErrorHandler h)
		{
			if (validItems.size() > 0)
			{
				Item firstItem = validItems.getAt(0);
				// Only the first valid item is used; the IDs come from its whole tree, not from
				// the selection.
				Items wholeTree = SDKTreeItemUtils.getWholeTree(firstItem);
				int[] itemIDs = getItemIDs(wholeTree);
				firstItem.getView().modifyItemsReadStatusForUser(itemIDs, firstItem.getType(), m_mark);
				container.refreshProperties(wholeTree);
			}
			return true;
		}
		
		public override System.String getID()
		{
			return "starteam.item.markthread";
		}
		private bool m_mark;
	}
}
