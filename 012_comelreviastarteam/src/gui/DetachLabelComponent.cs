/*
 * Panel that asks the user to confirm detaching a label from an item or a folder. setLabel and
 * setIsFolder each rerun redisplayContents, which rebuilds the message and shows or hides the
 * scope control. setItem and setFolder only store the target. detachItem and detachFolder pass the
 * stored label and target to ItemLabelModel. The folder variant also passes the scope chosen in
 * the scope control.
 */
using System;

namespace com.elrevia.starteam.gui
{
    public class DetachLabelComponent
            : FormLayoutPanel
    {
        /// <summary>
        /// Shown as the label name while no label has been set.
        /// </summary>
        private static String EMPTY_STRING = "";

        private System.Windows.Forms.Label m_msgLabel;

        private bool m_isFolder = false;
        /// <summary>
        /// Cached from the label in setLabel and used by redisplayContents to choose the scope.
        /// </summary>
        private bool m_isRevision = false;
        private com.quavavio.starteam.Label m_label = null;
        private com.quavavio.starteam.Item m_item = null;
        private com.quavavio.starteam.Folder m_folder = null;
        private com.elrevia.starteam.gui.FolderScopeComponent m_scope;

        public DetachLabelComponent()
        {

            InitializeComponent();
        }


        public virtual void setLabel(com.quavavio.starteam.Label label)
        {
            m_label = label;
            // label must be non-null here, since a method is called on it directly.
            m_isRevision = label.isRevisionLabel();
            // The display is rebuilt on both setLabel and setIsFolder, so either call order gives
            // the same final layout.
            redisplayContents();
        }

        public virtual com.quavavio.starteam.Label getLabel()
        {
            return m_label;
        }


        public virtual void setItem(com.quavavio.starteam.Item item)
        {
            m_item = item;
        }


        public virtual com.quavavio.starteam.Item getItem()
        {
            return m_item;
        }


        public virtual void setFolder(com.quavavio.starteam.Folder folder)
        {
            m_folder = folder;
        }


        public virtual com.quavavio.starteam.Folder getFolder()
        {
            return m_folder;
        }


        public virtual void setIsFolder(bool isFolder)
        {
            m_isFolder = isFolder;
            redisplayContents();
        }


        public virtual bool getIsFolder()
        {
            return m_isFolder;
        }


        public virtual int getScope()
        {
            return m_scope.getScope();
        }


        private void redisplayContents()
        {
            // Scope 0 is the default. A folder with a non-revision label gets scope 2, and the
            // scope control is disabled so the user cannot change it.
            int newScope = 0;

            if (m_isFolder && !m_isRevision)
                newScope = 2;

            m_scope.setInitialScope(newScope);
            if (m_isFolder && !m_isRevision)
                m_scope.Enabled = false;

            String labelName = EMPTY_STRING;
            if(m_label != null)
                labelName = m_label.getName();

            // The message is formatted with the label name and the lowercase word for item or
            // folder, chosen by m_isFolder.
            ButtonFactory.configureLabel(m_msgLabel, com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.DETACH_LABEL_LABEL_ACTION), new Object[]{labelName, (!m_isFolder) ? Res.getString(ResIDs.DETACH_LABEL_ITEM_LOWER_CASE) :
                                                       Res.getString(ResIDs.DETACH_LABEL_FOLDER_LOWER_CASE)});

            if (m_isFolder)
            {
                m_scope.Visible = true;

                // The scope control sits 18 pixels below the message and stretches to the right
                // edge.
                setConstraints("m_msgLabel.left=form.left,m_msgLabel.top=form.top,m_scope.left=form.left,m_scope.top=m_msgLabel.bottom+18,m_scope.right=form.right");

                com.elrevia.starteam.gui.TabOrder.setTabOrder("m_msgLabel, m_scope", this);
            }
           else
            {
                m_scope.Visible = false;

                // For items only the message is placed, because the scope control is hidden.
                setConstraints("m_msgLabel.left=form.left,m_msgLabel.top=form.top");
            }
        }


        public virtual void detachItem()
        {
            // Uses whatever label and item were last stored. Neither is checked for null here.
            com.elrevia.starteam.gui.model.ItemLabelModel.detachItem(m_label, m_item);
        }


        public virtual void detachFolder()
        {
            // The scope comes from the control at call time, so it reflects any user change made
            // while the control was enabled.
            com.elrevia.starteam.gui.model.ItemLabelModel.detachFolder(m_label, m_folder, getScope());
        }


        /**
         * This method is called from within the constructor to
         * initialize the form.
         * WARNING: DO NOT MODIFY THIS CODE OR YOUR CHANGES MAY BE LOST.
         */
        private void InitializeComponent()
        {
            this.m_msgLabel = new System.Windows.Forms.Label();
            this.m_scope = new com.elrevia.starteam.gui.FolderScopeComponent();
            this.SuspendLayout();
            //
            // m_msgLabel
            //
            this.m_msgLabel.Location = new System.Drawing.Point(8, 8);
            this.m_msgLabel.Name = "m_msgLabel";
            this.m_msgLabel.Size = new System.Drawing.Size(160, 16);
            this.m_msgLabel.TabIndex = 0;
            //
            // m_scope
            //
            this.m_scope.Name = "m_scope";
            //
            // DetachLabelComponent
            //
            this.Controls.Add(this.m_msgLabel);
            this.Controls.Add(this.m_scope);
            this.Name = "DetachLabelComponent";
            this.Size = new System.Drawing.Size(184, 65+7);
            this.ResumeLayout(false);
        }
    }
}
