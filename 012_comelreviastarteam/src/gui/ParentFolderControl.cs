/*
 * Shows a folder tree rooted at a given folder, with two read-only notes and a label above it, so
 * the user can pick a parent folder inside a wizard. The constructor stores the root before
 * InitializeComponent builds the tree from it. It then calls removeContextMenu on the tree and
 * applies form-relative layout constraints and tab order. Selection, root changes, focus and
 * selection listeners are all passed straight to the one FolderTree.
 */
using System.Drawing;
using System.Windows.Forms;
using com.quavavio.starteam;
using com.elrevia.starteam;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui;
namespace com.elrevia.starteam.gui
{
	//summary
	//When an new StarTeam child folder is created, the user must select the parent for the child.
	//This control allows the user to select the parent folder from among the folder in this project view.
	//WizardControl is used to integrate well with the "NewFolder" Wizard.
	//WizardControl is also an "InputControl" which is required for the NewFolder Wizard.
		public class ParentFolderControl : WizardControl
		{

			private FolderTree m_tree;
			private Folder m_root;

			public ParentFolderControl(Folder root)
			{
				firstPaint = true;
				// Must be set before InitializeComponent, which calls setRootFolder(m_root);
				// swapping the two lines would hand the tree a null root.
				m_root = root;
				InitializeComponent();

				m_tree.removeContextMenu();
				engine.SetEnabled(this,true);
				// The notes, label and tree stack top to bottom: each note or label sits 24 px
				// below the one above, the tree sits 1 px under the label, and all are kept 6 px
				// inside the form edges. The names used here must match the Name values set in
				// InitializeComponent.
				engine.setConstraints(
					"use.left=form.left+6, use.top=form.top+6, use.right=form.right-6, select.left=form.left+6, select.top=use.bottom+24, select.right=form.right-6, label.left=form.left+6, label.top=select.bottom+24, m_tree.left=form.left+6, m_tree.top=label.bottom+1, m_tree.right=form.right-6, m_tree.bottom=form.bottom-6");
				TabOrder.setTabOrder("use, select, label, m_tree", this);

			}

			public override void InitializeComponent()
			{
				SuspendLayout();
				this.m_tree = new FolderTree();
				this.m_tree.setRootFolder(m_root);
				this.m_tree.Location = new System.Drawing.Point(0, 0);
				this.m_tree.Name = "m_tree";
				this.m_tree.Size = new System.Drawing.Size(300, 200);
				System.Windows.Forms.TextBox jbuse = ButtonFactory.createTextBoxNote(this);
				jbuse.Multiline = true;
				jbuse.AcceptsTab = false;
				jbuse.WordWrap = true;
				jbuse.Text = Res.getString(ResIDs.WELCOME_TO_FOLDER_WIZARD_NOTE);
				jbuse.Location = new System.Drawing.Point(0, 0);
				jbuse.Name = "use";
				jbuse.Size = new System.Drawing.Size(300, 20);
				jbuse.BackColor = background; 
				jbuse.BorderStyle = System.Windows.Forms.BorderStyle.None;
				jbuse.ReadOnly = true;
				System.Windows.Forms.TextBox jbselect = ButtonFactory.createTextBoxNote(this);
				jbselect.Multiline = true;
				jbselect.AcceptsTab = false;
				jbselect.WordWrap = true;
				jbselect.Text = Res.getString(ResIDs.CHILD_FOLDER_CREATE_NOTE);
				jbselect.Location = new System.Drawing.Point(0, 0);
				jbselect.Name = "select";
				jbselect.Size = new System.Drawing.Size(300, 20);
				jbselect.BackColor = background; 
				jbselect.BorderStyle = System.Windows.Forms.BorderStyle.None;
				jbselect.ReadOnly = true;
				System.Windows.Forms.Label jblabel = new System.Windows.Forms.Label();
				com.elrevia.starteam.gui.model.action.ActionInfo info = Res.getActionInfo(ResIDs.CURRENT_VIEW_FOLDERS_LABEL_ACTION);
				jblabel.Text = info.getText();
				jblabel.Location = new System.Drawing.Point(0, 0);
				jblabel.Name = "label";
				jblabel.BackColor = background;
				jblabel.Size = new System.Drawing.Size(80, 16);
				this.Controls.AddRange(new System.Windows.Forms.Control[] { this.m_tree, jbuse, jbselect, jblabel});
				this.Size = new System.Drawing.Size(500, 350);
				this.Name = "ParentFolderControl";
				this.ResumeLayout(false);
			}

			public override Folder getSelectedFolder()
			{
				return m_tree.getSelectedFolder();
			}

			public override void setSelectedFolder(Folder folder)
			{
				m_tree.setSelectedFolder(folder);
			}

			public override void setRootFolder(Folder folder)
			{
				m_tree.setRootFolder(folder);
			}

			public override void initialize()
			{
				m_tree.Focus();
			}

			public override bool isSelectionEnabled()
			{
				// True only while the tree has a selected folder.
				if(getSelectedFolder() != null)
					return true;
				else
					return false;
			}

			public override bool canProceed()
			{
				// Returns true whether or not a folder is selected.
				return true;
			}

			public override void addTreeSelectionListener(TreeViewEventHandler listener)
			{
				m_tree.AfterSelect += listener; 
			}

			public override TreeView getTree()
			{
				return m_tree;
			}

			private bool firstPaint;
		}
}
