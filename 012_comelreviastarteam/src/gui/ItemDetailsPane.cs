using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using java.util;
using com.elrevia.starteam.gui;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// This UserControl contains one or more tab pages containing component UserControls that
	/// each display some portion of the details of an Item. These pages include Details, History,
	/// Label, Link and Reference.
	/// </summary>
	public class ItemDetailsPane : UserControl
	{
		/// <summary>
		/// The item this pane shows. Only the selected tab's component receives it at once; the
		/// other tabs pick it up when they are next selected.
		/// </summary>
		private Item m_item;
		private Property[] m_props;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage detailsTab;
		private System.Windows.Forms.TabPage historyTab;
		private System.Windows.Forms.TabPage labelTab;
		private System.Windows.Forms.TabPage linkTab;
		private System.Windows.Forms.TabPage referenceTab;
		private DetailsComponent detailsComponent;
		private HistoryComponent historyComponent;
		private LinkComponent linkComponent;
		private ItemLabelTree itemLabelTree;
		private ItemReferenceTree itemReferenceTree;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Each constructor assigns the current item to null. We cannot support all the features
		/// of this control without an Item.
		/// </summary>
		public ItemDetailsPane()
		{
			m_item = null;
			m_props = null;
			components = null;

			// The handler is attached only after InitializeComponent, so setting SelectedIndex to
			// 0 in the designer code does not run it while m_item is still null.
			InitializeComponent();

			// Make sure to remain in sync with the selected tabbed page.
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"> True if managed resources should be disposed, otherwise false.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.detailsTab = new System.Windows.Forms.TabPage();
			this.historyTab = new System.Windows.Forms.TabPage();
			this.labelTab = new System.Windows.Forms.TabPage();
			this.linkTab = new System.Windows.Forms.TabPage();
			this.referenceTab = new System.Windows.Forms.TabPage();
			this.itemLabelTree = new com.elrevia.starteam.gui.ItemLabelTree();
			this.itemReferenceTree = new com.elrevia.starteam.gui.ItemReferenceTree();
			this.detailsComponent = new com.elrevia.starteam.gui.DetailsComponent();
			this.historyComponent = new com.elrevia.starteam.gui.HistoryComponent();
			this.linkComponent = new com.elrevia.starteam.gui.LinkComponent();
			this.tabControl.SuspendLayout();
			this.labelTab.SuspendLayout();
			this.referenceTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.detailsTab,
																					 this.historyTab,
																					 this.labelTab,
																					 this.linkTab,
																					 this.referenceTab});
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(456, 248);
			this.tabControl.TabIndex = 0;
			// 
			// detailsTab
			// 
			this.detailsTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.detailsComponent});
			this.detailsTab.Location = new System.Drawing.Point(4, 4);
			this.detailsTab.Name = "detailsTab";
			this.detailsTab.Size = new System.Drawing.Size(448, 222);
			this.detailsTab.TabIndex = 0;
			this.detailsTab.Text = Res.getString(ResIDs.DETAILS_TAB_DETAIL);
			// 
			// historyTab
			// 
			this.historyTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.historyComponent});
			this.historyTab.Location = new System.Drawing.Point(4, 4);
			this.historyTab.Name = "historyTab";
			this.historyTab.Size = new System.Drawing.Size(448, 222);
			this.historyTab.TabIndex = 1;
			this.historyTab.Text = Res.getString(ResIDs.DETAILS_TAB_HISTORY);
			// 
			// labelTab
			// 
			this.labelTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.itemLabelTree});
			this.labelTab.Location = new System.Drawing.Point(4, 4);
			this.labelTab.Name = "labelTab";
			this.labelTab.Size = new System.Drawing.Size(448, 222);
			this.labelTab.TabIndex = 2;
			this.labelTab.Text = Res.getString(ResIDs.DETAILS_TAB_LABEL);
			// 
			// linkTab
			// 
			this.linkTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.linkComponent});
			this.linkTab.Location = new System.Drawing.Point(4, 4);
			this.linkTab.Name = "linkTab";
			this.linkTab.Size = new System.Drawing.Size(448, 222);
			this.linkTab.TabIndex = 3;
			this.linkTab.Text = Res.getString(ResIDs.DETAILS_TAB_LINK);
			// 
			// referenceTab
			// 
			this.referenceTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.itemReferenceTree});
			this.referenceTab.Location = new System.Drawing.Point(4, 4);
			this.referenceTab.Name = "referenceTab";
			this.referenceTab.Size = new System.Drawing.Size(448, 222);
			this.referenceTab.TabIndex = 4;
			this.referenceTab.Text = Res.getString(ResIDs.DETAILS_TAB_REFERENCE);
			// 
			// itemLabelTree
			// 
			this.itemLabelTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemLabelTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.itemLabelTree.setItem((Item)null);
			this.itemLabelTree.Location = new System.Drawing.Point(0, 0);
			this.itemLabelTree.Name = "itemLabelTree";
			this.itemLabelTree.setSelectedItem((Item)null);
			this.itemLabelTree.setSelectedLabel((com.quavavio.starteam.Label)null);
			this.itemLabelTree.Size = new System.Drawing.Size(448, 222);
			this.itemLabelTree.TabIndex = 0;
			// 
			// itemReferenceTree
			// 
			this.itemReferenceTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemReferenceTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.itemReferenceTree.setItem((Item)null);
			this.itemReferenceTree.Location = new System.Drawing.Point(0, 0);
			this.itemReferenceTree.Name = "itemReferenceTree";
			this.itemReferenceTree.setSelectedItemReference((ItemReference)null);
			this.itemReferenceTree.Size = new System.Drawing.Size(448, 222);
			this.itemReferenceTree.TabIndex = 0;
			// 
			// detailsComponent
			// 
			this.detailsComponent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.detailsComponent.Location = new System.Drawing.Point(0, 0);
			this.detailsComponent.Name = "detailsComponent";
			// 
			// historyComponent
			// 
			this.historyComponent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.historyComponent.Location = new System.Drawing.Point(0, 0);
			this.historyComponent.Name = "historyComponent";
			// 
			// linkComponent
			// 
			this.linkComponent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkComponent.Location = new System.Drawing.Point(0, 0);
			this.linkComponent.Name = "linkComponent";
			// 
			// ItemDetailsPane
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControl});
			this.Name = "ItemDetailsPane";
			this.Size = new System.Drawing.Size(456, 248);
			this.tabControl.ResumeLayout(false);
			this.labelTab.ResumeLayout(false);
			this.referenceTab.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the Item being displayed in the control's visible components.
		/// </summary>
		/// <returns> The Item being displayed.
		/// </returns>
		public virtual Item getItem()
		{
			return m_item;
		} //getItem

		/// <summary>
		/// Used to filter the current Item's Properties on the details tab. The properties are
		/// remembered and passed on to the details tab whenever it shows the current Item.
		/// </summary>
		/// <param name="props"> filtered array of Properties to display for the current Item.
		/// </param>
		public virtual void setProperties(Property[] props)
		{
			// The array is always stored. It reaches the details component right away only if the
			// Details tab is showing; otherwise it is passed when the Details tab is next
			// selected.
			m_props = props;
			if(this.isDetailsSelected())
				detailsComponent.setProperties(props);
		}

		/// <summary>
		/// Sets the Item to display in the visible components.
		/// </summary>
		/// <param name="value"> Item to display.
		/// </param>
		public virtual void setItem(Item value)
		{
			m_item = value;

            // Only the visible tab's component is given the new item, so moving between items
            // loads one view rather than five. Hidden tabs keep their older item until the
            // tab-change handler refreshes them.
            if(this.isDetailsSelected())
            {
                detailsComponent.setItem(m_item);
                // The item is set before the property filter, so the filter applies to the new
                // item.
                detailsComponent.setProperties(m_props);
            }
            else if(this.isHistorySelected())
                historyComponent.setItem(m_item);
            else if(this.isLabelsSelected())
                itemLabelTree.setItem(m_item);
            else if(this.isLinksSelected())
                linkComponent.setItem(m_item);
            else if(this.isReferenceSelected())
				itemReferenceTree.setItem(m_item);
		} //setItem

		/// <summary>
		/// Returns true if the current tab is the Details tab, otherwise the method returns
		/// false.
		/// </summary>
		/// <returns> The boolean describing if the details tab has focus.
		/// </returns>
		private bool isDetailsSelected()
		{
			return tabControl.SelectedTab == detailsTab;
		} //isDetailsSelected

		/// <summary>
		/// Returns true if the current tab is the History tab, otherwise the method returns
		/// false.
		/// </summary>
		/// <returns> The boolean describing if the history tab has focus.
		/// </returns>
		private bool isHistorySelected()
		{
			return tabControl.SelectedTab == historyTab;
		} //isHistorySelected

		/// <summary>
		/// Returns true if the current tab is the Label tab, otherwise the method returns
		/// false.
		/// </summary>
		/// <returns> The boolean describing if the label tab has focus.
		/// </returns>
		private bool isLabelsSelected()
		{
			return tabControl.SelectedTab == labelTab;
		} //isLabelSelected

		/// <summary>
		/// Returns true if the current tab is the Link tab, otherwise the method returns
		/// false.
		/// </summary>
		/// <returns> The boolean describing if the Link tab has focus.
		/// </returns>
		private bool isLinksSelected()
		{
			return tabControl.SelectedTab == linkTab;
		} //isLinksSelected

		/// <summary>
		/// Returns true if the current tab is the Reference tab, otherwise the method returns
		/// false.
		/// </summary>
		/// <returns> The boolean describing if the Reference tab has focus.
		/// </returns>
		private bool isReferenceSelected()
		{
			return tabControl.SelectedTab == referenceTab;
		} //isReferenceSelected

		/// <summary>
		/// Displays the clicked tab and relays the current Item to it if the tab does not show
		/// that Item yet.
		/// </summary>
		/// <param name="sender">
		/// the object that initiated this method
		/// </param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The comparisons below are by reference. A distinct Item object for the same data
			// still counts as changed and reloads the tab.
			Item item = null;

			// Refresh the selected tab only if its Item has changed.
			if(isDetailsSelected())
			{
				item = detailsComponent.getItem();
				if(item != m_item)
					detailsComponent.setItem(m_item);
				detailsComponent.setProperties(m_props);
			}
			else if(isHistorySelected())
			{
				item = historyComponent.getItem();
				if(item != m_item)
					historyComponent.setItem(m_item);
			}
			else if(this.isLabelsSelected())
			{
				item = itemLabelTree.getItem();
				if(item != m_item)
					itemLabelTree.setItem(m_item);
			}
			else if(isLinksSelected())
			{
				item = linkComponent.getItem();
				if(item != m_item)
					linkComponent.setItem(m_item);
			}
			else if(this.isReferenceSelected())
			{
				item = itemReferenceTree.getItem();
				if(item != m_item)
					itemReferenceTree.setItem(m_item);
			}
		} //tabControl_SelectedIndexChanged
	} //ItemDetailsPane

} //com.elrevia.starteam.gui
