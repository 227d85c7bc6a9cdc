using System;
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model
{
	/// <summary> 
	/// This is the model of tree which is created to show the relationship 
	/// among the items. Each node below the root is an item reference. 
	/// 
	/// The references of an item are given as an array in preorder: the 
	/// first entry is a node, followed by its derived references, and the 
	/// derived count of each reference tells how many children it has. 
	/// This count is used to rebuild the hierarchy among the nodes.
	/// </summary>
	public class ReferenceTreeModel
	{
		/// <summary> Builds the reference tree of the given item.</summary>
		/// <param name="item">item whose references are shown</param>
		/// <param name="builder">builder that creates and links the nodes</param>
		/// <returns> the root node</returns>
		public virtual System.Object buildTree(com.quavavio.starteam.Item item, TreeBuilder builder)
		{
            System.Object root = builder.createNode(null);
			if (item != null && !item.isNew())
			{
				com.quavavio.starteam.ItemReference[] refs = item.getReferences();
				// interpret the references list and convert to a parallel structure;
				// a references is a preordering list of the references tree
				// start at position 0 and recursively build the tree
				int len = refs.Length;
				int pos = 0;
				while (pos < len)
					pos += buildNodes(builder, root, refs, pos);
			}       
			return root;
		}

		/// <summary> Recursively builds the node at pos with its derived references;
		/// returns the number of references used.</summary>
		private int buildNodes(TreeBuilder builder, System.Object parent, com.quavavio.starteam.ItemReference[] refs, int pos)
		{
			int i = 1;
			int nodeCount = refs[pos].getDerivedCount();
			System.Object current = builder.createNode(refs[pos]);
			for (int c = 0; c < nodeCount; c++)
			{
				i += buildNodes(builder, current, refs, pos + i);
			}
			// The node is attached only after all its children are built.
			builder.addChild(parent, current);
			return i;
		}

    } // end of class ReferenceTreeModel
}
