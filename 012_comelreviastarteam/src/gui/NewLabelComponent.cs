using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.elrevia.starteam;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// This component does common UI configuration for our wizards configuring 
	/// the parameters to be passed to ItemLabelModel when attaching a new label.
	/// </summary>
	public class NewLabelComponent : UserControl
	{
		public const System.String EMPTY_STRING = "";
		
		private com.quavavio.starteam.View m_view;
		private bool m_isFolder; // indicates if the current is for labeling a folder
		private com.quavavio.starteam.Items m_items;
		private com.quavavio.starteam.Item  m_item;
		private com.quavavio.starteam.Folder m_folder;

		private ViewConfigComponent m_config;
		private FolderScopeComponent m_scope;

		private System.Windows.Forms.Label m_nameLabel;
		private System.Windows.Forms.TextBox m_nameTxt;
		private System.Windows.Forms.TextBox m_descriptionTxt;
		private System.Windows.Forms.Label m_descLabel;
		private System.Windows.Forms.CheckBox m_frozenChk; 
		
		/// <summary>
		/// Scope and configuration controls exist only after InitializeComponent, so their setup
		/// must follow it. The closing redisplayContents lays out items mode, because m_isFolder
		/// starts false.
		/// </summary>
		public NewLabelComponent()
		{
			InitializeComponent();
			m_scope.setInitialScope(0);
			m_scope.Text = Res.getString(ResIDs.ATTACH_LABEL_TITLE_BORDER);
			m_config.getModel().setIncludeRevisions(true);
			m_config.Text = Res.getString(ResIDs.ATTACH_TO_ITEMS_TITLE_BORDER);
			redisplayContents();
		}
        /// <summary>
        /// The view also goes to the configuration model, and the layout is redone.
        /// </summary>
        public void  setView(com.quavavio.starteam.View view)
		{
			m_view = view;
			m_config.getModel().setView(m_view);
			redisplayContents();
		}
		public com.quavavio.starteam.View getView()
		{
			return m_view;
		}
		
		/// <summary>
		/// Set to true if this control is for labeling a folder,
		/// otherwise it's for labeling items.
		/// </summary>
        public void  setIsFolder(bool value)
		{
			m_isFolder = value;
			redisplayContents();
		}
		public bool getIsFolder()
		{
			return m_isFolder;
		}
        /// <summary>
        /// Only setView and setIsFolder redo the layout; the items, item and folder setters just
        /// store the value.
        /// </summary>
        public void  setItems(com.quavavio.starteam.Items items)
		{
			m_items = items;
		}
		public com.quavavio.starteam.Items getItems()
		{
			return m_items;
		}
        public void  setItem(com.quavavio.starteam.Item item)
		{
			m_item = item;
		}
		public com.quavavio.starteam.Item getItem()
		{
			return m_item;
		}
		
		public void  setFolder(com.quavavio.starteam.Folder folder)
		{
			m_folder = folder;
		}
		public com.quavavio.starteam.Folder getFolder()
		{
			return m_folder;
		}
		
		/// <summary> 
		/// Returns the folder scope chosen in the scope controls when this
		/// control is used to label a folder, otherwise -1.
		/// </summary>
		public int getScope()
		{
			// attachFolderToNewLabel passes this value on, so setIsFolder(true) must be called
			// before it or the scope sent is -1.
			if (m_isFolder == true)
				return m_scope.getScope();
			else
				return - 1;
		}
		
		public com.quavavio.starteam.ViewConfiguration getViewConfiguration()
		{
			return m_config.getModel().getViewConfiguration();
		}
		
		public System.String getNewLabelName()
		{
			return m_nameTxt.Text;
		}
		public System.String getNewLabelDescription()
		{
			return m_descriptionTxt.Text;
		}
		public bool getNewLabelFrozen()
		{
			return m_frozenChk.Checked;
		}
		
		/// <summary> 
		/// Attach the list of items, using the chosen view configuration,
		/// to the label named by the new-label controls.
		/// </summary>
		public void  attachItemsToNewLabel()
		{
			com.elrevia.starteam.gui.model.ItemLabelModel.attachItemsToNewLabel(getView(), getItems(), getViewConfiguration(), getNewLabelName(), getNewLabelDescription(), getNewLabelFrozen());
		}
		
		/// <summary> 
		/// Attach the single item to the label named by the
		/// new-label controls.
		/// </summary>
		public void  attachItemToNewLabel()
		{
			com.elrevia.starteam.gui.model.ItemLabelModel.attachItemToNewLabel(getView(), getItem(), getNewLabelName(), getNewLabelDescription(), getNewLabelFrozen());
		}
		
		/// <summary> 
		/// Attach the folder, with the chosen scope, to a new label named from
		/// the controls.
		/// </summary>
		public void  attachFolderToNewLabel()
		{
			com.elrevia.starteam.gui.model.ItemLabelModel.attachFolderToNewLabel(getView(), getFolder(), getScope(), getNewLabelName(), getNewLabelDescription(), getNewLabelFrozen());
		}
		
		/// <summary>
		/// Shows either the scope controls or the view configuration controls,
		/// depending on whether a folder is being labeled, and lays them out.
		/// </summary>
		private void  redisplayContents()
		{
			// Both layouts stack the name, the description and the frozen check box from the top
			// and pin the scope or configuration panel to the bottom. The check box sits 6 pixels
			// above that panel, and the description box stretches from its label down to 6 pixels
			// above the check box.
			if (m_isFolder == true)
			{
                m_scope.Visible = true;
                m_config.Visible = false;

				// layout controls
                layoutControl(this, "m_nameLabel.left=form.left,m_nameLabel.top=form.top,m_nameTxt.left=form.left,m_nameTxt.top=m_nameLabel.bottom,m_nameTxt.right=form.right,m_descLabel.left=form.left,m_descLabel.top=m_nameTxt.bottom+6,m_scope.left=form.left,m_scope.right=form.right,m_scope.bottom=form.bottom,m_frozenChk.left=form.left,m_frozenChk.bottom=m_scope.top-6,m_descriptionTxt.left=form.left,m_descriptionTxt.top=m_descLabel.bottom,m_descriptionTxt.right=form.right,m_descriptionTxt.bottom=m_frozenChk.top-6");
                // The names in the constraint and tab-order strings must match the Name given to
                // each control in InitializeComponent.
                TabOrder.setTabOrder("m_nameLabel, m_nameTxt, m_descLabel, m_descriptionTxt, m_frozenChk, m_scope", this);
				// Folder mode is 280 by 300 and items mode is 320 by 400.
				this.Size = new System.Drawing.Size(280, 300);
			}
			else
			{
                m_scope.Visible = false;
                m_config.Visible = true;

				// layout controls
                layoutControl(this, "m_nameLabel.left=form.left,m_nameLabel.top=form.top,m_nameTxt.left=form.left,m_nameTxt.top=m_nameLabel.bottom,m_nameTxt.right=form.right,m_descLabel.left=form.left,m_descLabel.top=m_nameTxt.bottom+6,m_config.left=form.left,m_config.right=form.right,m_config.bottom=form.bottom,m_frozenChk.left=form.left,m_frozenChk.bottom=m_config.top-6,m_descriptionTxt.left=form.left,m_descriptionTxt.top=m_descLabel.bottom,m_descriptionTxt.right=form.right,m_descriptionTxt.bottom=m_frozenChk.top-6");
                TabOrder.setTabOrder("m_nameLabel, m_nameTxt, m_descLabel, m_descriptionTxt, m_frozenChk, m_config", this);
				this.Size = new System.Drawing.Size(320, 400);
			}
		}
		
		/// <summary>
		/// Each call builds a new engine from the given constraints and enables it on the control.
		/// </summary>
		private void  layoutControl(System.Windows.Forms.Control control, System.String constraints)
		{
			FormLayoutEngine engine = new FormLayoutEngine();
			engine.setConstraints(constraints);
            engine.SetEnabled(control, true);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void  InitializeComponent()
		{
			this.m_nameLabel = new System.Windows.Forms.Label();
			this.m_nameTxt = new System.Windows.Forms.TextBox();
			this.m_descLabel = new System.Windows.Forms.Label();
			this.m_descriptionTxt = new System.Windows.Forms.TextBox();
			this.m_frozenChk = new System.Windows.Forms.CheckBox();
			this.m_config = new ViewConfigComponent();
			this.m_scope = new FolderScopeComponent();
			this.SuspendLayout();
			// 
			// m_nameLabel
			// 
			this.m_nameLabel.Location = new System.Drawing.Point(8, 16);
			this.m_nameLabel.Name = "m_nameLabel";
			this.m_nameLabel.Size = new System.Drawing.Size(72, 16);
			this.m_nameLabel.TabIndex = 0;
			this.m_nameLabel.Text = Res.getActionInfo(ResIDs.LABEL_NAME_LABEL_ACTION).getText();
			// 
			// m_nameTxt
			// 
			this.m_nameTxt.Location = new System.Drawing.Point(8, 40);
			this.m_nameTxt.Name = "m_nameTxt";
			this.m_nameTxt.Size = new System.Drawing.Size(264, 20);
			this.m_nameTxt.TabIndex = 1;
			this.m_nameTxt.Text = NewLabelComponent.EMPTY_STRING;
			// 
			// m_descLabel
			// 
			this.m_descLabel.Location = new System.Drawing.Point(8, 72);
			this.m_descLabel.Name = "m_descLabel";
			this.m_descLabel.Size = new System.Drawing.Size(96, 16);
			this.m_descLabel.TabIndex = 2;
			this.m_descLabel.Text = Res.getActionInfo(ResIDs.LABEL_DESCRIPTION_LABEL_ACTION).getText();
			// 
			// m_descriptionTxt
			// 
			this.m_descriptionTxt.Location = new System.Drawing.Point(8, 96);
			this.m_descriptionTxt.Multiline = true;
			this.m_descriptionTxt.Name = "m_descriptionTxt";
			this.m_descriptionTxt.Size = new System.Drawing.Size(264, 104);
			this.m_descriptionTxt.TabIndex = 3;
			this.m_descriptionTxt.Text = NewLabelComponent.EMPTY_STRING;
			// 
			// m_frozenChk
			// 
			this.m_frozenChk.Location = new System.Drawing.Point(8, 208);
			this.m_frozenChk.Name = "m_frozenChk";
			this.m_frozenChk.Size = new System.Drawing.Size(64, 16);
			this.m_frozenChk.TabIndex = 4;
			this.m_frozenChk.Text = Res.getActionInfo(ResIDs.FROZEN_CHECK_BOX_ACTION).getText();
			// 
			// m_config
			// 
			this.m_config.Name = "m_config";
			// 
			// m_scope
			// 
			this.m_scope.Name = "m_scope";
			// 
			// NewLabelComponent
			// 
			this.Controls.Add(this.m_frozenChk);
			this.Controls.Add(this.m_descriptionTxt);
			this.Controls.Add(this.m_descLabel);
			this.Controls.Add(this.m_nameTxt);
			this.Controls.Add(this.m_nameLabel);
			this.Controls.Add(this.m_config);
			this.Controls.Add(this.m_scope);
			this.Name = "NewLabelComponent";
			this.Size = new System.Drawing.Size(280, 336);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
