/*
 * Writes one selected historical revision of a file over the working copy of the file whose
 * history is shown. It only works inside a history container, which supplies the current source
 * item. The revision is checked out to that item's full local path with the current time as its
 * timestamp. A risky working-file status needs confirmation first, and the connection's EOL is
 * switched to the client's automatic choice just for the checkout.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using System;
	using System.IO;
	using com.ms.vjsharp.lang;
	
	public class HistoryCheckoutOp:MultiItemsOperation
	{
		public HistoryCheckoutOp()
		{
		}
		
		private const System.String HIST_FILE_NAME = "hist";
		
		public override System.String getID()
		{
			return "starteam.history.checkout";
		}
		
		public override System.String getSkippedMessage()
		{
			return null;
		}
		
		public override System.String getOperationDisplayName()
		{
			return "";
		}
		
		public override System.String getItemDisplayName(com.quavavio.starteam.Item item)
		{
			return item.ToString();
		}
		
		public override bool useProgressDialog()
		{
			return false;
		}
		
		public override int getMaxSelection()
		{
			return 1;
		}
		
		public override bool isEnabledForROView()
		{
			return true;
		}
		
		public override bool isItemEnabled(com.quavavio.starteam.Item item)
		{
			if (item.isNew())
				return false;
			if (!(item is com.quavavio.starteam.File))
				return false;
			return true;
		}
		
		public override bool actionStarted(ItemContainer c, ErrorHandler h)
		{
			return true;
		}
		
		public override void actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h)
		{
			if (!(c is IItemHistory))
				return ;
			((IItemHistory) c).dataChanged();
		}
		
		public override bool isEnabled(ItemContainer c, ErrorHandler h)
		{
			// Any other container cannot supply a source item, so the action is disabled there
			// before the base checks run.
			if (!(c is IItemHistory))
				return false;
			return base.isEnabled(c, h);
		}
		
		/// <summary> Use this to avoid the exception alert popup of the usual
		/// OperationalBase.doOperation(). Return a non-zero value to see a pop-up.
		/// </summary>
		public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			try
			{
				if (item == null || !(item is com.quavavio.starteam.File))
					return Results.SKIPPED;
				
				if (!(container is IItemHistory))
					return Results.SKIPPED;
				
				IItemHistory ii = (IItemHistory) container;
				
				com.quavavio.starteam.File history_file = (com.quavavio.starteam.File) item;
				com.quavavio.starteam.File head = (com.quavavio.starteam.File) ii.getSourceItem();
				
				bool ok = true;
				int status = head.getStatus();
				// Writing an old revision over a working file whose status is out of date, modified,
				// merge or unknown asks for confirmation first; without a handler the checkout is
				// refused.
				if (status == com.quavavio.starteam.Status.OUTOFDATE
						|| status == com.quavavio.starteam.Status.MODIFIED
						|| status == com.quavavio.starteam.Status.MERGE
						|| status == com.quavavio.starteam.Status.UNKNOWN)
				{
					System.String msg = Res.formatKey(ResIDs.FILE_HAS_CHANGED_CONTINUE_CHECKOUT_CONFIRM_MSG, new System.Object[]{head.getName()});
					ok = (h != null && UserInput.okCancelWarn(h, msg));
				}
				
				// A declined confirmation skips the checkout but still reports OK.
				if (ok)
				{
					// The EOL lives on the shared client context, so the old value is saved first
					// and restored in the finally block even when checkout throws; otherwise later
					// operations on the same server would inherit it.
					System.String oldEOL = history_file.getServer().getClientContext().getEOL();
					System.String chosen_EOL = FileUtils.getClientAutoEOL();
					try
					{
						if (chosen_EOL != null)
							history_file.getServer().getClientContext().setEOL(chosen_EOL);
						// The fourth argument is true exactly when an automatic EOL was chosen and
						// set above.
						history_file.checkoutTo(new java.io.File(head.getFullName()), com.quavavio.starteam.Item.LockType.UNCHANGED, FileUtils.getClientTimestampNow(), (chosen_EOL != null), true);
					}
					finally
					{
						history_file.getServer().getClientContext().setEOL(oldEOL);
					}
				}
				
				return Results.OK;
			}
			catch (java.io.IOException ex)
			{
				// I/O failures are shown through the handler when there is one, and end as SKIPPED
				// rather than propagating.
				if (h != null)
					UserInput.showError(h, ex);
				return Results.SKIPPED;
			}
		}
	}
}
