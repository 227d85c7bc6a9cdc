/*
 * Shows the content of one selected file by checking it out to a temporary local file and opening
 * that file with FileUtils.editLocalFile. isEnabled and isItemEnabled limit the operation to a
 * single File, and performSingleItemAction does the checkout and the launch. The start and end
 * hooks do nothing, so no state carries from item to item. The only shared state touched is the
 * server's client EOL setting, which is changed for the checkout and restored afterwards.
 */
namespace com.elrevia.starteam.gui.model.action {

    using File = com.quavavio.starteam.File;

    public class HistoryViewContentOp : MultiItemsOperation {
    
        private const string HIST_FILE_NAME = "hist";
    
        public HistoryViewContentOp() {
        }
    
        public override string getID() {
            return "starteam.history.viewcontent";
        }

        /// <summary>This operation should not complain about items not being supported.</summary>
        // Overridden to return null
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getSkippedMessage() {
            return null;
        }
    
        // Not used here, return a non-null String
        public override string getOperationDisplayName() {
            return "";
        }
    
        public override string getItemDisplayName(com.quavavio.starteam.Item item) {
            // The item's own ToString is used for its display name, not a display-name helper.
            return item.ToString();
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool actionStarted(ItemContainer c, ErrorHandler h) {
            return true;
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void actionEnded(ItemContainer c, PostItemsOpEvent @event, ErrorHandler h) {
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isEnabledForROView() {
            // True lets the operation run in read-only views; it only checks content out to a
            // temporary file and never changes the item.
            return true;
        }
    
        // The history view content is supported only for File objects
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isItemEnabled(com.quavavio.starteam.Item item) {
            // New items are rejected first, even when they are Files.
            if (item.isNew()) {
                return false;
            }
            if (!(item is com.quavavio.starteam.File)) {
                return false;
            }
            return true;
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isEnabled(ItemContainer c, ErrorHandler h) {
            // Unlike isItemEnabled, this tests only the type: exactly one selected File enables
            // the operation, even a new one, while zero or several selected items disable it.
            com.quavavio.starteam.Items selectedItems = c.getSelectedItems();
            if (c.getSelectedItems().size() == 1) {
                com.quavavio.starteam.Item selItem = selectedItems.getAt(0);
                return selItem is File;
            }
            return false;
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h) {
            try {
                // A null or non-File item gives FAILED instead of an invalid-cast exception.
                if (item == null || !(item is File)) return OperationStatus.FAILED;
                File hFile = (File) item;
            
                // An extension such as "txt" becomes ".txt" so the temporary file keeps its type;
                // an empty extension stays empty, so no lone dot is appended.
                string ext = hFile.getExtension();
                if (ext.Length > 0) {
                    ext = "." + ext;
                }
                // The temporary file name starts with HIST_FILE_NAME, and the path from
                // createTempFile is wrapped as a java.io.File for checkoutTo.
                java.io.File tFile = new java.io.File(com.elrevia.starteam.gui.util.RuntimeEnvironment.createTempFile(HIST_FILE_NAME, ext));
                // The server-wide client EOL is saved because it is overwritten below and must be
                // restored even if the checkout throws.
                string savedEOL = hFile.getServer().getClientContext().getEOL();
                string clientAutoEOL = FileUtils.getClientAutoEOL();
                try {
                    if (clientAutoEOL != null) {
                        hFile.getServer().getClientContext().setEOL(clientAutoEOL);
                    }
                    // The fourth argument is true exactly when an auto EOL was found, which
                    // matches the context change just made; the lock state is left unchanged.
                    hFile.checkoutTo(tFile, com.quavavio.starteam.Item.LockType.UNCHANGED, true, clientAutoEOL != null, false);
                }
                finally {
                    // Restoring the EOL in finally keeps later operations on this server from
                    // inheriting the auto EOL.
                    hFile.getServer().getClientContext().setEOL(savedEOL);
                }
                // The temporary file is opened locally only after a checkout that did not throw.
                FileUtils.editLocalFile(tFile);
                return OperationStatus.SUCCEEDED;
            }
            catch (java.io.IOException e) {
                // With no handler the error is not shown, and only the FAILED status reports it.
                if (h != null) UserInput.showError(h, e);
                return OperationStatus.FAILED;
            }
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool useProgressDialog() {
            // Enablement allows only one selected item, so no progress dialog is shown.
            return false;
        }
    }
}
