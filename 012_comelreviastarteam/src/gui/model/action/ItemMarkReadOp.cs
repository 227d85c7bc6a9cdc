/*
 * Marks a batch of existing items read or unread for the current user with a single call on the
 * view, then refreshes those items in the container. segregate splits the selection with
 * segregateByViewAndType, getValidItems moves new items into skipped, and doBulkOperation acts on
 * the rest.
 */
using System;
using System.Resources;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.action
{
	public class ItemMarkReadOp : BulkItemsOperation
	{
		/// <summary>
		/// The parameterless form marks as read; ItemMarkUnReadOp passes false.
		/// </summary>
		public ItemMarkReadOp():this(true)
		{
		}
		public ItemMarkReadOp(bool mark)
		{
			m_mark = true;
			m_mark = mark;
		}
		public override bool isEnabled(Items items)
		{
			if (items.size() > 0)
			{
				//	Make sure we have at least one non-deleted item to mark.
				Item firstItem = items.getAt(0);
				// Enabled only when the first item's type has the server's READ_STATUS property
				// and getValidItemIDs yields at least one ID; an empty list is disabled.
				if (firstItem.getType().hasPropertyForName(firstItem.getView().getServer().getPropertyNames().READ_STATUS))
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
				int[] itemIDs = getItemIDs(validItems);
				
				// Every ID goes in one call that uses the first item's view and type; true is
				// returned even when the list was empty.
				firstItem.getView().modifyItemsReadStatusForUser(itemIDs, firstItem.getType(), m_mark);
				container.refreshProperties(validItems);
			}
			return true;
		}
		
		public override System.String getID()
		{
			return "starteam.item.mark";
		}
		private bool m_mark;
	}
}
