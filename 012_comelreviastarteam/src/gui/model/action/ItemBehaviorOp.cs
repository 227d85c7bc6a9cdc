/*
 * Sets the configuration behavior of the selected items. actionStarted shows a BehaviorComponent
 * dialog and copies the chosen view configuration and branch-on-change settings into fields.
 * performSingleItemAction then applies those fields to each item. Cancelling the dialog stops the
 * operation before any item is touched. actionEnded refreshes the properties of the items that
 * succeeded, and cleanup drops the configuration reference.
 */
namespace com.elrevia.starteam.gui.model.action {

    using ViewConfiguration = com.quavavio.starteam.ViewConfiguration;

    public class ItemBehaviorOp : MultiItemsOperation {
    
        /// <summary>
        /// Set by actionStarted and dereferenced for every item in performSingleItemAction, so the
        /// dialog must have been confirmed before items are processed.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public ViewConfiguration m_configuration = null;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool m_branch = false;
        /// <summary>
        /// When this is false, the branch-on-change setting of each item is left as it is, whatever
        /// m_branch holds.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool m_branchEnabled = false;
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void cleanup() {
            base.cleanup();
            m_configuration = null;
        }
        
        public override string getID() {
            return "starteam.item.behavior";
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool useProgressDialog() {
            return true;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getSkippedMessage() {
            return "";
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isItemEnabled(com.quavavio.starteam.Item item) {
            bool value = true;
            if (item == null) return false;
            // XOR with true negates isNew: a new item gives false, and an existing item gives
            // true.
            return item.isNew() ^ value;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isEnabledForROView() {
            return true;
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool actionStarted(ItemContainer c, ErrorHandler h) {
            BehaviorComponent component = new BehaviorComponent();
            com.quavavio.starteam.Items selected = c.getSelectedItems();
            component.setItems(selected);
        
            string title = Res.getString(ResIDs.ITEM_BEHAVIOR_TITLE);
            // Only the OK path copies the dialog choices into the fields; Cancel returns false and
            // leaves the fields unchanged.
            if (DialogUtils.showOKCancelWithPack(component, null, c, title, null, null)) {
                m_branchEnabled = component.getBranchEnabled();
                m_branch = component.getBranchOnChange();
                m_configuration = component.getViewConfiguration();
                return true;
            }
        
            return false;
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void actionEnded(ItemContainer c, PostItemsOpEvent @event, ErrorHandler h) {
            // Only the items that were changed successfully are refreshed.
            c.refreshProperties(@event.getSuccess());
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getItemDisplayName(com.quavavio.starteam.Item item) {
            return SDKDisplayNames.getItemPrimaryDisplay(item);
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getOperationDisplayName() {
            return Res.getString(ResIDs.BEHAVIOR_OPERATION_NAME);
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h) {
            // New items are also skipped at this step if they reach it.
            if (item.isNew())
                return OperationStatus.SKIPPED;
            
            // A tip configuration makes the item float; any other configuration pins the item to
            // that configuration.
            if (m_configuration.isTip())
                item.setFloatingConfig();
            else
                item.setFixedConfig(m_configuration);
            
            if (m_branchEnabled) item.setBranchOnChange(m_branch);
    	
            return OperationStatus.SUCCEEDED;
        }
    }
}
