/*
 * Defines the item, selection, label and link operations of the StarTeam GUI. Each operation
 * reports an ID string, answers isEnabled for a source object, and does its work in performAction
 * or in the overrides its base class asks for. Sources are checked by type: ItemContainer for item
 * and selection work, INewItemContext for item creation, IItemLabels for label work and
 * ILinkSupport for links. Most operations that change data open a component in a dialog through
 * DialogUtils, and some wrap their work in pre and post hook events from the shared
 * OperationListenerManager.
 */
namespace com.elrevia.starteam.gui.model.action {
	public class ItemNewOp : com.elrevia.starteam.gui.model.action.Operation {
		public override System.String getID() {
			return "starteam.item.new";
		}
		
		/// <summary>
		/// Creates one item of the context's type in the context's folder, lets the user edit it,
		/// and on save adds it to the context and selects it. The outer pre hook fires before
		/// anything else, and the finally block pairs it with a post hook on every path out of the
		/// try, including the early return and any exception.
		/// </summary>
		public override void  performAction(System.Object source, com.elrevia.starteam.gui.model.ErrorHandler handler) {
			if (isEnabled(source, handler))
			{
				com.elrevia.starteam.gui.model.action.OperationListenerManager manager = com.elrevia.starteam.gui.model.action.OperationListenerManager.getManager();
				manager.preHookItems(new com.elrevia.starteam.gui.model.action.PreItemsOpEvent(source, null, this));
				// This cast cannot fail here, because isEnabled has just checked that source is an
				// INewItemContext.
				com.elrevia.starteam.gui.model.INewItemContext context = (com.elrevia.starteam.gui.model.INewItemContext) source;
				com.quavavio.starteam.Folder folder = context.getFolder();
				com.quavavio.starteam.Type type = context.getType();
				// Stays null unless the new item gets saved, so the closing post hook carries the
				// created items only on that path.
				com.quavavio.starteam.Items postItemsHookCollection = null;
				try
				{
					// When this call returns true it has handled the creation itself, so the
					// method returns at once; the finally block still sends the post hook, with a
					// null collection.
					if (com.elrevia.starteam.gui.model.action.NewItemUtils.createNewItem(folder, null, type))
					{
						
						return ;
					}
					// A null result skips both sub hooks and the edit dialog, and only the outer
					// post hook fires.
					com.quavavio.starteam.Item newItem = com.elrevia.starteam.gui.model.SDKTypeUtils.createNewItem(folder, type);
					if (newItem != null)
					{
						com.elrevia.starteam.gui.model.ItemCollection cItems = new com.elrevia.starteam.gui.model.ItemCollection();
						cItems.add(newItem);
						manager.preSubHookItems(new com.elrevia.starteam.gui.model.action.PreItemsOpEvent(source, cItems, this));
						com.elrevia.starteam.gui.DialogUtils.editItems(source, cItems, 0, false);
						// isNew going false after the edit dialog is what marks the item as saved.
						// When saved, the sub hook event carries null and the outer event carries
						// cItems; when still new, the sub hook carries cItems and the outer event
						// carries null.
						if (!newItem.isNew())
						{
							postItemsHookCollection = cItems;
							context.itemsAdded(cItems);
							// Only contexts that are also item containers get their selection
							// moved to the new item.
							if (context is com.elrevia.starteam.gui.model.ItemContainer)
							{
								com.elrevia.starteam.gui.model.ItemContainer container = (com.elrevia.starteam.gui.model.ItemContainer) context;
								container.setSelectedItems(cItems);
							}
							manager.postSubHookItems(new com.elrevia.starteam.gui.model.action.PostItemsOpEvent(source, null, null, null, this));
						}
						else
							manager.postSubHookItems(new com.elrevia.starteam.gui.model.action.PostItemsOpEvent(source, cItems, null, null, this));
					}
				}
				finally
				{
					manager.postHookItems(new com.elrevia.starteam.gui.model.action.PostItemsOpEvent(source, postItemsHookCollection, null, null, this));
				}
			}
		}
		
		/// <summary>
		/// Enabled only for an INewItemContext whose folder and type are both non-null, which are
		/// the two values performAction passes on to item creation.
		/// </summary>
		public override bool isEnabled(System.Object source, com.elrevia.starteam.gui.model.ErrorHandler handler) {
			if (source == null)
				return false;
			if (!(source is com.elrevia.starteam.gui.model.INewItemContext))
				return false;
			com.elrevia.starteam.gui.model.INewItemContext newItemContext = (com.elrevia.starteam.gui.model.INewItemContext) source;
			return !(newItemContext.getFolder() == null || newItemContext.getType() == null);
		}
	}
	/// <summary>
	/// Base for operations that act on the selection of an ItemContainer; subclasses supply the
	/// container form of isEnabled, the work in performItemsAction, and cleanup.
	/// </summary>
	public abstract class ItemOperation : com.elrevia.starteam.gui.model.action.Operation {
		public abstract override System.String getID();
		
		public ItemOperation() {
		}
		
		/// <summary>
		/// Any source that is not an ItemContainer, null included, is disabled; containers go to
		/// the abstract overload.
		/// </summary>
		public override bool isEnabled(System.Object context, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (context is com.elrevia.starteam.gui.model.ItemContainer)
				return isEnabled((com.elrevia.starteam.gui.model.ItemContainer) context, h);
			return false;
		}
		
		/// <summary>
		/// Calls performItemsAction only for a container with at least one selected item. The
		/// finally block runs cleanup on every path, including a source that is not a container and
		/// an empty selection, so subclasses must allow cleanup with no work done.
		/// </summary>
		public override void  performAction(System.Object context, com.elrevia.starteam.gui.model.ErrorHandler h) {
			try
			{
				if (context is com.elrevia.starteam.gui.model.ItemContainer)
				{
					com.elrevia.starteam.gui.model.ItemContainer container = (com.elrevia.starteam.gui.model.ItemContainer) context;
					if (container.getSelectedItems().size() == 0)
						return ;
					performItemsAction(container, h);
				}
				return ;
			}
			finally
			{
				cleanup();
			}
		}
		
		public abstract void  performItemsAction(com.elrevia.starteam.gui.model.ItemContainer container, com.elrevia.starteam.gui.model.ErrorHandler h);
		public abstract bool isEnabled(com.elrevia.starteam.gui.model.ItemContainer container, com.elrevia.starteam.gui.model.ErrorHandler h);
		public abstract void  cleanup();
		
		/// <summary>
		/// True when there is no view, the view is read only, or its configuration is not the tip.
		/// Example: a writable view on the tip gives false, while a writable view on a past
		/// configuration gives true. getConfiguration is reached only for a writable view, because
		/// of the short-circuit.
		/// </summary>
		public virtual bool isViewRO(com.quavavio.starteam.View view) {
			return view == null || !(!view.isReadOnly() && view.getConfiguration().isTip());
		}
	}
	/// <summary>
	/// Shows the reference tree of exactly one selected item; the constructor flag picks a folder
	/// form or a history form of the ID and the dialog title.
	/// </summary>
	public class ItemReferencesOp : com.elrevia.starteam.gui.model.action.BulkItemsOperation {
		private bool m_folder = false;
		
		public ItemReferencesOp(bool folder) {
			m_folder = folder;
		}
		
		public override System.String getID() {
			return m_folder?"starteam.folder.references":"starteam.history.references";
		}
		
		/// <summary>
		/// Keeps every item; nothing is moved to skipped.
		/// </summary>
		public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, com.elrevia.starteam.gui.model.ItemCollection skipped) {
			return list;
		}
		
		/// <summary>
		/// Needs exactly one item: a null list, an empty list or two items disable it.
		/// </summary>
		public override bool isEnabled(com.quavavio.starteam.Items list) {
			return list != null && (list.size() == 1);
		}
		
		/// <summary>
		/// Works from the container's current selection and not from chunk. If that selection is
		/// not exactly one item it returns before any hook fires, so success stays empty. Otherwise
		/// the sub hooks bracket a modal reference tree for the item at index 0, and the item is
		/// recorded as a success.
		/// </summary>
		public override void  doChunk(com.elrevia.starteam.gui.model.ItemContainer container, com.quavavio.starteam.Items chunk, com.elrevia.starteam.gui.model.ItemCollection success, com.elrevia.starteam.gui.model.ItemCollection failed, com.elrevia.starteam.gui.model.ItemCollection skipped, com.elrevia.starteam.gui.model.ErrorHandler h) {
			com.quavavio.starteam.Items items = container.getSelectedItems();
			if (items.size() != 1)
				return ;
			com.elrevia.starteam.gui.model.action.OperationListenerManager manager = com.elrevia.starteam.gui.model.action.OperationListenerManager.getManager();
			manager.preSubHookItems(new com.elrevia.starteam.gui.model.action.PreItemsOpEvent(container, items, this));
			System.String title = m_folder?com.elrevia.starteam.gui.model.Res.getString(com.elrevia.starteam.gui.model.action.ResIDs.FOLDER_REFERENCES_DIALOG_TITLE):com.elrevia.starteam.gui.model.Res.getString(com.elrevia.starteam.gui.model.action.ResIDs.REFERENCES_TITLE);
			com.elrevia.starteam.gui.ItemReferenceTree refTree = new com.elrevia.starteam.gui.ItemReferenceTree();
			refTree.setItem(items.getAt(0));
			com.elrevia.starteam.gui.DialogUtils.showOK(refTree, container, title);
			success.addAll(items);
			manager.postSubHookItems(new com.elrevia.starteam.gui.model.action.PostItemsOpEvent(container, items, null, null, this));
		}
		
		/// <summary>
		/// Returns the index of the first entry that is the same object as item, using reference
		/// equality, or -1 when item is null or not in list.
		/// </summary>
		private static int getItemIndex(com.quavavio.starteam.Item item, com.quavavio.starteam.Items list) {
			if (item == null)
				return - 1;
			int index = - 1;
			int size = list.size();
			for (int n = 0; n < size; n++)
			{
				if (list.getAt(n) == item)
				{
					index = n;
					break;
				}
			}
			return index;
		}
		
		
		/// <summary>
		/// Sorts a new ItemCollection that addAll fills from list, by modified time, and returns
		/// it; list itself is not passed to the sort.
		/// </summary>
		private static com.quavavio.starteam.Items sortForHistory(com.quavavio.starteam.Items list) {
			com.elrevia.starteam.gui.model.ItemCollection newCollection = new com.elrevia.starteam.gui.model.ItemCollection();
			newCollection.addAll(list);
			com.quavavio.util.QuickSort.sort(new ModifiedTimeSortable(newCollection));
			return newCollection;
		}
		
		/// <summary>
		/// Puts the whole selection into one chunk, so doChunk is offered all of it in a single
		/// call.
		/// </summary>
		public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection) {
			int chunks = 		1;
			com.quavavio.starteam.Items[] ret = new com.quavavio.starteam.Items[chunks];
			ret[0] = selection;
			return ret;
		}
		
		public override bool doBulkOperation(com.elrevia.starteam.gui.model.ItemContainer container, com.quavavio.starteam.Items validItems, com.elrevia.starteam.gui.model.ErrorHandler h) {
			return false;
		}
		
		/// <summary>
		/// Adapts an ItemCollection to the Sortable form that QuickSort works on, ordering items by
		/// modified time, oldest first.
		/// </summary>
		public class ModifiedTimeSortable : com.quavavio.util.Sortable
		{
			public readonly com.elrevia.starteam.gui.model.ItemCollection items;
			
			/// <summary>
			/// Compares the modified times as doubles: 0 when equal, 1 when the first is later, -1
			/// when it is earlier. Both arguments must be Items, or the casts throw.
			/// </summary>
			public virtual System.Int32 compare(System.Object arg0, System.Object arg1)
			{
				com.quavavio.starteam.Item item1 = (com.quavavio.starteam.Item) arg0;
				com.quavavio.starteam.Item item2 = (com.quavavio.starteam.Item) arg1;
				double time1 = item1.getModifiedTime().getDoubleValue();
				double time2 = item2.getModifiedTime().getDoubleValue();
				if (time1 == time2)
				{
					return 0;
				}
				else
				{
					return (time1 > time2)?1:- 1;
				}
			}
			public virtual System.Object @get(System.Int32 index)
			{
				return items.getAt(index);
			}
			/// <summary>
			/// Writes back through setAt, so the sort reorders the wrapped collection in place; a
			/// value that is not an Item throws on the cast.
			/// </summary>
			public virtual void  @set(System.Int32 index, System.Object value)
			{
				items.setAt(index, (com.quavavio.starteam.Item) value);
			}
			public virtual System.Int32 size()
			{
				return items.size();
			}
			public ModifiedTimeSortable(com.elrevia.starteam.gui.model.ItemCollection collection)
			{
				items = collection;
			}
			public virtual System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
	public class ItemRemoveFlagOp : com.elrevia.starteam.gui.model.action.ItemFlagOp {
		public ItemRemoveFlagOp():base(false) {
		}
	}
	
	/// <summary>
	/// Opens the report dialog for a filtered item view, passing on its filter, grouping, all items
	/// and selected items.
	/// </summary>
	public class ItemReportOp : com.elrevia.starteam.gui.model.action.BulkItemsOperation {
		public override System.String getID() {
			return "starteam.item.report";
		}
		
		public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, com.elrevia.starteam.gui.model.ItemCollection skipped) {
			return list;
		}
		
		/// <summary>
		/// Enabled only for a container that implements IFilteredItems and has a filter set; every
		/// other container is disabled.
		/// </summary>
		public override bool isEnabled(com.elrevia.starteam.gui.model.ItemContainer container, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (container is com.elrevia.starteam.gui.model.IFilteredItems)
			{
				return (((com.elrevia.starteam.gui.model.IFilteredItems) container).getFilter() != null);
			}
			return false;
		}
		
		/// <summary>
		/// Accepts any list, an empty one included, so only the container check above limits this
		/// operation.
		/// </summary>
		public override bool isEnabled(com.quavavio.starteam.Items list) {
			return true;
		}
		
		/// <summary>
		/// Reads the selection from the container rather than from validItems. Returns the OK or
		/// Cancel result of the report dialog, and false for a container without filtering.
		/// </summary>
		public override bool doBulkOperation(com.elrevia.starteam.gui.model.ItemContainer container, com.quavavio.starteam.Items validItems, com.elrevia.starteam.gui.model.ErrorHandler h) {
			com.quavavio.starteam.Items items = container.getSelectedItems();
			com.elrevia.starteam.gui.ReportsComponent reportComp = new com.elrevia.starteam.gui.ReportsComponent();
			if (container is com.elrevia.starteam.gui.model.IFilteredItems)
			{
				com.elrevia.starteam.gui.model.GroupNode[] nodes = ((com.elrevia.starteam.gui.model.IFilteredItems) container).getCurrentGrouping();
				com.quavavio.starteam.Filter filter = ((com.elrevia.starteam.gui.model.IFilteredItems) container).getFilter();
				reportComp.setFilter(filter);
				reportComp.setGroupNodes(nodes);
				reportComp.setAllItems(container.getAllItems());
				reportComp.setSelectedItems(items);
				return com.elrevia.starteam.gui.DialogUtils.showOKCancel(reportComp, reportComp, container, com.elrevia.starteam.gui.ReportsComponent.getDialogTitle(), reportComp);
			}
			return false;
		}
		
		/// <summary>
		/// Hands any ItemContainer straight to performItemsAction, with no check on how many items
		/// are selected; other sources do nothing.
		/// </summary>
		public override void  performAction(System.Object context, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (context is com.elrevia.starteam.gui.model.ItemContainer)
			{
				com.elrevia.starteam.gui.model.ItemContainer container = (com.elrevia.starteam.gui.model.ItemContainer) context;
				performItemsAction(container, h);
			}
		} 
		
		/// <summary>
		/// Puts the whole selection into one chunk.
		/// </summary>
		public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection) {
			int chunks = 		1;
			com.quavavio.starteam.Items[] ret = new com.quavavio.starteam.Items[chunks];
			ret[0] = selection;
			return ret;
		}
	}
	
	public class ItemSelectAllOp : com.elrevia.starteam.gui.model.action.Operation {
		
		private const System.String EMPTY_STRING = "";
		
		public ItemSelectAllOp() {
		}
		
		/// <summary>
		/// Needs a container that allows multiple selection and holds at least one item; a null or
		/// empty item list disables it.
		/// </summary>
		public override bool isEnabled(System.Object context, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (context == null)
				return false;
			if (!(context is com.elrevia.starteam.gui.model.ItemContainer))
				return false;
			com.elrevia.starteam.gui.model.ItemContainer container = (com.elrevia.starteam.gui.model.ItemContainer) context;
			if (!container.getAllowsMultiSelect())
				return false;
			com.quavavio.starteam.Items allItems = container.getAllItems();
			return (allItems != null) && allItems.size() > 0;
		}
		
		public override System.String getID() {
			return "starteam.item.selectall";
		}
		
		/// <summary>
		/// Selects every item of the container.
		/// </summary>
		public override void  performAction(System.Object context, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (context is com.elrevia.starteam.gui.model.ItemContainer)
				((com.elrevia.starteam.gui.model.ItemContainer) context).selectAll();
		}
	}
	/// <summary>
	/// Selects the items that carry a label the user picks from a dialog.
	/// </summary>
	public class ItemSelectByLabelOp : com.elrevia.starteam.gui.model.action.ItemSelectOp {
		private const System.String EMPTY_STRING = "";
		
		public ItemSelectByLabelOp() {
		}
		
		public override System.String getID() {
			return "starteam.item.selectbylabel";
		}
		
		/// <summary>
		/// Returns null, which leaves the selection unchanged, when the container has no items or
		/// the dialog is cancelled. The labels are offered from the view of the first item only.
		/// </summary>
		public override com.quavavio.starteam.Items getItemsToSelect(com.elrevia.starteam.gui.model.ItemContainer container, com.elrevia.starteam.gui.model.ErrorHandler h, com.elrevia.starteam.gui.model.ItemCollection skipped) {
			com.quavavio.starteam.Items allItems = container.getAllItems();
			if (allItems == null || allItems.size() == 0)
				return null;
			com.quavavio.starteam.View view = allItems.getAt(0).getView();
			com.elrevia.starteam.gui.SelectByLabelComponent comp = new com.elrevia.starteam.gui.SelectByLabelComponent();
			comp.setView(view);
			bool okClicked = com.elrevia.starteam.gui.DialogUtils.showOKCancel(comp, comp, container, comp.getDialogTitle(), comp);
			if (okClicked)
			{
				com.quavavio.starteam.Label lbl = comp.getLabel();
				// Asks the label which of the container's item IDs it carries, then maps the
				// returned IDs back to Item objects.
				int[] validItems = getValidItemIDs(allItems);
				int[] itemsWithLabel = lbl.getLabeledItemIDs(validItems);
				return getItemsFromIDs(itemsWithLabel, allItems, skipped);
			}
			return null;
		}
		
		/// <summary>
		/// Gathers the non-negative item IDs into a full-size array, then copies the filled prefix
		/// into one of exact length. Example: IDs 4, -1, 9 fill the first two slots of a three-slot
		/// array, items ends at 2, and the result is 4, 9.
		/// </summary>
		private int[] getValidItemIDs(com.quavavio.starteam.Items list) {
			int size = list.size();
			int[] collection;
			collection = new int[size];
			int items = 0;
			for (int n = 0; n < size; n++)
			{
				com.quavavio.starteam.Item item = list.getAt(n);
				// This method could be called from queries where the
				// returned items are not always revisions. Also, it could
				// be called from views where any new item has no item ID (-1).
				// The check gets around those cases.
				int itemID = item.getItemID();
				if (itemID >= 0)
				{
					collection[items++] = itemID;
				}
			}
			
			int[] ret;
			ret = new int[items];
			java.lang.System.arraycopy(collection, 0, ret, 0, items);
			
			return ret;
		}
		
		/// <summary>
		/// Builds a set of the wanted IDs in a HashMap, then walks list in order, so the result
		/// keeps the container's order. An item whose ID is in the map is returned and every other
		/// item is added to skipped.
		/// </summary>
		private static com.quavavio.starteam.Items getItemsFromIDs(int[] itemIDs, com.quavavio.starteam.Items list, com.elrevia.starteam.gui.model.ItemCollection skipped) {
			// Initial capacity is twice the ID count with a floor of 20: 5 IDs give 10, raised to
			// 20, while 30 IDs give 60.
			int size = itemIDs.Length * 2;
			if (size < 20)
			{
				size = 20; // this is a fairly arbitrary number... just want it to be reasonable
			}
			java.util.HashMap itemMap = new java.util.HashMap(size);
			for (int n = 0; n < itemIDs.Length; n++)
			{
				java.lang.Integer itemID = new java.lang.Integer(itemIDs[n]);
				itemMap.put(itemID, itemID);
			}
			
			com.elrevia.starteam.gui.model.ItemCollection newList = new com.elrevia.starteam.gui.model.ItemCollection();
			int maxSize = list.size();
			for (int n = 0; n < maxSize; n++)
			{
				com.quavavio.starteam.Item item = list.getAt(n);
				System.Object itemIdObject = new java.lang.Integer(item.getItemID());
				// The lookup works because java.lang.Integer compares and hashes by value, so a
				// new Integer for the same ID finds the stored key.
				if (itemMap.get(itemIdObject) != null)
				{
					newList.add(item);
				}
				else
				{
					skipped.add(item);
				}
			}
			return newList;
		}
	}
	public class ItemSelectByQueryOp : com.elrevia.starteam.gui.model.action.ItemSelectOp {
		
		private const System.String EMPTY_STRING = "";
		
		public ItemSelectByQueryOp() {
		}
		
		/// <summary>
		/// Needs the container's item type; without one, or when the dialog is cancelled, it
		/// returns null and the selection stays as it was. Each item is tested with the chosen
		/// query, and those that pass are returned in container order, with the rest added to
		/// skipped.
		/// </summary>
		public override com.quavavio.starteam.Items getItemsToSelect(com.elrevia.starteam.gui.model.ItemContainer container, com.elrevia.starteam.gui.model.ErrorHandler h, com.elrevia.starteam.gui.model.ItemCollection skipped) {
			com.quavavio.starteam.Type type = container.getItemType();
			if (type != null)
			{
				com.elrevia.starteam.gui.SelectByQueryComponent queryComp = new com.elrevia.starteam.gui.SelectByQueryComponent();
				queryComp.setType(type);
				bool okClicked = com.elrevia.starteam.gui.DialogUtils.showOKCancel(queryComp, queryComp, container, queryComp.getDialogTitle(), queryComp);
				if (okClicked)
				{
					com.quavavio.starteam.QueryInfo qinfo = queryComp.getQuery();
					com.quavavio.starteam.Items allItems = container.getAllItems();
					com.elrevia.starteam.gui.model.ItemCollection newList = new com.elrevia.starteam.gui.model.ItemCollection();
					int maxSize = allItems.size();
					for (int n = 0; n < maxSize; n++)
					{
						com.quavavio.starteam.Item item = allItems.getAt(n);
						if (qinfo.evaluate(item))
						{
							newList.add(item);
						}
						else
						{
							skipped.add(item);
						}
					}
					return newList;
				}
			}
			return null;
		}
		
		public override System.String getID() {
			return "starteam.item.selectbyquery";
		}
	}
	/// <summary>
	/// Base for operations that replace a container's selection with a set of items worked out by a
	/// subclass, most often from a dialog.
	/// </summary>
	public abstract class ItemSelectOp : com.elrevia.starteam.gui.model.action.Operation {
		
		private const System.String EMPTY_STRING = "";
		
		public ItemSelectOp() {
		}
		
		/// <summary>
		/// Needs a container that allows multiple selection and holds at least one item.
		/// </summary>
		public override bool isEnabled(System.Object context, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (context == null)
				return false;
			if (!(context is com.elrevia.starteam.gui.model.ItemContainer))
				return false;
			com.elrevia.starteam.gui.model.ItemContainer container = (com.elrevia.starteam.gui.model.ItemContainer) context;
			if (!container.getAllowsMultiSelect())
				return false;
			com.quavavio.starteam.Items allItems = container.getAllItems();
			return (allItems != null) && allItems.size() > 0;
		}
		
		/// <summary>
		/// Returns the items to select, or null to keep the current selection, and adds the items
		/// it leaves out to skipped.
		/// </summary>
		public abstract com.quavavio.starteam.Items getItemsToSelect(com.elrevia.starteam.gui.model.ItemContainer container, com.elrevia.starteam.gui.model.ErrorHandler h, com.elrevia.starteam.gui.model.ItemCollection skipped);
		
		/// <summary>
		/// The items getItemsToSelect picks become the container's selection; when it picks
		/// nothing (a cancelled dialog) the selection stays.
		/// </summary>
		public override void  performAction(System.Object context, com.elrevia.starteam.gui.model.ErrorHandler h) {
			// This does not call isEnabled itself, so getItemsToSelect runs for any ItemContainer,
			// including one with no items.
			if (!(context is com.elrevia.starteam.gui.model.ItemContainer))
				return ;
			com.elrevia.starteam.gui.model.ItemContainer container = (com.elrevia.starteam.gui.model.ItemContainer) context;
			// skipped is filled by getItemsToSelect; only the returned list changes the selection.
			com.elrevia.starteam.gui.model.ItemCollection skipped = new com.elrevia.starteam.gui.model.ItemCollection();
			com.quavavio.starteam.Items items = getItemsToSelect(container, h, skipped);
			if (items != null)
				container.setSelectedItems(items);
		}
		public abstract override System.String getID();
	}
	/// <summary>
	/// Attaches an existing label to the one selected revision, or to a folder.
	/// </summary>
	public class LabelAttachOp : com.elrevia.starteam.gui.model.action.LabelTreeOperation {
		public LabelAttachOp() {
		}
		
		public override System.String getID() {
			return "starteam.label.attach";
		}
		
		/// <summary>
		/// True sends performAction down the item path, so doLabelAction is never reached from it.
		/// </summary>
		public override bool applyToItem() {
			return true;
		}
		
		/// <summary>
		/// A folder revision gets the folder scope and can see all label kinds, while any other
		/// item is limited to labels only. The validator does the attach when OK is pressed.
		/// </summary>
		public override void  doItemAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Item revision, com.elrevia.starteam.gui.model.ErrorHandler handler) {
			
			if (revision != null)
			{
				bool isFolder = revision is com.quavavio.starteam.Folder;
				
				com.elrevia.starteam.gui.ItemLabelComponent comp = new com.elrevia.starteam.gui.ItemLabelComponent();
				comp.setView(revision.getView());
				comp.setShowFolderScope(isFolder);
				comp.setShowLabelsOnly(!isFolder);
				
				if (isFolder)
					comp.setFolder((com.quavavio.starteam.Folder) revision);
				else
					comp.setItem(revision);
				
				bool finalIsFolder = isFolder;
				com.elrevia.starteam.gui.ItemLabelComponent finalcomp = comp;
				com.elrevia.starteam.gui.model.InputValidator validator = new AttachLabelValidator(this, finalIsFolder, finalcomp, labelComponent);
				
				com.elrevia.starteam.gui.DialogUtils.showOKCancel(comp, labelComponent, com.elrevia.starteam.gui.model.Res.getString(com.elrevia.starteam.gui.model.action.ResIDs.ATTACH_A_LABEL_TITLE), validator);
			}
		}
		
		/// <summary>
		/// Runs the attach when the dialog asks whether the input is valid, so the work is done
		/// inside the OK step.
		/// </summary>
		public class AttachLabelValidator : com.elrevia.starteam.gui.model.InputValidator
		{
			private LabelAttachOp enclosingInstance;
			public readonly bool finalIsFolder;
			public readonly com.elrevia.starteam.gui.ItemLabelComponent finalcomp;
			public readonly com.elrevia.starteam.gui.model.IItemLabels labelComponent;
			
			/// <summary>
			/// Returns the result of the attach: true refreshes the label component's structure,
			/// and false tells the dialog the input is not valid, with no refresh.
			/// </summary>
			public virtual bool isValidInput()
			{
				bool isValid = false;
				if (finalIsFolder)
					isValid = finalcomp.attachFolder();
				else
					isValid = finalcomp.attachItem();
				if (isValid)
				{
					labelComponent.structureChanged();
					return true;
				}
				return false;
			}
			public AttachLabelValidator(LabelAttachOp enclosingInstance, bool finalIsFolder, com.elrevia.starteam.gui.ItemLabelComponent finalcomp, com.elrevia.starteam.gui.model.IItemLabels labelComponent)
			{
				this.enclosingInstance = enclosingInstance;
				this.finalIsFolder = finalIsFolder;
				this.finalcomp = finalcomp;
				this.labelComponent = labelComponent;
			}
			public virtual System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Has no body; applyToItem returns true, so performAction never calls it.
		/// </summary>
		public override void  doLabelAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Label lbl, com.elrevia.starteam.gui.model.ErrorHandler handler) {
		}
	}
	/// <summary>
	/// Detaches the one selected label from the revision shown in the label component.
	/// </summary>
	public class LabelDetachOp : com.elrevia.starteam.gui.model.action.LabelTreeOperation {
		public LabelDetachOp() {
		}
		
		public override System.String getID() {
			return "starteam.label.detach";
		}
		
		/// <summary>
		/// False sends performAction down the label path, so doItemAction is never reached from it.
		/// </summary>
		public override bool applyToItem() {
			return false;
		}
		
		public override void  doItemAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Item revision, com.elrevia.starteam.gui.model.ErrorHandler handler) {
		}
		
		/// <summary>
		/// The revision comes from labelComponent.getItem(), not from the selection; a Folder is
		/// detached as a folder and anything else as an item.
		/// </summary>
		public override void  doLabelAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Label lbl, com.elrevia.starteam.gui.model.ErrorHandler handler) {
			
			if (lbl != null)
			{
				com.quavavio.starteam.Item revision = labelComponent.getItem();
				bool isFolder = revision is com.quavavio.starteam.Folder;
				
				com.elrevia.starteam.gui.DetachLabelComponent comp = new com.elrevia.starteam.gui.DetachLabelComponent();
				comp.setLabel(lbl);
				comp.setIsFolder(isFolder);
				if (isFolder)
					comp.setFolder((com.quavavio.starteam.Folder) revision);
				else
					comp.setItem(revision);
				bool finalIsFolder = isFolder;
				com.elrevia.starteam.gui.model.InputValidator validator = new DetachLabelValidator(this, finalIsFolder, comp, labelComponent);
				com.elrevia.starteam.gui.DialogUtils.showOKCancel(comp, labelComponent, com.elrevia.starteam.gui.model.Res.getString(com.elrevia.starteam.gui.model.action.ResIDs.DETACH_A_LABEL_TITLE), validator);
			}
		}
		
		public class DetachLabelValidator : com.elrevia.starteam.gui.model.InputValidator
		{
			private LabelDetachOp enclosingInstance;
			public readonly bool finalIsFolder;
			public readonly com.elrevia.starteam.gui.DetachLabelComponent comp;
			public readonly com.elrevia.starteam.gui.model.IItemLabels labelComponent;
			
			/// <summary>
			/// Always reports valid input, so OK closes the dialog after the detach and the refresh
			/// whatever the detach did.
			/// </summary>
			public virtual bool isValidInput()
			{
				if (finalIsFolder)
					comp.detachFolder();
				else
					comp.detachItem();
				labelComponent.structureChanged();
				return true;
			}
			public DetachLabelValidator(LabelDetachOp enclosingInstance, bool finalIsFolder, com.elrevia.starteam.gui.DetachLabelComponent comp, com.elrevia.starteam.gui.model.IItemLabels labelComponent)
			{
				this.enclosingInstance = enclosingInstance;
				this.finalIsFolder = finalIsFolder;
				this.comp = comp;
				this.labelComponent = labelComponent;
			}
			public virtual System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
	/// <summary>
	/// Creates a new revision label and attaches the one selected revision, or folder, to it.
	/// </summary>
	public class LabelNewOp : com.elrevia.starteam.gui.model.action.LabelTreeOperation {
		public override bool applyToItem() {
			return true;
		}
		/// <summary>
		/// revision is dereferenced at once, so it must be non-null; performAction passes the first
		/// selected revision.
		/// </summary>
		public override void  doItemAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Item revision, com.elrevia.starteam.gui.model.ErrorHandler handler) {
			
			com.quavavio.starteam.View view = revision.getView();
			
			com.elrevia.starteam.gui.NewLabelComponent comp = new com.elrevia.starteam.gui.NewLabelComponent();
			bool isFolder = revision is com.quavavio.starteam.Folder;
			comp.setView(view);
			if (isFolder)
				comp.setFolder((com.quavavio.starteam.Folder) revision);
			else
				comp.setItem(revision);
			comp.setIsFolder(isFolder);
			
			System.String title = com.elrevia.starteam.gui.model.Res.getString(com.elrevia.starteam.gui.model.action.ResIDs.ATTACH_A_NEW_REVISION_LABEL_TITLE);
			
			com.elrevia.starteam.gui.model.InputValidator validator = new NewLabelValidator(this, isFolder, comp);
			bool ok = com.elrevia.starteam.gui.DialogUtils.showOKCancel(comp, labelComponent, title, validator);
			// Unlike attach, the refresh here runs after the dialog closes with OK, not inside the
			// validator.
			if (ok)
			{
				labelComponent.structureChanged();
			}
		}
		
		public class NewLabelValidator : com.elrevia.starteam.gui.model.InputValidator
		{
			private LabelNewOp enclosingInstance;
			public readonly bool finalIsFolder;
			public readonly com.elrevia.starteam.gui.NewLabelComponent comp;
			
			/// <summary>
			/// Does the attach when the dialog checks its input, then always reports valid input.
			/// </summary>
			public virtual bool isValidInput()
			{
				if (finalIsFolder)
					comp.attachFolderToNewLabel();
				else
					comp.attachItemsToNewLabel();
				return true;
			}
			public NewLabelValidator(LabelNewOp enclosingInstance, bool finalIsFolder, com.elrevia.starteam.gui.NewLabelComponent comp)
			{
				this.enclosingInstance = enclosingInstance;
				this.finalIsFolder = finalIsFolder;
				this.comp = comp;
			}
			public virtual System.Object MemberwiseClone() {
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			public override System.String ToString() {
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Has no body; applyToItem returns true, so performAction never calls it.
		/// </summary>
		public override void  doLabelAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Label label, com.elrevia.starteam.gui.model.ErrorHandler handler) {
		}
		public override System.String getID() {
			return "starteam.label.new";
		}
	}
	public class LabelPropertiesOp : com.elrevia.starteam.gui.model.action.LabelTreeOperation {
		public LabelPropertiesOp() {
		}
		public override System.String getID() {
			return "starteam.label.props";
		}
		
		public override bool applyToItem() {
			return false;
		}
		
		public override void  doItemAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Item revision, com.elrevia.starteam.gui.model.ErrorHandler handler) {
		}
		
		/// <summary>
		/// Shows the selected label in an editor that disable makes read only, with a title
		/// formatted from the label's type display name. A null label shows nothing.
		/// </summary>
		public override void  doLabelAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Label lbl, com.elrevia.starteam.gui.model.ErrorHandler handler) {
			if (lbl != null)
			{
				com.elrevia.starteam.gui.LabelEditorComponent comp = new com.elrevia.starteam.gui.LabelEditorComponent();
				comp.setLabel(lbl);
				comp.disable();
				System.String title = com.elrevia.starteam.gui.model.Res.formatKey(com.elrevia.starteam.gui.model.action.ResIDs.LABEL_READ_ONLY_TITLE, new System.Object[]{com.elrevia.starteam.gui.model.LabelTableModel.getLabelTypeDisplayName(lbl)});
				com.elrevia.starteam.gui.DialogUtils.showOK(comp, labelComponent, title);
			}
		}
	}
	/// <summary>
	/// Base for label operations on an IItemLabels source, which act on either one selected
	/// revision or one selected label, as applyToItem chooses.
	/// </summary>
	public abstract class LabelTreeOperation : com.elrevia.starteam.gui.model.action.Operation {
		/// <summary>
		/// Enabled only when exactly one object of the chosen kind is selected. A null label array
		/// counts as zero; two selected labels give 2 and disable the operation.
		/// </summary>
		public override bool isEnabled(System.Object source, com.elrevia.starteam.gui.model.ErrorHandler handler) {
			if (source is com.elrevia.starteam.gui.model.IItemLabels)
			{
				
				com.elrevia.starteam.gui.model.IItemLabels labelSupport = (com.elrevia.starteam.gui.model.IItemLabels) source;
				int value = 0;
				
				if (applyToItem())
				{
					com.quavavio.starteam.Items items = labelSupport.getSelectedRevisions();
					value = items.size();
				}
				else
				{
					com.quavavio.starteam.Label[] labels = labelSupport.getSelectedLabels();
					value = (labels == null)?0:labels.Length;
				}
				
				return (value == 1);
			}
			return false;
		}
		
		public abstract bool applyToItem();
		public abstract void  doItemAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Item revision, com.elrevia.starteam.gui.model.ErrorHandler handler);
		public abstract void  doLabelAction(com.elrevia.starteam.gui.model.IItemLabels labelComponent, com.quavavio.starteam.Label label, com.elrevia.starteam.gui.model.ErrorHandler handler);
		
		/// <summary>
		/// Acts on the one selected revision (applyToItem) or the one selected label.
		/// </summary>
		public override void  performAction(System.Object source, com.elrevia.starteam.gui.model.ErrorHandler handler) {
			// Checking isEnabled first ensures exactly one object is selected, so the element at
			// index 0 exists on either path.
			if (!isEnabled(source, handler))
				return ;
			com.elrevia.starteam.gui.model.IItemLabels labelSupport = (com.elrevia.starteam.gui.model.IItemLabels) source;
			if (applyToItem())
				doItemAction(labelSupport, labelSupport.getSelectedRevisions().getAt(0), handler);
			else
				doLabelAction(labelSupport, labelSupport.getSelectedLabels()[0], handler);
		}
		public abstract override System.String getID();
	}
	/// <summary>
	/// Cancels a link that has been started on an ILinkSupport container.
	/// </summary>
	public class LinkCancelOp : com.elrevia.starteam.gui.model.action.BulkItemsOperation {
		public LinkCancelOp() {
		}
		
		public override System.String getID() {
			return "starteam.item.cancellink";
		}
		
		/// <summary>
		/// True only when the source implements ILinkSupport, has link support, and a link is
		/// started; null or any other source gives false.
		/// </summary>
		private bool canCancelLink(System.Object source) {
			if (source != null && (source is com.elrevia.starteam.gui.model.ILinkSupport))
			{
				com.elrevia.starteam.gui.model.ILinkSupport ls = (com.elrevia.starteam.gui.model.ILinkSupport) source;
				if (ls.getLinkSupport() != null)
					return ls.getLinkSupport().isLinkStarted();
			}
			return false;
		}
		
		public override bool isEnabled(com.elrevia.starteam.gui.model.ItemContainer container, com.elrevia.starteam.gui.model.ErrorHandler h) {
			return canCancelLink(container);
		}
		
		public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, com.elrevia.starteam.gui.model.ItemCollection skipped) {
			return list;
		}
		
		public override bool isEnabled(com.quavavio.starteam.Items list) {
			return true;
		}
		
		/// <summary>
		/// The check is made again before casting, so a container that is not ILinkSupport or has
		/// no link in progress returns false and changes nothing.
		/// </summary>
		public override bool doBulkOperation(com.elrevia.starteam.gui.model.ItemContainer container, com.quavavio.starteam.Items validItems, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (!canCancelLink(container))
				return false;
			com.elrevia.starteam.gui.model.ILinkSupport li = (com.elrevia.starteam.gui.model.ILinkSupport) container;
			com.elrevia.starteam.gui.model.LinkSupport ls = li.getLinkSupport();
			ls.cancelLinks();
			return true;
		}
		
		public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection) {
			int chunks = 		1;
			com.quavavio.starteam.Items[] ret = new com.quavavio.starteam.Items[chunks];
			ret[0] = selection;
			return ret;
		}
	}
	/// <summary>
	/// Finishes a started link on the container's current selection.
	/// </summary>
	public class LinkCompleteOp : com.elrevia.starteam.gui.model.action.BulkItemsOperation {
		public LinkCompleteOp() {
		}
		
		public override System.String getID() {
			return "starteam.item.completelink";
		}
		
		/// <summary>
		/// Needs a source that is both ILinkSupport and ItemContainer, a link that is started, and
		/// link support accepting the current selection.
		/// </summary>
		private bool canCompleteLink(System.Object source) {
			if (source != null && (source is com.elrevia.starteam.gui.model.ILinkSupport))
			{
				com.elrevia.starteam.gui.model.ILinkSupport ls = (com.elrevia.starteam.gui.model.ILinkSupport) source;
				if (ls.getLinkSupport() != null && ls.getLinkSupport().isLinkStarted() && source is com.elrevia.starteam.gui.model.ItemContainer)
				{
					com.elrevia.starteam.gui.model.ItemContainer container = (com.elrevia.starteam.gui.model.ItemContainer) source;
					return ls.getLinkSupport().canComplete(container.getSelectedItems());
				}
			}
			return false;
		}
		
		public override bool isEnabled(com.elrevia.starteam.gui.model.ItemContainer container, com.elrevia.starteam.gui.model.ErrorHandler h) {
			return canCompleteLink(container);
		}
		
		public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, com.elrevia.starteam.gui.model.ItemCollection skipped) {
			return list;
		}
		
		public override bool isEnabled(com.quavavio.starteam.Items list) {
			return true;
		}
		
		/// <summary>
		/// Uses the container's selection, not validItems, for the completion, then refreshes the
		/// properties of those items.
		/// </summary>
		public override bool doBulkOperation(com.elrevia.starteam.gui.model.ItemContainer container, com.quavavio.starteam.Items validItems, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (!canCompleteLink(container))
				return false;
			com.elrevia.starteam.gui.model.ILinkSupport li = (com.elrevia.starteam.gui.model.ILinkSupport) container;
			com.elrevia.starteam.gui.model.LinkSupport ls = li.getLinkSupport();
			com.quavavio.starteam.Items selected = container.getSelectedItems();
			ls.completeLinks(selected, h);
			container.refreshProperties(selected);
			return true;
		}
		
		public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection) {
			int chunks = 		1;
			com.quavavio.starteam.Items[] ret = new com.quavavio.starteam.Items[chunks];
			ret[0] = selection;
			return ret;
		}
	}
	/// <summary>
	/// Starts a link from the selected items, which completing or cancelling later resolves.
	/// </summary>
	public class LinkCreateOp : com.elrevia.starteam.gui.model.action.BulkItemsOperation {
		public LinkCreateOp() {
		}
		
		public override System.String getID() {
			return "starteam.item.startlink";
		}
		
		/// <summary>
		/// With isStart fixed at true, the comparison reduces to "no link is in progress": a
		/// started link gives false == true, which is false. A source without link support gives
		/// false.
		/// </summary>
		private bool canStartLink(System.Object source) {
			bool isStart = true;
			if (source != null && (source is com.elrevia.starteam.gui.model.ILinkSupport))
			{
				com.elrevia.starteam.gui.model.ILinkSupport ls = (com.elrevia.starteam.gui.model.ILinkSupport) source;
				if (ls.getLinkSupport() != null)
					return !ls.getLinkSupport().isLinkStarted() == isStart;
			}
			return false;
		}
		
		/// <summary>
		/// Adds the base class check only after this class's own link check passes.
		/// </summary>
		public override bool isEnabled(com.elrevia.starteam.gui.model.ItemContainer container, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (canStartLink(container))
				return base.isEnabled(container, h);
			return false;
		}
		
		public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, com.elrevia.starteam.gui.model.ItemCollection skipped) {
			return list;
		}
		
		/// <summary>
		/// Rejects an empty list and any list that holds a new item. Example: one saved and one new
		/// item give false at the second item.
		/// </summary>
		public override bool isEnabled(com.quavavio.starteam.Items list) {
			int size = list.size();
			if (size == 0)
				return false;
			
			for (int n = 0; n < size; n++)
			{
				if (list.getAt(n).isNew())
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// Records validItems as the link's start items; later enablement checks see the link as
		/// started.
		/// </summary>
		public override bool doBulkOperation(com.elrevia.starteam.gui.model.ItemContainer container, com.quavavio.starteam.Items validItems, com.elrevia.starteam.gui.model.ErrorHandler h) {
			if (!canStartLink(container))
				return false;
			com.elrevia.starteam.gui.model.ILinkSupport li = (com.elrevia.starteam.gui.model.ILinkSupport) container;
			com.elrevia.starteam.gui.model.LinkSupport ls = li.getLinkSupport();
			ls.setStartLinks(validItems);
			return true;
		}
		
		public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection) {
			int chunks = 		1;
			com.quavavio.starteam.Items[] ret = new com.quavavio.starteam.Items[chunks];
			ret[0] = selection;
			return ret;
		}
	}
}
