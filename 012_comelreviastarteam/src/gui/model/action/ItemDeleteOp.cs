/*
 * Deletes the selected items one at a time, asking for confirmation and remembering answers by
 * category. actionStarted creates two caches keyed by category: new files, files with status 1, 3
 * or 6, other files, and non-file items. m_ignoreKeys holds the confirmation choice, and
 * m_deleteWorkingKeys holds whether a file's local working copy is deleted too.
 * performSingleItemAction calls confirmDelete, which may call promptForStatus to fill both caches,
 * and then removes the item according to its kind. actionEnded reports the removed items to the
 * container. The caches exist only between actionStarted and cleanup.
 */
namespace com.elrevia.starteam.gui.model.action {

    using System;
    using System.IO;

    using File = com.quavavio.starteam.File;
    using Item = com.quavavio.starteam.Item;

    public class ItemDeleteOp : MultiItemsOperation {
        
        public override string getID() {
            return "starteam.item.delete";
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void cleanup() {
            base.cleanup();
            m_ignoreKeys = null;
            m_deleteWorkingKeys = null;
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool useProgressDialog() {
            // Deletes occur over a network so they can be slow
            return true;
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getSkippedMessage() {
            return null;
        }
    
        // Overridden, trees and folders can be deleted all by themselves.
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isEnabled(ItemContainer c, ErrorHandler h) {
            com.quavavio.starteam.Items list = c.getSelectedItems();
            // Only the first selected item decides the special cases. A tree item or a folder must
            // be the only item selected. An empty selection, or a first item that is neither a
            // tree nor a folder, falls back to the base rule.
            if (list.size() > 0) {
                Item tmpItemRef = list.getAt(0);
    
                // for trees
                if (SDKTypeUtils.isTreeType(tmpItemRef.getType())) {
                    // only if one is selected
                    if (list.size() != 1) {
                        return false;
                    }
    
                    // A single Task whose origin equals the server's TASK_ORIGIN_MSPROJECT value
                    // cannot be deleted; any other single tree item falls through to the base
                    // rule.
                    if (tmpItemRef is com.quavavio.starteam.Task) {
                        com.quavavio.starteam.Task task = (com.quavavio.starteam.Task) tmpItemRef;
                        if (task.getOrigin() == task.getServer().getPropertyEnums().TASK_ORIGIN_MSPROJECT) {
                            return false;
                        }
                    }
                }
                // for folders
                else if (SDKTypeUtils.isFolder(tmpItemRef.getType())) {
                    // only if one is selected
                    if (list.size() != 1) {
                        return false;
                    }
                    com.quavavio.starteam.Folder tmpFolder = (com.quavavio.starteam.Folder) list.getAt(0);
                    // A single folder is enabled exactly when it has a parent, so the root folder
                    // is refused; the base rule is not consulted for folders.
                    if (tmpFolder.hasParentFolder() == false) {
                        return false;
                    }
                    else {
                        return true;
                    }
                }
            }
    
            return base.isEnabled(c, h);
        }
        
        /// <summary>
        /// Starts with empty answer caches; each item is confirmed as it is deleted.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool actionStarted(ItemContainer c, ErrorHandler h) {
            // Fresh tables keep answers from an earlier run from carrying over, and
            // performSingleItemAction needs both tables to be non-null.
            m_ignoreKeys = new java.util.Hashtable();
            m_deleteWorkingKeys = new java.util.Hashtable();
            return true;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isItemEnabled(com.quavavio.starteam.Item item) {
            // Every item is accepted here; the root-folder check and the confirmation happen per
            // item in performSingleItemAction.
            return true;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isEnabledForROView() {
            // Disabled in read-only views.
            return false;
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void actionEnded(ItemContainer c, PostItemsOpEvent @event, ErrorHandler h) {
            // Only successful deletions are reported to the container, and nothing is reported
            // when none succeeded.
            if (@event.getSuccess().size() > 0) c.itemsRemoved(@event.getSuccess());
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getItemDisplayName(com.quavavio.starteam.Item item) {
            return SDKDisplayNames.getItemPrimaryDisplay(item);
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getOperationDisplayName() {
            return Res.getString(ResIDs.DELETE_OPERATION_NAME);
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override int performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl control, ErrorHandler h) {
            try {
                // The status starts as SKIPPED, so an item the user declines is reported as
                // skipped rather than failed.
                int opStatus = OperationStatus.SKIPPED;
    
                if (item is com.quavavio.starteam.Folder) {
                    com.quavavio.starteam.Folder tmpFolder = (com.quavavio.starteam.Folder) item;
                    // The root-folder check is repeated per item, and an error is shown before any
                    // confirmation prompt.
                    if (!(tmpFolder.hasParentFolder())) {
                        UserInput.showError(h, Res.getString(ResIDs.ROOT_FOLDER_CANT_BE_DELETED_ERROR_MSG));
                        return OperationStatus.SKIPPED;
                    }
                }
        
                // Confirmation comes first, and then the item is removed according to its kind:
                // file, tree item, or any other item.
                if (confirmDelete(item, last, control, h)) {
                    if (item is File) {
                        File hFile = (File) item;
            
                        if (hFile.isNew()) { // new locally but won't work for just NIV or IV
                            // Just delete the local file
                            hFile.deleteLocalFile(new java.io.File(hFile.getFullName()));
                            opStatus = OperationStatus.SUCCEEDED;
                        }
                        else {
                            // delete depot or delete depot and local.
                            bool deleteWorkingFileToo = false;
                            // promptForStatus cached the working-file choice under this item's
                            // category. For example, if the user ticked deletion of the working
                            // file and chose Yes to all on an IV_FILE item, each later IV_FILE
                            // item is removed together with its local file. With no key or no
                            // cached answer, only the server copy is removed.
                            string key = getKeyForItem(item);
                            if (key != null) {
                                // get the answer the user provided from the hashtable
                                object value = m_deleteWorkingKeys.get(key);
                                if (value != null)
                                    deleteWorkingFileToo = ((java.lang.Boolean) value).booleanValue();
                            }
            
                            if (deleteWorkingFileToo) {
                                hFile.removeAndDeleteLocal();
                                opStatus = OperationStatus.SUCCEEDED;
                            }
                            else {
                                hFile.remove();
                                opStatus = OperationStatus.SUCCEEDED;
                            }
                        }
                    }
                    else if (SDKTypeUtils.isTreeType(item.getType())) {
                        // The SDK handles tree delete.
                        SDKTreeItemUtils.deleteTreeItem(item);
                        opStatus = OperationStatus.SUCCEEDED;
                    } 
                    else {
                        item.remove();
                        opStatus = OperationStatus.SUCCEEDED;
                    }
                }
                return opStatus;
            }
            catch (java.io.IOException e) {
                // IOExceptions are rethrown wrapped in NestedException rather than being turned
                // into a FAILED status.
                throw new NestedException(e);
            }
        }
    
        /// <summary>
        /// Maps an item to its answer category. New files map to NIV_FILE_KEY, files with status 1,
        /// 3 or 6 to MODIFIED_FILE_KEY, other files to IV_FILE_KEY, and every non-file to ITEM_KEY.
        /// Returns null if reading the status throws, which turns off caching for that item.
        /// </summary>
        private string getKeyForItem(Item item) {
            string key = null;
            try {
                if (item is File) {
                    File hFile = (File) item;
                    // The status is read before the isNew test, so a failure here gives null even
                    // for a new file.
                    int status = hFile.getStatus();
                    if (hFile.isNew()) {
                        key = NIV_FILE_KEY;
                    }
                    else {
                        switch (status) {
                            case 1:
                            case 3:
                            case 6:
                                key = MODIFIED_FILE_KEY;
                                break;
                            default:
                                key = IV_FILE_KEY;
                                break;
                        }
                    }
                }
                else {
                    key = ITEM_KEY;
                }
            }
            catch (java.io.IOException) {
                key = null;
            }
        
            return key;
        }
    
        private bool confirmDelete(Item item, bool last, OperationControl control, ErrorHandler h) {
            // With confirmation turned off, every item is accepted without a prompt.
            if (!(m_confirmDelete)) {
                return true;
            }
            else {
                string key = getKeyForItem(item);
                object value = null;
                if (key != null) value = m_ignoreKeys.get(key);
                // Only YES_ALL and NO_ALL answers are reused; a cached YES, NO or CANCEL leads to
                // a new prompt whose answer replaces it. For example, NO_ALL on the first non-file
                // item makes later non-file items return false without a prompt, while files still
                // prompt.
                if (value == null || ((value != (object) ErrorHandlerOption.YES_ALL) && (value != (object) ErrorHandlerOption.NO_ALL))) {
                    value = promptForStatus(item, last, control, h);
                    if (key != null) m_ignoreKeys.put(key, value);
                }
                // CANCEL, NO and NO_ALL all give false, so this item is left undeleted.
                return value == (object) ErrorHandlerOption.YES || value == (object) ErrorHandlerOption.YES_ALL;
            }
        }
    
        /// <summary>
        /// Builds a confirmation message for the item's kind and asks through the progress
        /// control's handler when there is one. For files it also caches the working-file choice.
        /// Returns the chosen option object.
        /// </summary>
        private object promptForStatus(Item item, bool last, OperationControl control, ErrorHandler handler) {
            string key = ResIDs.DELETE_ITEM_FORMAT_MESSAGE;
            // The default message holds only the display name. Tasks, topics and requirements get
            // a second line about their child items, and files get a component in place of text.
            object details = Res.formatKey(key, new object[] {getItemDisplayName(item)});
        
            // adjust the message for tasks since the "are you sure?" has to be longer by stating the obvious.
            if (item is com.quavavio.starteam.Task) {
                string formatStr = ResIDs.DELETE_ITEM_DISPLAY_NAME_FORMAT;
                details = Res.formatKey(formatStr, new object[] { 
                                                                      getItemDisplayName(item),
                                                                      Res.getString(ResIDs.DELETE_SUBTASKS_MSG) });
            }
            // For topics
            else if (item is com.quavavio.starteam.Topic) {
                string formatStr = ResIDs.DELETE_ITEM_DISPLAY_NAME_FORMAT;
                details = Res.formatKey(formatStr, new object[] { 
                                                                      getItemDisplayName(item),
                                                                      Res.getString(ResIDs.DELETE_RESPONSES_MSG) });
            }
            // For requirements
            else if (SDKTypeUtils.isRequirement(item.getType())) {
                string formatStr = ResIDs.DELETE_ITEM_DISPLAY_NAME_FORMAT;
                details = Res.formatKey(formatStr, new object[] { 
                                                                      getItemDisplayName(item),
                                                                      Res.getString(ResIDs.DELETE_CHILD_REQUIREMENTS_MSG) });
            }
            // for files
            else if (item is com.quavavio.starteam.File) {
                // For files the details object is a component rather than text, and it is read
                // back after the prompt to get the working-file choice.
                details = new DeleteWorkingFileComponent((com.quavavio.starteam.File) item);
            }
        
            // use the operation target if provided
            ErrorHandler target = (control == null) ? handler : control.getErrorHandler();
        
            ErrorHandlerOption[] options = null;
        
            // prompt for yes, yes to all, no, no to all, or cancel
            int severity = 0, flags = 0;
            // The last item offers only Yes, No and Cancel, because a to-all answer would have no
            // later items to apply to; other items also offer Yes to all and No to all, and each
            // case uses its own severity and flags values.
            if (last) {
                severity = 1;
                flags = 2;
                options = new ErrorHandlerOption[] {
                    ErrorHandlerOption.YES,
                    ErrorHandlerOption.NO,
                    ErrorHandlerOption.CANCEL
                };
            }
            else {
                severity = 2;
                flags = 4;
                options = new ErrorHandlerOption[] {
                    ErrorHandlerOption.YES,
                    ErrorHandlerOption.YES_ALL,
                    ErrorHandlerOption.NO,
                    ErrorHandlerOption.NO_ALL,
                    ErrorHandlerOption.CANCEL
                };
            }
        
            // show the message and get the user's response
            object value = target.handleMessage(null, details, options, severity, flags, ErrorHandler.QUESTION);
        
            // if work file details, make sure to get and cache that value
            if (details is DeleteWorkingFileComponent) {
                // The choice is stored under the category key, so performSingleItemAction reads it
                // for this item and reuses it for later items with the same key.
                DeleteWorkingFileComponent dwfComp = (DeleteWorkingFileComponent) details;
                string dwfKey = getKeyForItem(item);
                // When there is no key, nothing is cached, and the file is later removed from the
                // server only.
                if (dwfKey != null)
                    if (dwfComp.canDeleteWorkingFile()) {
                        // Returns True/False and is cached for assigning the delete operation.
                        bool dwfb = dwfComp.getDeleteWorkingFile();
                        m_deleteWorkingKeys.put(dwfKey, new java.lang.Boolean(dwfb));
                    }
                    else // Assume later user may force and want it deleted
                        m_deleteWorkingKeys.put(dwfKey, new java.lang.Boolean(false));
            }
        
            // Cancel is signalled to the progress control when there is one; without a control,
            // Cancel only declines this item in confirmDelete.
            if (value == (object) ErrorHandlerOption.CANCEL) {
                if (control != null) {
                    control.userCancled();
                }
            }
            return value;
        }
    
        /// <summary>
        /// Category keys shared by both answer caches.
        /// </summary>
        private static string NIV_FILE_KEY = "NIV_FILE";
        private static string IV_FILE_KEY = "IV_FILE";
        private static string MODIFIED_FILE_KEY = "MODIFIED_FILE";
        private static string ITEM_KEY = "ITEM";
    
        /// <summary>
        /// Starts true, so confirmation is on unless this is changed.
        /// </summary>
        private bool m_confirmDelete = true;
    
        /// <summary>
        /// Created in actionStarted and cleared in cleanup; performSingleItemAction, confirmDelete
        /// and promptForStatus read and write them in between.
        /// </summary>
        private java.util.Hashtable m_ignoreKeys = null, m_deleteWorkingKeys = null;
    }
}
