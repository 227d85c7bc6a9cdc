/*
 * Opens one historical file revision. performSingleItemAction checks the revision out to a new
 * temporary file named with the hist prefix and the file's extension, then hands that file to
 * RuntimeEnvironment.launchFile. The connection's EOL is switched to the client's automatic choice
 * only for the checkout. isEnabled requires exactly one selected item, and that item must be a
 * file.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using System;
	using java.io;
	using com.elrevia.starteam.gui.util;
	using com.ms.vjsharp.lang;
	
	using File = java.io.File;
	using Item = com.quavavio.starteam.Item;
	using Items = com.quavavio.starteam.Items;
	
	public class HistoryOpenContentOp:MultiItemsOperation
	{
		public HistoryOpenContentOp()
		{
		}
		
		private const System.String HIST_FILE_NAME = "hist";
		
		public override bool isEnabledForROView()
		{
			return true;
		}
		
		/// <summary>
		/// Unlike isEnabled, this also rejects new items.
		/// </summary>
		public override bool isItemEnabled(Item item)
		{
			if (item.isNew())
				return false;
			if (!(item is com.quavavio.starteam.File))
				return false;
			return true;
		}
		
		public override System.String getID()
		{
			return "starteam.history.opencontent";
		}
		
		public override System.String getSkippedMessage()
		{
			return null;
		}
		
		public override System.String getOperationDisplayName()
		{
			return "";
		}
		
		public override System.String getItemDisplayName(Item item)
		{
			return item.ToString();
		}
		
		public override bool actionStarted(ItemContainer c, ErrorHandler h)
		{
			return true;
		}
		
		public override void actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h)
		{
		}
		
		public override bool isEnabled(ItemContainer c, ErrorHandler h)
		{
			Items items = c.getSelectedItems();
			if (c.getSelectedItems().size() == 1)
			{
				Item item = items.getAt(0);
				return (item is com.quavavio.starteam.File);
			}
			return false;
		}
		
		/// <summary> Use this to avoid the exception alert popup of the usual
		/// OperationalBase.doOperation(). Return a non-zero value to see a pop-up.
		/// </summary>
		public override int performSingleItemAction(Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			try
			{
				if (item == null || !(item is com.quavavio.starteam.File))
					return Results.SKIPPED;
				
				com.quavavio.starteam.File file = (com.quavavio.starteam.File) item;
				System.String ext = file.getExtension();
				// The dot is added only for a non-empty extension: txt becomes .txt, while an
				// empty one stays empty so the temp name has no trailing dot.
				if (ext.Length > 0)
					ext = "." + ext;
				File f = new File(RuntimeEnvironment.createTempFile(HIST_FILE_NAME, ext));
				
				// The EOL is a setting on the shared client context, so it is saved and then
				// restored in finally even when checkout throws.
				System.String oldEOL = file.getServer().getClientContext().getEOL();
				System.String chosen_EOL = FileUtils.getClientAutoEOL();
				try
				{
					if (chosen_EOL != null)
						file.getServer().getClientContext().setEOL(chosen_EOL);
					file.checkoutTo(f, com.quavavio.starteam.Item.LockType.UNCHANGED, true, (chosen_EOL != null), false);
				}
				finally
				{
					file.getServer().getClientContext().setEOL(oldEOL);
				}
				
				RuntimeEnvironment.launchFile(f, h);
				return Results.OK;
			}
			catch (java.io.IOException ex)
			{
				// I/O failures are reported through the handler when one is present, and the item
				// ends as SKIPPED.
				if (h != null)
					UserInput.showError(h, ex);
				return Results.SKIPPED;
			}
		}
		
		public override bool useProgressDialog()
		{
			return false;
		}
	}
}
