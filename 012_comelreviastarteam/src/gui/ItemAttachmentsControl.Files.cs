using System;
using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
    public partial class ItemAttachmentsControl
    {
        /// <summary>
        /// The chosen file is stored on the server and listed; the item gets it when it is saved.
        /// </summary>
        protected virtual void addButton_Click(System.Object sender, System.EventArgs ea)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    java.io.File file = new java.io.File(dialog.FileName);
                    // createAttachmentFromFile comes first, so when it fails with an IOException
                    // the model and list stay as they were.
                    int id = m_item.createAttachmentFromFile(file.getName(), file);
                    m_model.addNewAttachment(file.getName(), id);
                    // Refilled from the model, so the list shows the model's whole set, the new
                    // one included.
                    attList.Items.Clear();
                    attList.Items.AddRange(m_model.getAttachmentArray());
                    // The listener is told the new attachment count so the item's count property
                    // follows the list.
                    if (m_listener != null)
                        m_listener.propertyChanged(m_item.getType().propertyForName(m_item.getServer().getPropertyNames().ATTACHMENT_COUNT), new java.lang.Integer(m_model.getAttachmentData().size()));
                }
                catch (java.io.IOException e)
                {
                    m_handle.handleError(null, null, e, this, null, 0, 0, ErrorHandler.ERROR);
                }
            }
            // Disposed after Cancel as well as OK.
            dialog.Dispose();
        }

        /// <summary>
        /// The selected attachment is saved to a file the user picks.
        /// </summary>
        protected virtual void saveButton_Click(System.Object sender, System.EventArgs ea)
        {
            System.Object selected = attList.SelectedItem;
            if (selected == null)
                return;
            SaveFileDialog dialog = new SaveFileDialog();
            // The attachment's own name is offered as the file name.
            dialog.FileName = AttachmentModel.getAttachmentName(selected);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    m_item.getAttachmentToFile(AttachmentModel.getAttachmentID(selected), new java.io.File(dialog.FileName));
                }
                catch (java.io.IOException e)
                {
                    m_handle.handleError(null, null, e, this, null, 0, 0, ErrorHandler.ERROR);
                }
            }
            dialog.Dispose();
        }

        /// <summary>
        /// The selected attachment is written to a temporary file and opened with the program
        /// the system gives its kind of file.
        /// </summary>
        protected virtual void launchSelectedFile()
        {
            System.Object selected = attList.SelectedItem;
            if (selected == null)
                return;
            try
            {
                // All launched attachments share one folder under the temp path; CreateDirectory
                // does nothing when the folder exists.
                string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "st-attachments");
                System.IO.Directory.CreateDirectory(dir);
                string path = System.IO.Path.Combine(dir, AttachmentModel.getAttachmentName(selected));
                m_item.getAttachmentToFile(AttachmentModel.getAttachmentID(selected), new java.io.File(path));
                System.Diagnostics.Process.Start(path);
            }
            catch (System.Exception e)
            {
                m_handle.handleError(null, null, e, this, null, 0, 0, ErrorHandler.ERROR);
            }
        }
    }
}
