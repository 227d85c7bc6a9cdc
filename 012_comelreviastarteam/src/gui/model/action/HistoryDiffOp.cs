/*
 * Compares file revisions from a history view. A single valid selection is diffed against the
 * local working file of the history's source item. Two valid selections are diffed against each
 * other, older first. isValid decides which items count, and isEnabled allows the action only when
 * one or two selected items pass it.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using System;
	using System.IO;
	using com.ms.vjsharp.lang;
	
	using File = java.io.File;
	
	public class HistoryDiffOp:BulkItemsOperation
	{
		public HistoryDiffOp()
		{
		}
		private const System.String HIST_FILE_NAME = "hist";
		
		private bool isValid(com.quavavio.starteam.Item item)
		{
			if (item == null)
				return false;
			if (item.isNew())
				return false;
			if (!(item is com.quavavio.starteam.File))
				return false;
			return true;
		}
		
		public override System.String getID()
		{
			return "starteam.history.comparecontents";
		}
		
		/// <summary> Override to return only the valid items.  Any skipped should be
		/// put into the skipped parameter.
		/// </summary>
		public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, ItemCollection skipped)
		{
			ItemCollection filtered = new ItemCollection();
			int n = list.size();
			for (int i = 0; i < n; i++)
			{
				com.quavavio.starteam.Item item = list.getAt(i);
				if (isValid(item))
					filtered.add(item);
				else
					skipped.add(item);
			}
			return filtered;
		}
		
		public override bool isEnabled(com.quavavio.starteam.Items list)
		{
			int n = list.size();
			int valid = 0;
			for (int i = 0; i < n; i++)
				if (isValid(list.getAt(i)))
					++valid;
			// Only valid items are counted, so a selection of two files and a folder still enables
			// the action, while three files do not.
			switch (valid)
			{
				
				case 1: 
				case 2: 
					return true;
				
				default: 
					return false;
				
			}
		}
		
		public override bool doBulkOperation(ItemContainer container, com.quavavio.starteam.Items validItems, ErrorHandler h)
		{
			try
			{
				if (!(container is IItemHistory))
					return false;
				
				IItemHistory ii = (IItemHistory) container;
				
				com.quavavio.starteam.File file, newer;
				
				file = null;
				newer = null;
				
				switch (validItems.size())
				{
					
					case 1: 
						{
							file = (com.quavavio.starteam.File) ii.getSourceItem();
							newer = (com.quavavio.starteam.File) validItems.getAt(0);
							
							// can't diff against itself!
							if (file.getStatus() == com.quavavio.starteam.Status.CURRENT && file.getModifiedTime().getDoubleValue() == newer.getModifiedTime().getDoubleValue())
								return false;
							// Otherwise the local file at the source item's full name is compared
							// with the selected revision.
							FileDiffUtils.diffLocalRemote(this, h, new File(file.getFullName()), newer, FileUtils.getClientAutoEOL() != null);
							break;
						}
					
					case 2: 
						{
							file = (com.quavavio.starteam.File) validItems.getAt(1);
							newer = (com.quavavio.starteam.File) validItems.getAt(0);
							// Orders the pair by modified time: if item 1 is dated 20 and item 0
							// is dated 10, they are swapped so file is the older and newer the
							// later.
							if (file.getModifiedTime().getDoubleValue() > newer.getModifiedTime().getDoubleValue())
							{
								com.quavavio.starteam.File temp = file;
								file = newer;
								newer = temp;
							}
							// The final argument is true when the client has an automatic EOL
							// setting.
							FileDiffUtils.diffRemote(this, h, file, newer, FileUtils.getClientAutoEOL() != null);
							break;
						}
					
					default: 
						return false;
					
				}
				
				return true;
			}
			catch (java.io.IOException ex)
			{
				// I/O failures are rethrown wrapped in NestedException rather than returned as
				// false.
				throw new NestedException(ex);
			}
		}
		
		
		public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection)
		{
			return new com.quavavio.starteam.Items[]{selection};
		}
	}
}
