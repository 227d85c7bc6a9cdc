using com.elrevia.starteam.gui.model;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
	/**
	 * The tree node builder is a view-specific factory for tree nodes.
	 */
	public class TreeNodeBuilder : TreeBuilder
	{
		public TreeNodeBuilder() {
		}

		/// <summary>
		/// The user object is kept in Tag. addChild casts both arguments to TreeNode, so it takes
		/// only such nodes.
		/// </summary>
		public virtual object createNode(object userObject) {
			TreeNode node = new TreeNode();
			node.Tag = userObject;
			return node;
		}
		 
		public virtual void addChild(object parent, object child) {
			TreeNode parentNode = (TreeNode) parent;
			TreeNode childNode = (TreeNode) child;
			parentNode.Nodes.Add(childNode);
		}
	}
}
