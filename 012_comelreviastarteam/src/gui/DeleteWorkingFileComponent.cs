/*
 * Builds a confirmation panel for deleting one file item. The constructor picks a message from the
 * file's state and lays out a wrapped text area and a checkbox asking whether to delete the
 * working file too. For a new file the checkbox is hidden and collapsed, and canDeleteWorkingFile
 * returns false in the same case. getDeleteWorkingFile reports the checkbox state.
 */
using System;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
    public class DeleteWorkingFileComponent
        : FormLayoutControl
    {
        private System.Windows.Forms.CheckBox deleteWorkingFile;
        private com.elrevia.starteam.gui.TextArea m_textBox;

        /// <summary>
        /// Set once in the constructor and read again by canDeleteWorkingFile.
        /// </summary>
        private com.quavavio.starteam.File m_file;

        private System.ComponentModel.Container components = null;

        public DeleteWorkingFileComponent(com.quavavio.starteam.File file)
        {
            m_file = file;

            InitializeComponent();

            // Starts unchecked, so getDeleteWorkingFile returns false unless the user ticks the
            // box.
            deleteWorkingFile.Checked = false;

            String msg;
            int status = -1;
            try
            {
                // getStatus and isNew may throw IOException, which the catch below turns into the
                // generic message.
                status = m_file.getStatus();
                // This check comes before the status check, so a new file gets the local-file
                // message whatever its status code is.
                if (m_file.isNew())
                {
                    msg = com.elrevia.starteam.gui.Res.formatKey(com.elrevia.starteam.gui.ResIDs.DELETE_LOCAL_FILE_FORMAT_MESSAGE, new Object[]{SDKDisplayNames.getItemPrimaryDisplay(m_file)});
                }
                else if (status == 3 || status == 1 ||
                         status == 6)
                {
                    // Status codes 3, 1 and 6 get the modified-file wording. Any other status
                    // falls through to the generic message.
                    msg = com.elrevia.starteam.gui.Res.formatKey(com.elrevia.starteam.gui.ResIDs.DELETE_MODIFIED_FILE_FORMAT_MESSAGE, new Object[]{SDKDisplayNames.getItemPrimaryDisplay(m_file)});
                }
                else
                {
                    msg = com.elrevia.starteam.gui.Res.formatKey(com.elrevia.starteam.gui.ResIDs.DELETE_ITEM_TEXT_BOX_FORMAT_MESSAGE, new Object[]{SDKDisplayNames.getItemPrimaryDisplay(m_file)});
                }
            }
            catch (java.io.IOException)
            {
                // Uses the same generic message as the final else branch, so a failed status read
                // still gives a usable prompt.
                msg = com.elrevia.starteam.gui.Res.formatKey(com.elrevia.starteam.gui.ResIDs.DELETE_ITEM_TEXT_BOX_FORMAT_MESSAGE, new Object[]{SDKDisplayNames.getItemPrimaryDisplay(m_file)});
            }

            // Set before the text so long item names wrap inside the fixed form width.
            m_textBox.setAlwaysWrap(true);
            m_textBox.Text = msg;

            if (m_file.isNew())
            {
                deleteWorkingFile.Visible = false;
                // The text area fills the form inside 6-pixel margins. The hidden checkbox is
                // pinned to a zero-size box at the top-left corner so it takes no room.
                setConstraints("m_textBox.top=form.top+6,m_textBox.left=form.left+6,m_textBox.right=form.right-6,m_textBox.bottom=form.bottom-6,deleteWorkingFile.top=form.top,deleteWorkingFile.bottom=form.top,deleteWorkingFile.left=form.left,deleteWorkingFile.right=form.left");
                com.elrevia.starteam.gui.TabOrder.setTabOrder("m_textBox, deleteWorkingFile", this);
            }
            else
            {
                deleteWorkingFile.Visible = true;
                // The checkbox is anchored bottom-left and the text area's bottom edge follows the
                // checkbox's top edge, so the text fills the space above it.
                setConstraints("deleteWorkingFile.left=form.left+6,deleteWorkingFile.bottom=form.bottom-6,m_textBox.top=form.top+6,m_textBox.left=form.left+6,m_textBox.right=form.right-6,m_textBox.bottom=deleteWorkingFile.top");
                com.elrevia.starteam.gui.TabOrder.setTabOrder("m_textBox, deleteWorkingFile", this);
            }
        }

        private System.Drawing.Size guessSize(System.Windows.Forms.Control checkBox)
        {
            int width = this.Width;
            System.Drawing.Size textSize = m_textBox.getPreferredSize();
            int height = 0;
            if (checkBox!=null)
                height = UIUtils.getPreferredSize(checkBox).Height;

            // The height is text height plus checkbox height plus two 6-pixel margins. For
            // example, 40 + 20 + 12 = 72. A null control adds 0.
            return new System.Drawing.Size(width, textSize.Height + height + 6 + 6);
        }

        public virtual bool canDeleteWorkingFile()
        {
            // This matches the isNew test that hides the checkbox in the constructor.
            return !m_file.isNew();
        }

        public virtual bool getDeleteWorkingFile()
        {
            return deleteWorkingFile.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /**
         * This method is called from within the constructor to
         * initialize the form.
         * WARNING: DO NOT MODIFY THIS CODE OR YOUR CHANGES MAY BE LOST.
         */
        private void InitializeComponent()
        {
            this.deleteWorkingFile = new System.Windows.Forms.CheckBox();
            this.m_textBox = new com.elrevia.starteam.gui.TextArea();
            this.SuspendLayout();
            //
            // deleteWorkingFile
            //
            this.deleteWorkingFile.Location = new System.Drawing.Point(8, 8);
            this.deleteWorkingFile.Name = "deleteWorkingFile";
            this.deleteWorkingFile.Size = new System.Drawing.Size(152, 24);
            this.deleteWorkingFile.TabIndex = 0;
            this.deleteWorkingFile.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.DELETE_WORKING_FILES_MENU_ACTION).getText();
            //
            // m_textBox
            //
            this.m_textBox.AutoSize = false;
            this.m_textBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_textBox.Location = new System.Drawing.Point(0, 0);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.Size = new System.Drawing.Size(100, 224+1);
            this.m_textBox.TabIndex = 1;
            //
            // DeleteWorkingFileComponent
            //
            this.Controls.Add(this.deleteWorkingFile);
            this.Controls.Add(this.m_textBox);
            this.Name = "DeleteWorkingFileComponent";
            this.Size = new System.Drawing.Size(192, 64);
            this.ResumeLayout(false);
        }

    }
}
