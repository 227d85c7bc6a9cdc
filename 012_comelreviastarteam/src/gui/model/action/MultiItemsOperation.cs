using vjsharp = System;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
namespace com.elrevia.starteam.gui.model.action
{
	using starteam = com.quavavio.starteam;
	public abstract partial class MultiItemsOperation:ItemOperation
	{
		/// <summary> Returns true if a progress dialog should be used with the
		/// action.  The progress dialog will appear after half a second if
		/// the action has not completed.
		/// </summary>
		[JavaFlags(1028)]
		public abstract bool useProgressDialog();
		
		[JavaFlags(1028)]
		public abstract System.String getSkippedMessage();
		
		/// <summary> Returns true if an Item is valid for this operation based on
		/// the Item's type, state, etc.
		/// </summary>
		[JavaFlags(1028)]
		public abstract bool isItemEnabled(starteam.Item item);
		
		/// <summary> If true, this operation is active for items that are in a
		/// read-only folder.  If false, the item is considered disabled for
		/// this operation even if isItemEnabled() returns true.
		/// </summary>
		[JavaFlags(1028)]
		public abstract bool isEnabledForROView();
		
		/// <summary> Called before the operation begins.  Return false to force the
		/// action to be cancelled.  Set an error message in the provided
		/// ErrorHandler or use one of the UserInput methods in order to convey
		/// that to the user.
		/// </summary>
		[JavaFlags(1028)]
		public abstract bool actionStarted(ItemContainer c, ErrorHandler h);
		
		/// <summary> Called when the operation finishes and the PostItemsEvent is being
		/// dispatched.  This is a good place for table refreshes and the like.
		/// In the case of multiple modal dialogs which themselves call
		/// new ItemsOperations, it is best not to do anything destructive in
		/// the end method.
		/// </summary>
		[JavaFlags(1028)]
		public abstract void  actionEnded(ItemContainer c, PostItemsOpEvent event_Renamed, ErrorHandler h);
		
		/// <summary> Returns a human-readable name for a given Item.  This is useful for
		/// giving a notion of how an Item is identified in an error message or a GUI tool.
		/// </summary>
		[JavaFlags(1028)]
		public abstract System.String getItemDisplayName(starteam.Item item);
		
		/// <summary> Returns a human-readable name for the operation itself.  This is useful
		/// for making more REAL error messages which show the precise operation which had
		/// an error (i.e. "cannot complete the [getOperationDisplayName()] operation as the
		/// item is currently locked"
		/// </summary>
		[JavaFlags(1028)]
		public abstract System.String getOperationDisplayName();
		
		/// <summary> Performs the operation on a single item and returns SUCCESS,
		/// FAILED or SKIPPED.
		/// </summary>
		[JavaFlags(1028)]
		public abstract int performSingleItemAction(starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h);
		
		public abstract override System.String getID();

        [JavaFlags(4)]
        public OperationControl m_progress;
        /// <summary>
        /// Starts with no progress meter; one exists only while a progress-dialog run is active.
        /// </summary>
        public MultiItemsOperation()
        {
        	m_progress = null;
        }
		
		/// <summary> Dispose of the operation.  Any resources being consumed should be
		/// cleaned up in this method.
		/// </summary>
		[JavaFlags(4)]
		public override void  cleanup()
		{
			// Calling done() and clearing the field lets cleanup be called twice without a second
			// done().
			if (m_progress != null)
			{
				m_progress.done();
				m_progress = null;
			}
		}
		
		/// <summary> Returns the progress meter during an operation execution when
		/// an operation is being performed in a modal operation context.
		/// Subclasses override this to determine feedback progress.
		/// </summary>
		[JavaFlags(4)]
		public virtual OperationControl getProgressMeter()
		{
			return m_progress;
		}
		
		/// <summary> Returns the maximum number of items this operation can handle.  If
		/// more than this number are selected, this operation will be disabled.
		/// </summary>
		[JavaFlags(4)]
		public virtual int getMaxSelection()
		{
			// A negative value means the selection size is not limited.
			return - 1;
		}
		
		/// <summary> Returns true if the selection does not exceed getMaxSelection() and
		/// holds at least one item that is enabled for this operation.  Items in
		/// read-only views count only if isEnabledForROView() returns true.
		/// </summary>
		[JavaFlags(4)]
		public override bool  isEnabled(ItemContainer c, ErrorHandler h)
		{
			starteam.Items sel = c.getSelectedItems();
			bool enabled = false;
			
			if (sel != null)
			{
				int i, count = sel.size();
				int maxSelection = getMaxSelection();
				if (maxSelection >= 0)
				{
					if (count > maxSelection)
						return false;
				}
				
				bool ROok = isEnabledForROView();
				
				// only need one valid item to enable the op
				for (i = 0; i < count; i++)
				{
					starteam.Item item = sel.getAt(i);
					// When read-only views are excluded, items there are skipped before
					// isItemEnabled is asked.
					if (ROok || !isViewRO(item.getView()))
					{
						if (isItemEnabled(item))
						{
							enabled = true;
							break;
						}
					}
				}
			}
			
			return enabled;
		}
		
		/// <summary> Performs an action on the selection in a container.  The errorHandler is
		/// used for the lifetime of the operation as a way to signal how errors encountered
		/// while performing the operation are to be handled.  Modal action handlers will typically
		/// display an error dialog listing the errors.  Non-modal or asynchronous actions will not
		/// be able to display such dialogs and will instead most likely log the errors.
		/// This method is responsible for ending up calling actionEnded when all items have
		/// been worked on.  It is also responsible for any feedback progress the user should be
		/// made aware of, in cases of multiple items being selected.
		/// </summary>
		[JavaFlags(4)]
		public override void performItemsAction(ItemContainer container, ErrorHandler h)
		{
            MultiItemsOperation self = this;
			ItemCollection successes = new ItemCollection();
			ItemCollection failures = new ItemCollection();
			ItemCollection skipped = new ItemCollection();
			
			starteam.Items sel = container.getSelectedItems();
			starteam.Items allItems = container.getAllItems();
			
			int maxSelection = getMaxSelection();
			// Re-checks the limit, because the selection may have changed since isEnabled ran; an
			// oversize selection silently does nothing.
			if (maxSelection > - 1 && sel.size() > maxSelection)
				return ;
			
			//Invoke listeners that want to hook in *before* we do this operation
			OperationListenerManager manager = OperationListenerManager.getManager();
			// Listeners hear about the operation before actionStarted can cancel it, so they may
			// see events for runs that never go further.
			manager.preHookItems(new PreItemsOpEvent(container, sel, this));
			
			// A false return ends the operation before any progress meter is created or any item
			// is touched.
			if (!actionStarted(container, h))
				return ;
			
			OperationControl opProgress = null;
			
			if (useProgressDialog())
			{
				// The meter is kept in the field so getProgressMeter and cleanup can reach it
				// while the runnable works.
				m_progress = DialogUtils.createProgressMeter(container);
				OperationControl tempBlock_2 = m_progress;
				java.lang.Runnable r = new ItemOperationOnRunnable(this, tempBlock_2, container, h);
				m_progress.start(getOperationDisplayName(), sel.size(), r);
			}
			else
			{
				// Without a progress dialog the work runs at once on the calling thread, with the
				// same handler for both error routes.
				self.doItemAction(null, container, h, h);
			}
		}
		
		/// <summary> Returns the error handler of the progress control while it is visible,
		/// otherwise the given default handler.
		/// </summary>
		[JavaFlags(4)]
		public virtual ErrorHandler getValidHandler(OperationControl control, ErrorHandler defaultHandler)
		{
			// Errors go to the progress control only while it is on screen; otherwise the caller's
			// handler is used.
			if (control != null && control.isVisible())
				return control.getErrorHandler();
			return defaultHandler;
		}

        /// <summary>
        /// Carries the operation, meter, container and handler into the work started by the
        /// progress meter.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        [JavaInterfaces("1;java/lang/Runnable;")]
        public class ItemOperationOnRunnable : java.lang.Runnable
        {
            private MultiItemsOperation outerMultiItemsOperation;
            [JavaFlags(16)]
            public readonly ItemContainer container_Renamed;
            [JavaFlags(16)]
            public readonly OperationControl opProgress_Renamed;
            [JavaFlags(16)]
            public readonly ErrorHandler h_Renamed;
            public ItemOperationOnRunnable(MultiItemsOperation operation, OperationControl progress, ItemContainer container, ErrorHandler h)
            {
                outerMultiItemsOperation = operation;
                com.ms.vjsharp.lang.ObjectImpl.getClass(operation);
                opProgress_Renamed = progress;
                container_Renamed = container;
                h_Renamed = h;
            }
            public virtual void run()
            {
                outerMultiItemsOperation.doItemAction(opProgress_Renamed, container_Renamed, h_Renamed, outerMultiItemsOperation.getValidHandler(opProgress_Renamed, h_Renamed));
            }
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227076)]
            public virtual System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
