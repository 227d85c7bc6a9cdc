/*
 * Wizard page that lists child folders in a tree, next to two read-only notes. It has buttons that
 * exclude the selected folder, exclude all folders, or restore them. The constructor lays out
 * centerPanel by control names after InitializeComponent has created those controls. Each button
 * handler passes straight through to the tree.
 */
namespace com.elrevia.starteam.gui
{
	public class NewChildFoldersControl : BannerWizardControl
	{
		private ChildFoldersTree m_tree = null;
		private System.Windows.Forms.Button m_exclude = null;
		private com.elrevia.starteam.gui.model.WizardInitListener m_initListener = null;

		public NewChildFoldersControl()
			: base(Res.getString(ResIDs.FOLDER_WIZARD_CHILD_FOLDERS_TITLE), Res.getString(ResIDs.FOLDER_WIZARD_CHILD_FOLDERS_SUBTITLE))
		{
			InitializeComponent();
			centerEngine.SetEnabled(centerPanel, true);
			// The tree stretches from treeLabel down to the bottom button row and stops 6 pixels
			// left of the note column pinned to the right edge. The all button lines up with the
			// tree's right edge.
			centerEngine.setConstraints("treeLabel.left=form.left+6, treeLabel.top=form.top+6, m_tree.left=form.left+6, "
				+"m_tree.top=treeLabel.bottom+1, m_exclude.left=form.left+6, m_exclude.bottom=form.bottom-6, "
				+"all.right=m_tree.right, all.bottom=form.bottom-6, m_tree.bottom=all.top-6, "
				+"child.right=form.right-6, child.top=form.top+6, re.left=child.left, "
				+"re.top=child.bottom+24, reset.left=child.left, reset.top=re.bottom+6, "
				+"m_tree.right=child.left-6");
			TabOrder.setTabOrder("treeLabel, m_tree, m_exclude, all, child, re, reset", centerPanel);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		public virtual void InitializeComponent()
		{
			this.SuspendLayout();
			this.m_tree = new ChildFoldersTree();
			this.m_tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tree_Select);
			m_tree.Location = new System.Drawing.Point(0, 0);
			m_tree.Name = "m_tree";
			m_tree.Size = new System.Drawing.Size(300, 200);
			this.m_exclude = new System.Windows.Forms.Button();
			com.elrevia.starteam.gui.model.action.ActionInfo excludeInfo = Res.getActionInfo(ResIDs.EXCLUDE_E_BUTTON_ACTION);
			m_exclude.Text = excludeInfo.getText();
			m_exclude.Location = new System.Drawing.Point(0, 0);
			m_exclude.Name = "m_exclude";
			m_exclude.Size = new System.Drawing.Size(80, 20);
			m_exclude.Click += new System.EventHandler(exclude_Click);
			System.Windows.Forms.Button all = new System.Windows.Forms.Button();
			com.elrevia.starteam.gui.model.action.ActionInfo allInfo = Res.getActionInfo(ResIDs.EXCLUDE_ALL_BUTTON_ACTION);
			all.Text = allInfo.getText();
			all.Location = new System.Drawing.Point(0, 0);
			all.Name = "all";
			all.Size = new System.Drawing.Size(80, 20);
			all.Click += new System.EventHandler(all_Click);
			System.Windows.Forms.Button reset = new System.Windows.Forms.Button();
			com.elrevia.starteam.gui.model.action.ActionInfo resetInfo = Res.getActionInfo(ResIDs.RESET_FOLDERS_BUTTON_ACTION);
			reset.Text = resetInfo.getText();
			reset.Location = new System.Drawing.Point(0, 0);
			reset.Name = "reset";
			reset.Size = new System.Drawing.Size(80, 20);
			reset.Click += new System.EventHandler(reset_Click);
			
			System.Windows.Forms.TextBox child = ButtonFactory.createTextBoxNote(centerPanel);
			child.Text = Res.getString(ResIDs.CHILD_FOLDERS_CAN_BE_ADDED_NOTE);
			child.Multiline = true;
			child.AcceptsTab = false;
			child.WordWrap = true;
			child.Location = new System.Drawing.Point(0, 0);
			child.Name = "child";
			child.Size = new System.Drawing.Size(200, 100);
			child.BackColor = this.BackColor;
			child.BorderStyle = System.Windows.Forms.BorderStyle.None;
			child.ReadOnly = true;
			
			System.Windows.Forms.TextBox re = ButtonFactory.createTextBoxNote(centerPanel);
			re.Text = Res.getString(ResIDs.REDISPLAY_EXCLUDED_FOLDERS_NOTE);
			re.Multiline = true;
			re.AcceptsTab = false;
			re.WordWrap = true;
			re.Location = new System.Drawing.Point(0, 0);
			re.Name = "re";
			re.Size = new System.Drawing.Size(200, 40);
			re.BackColor = this.BackColor;
			re.BorderStyle = System.Windows.Forms.BorderStyle.None;
			re.ReadOnly = true;
			
			System.Windows.Forms.Label treeLabel = new System.Windows.Forms.Label();
			com.elrevia.starteam.gui.model.action.ActionInfo treeLabelInfo = Res.getActionInfo(ResIDs.FOLDER_CHILD_FOLDERS_LABEL_ACTION);
			treeLabel.Text = treeLabelInfo.getText();
			treeLabel.Location = new System.Drawing.Point(0, 0);
			treeLabel.Name = "treeLabel";
			treeLabel.Size = new System.Drawing.Size(80, 16);
			
			centerPanel.Controls.AddRange(new System.Windows.Forms.Control[]
			{
				m_tree,treeLabel,child,re,m_exclude,all,reset
			});
			this.ResumeLayout(false);
		} //InitializeComponent

		public virtual object getSelectedFolder()
		{
			return m_tree.getSelectedFolder();
		}

		public virtual void updateChildFoldersList(string name, string dir)
		{
			// The root is set before the refresh so the rebuilt tree uses the new name and
			// directory.
			m_tree.setRootInformation(name, dir);
			m_tree.refreshTree();
		}

		public virtual void setInitializeListener(com.elrevia.starteam.gui.model.WizardInitListener listener)
		{
			m_initListener = listener;
		}

		public virtual void initialize()
		{
			if (m_initListener != null)
			{
				m_initListener.initialize(this);
			}
			m_tree.ExpandAll();
			m_tree.Focus();
		}

		public virtual bool isSelectionEnabled()
		{
			return true;
		}

		public virtual bool canProceed()
		{
			return true;
		}

		public virtual void addTreeSelectionListener(System.Windows.Forms.TreeViewEventHandler listener)
		{
			// Handlers added here run after tree_Select, which was attached in
			// InitializeComponent.
			m_tree.AfterSelect += listener;
		}

		public virtual System.Windows.Forms.TreeView getTree()
		{
			return m_tree;
		}

		public virtual System.Windows.Forms.TreeNode getRootNode()
		{
			return (System.Windows.Forms.TreeNode) (m_tree.getRootNode());
		}

		public virtual void selectFile(object file)
		{
			m_tree.setSelectedFolder(file);
		}

		public virtual void tree_Select(object obj, System.Windows.Forms.TreeViewEventArgs args)
		{
			// The exclude button follows the selection. Until the first AfterSelect, it keeps its
			// default enabled state.
			if (m_tree.getSelectedFolder() == null)
			{
				m_exclude.Enabled = false;
			}
			else
			{
				m_exclude.Enabled = true;
			}
		} //tree_Select

		public virtual void exclude_Click(object obj, System.EventArgs args)
		{
			m_tree.removeSelectedFolder();
		} //exclude_Click

		public virtual void all_Click(object obj, System.EventArgs args)
		{
			m_tree.removeAllFolders();
		} //all_Click

		public virtual void reset_Click(object obj, System.EventArgs args)
		{
			m_tree.resetFolders();
		} //reset_Click
	}
}
