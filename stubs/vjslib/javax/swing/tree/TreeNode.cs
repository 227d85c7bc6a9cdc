// Stand-in for the `vjslib` runtime's javax.swing.tree.TreeNode: the namespace javax.swing.tree, which the code imports; a node of a tree.
namespace javax.swing.tree
{
	public interface TreeNode
	{
		TreeNode getChildAt(int childIndex);

		int getChildCount();

		TreeNode getParent();

		bool isLeaf();
	}
}
