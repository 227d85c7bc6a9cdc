/*
 * User control for picking users from two lists, backed by a UserListChooserModel. The left list
 * shows the model's unused users and the right list shows its selected users. The buttons and
 * double-clicks move users between the two through the model. After every change, fireChanges
 * rebinds both lists from the model, so the lists always show the model's state and never hold
 * separate state of their own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
using Label = System.Windows.Forms.Label;

namespace com.elrevia.starteam.gui
{
	/**
	 * A list based user selection view.
	 */
	public class UserListChooser : UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		private UserListChooserModel m_model = null;
		private Button addBtn;
		private Button removeBtn;
		private ListBox selectFromList;
		private ListBox selectedList;
		private Label allLbl;
		private Label selectedLbl;
		
		public UserListChooser() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// This must follow InitializeComponent, because fireChanges binds the list boxes that
			// it creates.
			setModel(new UserListChooserModel());
			// Layout the controls
			layoutControl(this, "allLbl.top=form.top,allLbl.left=form.left,selectFromList.top=allLbl.bottom,selectFromList.left=form.left,selectFromList.bottom=form.bottom,addBtn.top=selectFromList.center,removeBtn.left=addBtn.left,removeBtn.top=addBtn.bottom+12,addBtn.right=removeBtn.right,selectFromList.right=form.40%,selectedLbl.top=form.top,selectedList.top=selectedLbl.bottom,selectedList.left=removeBtn.right+6,selectedList.bottom=selectFromList.bottom,selectedList.right=form.right,addBtn.left=selectFromList.right+6,selectedLbl.left=selectedList.left");
			TabOrder.setTabOrder("allLbl, selectFromList, addBtn, removeBtn, selectedLbl, selectedList", this);
		}

		/// <summary>
		/// A new engine is created for each call and is enabled on the given control.
		/// </summary>
		private void layoutControl(Control control, string constraints) {
			FormLayoutEngine layout = new FormLayoutEngine();
			layout.setConstraints(constraints);
			layout.SetEnabled(control, true);
		}

		public virtual UserListChooserModel getModel() { 
			return m_model;
		}
		
		public virtual void setModel(UserListChooserModel model) {
			// Replacing the model immediately refreshes both lists from it.
			m_model = model;
			fireChanges();
		}

		/// <summary>
		/// Sets the users that will be seen on the left hand side of the
		/// dialog (all) and the ones that will be shown on the right hand
		/// side (selected).
		/// </summary> 
		public virtual void initializeUsers(User[] all, User[] selected) {
			// Callers should use this rather than the model directly, because it also rebinds the
			// lists.
			m_model.initializeUsers(all, selected);
			fireChanges();
		}
		
		/// <summary>
		/// Sets the text for the left hand list in this chooser.
		/// </summary> 
		public virtual void setAllText(string text) {
			allLbl.Text = text;
		}

		public virtual void setSelectedText(string text) {
			selectedLbl.Text = text;
		}
		
		public virtual void setAddText(string text) {
			addBtn.Text = text;
		}
		
		public virtual void setRemoveText(string text) {
			removeBtn.Text = text;
		}
		  
		private void fireChanges() {
			// Assigning DataSource again replaces each list's items with the model's current
			// contents.
			selectFromList.DataSource = m_model.getUnusedUsers();
			selectedList.DataSource = m_model.getSelectedUsers();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.selectFromList = new System.Windows.Forms.ListBox();
			this.selectedList = new System.Windows.Forms.ListBox();
			this.addBtn = new System.Windows.Forms.Button();
			this.removeBtn = new System.Windows.Forms.Button();
			this.allLbl = new System.Windows.Forms.Label();
			this.selectedLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// selectFromList
			// 
			this.selectFromList.Location = new Point(8, 24);
			this.selectFromList.Name = "selectFromList";
			this.selectFromList.Size = new Size(144, 212);
			this.selectFromList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.selectFromList.DoubleClick += new System.EventHandler(this.selectFromList_DoubleClick);
			this.selectFromList.TabIndex = 0;
			// 
			// selectedList
			// 
			this.selectedList.Location = new Point(248, 24);
			this.selectedList.Name = "selectedList";
			this.selectedList.Size = new Size(144, 212);
			this.selectedList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.selectedList.DoubleClick += new System.EventHandler(this.selectedList_DoubleClick);
			this.selectedList.TabIndex = 1;
			// 
			// addBtn
			// 
			this.addBtn.Location = new Point(160, 80);
			this.addBtn.Name = "addBtn";
			this.addBtn.Size = new Size(80, 24);
			this.addBtn.TabIndex = 2;
			this.addBtn.Text = Res.getActionInfo(ResIDs.USER_LIST_PICKER_ADD_BUTTON_ACTION).getText();
			this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
			// 
			// removeBtn
			// 
			this.removeBtn.Location = new Point(160, 120);
			this.removeBtn.Name = "removeBtn";
			this.removeBtn.Size = new Size(80, 24);
			this.removeBtn.TabIndex = 3;
			this.removeBtn.Text = Res.getActionInfo(ResIDs.USER_LIST_PICKER_REMOVE_BUTTON_ACTION).getText();
			this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
			// 
			// allLbl
			// 
			this.allLbl.Location = new Point(8, 8);
			this.allLbl.Name = "allLbl";
			this.allLbl.Size = new Size(88, 16);
			this.allLbl.TabIndex = 4;
			this.allLbl.Text = Res.getActionInfo(ResIDs.USER_PICKER_AVAILABLE_USERS_LABEL_ACTION).getText();
			// 
			// selectedLbl
			// 
			this.selectedLbl.Location = new Point(248, 8);
			this.selectedLbl.Name = "selectedLbl";
			this.selectedLbl.Size = new Size(88, 16);
			this.selectedLbl.TabIndex = 5;
			this.selectedLbl.Text = Res.getActionInfo(ResIDs.USER_PICKER_SELECTED_USERS_LABEL_ACTION).getText();
			// 
			// UserListChooser
			// 
			this.Controls.Add(this.selectedLbl);
			this.Controls.Add(this.allLbl);
			this.Controls.Add(this.removeBtn);
			this.Controls.Add(this.addBtn);
			this.Controls.Add(this.selectedList);
			this.Controls.Add(this.selectFromList);
			this.Name = "UserListChooser";
			this.Size = new Size(500, 248);
			this.ResumeLayout(false);
		}
		#endregion

		private void addBtn_Click(object sender, System.EventArgs e) {
			ListBox.SelectedObjectCollection selectedItems = selectFromList.SelectedItems;
			// fireChanges runs once after the loop, so the lists are not rebound while their
			// selection is still being read.
			foreach (object o in selectedItems) {
				User u = (User) o;
				m_model.addSelectedUser(u);
			}
			fireChanges();
		}

		private void removeBtn_Click(object sender, System.EventArgs e) {
			ListBox.SelectedObjectCollection selectedItems = selectedList.SelectedItems;
			foreach (object o in selectedItems) {
				User u = (User) o;
				m_model.removeSelectedUser(u);
			}
			fireChanges();
		}

		private void selectFromList_DoubleClick(object sender, System.EventArgs e) {
			// Only the single focused item is moved. A missing or non-User item changes nothing,
			// but the lists are still refreshed.
			object item = selectFromList.SelectedItem;
			if (item != null && item is User) {
				User u = (User) item;
				m_model.addSelectedUser(u);
			}
			fireChanges();
		}

		private void selectedList_DoubleClick(object sender, System.EventArgs e) {
			// Works like the left list's double-click, but removes the user from the selection.
			object item = selectedList.SelectedItem;
			if (item != null && item is User) {
				User u = (User) item;
				m_model.removeSelectedUser(u);
			}
			fireChanges();
		}
	}
}
