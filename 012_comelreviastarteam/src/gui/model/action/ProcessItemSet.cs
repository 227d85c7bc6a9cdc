/*
 * Makes one selected item the process item of its view through ProcessItem. MultiItemsOperation
 * drives the work: isItemEnabled decides enablement, performSingleItemAction does the change, and
 * actionEnded refreshes the container when the change succeeded.
 */
using vjsharp = System;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.quavavio.util;
namespace com.elrevia.starteam.gui.model.action
{
	using starteam = com.quavavio.starteam;
	public class ProcessItemSet:MultiItemsOperation
	{
		[JavaFlags(4)]
		public override int getMaxSelection()
		{
			// A limit of 1 makes isEnabled return false for two or more selected items, and
			// performItemsAction returns before doing anything.
			return 1;
		}
		
		[JavaFlags(4)]
		public override bool useProgressDialog()
		{
			// Returning false makes performItemsAction call doItemAction directly, with a null
			// progress control and no progress meter.
			return false;
		}
		
		[JavaFlags(4)]
		public override System.String getSkippedMessage()
		{
			return null;
		}
		
		[JavaFlags(4)]
		public override bool isItemEnabled(starteam.Item item)
		{
			if (item == null)
				return false;
			
			// Unsaved items are never enabled. performSingleItemAction repeats the check so it can
			// show a specific error.
			if (item.isNew())
				return false;
			
			return ProcessItem.getValidProcessItemType(item);
		}
		
		[JavaFlags(4)]
		public override bool isEnabledForROView()
		{
			// True lets items in read-only views count toward enablement.
			return true;
		}
		
		[JavaFlags(4)]
		public override bool actionStarted(ItemContainer c, ErrorHandler h)
		{
			return true;
		}
		
		[JavaFlags(4)]
		public override void  actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h)
		{
			starteam.Items success = event_Renamed.getSuccess();
			if (success.size() > 0)
			{
				// A view context is told that the process item changed. Any other container has
				// the properties of the changed items refreshed. Nothing is refreshed when no item
				// succeeded.
				if (c is IViewContext)
					((IViewContext) c).notifyProcessItemChanged();
				else
					c.refreshProperties(success);
			}
		}
		
		[JavaFlags(4)]
		public override System.String getItemDisplayName(starteam.Item item)
		{
			return null;
		}
		
		[JavaFlags(4)]
		public override System.String getOperationDisplayName()
		{
			return null;
		}
		
		[JavaFlags(4)]
		public override int performSingleItemAction(starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)
		{
			if (item == null)
				return FAILED;
			
			// test if item is new first, will get a different error message
			if (item.isNew())
			{
				UserInput.showError(h, Res.getString(ResIDs.CANNOT_SET_UNSAVED_ITEM_AS_PROCESS_ITEM_ERROR_MSG));
				return FAILED;
			}
			
			if (!ProcessItem.getValidProcessItemType(item))
			{
				UserInput.showError(h, Res.getString(ResIDs.BAD_PROCESS_ITEM_TYPE_ERROR_MSG));
				return FAILED;
			}
			
			// Passing false to getValidProcessItemState sets up the message that
			// getProcessItemErrorMsg shows next.
			if (!ProcessItem.getValidProcessItemState(item, false))
			{
				UserInput.showError(h, ProcessItem.getProcessItemErrorMsg());
				return FAILED;
			}
			
			try
			{
				ProcessItem.setProcessItem(item);
			}
			catch (java.io.IOException e)
			{
				// Unlike the checks above, an IOException does not return FAILED. It is wrapped in
				// NestedException and propagates to the caller.
				throw new NestedException(e);
			}
			
			return SUCCESS;
		}
		
		public override System.String getID()
		{
			return OperationNames.ITEM_SET_PROCESS;
		}
		
		public ProcessItemSet()
		{
		}
	}
}
