using vjsharp = System;
using com.ms.vjsharp.cor;
namespace com.elrevia.starteam.gui.model.action
{
	using starteam = com.quavavio.starteam;
	public abstract partial class MultiItemsOperation
	{
		/// <summary> Works through the selection item by item: items this operation cannot take
		/// are skipped, each other item goes to performSingleItemAction, whose result sorts it
		/// into the successes, failures or skipped items. A cancel on the progress meter stops
		/// the loop. Then actionEnded and the listeners hear the outcome, and the meter closes.
		/// </summary>
		[JavaFlags(4)]
		public virtual void  doItemAction(OperationControl progress, ItemContainer container, ErrorHandler h, ErrorHandler itemHandler)
		{
			ItemCollection successes = new ItemCollection();
			ItemCollection failures = new ItemCollection();
			ItemCollection skipped = new ItemCollection();
			starteam.Items sel = container.getSelectedItems();
			bool ROok = isEnabledForROView();
			try
			{
				int count = sel == null ? 0 : sel.size();
				for (int i = 0; i < count; i++)
				{
					if (progress != null && progress.isCanceled())
						break;
					starteam.Item item = sel.getAt(i);
					if (progress != null)
						progress.next(getItemDisplayName(item));
					if ((!ROok && isViewRO(item.getView())) || !isItemEnabled(item))
					{
						skipped.add(item);
						continue;
					}
					try
					{
						int result = performSingleItemAction(item, i == count - 1, container, progress, getValidHandler(progress, itemHandler));
						if (result == OperationStatus.SUCCEEDED)
							successes.add(item);
						else if (result == OperationStatus.SKIPPED)
							skipped.add(item);
						else
							failures.add(item);
					}
					catch (java.lang.Throwable e)
					{
						failures.add(item);
						getValidHandler(progress, itemHandler).handleError(getOperationDisplayName(), getItemDisplayName(item), e, this, null, 0, 0, ErrorHandler.ERROR);
					}
					catch (vjsharp.Exception e)
					{
						failures.add(item);
						getValidHandler(progress, itemHandler).handleError(getOperationDisplayName(), getItemDisplayName(item), new NestedException(e.Message), this, null, 0, 0, ErrorHandler.ERROR);
					}
				}
				if (skipped.size() > 0 && progress != null)
					progress.reportNotDone(getSkippedMessage());
				PostItemsOpEvent ev = new PostItemsOpEvent(container, successes, failures, skipped, this);
				actionEnded(container, ev, h);
				OperationListenerManager.getManager().postHookItems(ev);
			}
			finally
			{
				cleanup();
			}
		}
	}
}
