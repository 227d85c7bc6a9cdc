/*
 * Supplies tree-node text and a node type for Folder nodes. A folder shows its name and maps to
 * one of two marker objects according to its user-visible flag. Other objects fall back to
 * ToString, or to empty text for null, and get no type.
 */
using System;
namespace com.elrevia.starteam.gui.view
{
	
	using com.quavavio.starteam;
	
	using com.quavavio.util;
	using com.elrevia.starteam;
	using com.elrevia.starteam.gui.util;
	/// <summary>	A folder tree view that gets the display strings
	/// 
	/// </summary>
	/// <seealso cref="com.quavavio.starteam.Folder">
	/// </seealso>
	public class FolderTreeView : TreeNodeView
	{
		/// <summary>
		/// These are plain objects used only as identity markers, so callers must compare them by
		/// reference.
		/// </summary>
		public static readonly System.Object FOLDER_VISIBLE = new System.Object();
		public static readonly System.Object FOLDER_INVISIBLE = new System.Object();
		
		//--------------------------------------------
		// Print Functions
		//--------------------------------------------
		
		public virtual System.String getText(System.Object userObject)
		{
			Folder f = getFolder(userObject);
			if (f != null)
				return f.getName();
			else if (userObject == null)
				return "";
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
			// getFolder returns null for null or non-Folder input, so only folders get a node
			// type.
			Folder f = getFolder(userObject);
			if (f != null)
				return f.getUserVisible() ? (System.Object) FOLDER_VISIBLE : (System.Object) FOLDER_INVISIBLE;
			return null;
		}
		private Folder getFolder(System.Object userObject)
		{
			if (userObject == null)
				return null;
			else if (userObject is Folder)
				return (Folder) userObject;
			else
				return null;
		}
	}
}
