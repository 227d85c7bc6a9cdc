/*
 * Supplies tree-node text and node types for labels and items. Both kinds are shown through
 * resource format strings, and node types are three marker objects that are compared by reference.
 * No node is ever shown bold.
 */
using System;
namespace com.elrevia.starteam.gui.view
{
	
	using com.quavavio.util;
	using com.elrevia.starteam;
	using com.elrevia.starteam.gui.util;
	/// <summary>	A tree view of items and labels that gets the display strings
	/// 
	/// </summary>
	/// <seealso cref="com.quavavio.starteam.Item">
	/// </seealso>
	/// <seealso cref="com.quavavio.starteam.Label">
	/// </seealso>
	public class ItemLabelTreeView : TreeNodeView
	{
		public static readonly System.Object ITEM_NODE = new System.Object();
		public static readonly System.Object LABEL_NODE = new System.Object();
		public static readonly System.Object FROZEN_LABEL_NODE = new System.Object();
		
		//--------------------------------------------
		// Print Functions
		//--------------------------------------------
		
		public virtual System.String getText(System.Object userObject)
		{
			if (userObject == null)
				return "";
			else if (userObject is com.quavavio.starteam.Label)
			{
				com.quavavio.starteam.Label label = (com.quavavio.starteam.Label) userObject;
				// The first format argument is the revision-label or view-label caption, chosen by
				// isRevisionLabel, and the second is the label's name; each key is copied into a
				// new string with the same characters before the lookup.
				return Res.formatKey(new System.String((ResIDs.REVISION_LABEL_DISPLAY_STRING).ToCharArray()), new System.Object[]{label.isRevisionLabel() ? Res.getString(new System.String((ResIDs.REVISION_LABEL_NAME_DISPLAY_STRING).ToCharArray())) : Res.getString(new System.String((ResIDs.VIEW_LABEL_NAME_DISPLAY_STRING).ToCharArray())), label.getName()});
			}
      else if (userObject is com.quavavio.starteam.Item)
      {
        com.quavavio.starteam.Item item = (com.quavavio.starteam.Item) userObject;
        // The item's dot notation and its modified time fill the branch-revision format string.
        return Res.formatKey(new System.String((ResIDs.BRANCH_REVISION_DISPLAY_STRING).ToCharArray()), new System.Object[]{item.getDotNotation(), item.getModifiedTime()});
      }
      else
        return userObject.ToString();
    }
		private const System.String EMPTY_STRING = "";

		public virtual bool isBold(System.Object userObject)
		{
			return false;
		}
		public virtual System.Object getNodeType(System.Object userObject)
		{
			// Here items are checked before labels, the reverse of the order used in getText.
			if (userObject == null)
				return null;
			else if (userObject is com.quavavio.starteam.Item)
				return ITEM_NODE;
			else if (userObject is com.quavavio.starteam.Label)
			{
				com.quavavio.starteam.Label label = (com.quavavio.starteam.Label) userObject;
				// A locked label maps to the frozen-label marker, and any other label maps to the
				// plain label marker.
				return label.isLocked() ? FROZEN_LABEL_NODE : LABEL_NODE;
			}
			return null;
		}
	}
}
