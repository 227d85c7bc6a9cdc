using System;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;
using com.quavavio.starteam;

using System.Windows.Forms;
using System.Drawing;

using View = com.quavavio.starteam.View;
using Label = com.quavavio.starteam.Label;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Lets the user pick a label and attach it to, or detach it from, the current item, item
	/// collection or folder. The scope and configuration panels below the label list depend on the
	/// folder and labels-only flags.
	/// </summary>
	public class ItemLabelComponent : UserControl
	{
		private View m_view;
		private System.Boolean m_isFolder;
		private System.Boolean m_labelsOnly;
		private ViewConfigComponent m_config;
		private FolderScopeComponent m_scope;
		private LabelTable m_labelTable;
		private ErrorHandlerImpl m_handler;
		private Items m_items;
		private Item m_item;
		private Folder m_folder;
		private CheckBox m_showViewLabels;
		private CheckBox m_showRevLabels;

		public ItemLabelComponent()
		{
			m_isFolder = false;
			this.m_labelsOnly = false;
			this.InitializeComponent();

			this.m_handler = new ErrorHandlerImpl(this);

			// The folder scope starts at zero and the configuration starts at the tip with
			// revisions included, so a dialog opened without changes uses those values.
			this.m_scope.setInitialScope(0);
			this.m_scope.Text = Res.getString(ResIDs.ATTACH_LABEL_TITLE_BORDER);

			this.m_config.getModel().setIncludeRevisions(true);
			this.m_config.getModel().setViewConfiguration(ViewConfiguration.createTip());
			this.m_config.Text = Res.getString(ResIDs.ATTACH_TO_ITEMS_TITLE_BORDER);

			// Both checkboxes start checked to match the table, which shows view and revision
			// labels from the start.
			this.m_showRevLabels.Checked = true;
			this.m_labelTable.setShowRevisionLabels(true);

			this.m_showViewLabels.Checked = true;
			this.m_labelTable.setShowViewLabels(true);

			this.m_labelTable.setShowTypeColumn(true);

			// Lays out the initial arrangement. With both flags false this is the
			// configuration-panel layout.
			this.redisplayContents();
		}

		/// <summary>
		/// Sets the current view for this component.  The labels and the selected
		/// configuration will be updated to the specified view's contents.
		/// </summary>
		/// <param name="view">The view.</param>
		public void setView(View view)
		{
			this.m_view = view;
			// With a null view the label table keeps whatever labels it had, but the configuration
			// model still receives the null view.
			if (this.m_view != null)
				this.m_labelTable.setLabels(this.m_view.fetchAllLabels());
			this.m_config.getModel().setView(this.m_view);
		}

		/// Returns the current view for this component.
		/// 
		/// @return the current view, or null.
		public View getView()
		{
			return m_view;
		}

		/// Sets whether or not the folder scope panel is displayed.
		/// 
		/// @param value whether or not to show the folder scope panel.
		public void setShowFolderScope(bool value)
		{
			// Changing this flag redoes the layout, so it switches between the scope panel and the
			// configuration panel while labels-only is off.
			m_isFolder = value;

			this.redisplayContents();
		}

		/// Returns whether or not the folder scope is enabled.
		/// 
		/// @return whether or not the folder scope is enabled.
		public  bool getShowFolderScope()
		{
			return m_isFolder;
		}

		/// Sets the current folder for this component.
		/// 
		/// @param folder the folder, or null.
		public void setFolder(Folder folder)
		{
			m_folder = folder;
		}

		/// Returns the current folder for this component.
		/// 
		/// @return the current folder.
		public  Folder getFolder()
		{
			return m_folder;
		}

		/// Change whether or not the lower configuration panel is displayed.
		/// 
		/// @param value whether or not the lower configuration panel will be displayed.
		public  void setShowLabelsOnly(bool value)
		{
			// When true, neither the scope nor the configuration panel is shown, whatever the
			// folder flag says.
			m_labelsOnly = value;

			this.redisplayContents();
		}

		/// Returns whether or not the lower configuration panel is currently displayed.
		/// 
		/// @return whether or not the lower configuration panel is displayed.
		public  bool getShowLabelsOnly()
		{
			return m_labelsOnly;
		}

		/// Sets the item collection for the <b>attachItems()</b> and <b>detachItems()</b>
		/// methods.
		/// 
		/// @param items the items to attach to detach from.
		public  void setItems(Items items)
		{
			this.m_items = items;
		}

		/// Returns the current item collection.
		/// 
		/// @return the items.
		public  Items getItems()
		{
			return this.m_items;
		}

		/// Sets the item for the <b>attachItem</b> and <b>detachItem</b> methods.
		/// 
		/// @param item the item to attach or detach from.
		public  void setItem(Item item)
		{
			this.m_item = item;
		}

		/// Returns the current item.
		/// 
		/// @return the item.
		public  Item getItem()
		{
			return this.m_item;
		}

		/// Returns the current scope selection for attaching/detaching labels from
		/// folders.
		/// 
		/// @return the current scope.
		public  int getScope()
		{
			// Returns -1 when the component is not in folder mode, so the scope panel's value is
			// only used for folders.
			return this.m_isFolder ? this.m_scope.getScope() : -1;
		}

		/// Returns the current view configuration for attaching/detaching labels
		/// from items.
		/// 
		/// @return the current configuration.
		public  ViewConfiguration getViewConfiguration()
		{
			return this.m_config.getModel().getViewConfiguration();
		}

		/// Returns the currently selected label in the label list.
		/// 
		/// @return the label, or null.
		public  Label getSelectedLabel()
		{
			return this.m_labelTable.getSelectedLabel();
		}

		/// Attaches the specified label to the current <b>Item</b>
		/// collection.
		/// 
		/// @return whether or not labels were attached.

		public  bool attachItems()
		{
			// Each attach and detach method returns false and shows a warning when no label is
			// selected. Otherwise it returns true after calling the model.
			if (this.getSelectedLabel() == null)
			{
				UserInput.showWarning(this.m_handler, Res.getString(ResIDs.NO_LABEL_SELECTED_ERROR_MSG));
				return false;
			}
			// Items are attached using the selected view configuration. Detaching items takes no
			// configuration.
			ItemLabelModel.attachItems(this.getSelectedLabel(), this.getItems(), this.getViewConfiguration());
			return true;
		}
		public  bool attachItem()
		{
			if (this.getSelectedLabel() == null)
			{
				UserInput.showWarning(this.m_handler, Res.getString(ResIDs.NO_LABEL_SELECTED_ERROR_MSG));
				return false;
			}
			ItemLabelModel.attachItem(this.getSelectedLabel(), this.getItem());
			return true;
		}
		public  bool detachItems()
		{
			if (this.getSelectedLabel() == null)
			{
				UserInput.showWarning(this.m_handler, Res.getString(ResIDs.NO_LABEL_SELECTED_ERROR_MSG));
				return false;
			}
			ItemLabelModel.detachItems(this.getSelectedLabel(), this.getItems());
			return true;
		}
		public  bool detachItem()
		{
			if (this.getSelectedLabel() == null)
			{
				UserInput.showWarning(this.m_handler, Res.getString(ResIDs.NO_LABEL_SELECTED_ERROR_MSG));
				return false;
			}
			ItemLabelModel.detachItem(this.getSelectedLabel(), this.getItem());
			return true;
		}
		public  bool attachFolder()
		{
			if (this.getSelectedLabel() == null)
			{
				UserInput.showWarning(this.m_handler, Res.getString(ResIDs.NO_LABEL_SELECTED_ERROR_MSG));
				return false;
			}
			// Folder operations pass the scope from getScope(), which is -1 outside folder mode.
			ItemLabelModel.attachFolder(this.getSelectedLabel(), this.getFolder(), this.getScope());
			return true;
		}
		public  bool detachFolder()
		{
			if (this.getSelectedLabel() == null)
			{
				UserInput.showWarning(this.m_handler, Res.getString(ResIDs.NO_LABEL_SELECTED_ERROR_MSG));
				return false;
			}
			ItemLabelModel.detachFolder(this.getSelectedLabel(), this.getFolder(), this.getScope());
			return true;
		}

		/// Sets constraints on a control using the form engine.
		/// 
		/// @param control the control.
		/// 
		/// @param constraints the constraint text
		private  void layoutControl(System.Windows.Forms.Control control, String constraints)
		{
			// A new layout engine is created on every call, and the constraint string names the
			// child controls by their Name values.
			com.elrevia.starteam.gui.FormLayoutEngine engine = new com.elrevia.starteam.gui.FormLayoutEngine();
			engine.setConstraints(constraints);
			engine.SetEnabled(control, true);
		}

		/// Redisplays the contents of this component.
		private void redisplayContents()
		{
			// Both panels are hidden first, so only the branch taken below can make one visible
			// again.
			m_scope.Visible = false;
			m_config.Visible = false;

			// Show the scope and configuration panels
			if (!m_labelsOnly)
			{
				if (m_isFolder)
				{
					this.m_scope.Visible = true;
					// Controls are stacked from the bottom up: the scope panel at the bottom, the
					// checkboxes 6 pixels above it, and the label table filling the rest up to the
					// top.
					this.layoutControl(this, "m_scope.left=form.left,m_scope.right=form.right,m_scope.bottom=form.bottom,m_showViewLabels.left=form.left,m_showViewLabels.bottom=m_scope.top-6,m_showRevLabels.left=m_showViewLabels.right,m_showRevLabels.bottom=m_showViewLabels.bottom,m_labelTable.left=form.left,m_labelTable.top=form.top,m_labelTable.right=form.right,m_labelTable.bottom=m_showViewLabels.top-6");
					com.elrevia.starteam.gui.TabOrder.setTabOrder("m_labelTable, m_showRevLabels, m_showViewLabels, m_scope", this);
					// Each layout sets its own fixed size: 300x230 with the scope panel, 325x340
					// with the configuration panel, and 300x160 with labels only.
					this.Size = new Size(300, 230);
				}
				else
				{
					this.m_config.Visible = true;
					this.layoutControl(this, "m_config.left=form.left,m_config.right=form.right,m_config.bottom=form.bottom,m_showViewLabels.left=form.left,m_showViewLabels.bottom=m_config.top-6,m_showRevLabels.left=m_showViewLabels.right,m_showRevLabels.bottom=m_showViewLabels.bottom,m_labelTable.left=form.left,m_labelTable.top=form.top,m_labelTable.right=form.right,m_labelTable.bottom=m_showViewLabels.top-6");
					com.elrevia.starteam.gui.TabOrder.setTabOrder("m_labelTable, m_showRevLabels, m_showViewLabels, m_config", this);
					this.Size = new Size(325, 340);
				}
			}
			else
			{
				this.layoutControl(this, "m_showViewLabels.left=form.left,m_showViewLabels.bottom=form.bottom,m_showRevLabels.left=m_showViewLabels.right,m_showRevLabels.bottom=m_showViewLabels.bottom,m_labelTable.left=form.left,m_labelTable.top=form.top,m_labelTable.right=form.right,m_labelTable.bottom=m_showViewLabels.top-6");
				com.elrevia.starteam.gui.TabOrder.setTabOrder("m_labelTable, m_showRevLabels, m_showViewLabels", this);


				this.Size = new Size(300, 160);
			}
		}

		#region .NET Designer

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_showViewLabels = new System.Windows.Forms.CheckBox();
			this.m_showRevLabels = new System.Windows.Forms.CheckBox();
			this.m_labelTable = new LabelTable();
			this.m_config = new ViewConfigComponent();
			this.m_scope = new FolderScopeComponent();
			this.SuspendLayout();
			// 
			// m_showViewLabels
			// 
			this.m_showViewLabels.Name = "m_showViewLabels";
			this.m_showViewLabels.Text = Res.getActionInfo(ResIDs.ATTACH_LABEL_DIALOG_VIEW_LABELS_CHECKBOX_ACTION).getText();
			this.m_showViewLabels.CheckedChanged += new System.EventHandler(this.showViewLabels);
			// 
			// m_showRevLabels
			// 
			this.m_showRevLabels.Name = "m_showRevLabels";
			this.m_showRevLabels.Text = Res.getActionInfo(ResIDs.ATTACH_LABEL_DIALOG_REVISION_LABELS_CHECKBOX_ACTION).getText();
			this.m_showRevLabels.CheckedChanged += new System.EventHandler(this.showRevisionLabels);
			// 
			// m_labelTable
			// 
			this.m_labelTable.Name = "m_labelTable";
			// 
			// m_config
			// 
			this.m_config.Name = "m_config";
			// 
			// m_scope
			// 
			this.m_scope.Name = "m_scope";
			// 
			// ItemLabelComponent
			// 
			this.Name = "ItemLabelComponent";
			this.Size = new System.Drawing.Size(304, 312);

			this.Controls.Add(this.m_showViewLabels);
			this.Controls.Add(this.m_showRevLabels);
			this.Controls.Add(this.m_labelTable);
			this.Controls.Add(this.m_config);
			this.Controls.Add(this.m_scope);

			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Keeps the table's view-label filter in step with the checkbox each time its state
		/// changes.
		/// </summary>
		private void showViewLabels(object sender, EventArgs e)
		{
			this.m_labelTable.setShowViewLabels(this.m_showViewLabels.Checked);
		}

		private void showRevisionLabels(object sender, EventArgs e)
		{
			this.m_labelTable.setShowRevisionLabels(this.m_showRevLabels.Checked);
		}

	}
}
