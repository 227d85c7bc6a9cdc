/*
 * Starts the new-folder wizard under the one selected folder, after checking that the user holds
 * the needed permission on it. getValidItems and isEnabled both insist on folders, and segregate
 * keeps the selection as a single batch. doBulkOperation runs the wizard with the tree's root and
 * reports any created folder to the container.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using System;
	
	public class FolderNewOp:BulkItemsOperation
	{
		public override System.String getID()
		{
			return "starteam.folder.new";
		}
		
		/// <summary> Override to return only the valid items.  Any skipped should be
		/// put into the skipped parameter.
		/// </summary>
		public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, ItemCollection skipped)
		{
			ItemCollection filtered = new ItemCollection();
			if (list != null)
			{
				for (int i = 0; i < list.size(); i++)
				{
					com.quavavio.starteam.Item item = list.getAt(i);
					// Null entries and non-folders both go to the skipped list, so a null item is
					// added there as null.
					if (item != null && item is com.quavavio.starteam.Folder)
						filtered.add(item);
					else
						skipped.add(item);
				}
			}
			return filtered;
		}
		
		public override bool isEnabled(com.quavavio.starteam.Items list)
		{
			if (list == null)
				return false;
			if (list.size() != 1)
				return false;
			return list.getAt(0) is com.quavavio.starteam.Folder;
		}
		
		public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection)
		{
			return new com.quavavio.starteam.Items[]{selection};
		}
		
		
		public override bool doBulkOperation(ItemContainer container, com.quavavio.starteam.Items validItems, ErrorHandler h)
		{
			// Re-checked here because the valid list must still hold exactly one folder before the
			// cast below.
			if (!isEnabled(validItems))
				return false;
			
			com.quavavio.starteam.Folder f = (com.quavavio.starteam.Folder) validItems.getAt(0);
			
			com.quavavio.starteam.Folder root = getRoot(f);
			
			// Without this permission the user sees the wizard's no-rights message and nothing is
			// created.
			if (!f.hasPermission(256, f.getType().getName()))
			{
				UserInput.showError(h, NewFolderWizard.getNoRightsMsg());
				return false;
			}
			
			NewFolderWizard wizard = NewFolderWizard.create(container, root, f);
			
			if (wizard.showWizard())
			{
				com.quavavio.starteam.Folder newFolder = wizard.getNewFolder();
				ItemCollection newList = new ItemCollection();
				newList.add(newFolder);
				container.itemsAdded(newList);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Walks up parent links until a folder has no parent; a top-level folder is its own root.
		/// </summary>
		private static com.quavavio.starteam.Folder getRoot(com.quavavio.starteam.Folder f)
		{
			if (f == null)
				return null;
			if (f.getParentFolder() == null)
				return f;
			return getRoot(f.getParentFolder());
		}
	}
}
