/*
 * Supplies the display text for tree nodes; no node is shown bold and no node gets a node type.
 */
using System;
namespace com.elrevia.starteam.gui.view
{
	
	using com.quavavio.util;
	using com.elrevia.starteam.gui.util;
	using java.io;
	/// <summary>	A folder tree view that gets the display strings
	/// 
	/// </summary>
	public class ChildFoldersTreeView : TreeNodeView
	{
		//--------------------------------------------
		// Print Functions
		//--------------------------------------------
		
		public virtual System.String getText(System.Object userObject)
		{
			// A java.io.File shows only its last path element; a string shows as itself, null as
			// empty text, and any other object through ToString.
			if (userObject is java.io.File)
			{
                return ((java.io.File)userObject).getName();
			}
			else if (userObject is System.String)
				return (System.String) userObject;
			else
				return userObject == null ? EMPTY_STRING : userObject.ToString();
		}
		private const System.String EMPTY_STRING = "";
		
		public virtual bool isBold(System.Object userObject)
		{
			return false;
		}
		public virtual System.Object getNodeType(System.Object userObject)
		{
			return null;
		}
	}
}
