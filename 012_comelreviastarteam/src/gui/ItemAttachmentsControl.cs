/*
 * Lists the attachments of one item, which an AttachmentModel keeps, and gives buttons to add,
 * remove and save them. setItem loads the model and fills the list. A removal changes the model,
 * fills the list again and reports the new attachment count to the single registered listener.
 * Remove and Save are enabled only while an entry is selected. Layout comes from constraint
 * strings that a form layout engine applies, not from the fixed positions set up in
 * InitializeComponent.
 */
using System;
using System.Windows.Forms;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
    // Attachment panel allows the user to access the
    // attachments to the item.
    public partial class ItemAttachmentsControl : UserControl
    {
        public ItemAttachmentsControl()
            : base()
        {
            this.InitializeComponent();
            m_handle = new ErrorHandlerImpl(this);
            attList.SelectionMode = SelectionMode.One;

            // The name of the widest button is placed in the constraint string, so the list's
            // right edge stays 6 pixels left of it. The lineUp result is a constraint fragment
            // that aligns the three buttons' left edges.
            System.String greatestWidthControl = UIUtils.largestLength(new Control[] { addButton, removeButton, saveButton });
            System.String widthControl = UIUtils.lineUp(new Control[] { addButton, removeButton, saveButton }, "left");
            engine.SetEnabled(this, true);
            // The label sits at the top left and the list 6 pixels below it, filling down to the
            // bottom. The buttons are stacked at the right edge with 6-pixel gaps.
            engine.setConstraints(("attLabel.top=form.top, attLabel.left=form.left, attList.top=attLabel.bottom+6, attList.left=form" +
                                ".left, attList.bottom=form.bottom, addButton.top=form.top, addButton.right=form.right, saveButton.right=form.right, removeBut" +
                            "ton.right=form.right, removeButton.top=addButton.bottom+6, " + widthControl + ", " + "saveButton.top=removeButton.bottom+6, attList.right=" + greatestWidthControl + ".left-6"));
            TabOrder.setTabOrder("attLabel, attList, addButton, removeButton, saveButton", this);
            attList.SelectedIndexChanged += new System.EventHandler(this.attList_SelectionChanged);
            attList.DoubleClick += new System.EventHandler(this.attList_DoubleClick);
            addButton.Click += new System.EventHandler(this.addButton_Click);
            removeButton.Click += new System.EventHandler(this.removeButton_Click);
            saveButton.Click += new System.EventHandler(this.saveButton_Click);
        }

        /// <summary>
        /// The list is cleared and filled again from the model, so entries left over from a
        /// previous item do not remain.
        /// </summary>
        public virtual void setItem(Item value)
        {
            this.m_item = value;
            this.m_model.setItem(m_item);
            this.attList.Items.Clear();
            this.attList.Items.AddRange(m_model.getAttachmentArray());
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing
                        && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.attLabel = new System.Windows.Forms.Label();
            attList = new System.Windows.Forms.ListBox();
            addButton = new System.Windows.Forms.Button();
            removeButton = new System.Windows.Forms.Button();
            saveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            attLabel.Location = new System.Drawing.Point(16, 16);
            attLabel.Name = "attLabel";
            attLabel.Size = new System.Drawing.Size(100, 16);
            attLabel.TabIndex = 0;
            attLabel.Text = Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.ITEM_ATTACHMENTS_LABEL_ACTION).getText();
            attList.Location = new System.Drawing.Point(16, 40);
            attList.Name = "attList";
            attList.Size = new System.Drawing.Size(312, 316);
            attList.TabIndex = 1;
            addButton.Location = new System.Drawing.Point(336, 16);
            addButton.Name = "addButton";
            addButton.Size = new System.Drawing.Size(80, 23);
            addButton.TabIndex = 2;
            addButton.Text = Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.ITEM_ATTACHMENTS_ADD_BUTTON_ACTION).getText();
            removeButton.Location = new System.Drawing.Point(336, 48);
            removeButton.Name = "removeButton";
            removeButton.Size = new System.Drawing.Size(80, 23);
            removeButton.TabIndex = 3;
            removeButton.Text = Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.ITEM_ATTACHMENTS_REMOVE_BUTTON_ACTION).getText();
            saveButton.Location = new System.Drawing.Point(336, 80);
            saveButton.Name = "saveButton";
            saveButton.Size = new System.Drawing.Size(80, 23);
            saveButton.TabIndex = 4;
            saveButton.Text = Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.ITEM_ATTACHMENTS_SAVE_AS_BUTTON_ACTION).getText();
            this.Controls.Add(saveButton);
            this.Controls.Add(removeButton);
            this.Controls.Add(addButton);
            this.Controls.Add(attList);
            this.Controls.Add(attLabel);
            this.Name = "ItemAttachmentPanel";
            this.Size = new System.Drawing.Size(432, 368);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hands doChange to the attachment model and returns its result.
        /// </summary>
        public virtual bool updateAttachments(bool doChange)
        {
            return m_model.updateAttachments(doChange);
        }

        /// <summary>
        /// Stores a single listener, so a second call replaces the first rather than adding to it.
        /// </summary>
        public virtual void addWorkflowListener(com.elrevia.starteam.gui.model.ItemModelListener listener)
        {
            m_listener = listener;
        }

        protected virtual void attList_SelectionChanged(System.Object sender, System.EventArgs ea)
        {
            if ((attList.SelectedIndex == -1))
            {
                removeButton.Enabled = false;
                saveButton.Enabled = false;
            }
            else
            {
                removeButton.Enabled = true;
                saveButton.Enabled = true;
            }
        }

        protected virtual void attList_DoubleClick(System.Object sender, System.EventArgs ea)
        {
            this.launchSelectedFile();
        }

        /// <summary>
        /// After the model drops the attachment, the list is rebuilt from the model so the display
        /// matches it. The listener then receives the attachment count property with the model's
        /// new size, so for an item with 3 attachments it is told 2.
        /// </summary>
        protected virtual void removeButton_Click(System.Object sender, System.EventArgs ea)
        {
            System.Object selected = attList.SelectedItem;
            if ((selected != null))
            {
                m_model.removeAttachment(selected);
                attList.Items.Clear();
                attList.Items.AddRange(m_model.getAttachmentArray());
                if ((m_listener != null))
                {
                    com.quavavio.starteam.PropertyNames names = m_item.getServer().getPropertyNames();
                    m_listener.propertyChanged(m_item.getType().propertyForName(names.ATTACHMENT_COUNT), new java.lang.Integer(m_model.getAttachmentData().size()));
                }
            }
        }
        private static string OS_NAME;

        private static string EMPTY;

        private static string DOT;

        private static string ZERO;

        private System.Windows.Forms.Label attLabel;

        private System.Windows.Forms.ListBox attList;

        private System.Windows.Forms.Button addButton;

        private System.Windows.Forms.Button removeButton;

        private System.Windows.Forms.Button saveButton;

        private System.ComponentModel.Container components = null;

        private com.elrevia.starteam.gui.model.AttachmentModel m_model = new com.elrevia.starteam.gui.model.AttachmentModel();

        private com.quavavio.starteam.Item m_item = null;
        private com.elrevia.starteam.gui.model.ItemModelListener m_listener = null;
        private ErrorHandlerImpl m_handle = null;
        private FormLayoutEngine engine = new FormLayoutEngine();
    }
}
