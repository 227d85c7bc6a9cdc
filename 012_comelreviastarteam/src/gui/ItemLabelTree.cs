/*
 * Tree control that shows the labels of one item. setItem stores the item, rebuilds the nodes and
 * expands them. The rebuild runs through buildTreeNodes, which passes the item and the base tree's
 * builder to ItemLabelTreeModel. The selection getters read the selected node's user object and
 * check its type. The collection getters wrap that single selection, or return an empty result
 * when nothing fits. The context menu is built in the constructor and disposed in Dispose.
 */
using System;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	public class ItemLabelTree : AbstractTree, ICollapsable, IItemLabels
	{
		private ItemLabelTreeView m_view;
		private ItemLabelTreeModel m_model;
		private Item m_item;
		private ErrorHandler m_handler;
		private System.ComponentModel.Container components = null;

		public ItemLabelTree()
		{
			this.m_view = new ItemLabelTreeView();
			this.m_model = new ItemLabelTreeModel();
			this.m_item = null;
			this.m_handler = null;

			// Required for Windows Form Designer support
			InitializeComponent();

			// The handler has to exist before setContextMenu, which passes it to the menu builder.
			this.m_handler = new ErrorHandlerImpl(this);

			this.setContextMenu();
		}

		private void setContextMenu()
		{
			// The old menu is kept here and disposed only after the new one is installed, so the
			// control always has a menu attached.
			System.Windows.Forms.ContextMenu menu = this.ContextMenu;
			DotNetMenuBuilder builder = new DotNetMenuBuilder(this, this.m_handler);
			System.Windows.Forms.ContextMenu contextMenu = builder.startContextMenu();
			// Each time the menu pops up, it is passed to OpMenuItem.fixEnablement.
			contextMenu.Popup += new System.EventHandler(this.fixContextMenu);
			com.elrevia.starteam.gui.model.action.DefaultMenus.buildLabelsMenu(builder);
			this.ContextMenu = contextMenu;
			if (menu != null)
				menu.Dispose();
		}

		private void fixContextMenu(Object source, System.EventArgs e)
		{
			if (source is System.Windows.Forms.Menu)
				OpMenuItem.fixEnablement((System.Windows.Forms.Menu)source);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(System.Boolean disposing)
		{
			if (disposing)
			{
				if (null != components)
					components.Dispose();

				// The menu is detached before it is disposed, so the control never holds a
				// disposed menu.
				System.Windows.Forms.ContextMenu menu = this.ContextMenu;
				this.ContextMenu = null;
				if (menu != null)
					menu.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method 
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		public virtual Item getItem()
		{
			return this.m_item;
		}

		public virtual void setItem(Item value)
		{
			this.m_item = value;


			// With a null item, the refresh gets an empty node from buildTreeNodes.
			this.refreshTree();
			this.expandAll();
		}

		public virtual Item getSelectedItem()
		{
			Object node = this.getSelectedUserObject();
			if (node is Item)
				return (Item)node;
			return null;
		}

		public virtual void setSelectedItem(Item value)
		{
			this.setSelectedUserObject(value);
		}

		public virtual Label getSelectedLabel()
		{
			Object node = this.getSelectedUserObject();
			if (node is Label)
				return (Label)node;

			return null;
		}

		public virtual void setSelectedLabel(Label value)
		{
			this.setSelectedUserObject(value);
		}

		public override int getImageIndex(Object type)
		{
			// Node types are compared by reference. The indexes pick images from the
			// ItemLabelImages.gif strip: item 0, label 1, frozen label 2. Any other type gives -1.
			if (type == ItemLabelTreeView.ITEM_NODE)
				return 0;

			if (type == ItemLabelTreeView.LABEL_NODE)
				return 1;

			if (type == ItemLabelTreeView.FROZEN_LABEL_NODE)
				return 2;

			return -1;
		}

		public override System.Windows.Forms.TreeNode buildTreeNodes()
		{
			// Returns an empty node, so the model is never asked to build a tree for a null item.
			if (this.m_item == null)
				return new System.Windows.Forms.TreeNode();

			Object root = this.m_model.buildTree(m_item, this.getTreeBuilder());
			return (System.Windows.Forms.TreeNode)root;
		}

		public override TreeNodeView getTreeView()
		{
			return this.m_view;
		}

		public override System.Boolean sameObject(Object argument, Object tag)
		{
			// Matches by reference identity, not Equals.
			return (argument == tag);
		}

		public override String[] getIconStripNames()
		{
			String[] names = new String[1];
			names[0] = "ItemLabelImages.gif";
			return names;
		}

		public override bool getShowRootNodes()
		{
			return false;
		}

		public virtual void expandAll()
		{
			this.ExpandAll();
		}

		public virtual void collapseAll()
		{
			this.CollapseAll();
		}

		public virtual Items getSelectedRevisions()
		{
			// Holds one item when an item node is selected. It is empty when nothing is selected
			// or a label is selected.
			Item item = this.getSelectedItem();
			ItemCollection collection = new ItemCollection();
			if (item != null)
				collection.add(item);
			return collection;
		}

		public virtual Label[] getSelectedLabels()
		{
			Label label = this.getSelectedLabel();
			if (label == null)
				return new Label[0];

			Label[] l = new Label[1];
			l[0] = label;
			return l;
		}

		/// <summary>
		/// When the tree refreshes, reset the item so that the item label
		/// map will be recomputed.
		/// </summary>
		public virtual void structureChanged()
		{
			// Setting null first empties the tree, then setting the item again rebuilds it from
			// the model. If the item was null, both passes give an empty tree.
			Item item = this.getItem();
			this.setItem(null);
			this.setItem(item);
		}
	}
}
