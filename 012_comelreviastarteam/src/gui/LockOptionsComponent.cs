/*
 * Builds a panel where the user picks an item's lock state (unlocked, exclusive or non-exclusive)
 * and whether to break an existing lock. The constructor creates the controls, then positions them
 * with a constraint string and sets their tab order. Callers fill the title with setItemType, then
 * read or write the choice as an integer code and a break-lock flag.
 */
using System;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam;
using System.Windows.Forms;
namespace com.elrevia.starteam.gui {
    public class LockOptionsComponent : FormLayoutControl {
        private System.Windows.Forms.Label title;
        private System.Windows.Forms.RadioButton unlocked;
        private System.Windows.Forms.RadioButton exclusive;
        private System.Windows.Forms.RadioButton nonexclusive;
        private System.Windows.Forms.CheckBox breakLock;
        private System.ComponentModel.Container components;

        public LockOptionsComponent() {
            components = null;

            InitializeComponent();

            // Runs after InitializeComponent because it refers to the controls by name. The two
            // right-hand radio buttons align their tops with the centre of the unlocked button.
            setConstraints("title.top=form.top+6,title.left=form.left+6,title.right=form.right-6,unlocked.left=title.left,unlocked.top=title.bottom+0,exclusive.left=unlocked.right+6,exclusive.top=unlocked.center,nonexclusive.left=exclusive.right+6,nonexclusive.top=unlocked.center,breakLock.left=unlocked.left,breakLock.top=unlocked.bottom+0,");
            TabOrder.setTabOrder("title, unlocked, exclusive, nonexclusive, breakLock", this);
        }

        protected override void Dispose(bool disposing) {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        virtual public void setItemType(com.quavavio.starteam.Type type) {
            string typeName = SDKDisplayNames.getTypeDisplayName(type);
            // Fills the title's format with the type's display name. Until this is called, the
            // title holds the format filled with an empty string.
            ButtonFactory.configureLabel(title, Res.getActionInfo(ResIDs.ITEM_LOCK_DIALOG_LOCK_STATUS_FORMAT_LABEL_ACTION), new object[] { typeName } );
        }

        virtual public int getLockType() {
            if (unlocked.Checked)
                return 0;
            if (exclusive.Checked)
                return 1;
            if (nonexclusive.Checked)
                return 2;
            // Returned when no radio button is checked.
            return 3;
        }

        virtual public void setLockType(int type) {
            if (type == 0)
                unlocked.Checked = true;
            else if (type == 1)
                exclusive.Checked = true;
            else if (type == 2)
                nonexclusive.Checked = true;
            else
                exclusive.Checked = true;
        }

        virtual public void setBreakLock(bool val) {
            breakLock.Checked = val;
        }

        virtual public bool getBreakLock() {
            return breakLock.Checked;
        }



        private void InitializeComponent() {
            title = new System.Windows.Forms.Label();
            unlocked = new System.Windows.Forms.RadioButton();
            exclusive = new System.Windows.Forms.RadioButton();
            nonexclusive = new System.Windows.Forms.RadioButton();
            breakLock = new System.Windows.Forms.CheckBox();
            SuspendLayout();

            // title
            title.Location = new System.Drawing.Point(16, 16);
            title.Name = "title";
            title.Size = new System.Drawing.Size(208, 16);
            title.TabIndex = 0;
            ButtonFactory.configureLabel(title, Res.getActionInfo(ResIDs.ITEM_LOCK_DIALOG_LOCK_STATUS_FORMAT_LABEL_ACTION), new object[] { "" } );

            // unlocked
            unlocked.Location = new System.Drawing.Point(16, 32);
            unlocked.Name = "unlocked";
            unlocked.Size = new System.Drawing.Size(88, 16);
            unlocked.TabIndex = 1;
            unlocked.Text = Res.getActionInfo(ResIDs.ITEM_LOCK_DIALOG_UNLOCKED_RADIO_ACTION).getText();

            // exclusive
            exclusive.Location = new System.Drawing.Point(120, 32);
            exclusive.Name = "exclusive";
            exclusive.Size = new System.Drawing.Size(80, 24);
            exclusive.TabIndex = 2;
            exclusive.Text = Res.getActionInfo(ResIDs.ITEM_LOCK_DIALOG_EXCLUSIVE_RADIO_ACTION).getText();

            // nonexclusive
            nonexclusive.Location = new System.Drawing.Point(224, 40);
            nonexclusive.Name = "nonexclusive";
            nonexclusive.Size = new System.Drawing.Size(96, 16);
            nonexclusive.TabIndex = 3;
            nonexclusive.Text = Res.getActionInfo(ResIDs.ITEM_LOCK_DIALOG_NON_EXCLUSIVE_RADIO_ACTION).getText();

            // breakLock
            breakLock.Location = new System.Drawing.Point(16, 64);
            breakLock.Name = "breakLock";
            breakLock.Size = new System.Drawing.Size(80, 16);
            breakLock.TabIndex = 4;
            breakLock.Text = Res.getActionInfo(ResIDs.ITEM_LOCK_DIALOG_BREAK_LOCK_CHECKBOX_ACTION).getText();

            // LockOptionsComponent
            Controls.Add(breakLock);
            Controls.Add(nonexclusive);
            Controls.Add(exclusive);
            Controls.Add(unlocked);
            Controls.Add(title);
            Name = "LockOptionsComponent";
            Size = new System.Drawing.Size(500, 300);
            ResumeLayout(false);
        }
    }
}
