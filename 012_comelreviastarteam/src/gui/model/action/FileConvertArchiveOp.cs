/*
 * Converts the archive storage of the selected files once the user confirms the choices in a
 * ConvertArchiveComponent dialog. actionStarted builds that dialog from the first item's server
 * and keeps it in m_convert. performSingleItemAction reads those choices for each file, and
 * cleanup clears them.
 */
namespace com.elrevia.starteam.gui.model.action  {
    public  class FileConvertArchiveOp : MultiItemsOperation {
        
        public override string  getID()  {
            return "starteam.file.convertarchive";
        }


        public override void  cleanup()  {
            base.cleanup();
            m_convert = null;
        }


        public override bool  useProgressDialog()  {
            return true;
        }


        public override string  getSkippedMessage()  {
            return Res.getString(ResIDs.CONVERT_ARCHIVE_SKIPPED_MESSAGE);
        }

        /// <summary>
        /// With value fixed at true, the expression reduces to !isNew(), so only files that are not
        /// new are enabled; every item is cast to File.
        /// </summary>
        public override bool  isItemEnabled(com.quavavio.starteam.Item item)  {
            bool value = true;

            // xor operation
            return ((!((com.quavavio.starteam.File)item).isNew() && value) || (((com.quavavio.starteam.File)item).isNew() && !value));
        }

        public override bool  isEnabledForROView()  {
            return false;
        }

        /// <summary>
        /// Returns the dialog's result, so cancel stops the operation; a null or empty selection
        /// returns false without showing a dialog.
        /// </summary>
        public override bool  actionStarted(ItemContainer c, ErrorHandler h)  {
            com.quavavio.starteam.Items items = c.getSelectedItems();
            if (items != null && items.size() > 0)  {
                com.quavavio.starteam.Server server = items.getAt(0).getServer();
                m_convert = new ConvertArchiveComponent(server);
                return DialogUtils.showOKCancelWithPack(m_convert, null, c, m_convert.getDialogTitle(), null,
                Res.getActionInfo(ResIDs.CONVERT_BUTTON_ACTION));
            }
            return false;
        }


        public override void  actionEnded(ItemContainer c, PostItemsOpEvent @event, ErrorHandler h)  {
        }


        public override string  getItemDisplayName(com.quavavio.starteam.Item item)  {
            return ((com.quavavio.starteam.File)item).getName();
        }


        public override string  getOperationDisplayName()  {
            return null;
        }

        public FileConvertArchiveOp()  {
        }

        public ConvertArchiveComponent m_convert;
    
        /// <summary>
        /// Converts one file's archive as the dialog chose: on an older server to the chosen
        /// storage (deltas, compression), otherwise to the native archive format.
        /// </summary>
        public override int  performSingleItemAction(com.quavavio.starteam.Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)  {
            // Null and non-File items fail; a conversion that returns without throwing counts as
            // success.
            if (item == null || !(item is com.quavavio.starteam.File))
                return OperationStatus.FAILED;
            com.quavavio.starteam.File file = (com.quavavio.starteam.File)item;
            if (m_convert.isPreVaultIIServer())
                file.convertArchive(m_convert.storeDeltas(), m_convert.getCompression());
            else
                file.convertToNativeIIArchive(m_convert.deleteOldArchives());
            return OperationStatus.SUCCEEDED;
        }
}
}
