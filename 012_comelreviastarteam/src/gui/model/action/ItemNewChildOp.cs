/*
 * Creates a new child under the single selected item. NewItemUtils.createNewItem gets the first
 * chance, given the parent's folder, the parent and its type. If it returns false,
 * SDKTypeUtils.createNewChildItem makes a child, which is opened in the item editor, and only a
 * child that is no longer new afterwards is added to the container and selected.
 */
using System;
using com.elrevia.starteam.gui;
using System.Resources;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.action
{
	public class ItemNewChildOp : BulkItemsOperation
	{
		public ItemNewChildOp()
		{
		}
		
		public override System.String getID()
		{
			return "starteam.item.newsub";
		}
		public override Items getValidItems(Items list, ItemCollection skipped)
		{
			// Nothing is skipped; the selection passes through unchanged, new items included.
			return list;
		}
		public override bool isEnabled(Items list)
		{
			return (list.size() == 1);
		}
		public override bool doBulkOperation(ItemContainer container, Items validItems, ErrorHandler h)
		{
			Item parent = validItems.getAt(0);
			
			if (NewItemUtils.createNewItem(parent.getParentFolder(), parent, parent.getType()))
				return true;
			
			Item newChild = SDKTypeUtils.createNewChildItem(parent);
			if (newChild != null)
			{
				ItemCollection items = new ItemCollection();
				items.add(newChild);
				DialogUtils.editItems(container, items, 0, false);
				// A child that is still new after editing was not saved, so false is returned and
				// nothing is added.
				if (!newChild.isNew())
				{
					container.itemsAdded(items);
					container.setSelectedItems(items);
					return true;
				}
			}
			return false;
		}
		public override Items[] segregate(Items selection)
		{
			//	Avoids the segregation step...
			Items[] result = new Items[1];
			result[0] = selection;
			return result;
		}
	}
}
