/*
 * Opens the property editor for the selected items. In normal mode the items keep their order;
 * when a subclass makes forHistory return true, they are sorted by modification time. doChunk does
 * the work: it picks the list to edit and the starting index, fires the pre and post sub-hook
 * events around DialogUtils.editItems, records each edited item as a success, and refreshes the
 * container. segregate keeps the whole selection as one chunk, and doBulkOperation does nothing.
 */
namespace com.elrevia.starteam.gui.model.action {

    using Items = com.quavavio.starteam.Items;

    public class ItemEditOp : BulkItemsOperation {
        
        public ItemEditOp() {
        }
        
        // Forced edit is a semi-read only mode that is needed by
        // the subclass history edit. Normally returns false.
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool forHistory() {
            return false;
        }
        
        public override string getID() {
            return "starteam.item.editprops";
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, ItemCollection skipped) {
            // All selected items are treated as valid, and none are skipped.
            return list;
        }
        
        // overridden to not enable if no items are selected
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isEnabled(com.quavavio.starteam.Items list) {
            // A null or empty list disables the operation.
            if (list == null) return false;
            return (list.size() > 0);
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void doChunk(ItemContainer container, com.quavavio.starteam.Items chunk, ItemCollection success, ItemCollection failed, ItemCollection skipped, ErrorHandler h) {
            com.quavavio.starteam.Items selected = container.getSelectedItems();
            com.quavavio.starteam.Items all = container.getAllItems();
            bool forHistory = this.forHistory();
        
            com.quavavio.starteam.Items items = null;
            int index = 0;
            com.quavavio.starteam.Item selectedItem = null;
        
            OperationListenerManager manager = OperationListenerManager.getManager();
        
            // edit a single item if that was the only item selected
            if (selected.size() > 0) {
                // With one selected item, the editor gets every item in the container and opens at
                // that item. For example, a selection at position 3 of 10 gives items = all and
                // index = 3.
                if (selected.size() == 1) {
                    com.quavavio.starteam.Item singleSelected = selected.getAt(0);
                    selectedItem = singleSelected;
        
                    // now make sure the selected item is in our list
                    com.quavavio.starteam.Items tmp = container.getAllItems();
                    index = getItemIndex(singleSelected, tmp);
                    // If the selected item is not in the container list, an error is shown, the
                    // whole list is added to failed, and both sub-hook events still fire with that
                    // list as failed items; nothing is edited.
                    if (index == -1) {
                        string details = ResIDs.COULD_NOT_FIND_ITEM_ERROR_MSG;
                        object arg = SDKDisplayNames.getItemPrimaryDisplay(singleSelected);
                        details = Res.formatKey(details, new object[] {arg});
                        UserInput.showError(h, details);
                        failed.addAll(tmp);
                        manager.preSubHookItems(new PreItemsOpEvent(container, tmp, this));
                        manager.postSubHookItems(new PostItemsOpEvent(container, null, tmp, null, this));
                        return;
                    }
        
                    items = all;
                } 
                else {
                    // Several selected items are edited on their own, starting at the first.
                    items = selected;
                    index = 0;
                }
            } 
            else {
                // With nothing selected, the chunk ends without firing events or touching the
                // result collections.
                return;
            }
        
            // item order MUST be sorted by item's last modified times
            if (forHistory) {
                // Sorting reorders the list, so the single selected item is looked up again. With
                // several selected items the index resets to 0, which is the earliest modified
                // item after the ascending sort.
                items = sortForHistory(items);
                if (selectedItem != null) {
                    index = getItemIndex(selectedItem, items);
                }
                else {
                    index = 0;
                }
            }
        
            manager.preSubHookItems(new PreItemsOpEvent(container, items, this));
            DialogUtils.editItems(container, items, index, forHistory);
            // Every item passed to the editor counts as succeeded; the editor's outcome is not
            // checked.
            success.addAll(items);
            manager.postSubHookItems(new PostItemsOpEvent(container, items, null, null, this));
            // Properties are refreshed after the post hook, so the container shows any edits.
            container.refreshProperties(items);
        }
        
        /// <summary>
        /// Linear search by reference identity, not equals; returns -1 for a null item or for an
        /// item that is not in the list.
        /// </summary>
        private static int getItemIndex(com.quavavio.starteam.Item item, com.quavavio.starteam.Items list) {
            if (item == null) return -1;
            int index = -1;
            int size = list.size();
            for (int i = 0; i < size; i++) {
                if ((object) list.getAt(i) == (object) item) {
                    index = i;
                    break;
                }
            }
            return index;
        }
    
        // Note: Maintain this sorted by last modification time
        // so that prev and last buttons are consistent.
        private static com.quavavio.starteam.Items sortForHistory(com.quavavio.starteam.Items list) {
            // The sort works on a new ItemCollection filled from the list, so the list passed in
            // keeps its order.
            ItemCollection c = new ItemCollection();
            c.addAll(list);
            com.quavavio.util.QuickSort.sort(new ItemEditOp.ModifiedTimeSortable(c));
            return c;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection) {
            // The selection stays one group, so doChunk sees all selected items at once.
            return new com.quavavio.starteam.Items[] { selection };
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool doBulkOperation(ItemContainer container, com.quavavio.starteam.Items validItems, ErrorHandler h) {
            // Returns false without doing anything; the editing is done in doChunk.
            return false;
        }
    
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/util/Sortable;")]
        public class ModifiedTimeSortable : com.quavavio.util.Sortable {
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly ItemCollection m_items;
             
            /// <summary>
            /// Sorts in ascending order of modified time read as a double: 5.0 against 7.0 gives
            /// -1, so older items come first, and equal times give 0.
            /// </summary>
            public virtual int compare(object arg0, object arg1) {
                com.quavavio.starteam.Item i1 = (com.quavavio.starteam.Item) arg0;
                com.quavavio.starteam.Item i2 = (com.quavavio.starteam.Item) arg1;
                double t1 = i1.getModifiedTime().getDoubleValue();
                double t2 = i2.getModifiedTime().getDoubleValue();
                if (t1 == t2) {
                    return 0;
                }
                else if (t1 > t2) {
                    return 1;
                }
                else { 
                    return -1;
                }
            }
            
            public virtual object get(int arg0) {
                return m_items.getAt(arg0);
            }
            
            public virtual void set(int arg0, object arg1) {
                // The cast requires every value written back to be an Item.
                m_items.setAt(arg0, (com.quavavio.starteam.Item) arg1);
            }
            
            public virtual int size() {
                return m_items.size();
            }
            
            public ModifiedTimeSortable(ItemCollection items) {
                m_items = items;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227076)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
