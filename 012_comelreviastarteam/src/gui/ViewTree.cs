using System.Windows.Forms;
using com.quavavio.starteam;
using View = com.quavavio.starteam.View;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Tree of a project's views: a root view and the views derived from it.
	/// </summary>
	public class ViewTree : AbstractTree
	{
		private com.elrevia.starteam.gui.view.ViewTreeView m_view = new com.elrevia.starteam.gui.view.ViewTreeView();
		private com.elrevia.starteam.gui.model.ViewTreeModel m_model = new com.elrevia.starteam.gui.model.ViewTreeModel();
		private View m_rootView = null;

		/// <summary>
		/// Shows the views under root.
		/// </summary>
		public virtual void updateViewList(View root)
		{
			// A null root leaves the tree with a single empty node.
			m_rootView = root;
			refreshTree();
		}

		public virtual void selectView(View view)
		{
			setSelectedUserObject(view);
		}

		public virtual View getSelectedView()
		{
			return getSelectedUserObject() as View;
		}

		public override int getImageIndex(object nodeType)
		{
			// Blocked views take image 1 of the icon strip and every other node takes image 0.
			return com.elrevia.starteam.gui.view.ViewTreeView.BLOCKED_VIEW_NODE.Equals(nodeType) ? 1 : 0;
		}

		public override com.elrevia.starteam.gui.view.TreeNodeView getTreeView()
		{
			return m_view;
		}

		public override bool sameObject(object argument, object tag)
		{
			// Views match by ID, so two View objects for the same view count as one. Anything else
			// must be the same reference.
			if (argument is View && tag is View)
				return ((View) argument).getID() == ((View) tag).getID();
			return argument == tag;
		}

		public override string[] getIconStripNames()
		{
			return new string[] { "ViewImages.gif" };
		}

		public override TreeNode buildTreeNodes()
		{
			// With no root yet the tree gets an empty node rather than null.
			if (m_rootView == null)
				return new TreeNode();
			return (TreeNode) m_model.buildTree(m_rootView, getTreeBuilder());
		}

		public override bool getShowRootNodes()
		{
			return true;
		}
	}
}
