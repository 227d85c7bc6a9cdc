/*
 * Builds a node tree mirroring a view and every view derived from it, depth first; the TreeBuilder
 * creates and links the nodes, so the result's type is the builder's.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
namespace com.elrevia.starteam.gui.model
{
	using View = com.quavavio.starteam.View;

	public class ViewTreeModel
	{
		// Recursively builds a view tree.
		
		public virtual System.Object buildTree(View view, TreeBuilder builder)
		{
			return buildTree(view, null, builder);
		}
		
		private System.Object buildTree(View view, System.Object root, TreeBuilder builder)
		{
			// Only the public overload passes null; recursive calls reuse the child node that is
			// already attached.
			if (root == null)
				root = builder.createNode(view);
			
			View[] derivedViews = view.getDerivedViews();
			for (int x = 0; x < derivedViews.Length; x++)
			{
				System.Object derivedViewNode = builder.createNode(derivedViews[x]);
				builder.addChild(root, derivedViewNode);
				buildTree(derivedViews[x], derivedViewNode, builder);
			}
			
			return root;
		}
	} // ViewTreeModel
} // com.elrevia.starteam.gui.model
