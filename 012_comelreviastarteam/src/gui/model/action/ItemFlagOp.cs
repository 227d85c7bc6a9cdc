/*
 * Sets or clears the current user's flag on a batch of existing items with a single call on the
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
	public class ItemFlagOp : BulkItemsOperation
	{
		/// <summary>
		/// The parameterless form flags; pass false to unflag.
		/// </summary>
		public ItemFlagOp():this(true)
		{
		}
		public ItemFlagOp(bool flag)
		{
			m_flag = true;
			m_flag = flag;
		}
		public override bool isEnabled(Items items)
		{
			if (items.size() > 0)
			{
				//	Make sure we have at least one non-deleted item to flag.
				Item firstItem = items.getAt(0);
				// Enabled only when the first item's type has the server's FLAG property and
				// getValidItemIDs yields at least one ID; an empty list is disabled.
				if (firstItem.getType().hasPropertyForName(firstItem.getView().getServer().getPropertyNames().FLAG))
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
				// returned even when there was nothing to flag.
				firstItem.getView().modifyItemsFlagForUser(itemIDs, firstItem.getType(), m_flag);
				container.refreshProperties(validItems);
			}
			return true;
		}
		
		public override System.String getID()
		{
			return "starteam.item.flag";
		}
		private bool m_flag;
	}
}
