/*
 * A tree control that shows the items of one type from a folder, optionally walking all its
 * subfolders too, grouped and sorted by the current filter's group/sort info. The setters for
 * folder, filter, item type and scope call refreshTree only when the value really changes.
 * buildTreeNodes gathers the items, keeps them in m_allItems for later ID lookups, and passes them
 * through the model to build the node hierarchy. Each AfterSelect is turned into a selection of
 * zero or one item, and OnItemSelectionChanged is raised with the old and new selections.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using java.lang;
using java.io;

using com.quavavio.starteam;
using com.elrevia.starteam;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;
using Type = com.quavavio.starteam.Type;

namespace com.elrevia.starteam.gui
{
	public class ItemTree : AbstractTree
	{
		/// <summary>
		/// Returned by getTreeView; m_model below turns gathered items into nodes in
		/// buildTreeNodes.
		/// </summary>
		private ItemTreeView m_view = new ItemTreeView();
		private ItemTreeModel m_model = new ItemTreeModel();

		/// <summary>
		/// Subscribers are stored in m_selectionChangedHandlers, which fireChanged invokes.
		/// </summary>
		public virtual event ItemSelectionChangedHandler OnItemSelectionChanged
		{
			add { m_selectionChangedHandlers += value; }
			remove { m_selectionChangedHandlers -= value; }
		}

		/// <summary>
		/// The delegate is null while nobody is subscribed, so it must be checked before it is
		/// invoked.
		/// </summary>
		private void fireChanged(ItemSelectionChangedEventArgs args)
		{
			if(m_selectionChangedHandlers != null) m_selectionChangedHandlers(this, args);
		} ///////////////////////////////////////////////////////

		public ItemTree()
		{
			InitializeComponent();
			cacheImageMap();
			this.AfterSelect += new TreeViewEventHandler(this.afterSelect);
		} ///////////////////////////////////////////////////////

		private Folder m_folder = null;
		private Type m_itemType = null;
		private bool m_fullScope = false;
		private Filter m_filter = null;
		private Hashtable m_imageIds =  new Hashtable();
		private System.ComponentModel.Container components = null;
		private Items m_allItems = null;
		/// <summary>
		/// Starts as an empty collection, so the first selection event never reports a null old
		/// selection.
		/// </summary>
		private Items m_selection = new ItemCollection();
		private ItemSelectionChangedHandler m_selectionChangedHandlers = null; // delegate

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		} ///////////////////////////////////////////////////////

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		} ///////////////////////////////////////////////////////

		/// <summary>
		/// The tree has a single selected node, so the new selection holds one item or none. It is
		/// none when a non-item node, such as a group, is selected.
		/// </summary>
		private void afterSelect(object source, TreeViewEventArgs e)
		{
			ItemCollection newItems = new ItemCollection();
			Item item = this.getSelectedItem();
			if(item != null) newItems.add(item);
			Items oldItems = m_selection;
			Items newSelection = newItems;
			m_selection = newItems;
			fireChanged(new ItemSelectionChangedEventArgs(oldItems, newSelection));
		} //=========================================================================

		public virtual Item getSelectedItem()
		{
			object node = this.getSelectedUserObject();
			// Only nodes whose user object is an ItemTreeNode map to an item.
			if(node is ItemTreeNode) return ((ItemTreeNode)node).getItem();
			return null;
		} /////////////////////////////////////////////////////

		public virtual void setSelectedItem(Item value)
		{
			this.setSelectedUserObject(value);
		} //////////////////////////////////////////////////

		/// <summary>
		/// Compared by reference, so passing the same Folder object again does not rebuild the
		/// tree.
		/// </summary>
		public virtual void setFolder(Folder f)
		{
			if (f != m_folder)
			{
				m_folder = f;
				refreshTree();
			}
		} //////////////////////////////////////////////////

		public virtual void setFilter(Filter f)
		{
			if (f != m_filter)
			{
				m_filter = f;
				refreshTree();
			}
		} //////////////////////////////////////////////////

		public virtual Filter getFilter()
		{
			return m_filter;
		} /////////////////////////////////////////////////////

		public virtual void setItemType(Type type)
		{
			if (type != m_itemType)
			{
				m_itemType = type;
				refreshTree();
			}
		} //////////////////////////////////////////////////

		/// <summary>
		/// A linear scan of the items from the last build, returning the first match. With -1 or
		/// before any build, it returns null. For example, with items whose IDs are 5, 9 and 9,
		/// asking for 9 returns the first of the two.
		/// </summary>
		public virtual Item findItemByID(int itemID)
		{
			Item item = null;

			if(itemID != -1 && m_allItems != null)
			{
				int size = m_allItems.size();

				for(int i = 0; i < size; i++)
				{
					Item testItem = m_allItems.getAt(i);

					if(testItem != null && testItem.getItemID() == itemID)
					{
						item = testItem;
						break;
					} //end if the id matched
				} //end for each item
			} //end if there was an id and the items are around
			return item;
		} //////////////////////////////////////////////////

		public virtual void setFullScope(bool val)
		{
			if (m_fullScope != val)
			{
				m_fullScope = val;
				refreshTree();
			}
		} //////////////////////////////////////////////////

		public override System.Windows.Forms.TreeNode buildTreeNodes()
		{
			// With no folder, an empty root node is returned and m_allItems keeps its previous
			// value.
			if (m_folder == null) return new TreeNode();
			ListItems items = new ListItems();
			gather(m_folder, items);
			m_allItems = items;
			// Two steps: the model groups and sorts the items by the filter's group/sort info
			// (null when there is no filter), and the result is then assembled with the tree
			// builder.
			object result = m_model.buildTree(m_model.buildTreeNodes(items, getGroupSortInfo()), getTreeBuilder());
			return (TreeNode)result;
		} /////////////////////////////////////////////////////

		private GroupSortInfo[] getGroupSortInfo()
		{
			if(m_filter != null)
				return m_filter.getGroupSortInfo();
			return null;
		} //////////////////////////////////////////////////

		/// <summary>
		/// Depth-first gather. For folder A with subfolders B and C under full scope, the list gets
		/// A's items, then all of B's subtree, then C's. With no item type nothing is added, but
		/// subfolders are still walked.
		/// </summary>
		private void gather(Folder f, ListItems list)
		/////////////////////////////////////////////////////
		{
			if (m_itemType != null)
			{
				Item[] items = f.getItems(m_itemType.getName());
				list.add(items);
			}
			if(m_fullScope)
			{
				Folder[] subFolders = f.getSubFolders();
				for (int i=0; i<subFolders.Length; i++)
					gather(subFolders[i], list);
			}
		} //////////////////////////////////////////////////

		public override TreeNodeView getTreeView()
		////////////////////////////////////////////
		{
			return m_view;
		} //////////////////////////////////////////////////

		public override bool sameObject(object argument, object tag)
		{
			// Items are compared by reference with the item held by the node.
			if (tag is ItemTreeNode)
				return (argument == ((ItemTreeNode)tag).getItem());
			return false;
		} //////////////////////////////////////////////////

		public override int getImageIndex(object type)
		{
			// A null type maps to index 0. Other types are looked up in the map filled by
			// cacheImageMap.
			if (type == null) return 0;
			return ((Integer)m_imageIds[type]).intValue();
		} //////////////////////////////////////////////////

		/// <summary>
		/// Maps each view type constant to a boxed image index; getImageIndex unboxes these values.
		/// </summary>
		private void cacheImageMap()
		{
			m_imageIds[ItemTreeView.TYPE_FOLDER] = new Integer(14);
			m_imageIds[ItemTreeView.TYPE_FOLDER_INVISIBLE] = new Integer(18);
			m_imageIds[ItemTreeView.TYPE_FILE] = new Integer(19);
			m_imageIds[ItemTreeView.TYPE_CR] = new Integer(23);

			m_imageIds[ItemTreeView.TYPE_REQ_READ] = new Integer(12);
			m_imageIds[ItemTreeView.TYPE_REQ_UNREAD] = new Integer(13);

			m_imageIds[ItemTreeView.TYPE_TOPIC_READ] = new Integer(8);
			m_imageIds[ItemTreeView.TYPE_TOPIC_UNREAD] = new Integer(9);
			m_imageIds[ItemTreeView.TYPE_RESPONSE_READ] = new Integer(10);
			m_imageIds[ItemTreeView.TYPE_RESPONSE_UNREAD] = new Integer(11);

			m_imageIds[ItemTreeView.TYPE_TASK_READ] = new Integer(0);
			m_imageIds[ItemTreeView.TYPE_TASK_UNREAD] = new Integer(1);
			m_imageIds[ItemTreeView.TYPE_SUBTASK_READ] = new Integer(2);
			m_imageIds[ItemTreeView.TYPE_SUBTASK_UNREAD] = new Integer(3);
			m_imageIds[ItemTreeView.TYPE_MSTASK_READ] = new Integer(4);
			m_imageIds[ItemTreeView.TYPE_MSTASK_UNREAD] = new Integer(5);
			m_imageIds[ItemTreeView.TYPE_MSSUBTASK_READ] = new Integer(6);
			m_imageIds[ItemTreeView.TYPE_MSSUBTASK_UNREAD] = new Integer(7);
		} //////////////////////////////////////////////////

		public override System.String[] getIconStripNames()
		{
			// Six icon strip file names, in a fixed order.
			System.String[] names = new System.String[6];
			names[0] = "TaskTree.gif";
			names[1] = "TopicTree.gif";
			names[2] = "RequirementTree.gif";
			names[3] = "FolderImages.gif";
			names[4] = "ItemReferences.gif";
			names[5] = "systrayicons.gif";

			return names;
		} //////////////////////////////////////////////////

		public override bool getShowRootNodes()
		//////////////////////////////////////////
		{
			return false;
		} /////////////////////////////////////////////////////
	}
} // end of namespace com.elrevia.starteam.gui
