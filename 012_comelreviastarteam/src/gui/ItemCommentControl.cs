/*
 * Shows an item's current comment read-only above an editable box for a new comment, and reports
 * whether that new text differs from a baseline. setItem loads the item's comment into the upper
 * box and clears both the lower box and the baseline. A later setComment can preset both of them.
 * updateComment compares the lower box with the baseline and, when asked, writes the new text back
 * to the item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// Summary description for ItemCommentControl
    /// </summary>
    public class ItemCommentControl :  System.Windows.Forms.UserControl
    {
        private static readonly System.String EMPTY = "";
        private System.Windows.Forms.Label thisLabel;
        private System.Windows.Forms.TextBox thisText;
        private System.Windows.Forms.Label newLabel;
        private System.Windows.Forms.TextBox newText;

        private Item m_item = null;
        private System.String m_initComment = EMPTY;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ItemCommentControl()
        {
            InitializeComponent();
            // Both boxes stretch to the left and right edges. The upper box ends 6 pixels above
            // the lower label, which starts halfway down, and the lower box ends 6 pixels above
            // the bottom, so the two text areas share the height as the control resizes.
            layoutControl(this, "thisLabel.top=form.top, thisLabel.left=form.left, thisText.top=thisLabel.bottom+1, "+
                "thisText.left=form.left, newLabel.top=form.50%, newLabel.left=form.left, newText.top=newLabel.bottom+1, "+
                "newText.left=form.left, thisText.right=form.right, thisText.bottom=newLabel.top-6,newText.right=form.right, "+
                "newText.bottom=form.bottom-6");
            TabOrder.setTabOrder("thisLabel, thisText, newLabel, newText", this);
        }

        public virtual void setItem(Item value)
        {
            m_item = value;
            // Resetting the baseline means a freshly set item has no pending change until the user
            // types or setComment supplies a new baseline.
            m_initComment = EMPTY;
            // A null value fails here, because getComment is called on it.
            thisText.Text = m_item.getComment();
            newText.Text = m_initComment;
        }


        public virtual System.String getComment()
        {
            return newText.Text;
        }

	
        public virtual void setComment(System.String value)
        {
            m_initComment = value;
            newText.Text = value;
        }
	
		
        /// <summary>
        /// Returns true when the new-comment box differs from the baseline set by setItem or
        /// setComment. With doChange false it only reports; with true it also stores the text on
        /// the item. Example: after setComment("x") with no edits, the result is false and nothing
        /// is written.
        /// </summary>
        public virtual bool updateComment(bool doChange)
        {		
            // String.Equals compares ordinally and is case-sensitive, so changing only the letter
            // case counts as a change.
            if (!newText.Text.Equals(m_initComment))
            {
                if (doChange)
                    m_item.setComment(newText.Text);
                return true;
            }
            return false;
        }
	
		

        /// <summary> 
        /// Clean up resources
        /// </summary>
        protected override void  Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
	
        #region Form designer created code (Please do not change with the forms designer) //$FormDesignerMarker$
		
        private void  InitializeComponent()
        {
            this.thisLabel = new System.Windows.Forms.Label();
            this.thisText = new System.Windows.Forms.TextBox();
            this.newLabel = new System.Windows.Forms.Label();
            this.newText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // thisLabel
            // 
            this.thisLabel.Location = new System.Drawing.Point(8, 8);
            this.thisLabel.Name = "thisLabel";
            this.thisLabel.Size = new System.Drawing.Size(248, 16);
            this.thisLabel.TabIndex = 0;
            this.thisLabel.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.ITEM_COMMENT_THIS_REVISION_LABEL_ACTION).getText();
            // 
            // thisText
            // 
            this.thisText.Enabled = false;
            this.thisText.Location = new System.Drawing.Point(8, 32);
            this.thisText.Multiline = true;
            this.thisText.Name = "thisText";
            this.thisText.ReadOnly = true;
            this.thisText.Size = new System.Drawing.Size(496, 176);
            this.thisText.TabIndex = 1;
            this.thisText.Text = "";
            // 
            // newLabel
            // 
            this.newLabel.Location = new System.Drawing.Point(8, 224);
            this.newLabel.Name = "newLabel";
            this.newLabel.Size = new System.Drawing.Size(248, 16);
            this.newLabel.TabIndex = 2;
            this.newLabel.Text = com.elrevia.starteam.gui.Res.getActionInfo(com.elrevia.starteam.gui.ResIDs.ITEM_COMMENT_NEW_REVISION_LABEL_ACTION).getText();
            // 
            // newText
            // 
            this.newText.Location = new System.Drawing.Point(8, 248);
            this.newText.Multiline = true;
            this.newText.Name = "newText";
            this.newText.Size = new System.Drawing.Size(496, 176);
            this.newText.TabIndex = 3;
            this.newText.Text = "";
            // 
            // ItemCommentControl
            // 
            this.Controls.Add(this.newText);
            this.Controls.Add(this.newLabel);
            this.Controls.Add(this.thisText);
            this.Controls.Add(this.thisLabel);
            this.Name = "ItemCommentControl";
            this.Size = new System.Drawing.Size(520, 432);
            this.ResumeLayout(false);

        }
        private void layoutControl(System.Windows.Forms.Control control, System.String constraints)
        {
            FormLayoutEngine flow = new FormLayoutEngine();
            flow.setConstraints(constraints);
            flow.SetEnabled(control, true);
        }
        #endregion
    }
}
