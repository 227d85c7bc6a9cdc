/*
 * Lets the user move properties between an "available" list and a "selected" list, with a
 * PropertyChooserModel holding the actual state. setType or setFilter fill the model. Then
 * fireChanges rebuilds both ListBox data sources from the model's unused and selected properties.
 * The add and remove buttons, double-clicks on either list and the advanced checkbox each change
 * the model first and then call fireChanges, so the lists always mirror the model instead of being
 * edited directly.
 */
using System;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
using com.elrevia.starteam.gui.view;

namespace  com.elrevia.starteam.gui
{
	public class PropertyChooserComponent : FormLayoutPanel
	{
        private System.Windows.Forms.ListBox availableList;
		private System.Windows.Forms.ListBox selectedList;
		private System.Windows.Forms.Label lblAvailable;
		private System.Windows.Forms.Label lblShowFields;
		private System.Windows.Forms.Button addBtn;
		private System.Windows.Forms.Button removeBtn;
		private System.Windows.Forms.CheckBox showAdvancedChk;
		/// <summary>
		/// Owns which properties are selected; the lists only show wrapped copies of its arrays.
		/// </summary>
		private PropertyChooserModel m_model = null;
		
		private System.ComponentModel.Container components = null;
		
		public PropertyChooserComponent()
		{
			InitializeComponent();

			// Init the model.
			setModel(new PropertyChooserModel());

			// availableList ends at 40% of the panel width. The add and remove buttons sit 6
			// pixels to its right, and selectedList fills the rest of the width, from 6 pixels
			// past the buttons to the right edge. The checkbox is pinned to the bottom, and both
			// lists stretch down to its top.
			System.String constraints = "showAdvancedChk.bottom=form.bottom,showAdvancedChk.left=form.left+6,lblAvailable.left=form.left,lblAvailable.top=form.top,availableList.left=form.left,availableList.top=lblAvailable.bottom,availableList.bottom=showAdvancedChk.top,addBtn.top=availableList.center,removeBtn.left=addBtn.left,removeBtn.top=addBtn.bottom+12,addBtn.right=removeBtn.right,availableList.right=form.40%,lblShowFields.top=form.top,selectedList.left=removeBtn.right+6,selectedList.top=lblShowFields.bottom,selectedList.bottom=availableList.bottom,selectedList.right=form.right,addBtn.left=availableList.right+6,lblShowFields.left=selectedList.left";//$NON-NLS-1$
         base.setConstraints(constraints);

			// Set up tab focus order.
			System.String tabOrder = "lblAvailable, availableList, addBtn, removeBtn, lblShowFields, selectedList, showAdvancedChk";
			// Tab order runs left to right across the panel, so each label comes just before the
			// list it names.
			TabOrder.setTabOrder(tabOrder, this);
		}

		public virtual PropertyChooserModel getModel()
		{
			return m_model;
		}

		/// <summary>
		/// Replacing the model does not refresh the lists; they stay as they were until setType,
		/// setFilter or a user action calls fireChanges.
		/// </summary>
		public virtual void  setModel(PropertyChooserModel value)
		{
			m_model = value;
		}

        /// <summary>
        /// Resets the model from the type and rebuilds both lists; setFilter below does the same
        /// from a filter.
        /// </summary>
        public virtual void  setType(com.quavavio.starteam.Type type)
		{
			m_model.initFromType(type);
			fireChanges();
		}

        public virtual void  setFilter(Filter filter)
		{
			m_model.initFromFilter(filter);
			fireChanges();
		}

        /// <summary>
        /// Passes the filter to the model and does not rebuild the lists, because the lists are not
        /// changed by this call.
        /// </summary>
        public virtual void  updateFilter(Filter filter)
		{
			m_model.updateFilter(filter);
		}

		public virtual void  setAllText(System.String info)
		{
			lblAvailable.Text = info;
		}

		public virtual void  setSelectedText(System.String info)
		{
			lblShowFields.Text = info;
		}

		public virtual void  setAddText(System.String info)
		{
			addBtn.Text = info;
		}

		public virtual void  setRemoveText(System.String info)
		{
			removeBtn.Text = info;
		}

		public virtual System.String getTitle()
		{
			return Res.getString(ResIDs.SHOW_FIELDS_DIALOG_TITLE);
		}

		/// <summary>
		/// Replaces both DataSources, which rebuilds each list from scratch and drops any earlier
		/// selection in either list.
		/// </summary>
		private void  fireChanges()
		{
         // Update the lists.
         availableList.DataSource = getDisplayList(m_model.getUnusedProperties());
         selectedList.DataSource = getDisplayList(m_model.getSelectedProperties());
      }

      private ComboDisplay[] getDisplayList(Property[] props)
      {
         // A null array gives a null DataSource. Otherwise, three properties give three
         // ComboDisplay wrappers in the same order.
         if (props != null)
         {
            ComboDisplay[] display = new ComboDisplay[props.Length];
            for (int i = 0; i < props.Length; i++)
               display[i] = new ComboDisplay(props[i]);
            return display;
         }
         return null;
      }
      
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

		    base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void  InitializeComponent()
		{
			   this.availableList = new System.Windows.Forms.ListBox();
			   this.selectedList = new System.Windows.Forms.ListBox();
			   this.lblAvailable = new System.Windows.Forms.Label();
			   this.lblShowFields = new System.Windows.Forms.Label();
			   this.addBtn = new System.Windows.Forms.Button();
			   this.removeBtn = new System.Windows.Forms.Button();
			   this.showAdvancedChk = new System.Windows.Forms.CheckBox();
			   this.SuspendLayout();
			   // 
			   // availableList
			   // 
			   this.availableList.Location = new System.Drawing.Point(8, 24);
			   this.availableList.Name = "availableList";
            this.availableList.Size = new System.Drawing.Size(180, 186);
			   this.availableList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			   this.availableList.TabIndex = 0;
			   this.availableList.DoubleClick += new System.EventHandler(this.availableList_DoubleClick);
			   // 
			   // selectedList
			   // 
			   this.selectedList.Location = new System.Drawing.Point(248, 24);
			   this.selectedList.Name = "selectedList";
            this.selectedList.Size = new System.Drawing.Size(180, 186);
			   this.selectedList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			   this.selectedList.TabIndex = 1;
			   this.selectedList.DoubleClick += new System.EventHandler(this.selectedList_DoubleClick);
			   // 
			   // lblAvailable
			   // 
			   this.lblAvailable.Location = new System.Drawing.Point(8, 8);
			   this.lblAvailable.Name = "lblAvailable";
			   this.lblAvailable.Size = new System.Drawing.Size(104, 16);
			   this.lblAvailable.TabIndex = 2;
			   this.lblAvailable.Text = Res.getActionInfo(ResIDs.EXPORT_AVAILABLE_FIELDS_LABEL_ACTION).getText();
			   // 
			   // lblShowFields
			   // 
			   this.lblShowFields.Location = new System.Drawing.Point(248, 8);
			   this.lblShowFields.Name = "lblShowFields";
			   this.lblShowFields.Size = new System.Drawing.Size(160, 16);
			   this.lblShowFields.TabIndex = 3;
			   this.lblShowFields.Text = Res.getActionInfo(ResIDs.EXPORT_SHOW_THESE_FIELDS_LABEL_ACTION).getText();
			   // 
			   // addBtn
			   // 
			   this.addBtn.Location = new System.Drawing.Point(168, 64);
			   this.addBtn.Name = "addBtn";
			   this.addBtn.Size = new System.Drawing.Size(75, 24);
			   this.addBtn.TabIndex = 4;
			   this.addBtn.Text = Res.getActionInfo(ResIDs.EXPORT_DIALOG_ADD_BUTTON_ACTION).getText();
			   this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
			   // 
			   // removeBtn
			   // 
			   this.removeBtn.Location = new System.Drawing.Point(168, 96);
			   this.removeBtn.Name = "removeBtn";
			   this.removeBtn.TabIndex = 5;
			   this.removeBtn.Text = Res.getActionInfo(ResIDs.EXPORT_DIALOG_REMOVE_BUTTON_ACTION).getText();
			   this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
			   // 
			   // showAdvancedChk
			   // 
			   this.showAdvancedChk.Location = new System.Drawing.Point(8, 216);
			   this.showAdvancedChk.Name = "showAdvancedChk";
			   this.showAdvancedChk.Size = new System.Drawing.Size(136, 16);
			   this.showAdvancedChk.TabIndex = 6;
			   this.showAdvancedChk.Text = Res.getActionInfo(ResIDs.EXPORT_DIALOG_ADVANCED_FIELDS_CHECKBOX_ACTION).getText();
			   this.showAdvancedChk.CheckedChanged += new System.EventHandler(this.showAdvancedChk_CheckedChanged);
			   // 
			   // PropertyChooserComponent
			   // 
		   	   this.Controls.Add(this.showAdvancedChk);
			   this.Controls.Add(this.removeBtn);
			   this.Controls.Add(this.addBtn);
			   this.Controls.Add(this.lblShowFields);
			   this.Controls.Add(this.lblAvailable);
			   this.Controls.Add(this.selectedList);
			   this.Controls.Add(this.availableList);
			   this.Name = "PropertyChooserComponent";
			   this.Size = new System.Drawing.Size(510, 270);
			   this.ResumeLayout(false);
		}
		#endregion
		
		private void  showAdvancedChk_CheckedChanged(System.Object sender, System.EventArgs e)
		{
         // The flag changes which properties the model returns, so both lists are rebuilt right
         // away.
         m_model.setAdvanced(showAdvancedChk.Checked);
			fireChanges();
		}

		private void  addBtn_Click(System.Object sender, System.EventArgs e)
		{
         // All selected entries are added before one fireChanges; rebinding inside the loop would
         // reset the SelectedItems being read.
         System.Windows.Forms.ListBox.SelectedObjectCollection vector = availableList.SelectedItems;
         
         foreach (Object entry in vector)
         {
            if (entry is ComboDisplay)
            {
               Object objectVal = ((ComboDisplay)entry).getObject();
               if (objectVal != null && objectVal is Property)
               {
                  Property property = (Property)objectVal;
                  m_model.addSelectedProperty(property);
               }
            }
         }

         // Runs even if nothing was added, for example when nothing was selected, so the lists are
         // always rebuilt after a click.
         fireChanges();
      }
		private void  removeBtn_Click(System.Object sender, System.EventArgs e)
		{
         System.Windows.Forms.ListBox.SelectedObjectCollection vector = selectedList.SelectedItems;

         foreach (Object entry in vector)
         {
            if (entry is ComboDisplay)
            {
               Object objectVal = ((ComboDisplay)entry).getObject();
               if (objectVal != null && objectVal is Property)
               {
                  Property property = (Property)objectVal;
                  m_model.removeSelectedProperty(property);            
               }
            }
         }
         fireChanges();
      }

		private void  availableList_DoubleClick(System.Object sender, System.EventArgs e)
		{
         // With multi-select, SelectedItem holds only the first selected entry, so a double-click
         // moves a single property.
         Object selected = availableList.SelectedItem;
         if (selected != null && selected is ComboDisplay)
         {
            Object objectVal = ((ComboDisplay)selected).getObject();
            if (objectVal != null && objectVal is Property)
            {
               Property property = (Property)objectVal;
               m_model.addSelectedProperty(property);
            }
         }
         fireChanges();
      }

		private void  selectedList_DoubleClick(System.Object sender, System.EventArgs e)
		{
         // Mirrors the available-list double-click: removes only the first selected entry, then
         // rebuilds both lists.
         Object selected = selectedList.SelectedItem;
         if (selected != null && selected is ComboDisplay)
         {
            Object objectVal = ((ComboDisplay)selected).getObject();
            if (objectVal != null && objectVal is Property)
            {
               Property property = (Property)objectVal;
               m_model.removeSelectedProperty(property);
            }
         }
         fireChanges();
      }

	}
}
