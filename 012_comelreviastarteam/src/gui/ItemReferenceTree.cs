using System;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;
using com.quavavio.starteam;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Shows the references of one item. Nodes are marked as either the current reference or
	/// another reference.
	/// </summary>
	public class ItemReferenceTree : AbstractTree
	{
		ReferenceTreeView m_view;
		ReferenceTreeModel m_model;
		private System.ComponentModel.Container components = null;
		Item m_item;

		public ItemReferenceTree() : base()
		{
			// The view stays null until setItem is called, so getTreeView returns null before
			// then.
			this.m_view = null;
			this.m_model = new ReferenceTreeModel();
			this.m_item = null;

			// Required for Windows Form Designer support
			InitializeComponent();


			this.Size = new System.Drawing.Size(400, 300);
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
			}
			base.Dispose(disposing);
		}
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#region AbstractTree overrides
		/// <summary>
		/// Returns the currently displayed item.
		/// </summary>
		/// <returns>The item, or null.</returns>
		public virtual Item getItem()
		{
			return this.m_item;
		}

		/// <summary>
		/// Sets the item to be displayed in the tree.
		/// </summary>
		/// <param name="value"></param>
		public virtual void setItem(Item value)
		{
			this.m_item = value;
			// A new view is created for each item, because the view is built around the item being
			// shown.
			this.m_view = new ReferenceTreeView(this.m_item);
			this.refreshTree();

			this.ExpandAll();
		}

		/// <summary>
		/// Returns the currently highlighted item reference.
		/// </summary>
		/// <returns>The reference or null.</returns>
		public virtual com.quavavio.starteam.ItemReference getSelectedItemReference()
		{
			// This cast throws if the selected node's object is not an ItemReference. It gives
			// null when nothing is selected.
			return (ItemReference)this.getSelectedUserObject();
		}

		/// <summary>
		/// Highlights the specified item reference.
		/// </summary>
		/// <param name="value">The item reference.</param>
		public virtual void setSelectedItemReference(ItemReference value)
		{
			this.setSelectedUserObject(value);
		}
		/// <summary>
		/// Returns the node image index by type.
		/// </summary>
		/// <param name="nodeType">Type of the node.</param>
		/// <returns></returns>
		public override int getImageIndex(Object nodeType)
		{
			// Indexes follow the order of images in ItemReferences.gif: other references, then the
			// current reference.
			if (nodeType == ReferenceTreeView.OTHER_REF)
				return 0;
			else if (nodeType == ReferenceTreeView.CURRENT_REF)
				return 1;
			else
				return -1;
		}

		/// <summary>
		/// Creates the nodes for the tree.
		/// </summary>
		/// <returns>The root node.</returns>
		public override System.Windows.Forms.TreeNode buildTreeNodes()
		{
			// Unlike the label tree, there is no null check here, so the model receives a null
			// item when none is set.
			Object root = this.m_model.buildTree(this.m_item, this.getTreeBuilder());
			return (System.Windows.Forms.TreeNode)root;
		}

		/// <summary>
		/// Returns the tree view for this tree.
		/// </summary>
		/// <returns>The tree view.</returns>
		public override TreeNodeView getTreeView()
		{
			return this.m_view;
		}

		/// <summary>
		/// Compares two item reference objects for equality.
		/// </summary>
		public override System.Boolean sameObject(Object argument, Object tag)
		{
			return (argument == tag);
		}

		/// <summary>
		/// Returns a new array of icon strip names.
		/// </summary>
		/// <returns>The icon strip names.</returns>
		public override String[] getIconStripNames()
		{
			String[] names = new String[1];
			names[0] = "ItemReferences.gif";
			return names;
		}

		/// <summary>
		/// Returns false to indicate the root nodes should not be displayed.
		/// </summary>
		/// <returns>False.</returns>
		public override bool getShowRootNodes()
		{
			return false;
		}



		#endregion
	}
}
