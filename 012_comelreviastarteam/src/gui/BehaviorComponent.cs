using System;

namespace com.elrevia.starteam.gui
{
	/*
	 * BehaviorComponent handles the UI for a user to specify how items should
	 * behave.  Items can include files, folders, and the entire project (which
	 * is the root folder of a configuration).  Because it uses ViewConfigComponent
	 * in a tab of its tabbed pane, this dialog shows configurations that show items
	 * existing in one particular configuration.  Without specifying a label, the
	 * configuration shows the newest revision of the items that existed as of the
	 * most recent view in the project.  Because the user may specify any date, the
	 * revisions shown may be older or newer than the currently live revision of
	 * the items, and the view may be older than the newest view.
	 */
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tormelin/gui/model/IButtonExtension;")]
	public class BehaviorComponent : FormLayoutPanel, com.elrevia.starteam.gui.model.IButtonExtension
	{
		private const string EMPTY = "";
		
		private com.quavavio.starteam.Items m_items = null;
		private bool m_initialBranch = false;
		private com.quavavio.starteam.ViewConfiguration m_initialConfig;

		private System.Windows.Forms.CheckBox m_folderTree;
		private System.Windows.Forms.CheckBox m_branchItem;
		private System.Windows.Forms.TextBox m_modifyTop;
		private System.Windows.Forms.TextBox m_configTop;
		private System.Windows.Forms.TextBox m_configMid;
		private System.Windows.Forms.TextBox m_notes;
		private System.Windows.Forms.TabControl m_tabbedPane;
		private FormLayoutTabPage m_modifyPage;
		private FormLayoutTabPage m_configPage;
		private ViewConfigComponent m_viewConfig;
		private bool m_showFolderRecurse = false;

		/* Create the UI. */
		public BehaviorComponent()
		{
			this.InitializeComponent();
			// The model must include revisions before the first redisplay hands it a view and
			// configuration.
			com.elrevia.starteam.gui.model.ViewConfigModel model = m_viewConfig.getModel();
			model.setIncludeRevisions(true);
			this.redisplayContents();
		}
		
		/* Set the item(s) for which we are to display control options. */
		public virtual void setItems(com.quavavio.starteam.Items items)
		{
			m_items = items;
			this.redisplayContents();
		}
		
		/* Returns the item(s) being operated upon. */
		public virtual com.quavavio.starteam.Items getItems()
		{
			return m_items;
		}

		/* Returns the current view configuration. */
		public virtual com.quavavio.starteam.ViewConfiguration getViewConfiguration()
		{
			return m_viewConfig.getModel().getViewConfiguration();
		}

		/* Returns true if the configuration is changed. */
		public virtual bool isConfigurationChanged()
		{
			return com.elrevia.starteam.gui.model.BehaviorModel.isConfigurationChanged(m_initialConfig, this.getViewConfiguration());
		}

		/* Returns true if branching has changed. */
		public virtual bool isBranchChanged()
		{
			// Compares against the state captured at the last redisplay, so a later setItems
			// resets what counts as a change.
			return (m_branchItem.Checked != m_initialBranch) ? true : false;
		}

		/* Returns true if changes to the item should be branched when
		 * committed.
		 */
		public virtual bool getBranchOnChange()
		{
			// A disabled box reports false even if it is still checked, so items that cannot
			// branch are never asked to branch.
			return (m_branchItem.Checked && m_branchItem.Enabled) ? true : false;
		}
		
		public virtual bool getBranchEnabled()
		{
			return m_branchItem.Enabled;
		}
		
		public virtual bool getApplyFolderTree()
		{
			// The check box keeps its last state while hidden; this guard stops a stale tick from
			// applying to a non-folder selection.
			if (m_showFolderRecurse)
			{				
				return m_folderTree.Checked;
			}
			else
			{
				return false;
			}
		}

		/* This method is used to update the contents of the dialog when the
		 * selection changes.
		 */
		private void redisplayContents()
		{
			// These defaults stand for an empty or null selection: branching disabled, unchecked,
			// no view or configuration, floating notes.
			bool branchPossible = false;
			bool initialBranchState = false;
			com.quavavio.starteam.View view = null;
			com.quavavio.starteam.ViewConfiguration config = null;
			bool fixConfig = false;
			if (m_items != null && m_items.size() > 0)
			{
				// Only the first item decides the branch-in-progress case and the view,
				// configuration and frozen state shown for the whole selection.
				com.quavavio.starteam.ItemBehavior behavior = m_items.getAt(0).getBehavior();
				if (behavior.getBranchState() == com.quavavio.starteam.ItemBehavior.BRANCH_STATE_NOT_SUPPORTED)
				{
					m_modifyTop.Text = Res.getString(ResIDs.ITEM_DOESNT_SUPPORT_BRANCHING_NOTE);
					// In-progress branches are not considered Main Branch items.
					// We cannot make them branched again, or unbranch them.
				}
				else if (m_items.size() > 1)
				{
					m_modifyTop.Text = Res.getString(ResIDs.CHECK_BOX_TO_BRANCH_WHEN_MODIFIED_NOTE);
					// Multiselect can both branch and unbranch items.
					branchPossible = true;
					for (int i = 0; i < m_items.size(); i++)
					{
						com.quavavio.starteam.ItemBehavior behavior2 = m_items.getAt(i).getBehavior();
						// The box starts checked if any one item would branch on change, even when
						// the others would not.
						if (behavior2.getBranchState() == com.quavavio.starteam.ItemBehavior.BRANCH_STATE_BRANCHABLE && behavior2.getBranchOnChange())
						{
							initialBranchState = true;
							// This states that at least one of the items will get
							// branched if we change it.  We don't display the
							// details because that would be too confusing.
							break;
						}
					}
				}
				else if (behavior.getBranchState() == com.quavavio.starteam.ItemBehavior.BRANCH_STATE_BRANCHABLE)
				{
					m_modifyTop.Text = Res.getString(ResIDs.CHECK_BOX_TO_BRANCH_WHEN_MODIFIED_NOTE);
					branchPossible = true;
					initialBranchState = behavior.getBranchOnChange();
				}
				else if (behavior.getBranchState() == com.quavavio.starteam.ItemBehavior.BRANCH_STATE_ROOT && m_items.getAt(0) is com.quavavio.starteam.Folder)
				{
					m_modifyTop.Text = Res.getString(ResIDs.CHECK_BOX_TO_BRANCH_WHEN_MODIFIED_NOTE);
					branchPossible = true;
				}
				else if (behavior.getBranchState() == com.quavavio.starteam.ItemBehavior.BRANCH_STATE_ROOT)
				{
					m_modifyTop.Text = Res.getString(ResIDs.MAIN_BRANCH_OF_ITEM_NOTE);
				}
				else if (behavior.getBranchState() == com.quavavio.starteam.ItemBehavior.BRANCH_STATE_BRANCHED)
				{
					m_modifyTop.Text = Res.getString(ResIDs.ITEM_ALREADY_BRANCHED_NOTE);
				}
				// Read for any non-empty selection, including an in-progress branch, so the
				// configuration tab is always filled.
				view = m_items.getAt(0).getView();
				config = m_items.getAt(0).getBehavior().getConfig();
				fixConfig = m_items.getAt(0).getBehavior().getFixConfig();
			}
			if (fixConfig)
			{
				m_configTop.Text = Res.getString(ResIDs.ITEM_FROZEN_AT_REVISION_NOTE);
				m_configMid.Text = Res.getString(ResIDs.SELECT_FLOATING_OPTION_NOTE);
			}
			else
			{
				m_configTop.Text = Res.getString(ResIDs.ITEM_FLOATING_AT_TIP_NOTE);
				m_configMid.Text = Res.getString(ResIDs.SPECIFY_LABEL_TO_FREEZE_NOTE);
			}
			// Captured before the model is updated so isConfigurationChanged compares against what
			// was loaded here.
			m_initialConfig = config;
			com.elrevia.starteam.gui.model.ViewConfigModel model = m_viewConfig.getModel();
			model.setView(view);
			model.setViewConfiguration(config);
			m_branchItem.Enabled = branchPossible;
			m_branchItem.Checked = initialBranchState;
			// Set alongside Checked so isBranchChanged starts out false after every redisplay.
			m_initialBranch = initialBranchState;
			// Initially we don't show the Folder Tree option
			m_folderTree.Visible = false;
			m_showFolderRecurse = false;
			if (m_items != null && m_items.size() > 0)
			{
				com.quavavio.starteam.Type type = m_items.getAt(0).getType();
				// Folder detection goes by the server's type name, not the Folder class test used
				// above.
				if (type.getName().Equals(type.getServer().getTypeNames().FOLDER))
				{
					m_showFolderRecurse = true;
					m_folderTree.Visible = true;
				}
			}
			// Now specify child constraints for the container components.
            m_modifyPage.setConstraints("m_modifyTop.left=form.left+6,m_modifyTop.top=form.top+12,m_modifyTop.right=form.right-6," + "m_branchItem.top=m_modifyTop.bottom+12,m_branchItem.left=form.left+18");
            // Constraints and tab order are reapplied on every redisplay, since it runs from both
            // the constructor and setItems.
            TabOrder.setTabOrder("m_modifyTop, m_branchItem", m_modifyPage);
			m_configPage.setConstraints("m_configTop.left=form.left+6,m_configTop.top=form.top+12,m_configTop.right=form.right-6," + "m_configMid.left=form.left+6,m_configMid.top=m_configTop.bottom+6,m_configMid.right=form.right-6," + "m_viewConfig.left=form.left+6,m_viewConfig.right=form.right-6,m_viewConfig.top=m_configMid.bottom+12," + "m_notes.left=form.left+6,m_notes.top=m_viewConfig.bottom+12,m_notes.right=form.right-6");
			TabOrder.setTabOrder("m_configTop, m_configMid, m_viewConfig, m_notes", m_configPage);
            this.setConstraints("m_tabbedPane.left=form.left,m_tabbedPane.right=form.right,m_tabbedPane.top=form.top,m_tabbedPane.bottom=form.bottom");
            TabOrder.setTabOrder("m_tabbedPane", this);
		}
		
		public virtual object getButtonExtension()
		{
			// The folder-tree box is handed to the host as a button extension; it is added to this
			// panel, not to a tab page.
			return m_folderTree;
		}

		private void InitializeComponent()
		{
			this.m_folderTree = new System.Windows.Forms.CheckBox();
			this.m_branchItem = new System.Windows.Forms.CheckBox();
			this.m_modifyTop = com.elrevia.starteam.gui.ButtonFactory.createTextBoxNote(this);
			this.m_configTop = com.elrevia.starteam.gui.ButtonFactory.createTextBoxNote(this);
			this.m_configMid = com.elrevia.starteam.gui.ButtonFactory.createTextBoxNote(this);
			this.m_notes = com.elrevia.starteam.gui.ButtonFactory.createTextBoxNote(this);
			this.m_tabbedPane = new System.Windows.Forms.TabControl();
			this.m_modifyPage = new FormLayoutTabPage();
			this.m_configPage = new FormLayoutTabPage();
			this.m_viewConfig = new com.elrevia.starteam.gui.ViewConfigComponent();
			this.SuspendLayout();
			this.m_folderTree.Name = "m_folderTree";
			this.m_folderTree.Text = com.elrevia.starteam.gui.Res.getActionInfo(ResIDs.BEHAVIOR_DIALOG_ENTIRE_FOLDER_TREE_CHECKBOX_ACTION).getText();
			this.m_branchItem.Name = "m_branchItem";
			this.m_branchItem.Text = com.elrevia.starteam.gui.Res.getActionInfo(ResIDs.BEHAVIOR_DIALOG_BRANCH_ON_CHANGE_CHECKBOX_ACTION).getText();
			this.m_modifyTop.Name = "m_modifyTop";
			this.m_modifyTop.Multiline = true;
			this.m_modifyTop.BackColor = this.BackColor;
			this.m_modifyTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_modifyTop.ReadOnly = true;
			this.m_modifyTop.Size = new System.Drawing.Size(100, 30);
			this.m_configTop.Name = "m_configTop";
			this.m_configTop.Multiline = true;
			this.m_configTop.BackColor = this.BackColor;
			this.m_configTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_configTop.ReadOnly = true;
			this.m_configTop.Size = new System.Drawing.Size(100, 30);
			this.m_configMid.Name = "m_configMid";
			this.m_configMid.Multiline = true;
			this.m_configMid.BackColor = this.BackColor;
			this.m_configMid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_configMid.ReadOnly = true;
			this.m_configMid.Size = new System.Drawing.Size(100, 30);
			this.m_notes.Name = "m_notes";
			this.m_notes.Multiline = true;
			this.m_notes.BackColor = this.BackColor;
			this.m_notes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_notes.ReadOnly = true;
			this.m_notes.Size = new System.Drawing.Size(100, 40);
			this.m_notes.Text = com.elrevia.starteam.gui.Res.getString(ResIDs.SHARE_LINK_ACTIVE_NOTE);
			this.m_tabbedPane.Name = "m_tabbedPane";
			this.m_modifyPage.Name = "m_modifyPage";
			this.m_modifyPage.Text = com.elrevia.starteam.gui.Res.getString(ResIDs.MODIFY_TAB_NAME);
			this.m_configPage.Name = "m_configPage";
			this.m_configPage.Text = com.elrevia.starteam.gui.Res.getString(ResIDs.CONFIGURATION_TAB_NAME);
			this.m_viewConfig.Name = "m_viewConfig";
			this.m_viewConfig.Text = com.elrevia.starteam.gui.Res.getString(ResIDs.CONFIGURATION_TITLE_BORDER);
			this.m_modifyPage.Controls.Add(this.m_modifyTop);
			this.m_modifyPage.Controls.Add(this.m_branchItem);
			this.m_configPage.Controls.Add(this.m_configTop);
			this.m_configPage.Controls.Add(this.m_configMid);
			this.m_configPage.Controls.Add(this.m_notes);
			this.m_configPage.Controls.Add(this.m_viewConfig);
			this.m_tabbedPane.Controls.Add(this.m_modifyPage);
			this.m_tabbedPane.Controls.Add(this.m_configPage);
			this.Controls.Add(this.m_tabbedPane);
			this.Controls.Add(this.m_folderTree);
			this.ResumeLayout(false);
		}
	}
}
