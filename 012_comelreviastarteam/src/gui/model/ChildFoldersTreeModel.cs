/*
 * Copies a NodeDescription tree depth first into nodes made by the builder, creating each node
 * before its children and attaching children in order.
 */
namespace com.elrevia.starteam.gui.model
{
	public class ChildFoldersTreeModel
	{
		
		public ChildFoldersTreeModel()
		{
		}
		
		public virtual System.Object buildTree(System.Object obj, NodeDescription desc, TreeBuilder builder)
		{
			System.Object node = builder.createNode(obj);
			for (int i = 0; i < desc.getChildCount(); i++)
			{
				System.Object childNode = buildTree(desc.getChildAt(i).getUserObject(), desc.getChildAt(i), builder);
				builder.addChild(node, childNode);
			}
			return node;
		}
	}
}
