/*
 * Gives tree nodes their label and a node-type marker for folder-picking trees. A Folder shows its
 * name and is marked visible or invisible by getUserVisible. Any other non-null object is marked
 * FOLDER_NEW.
 */
namespace com.elrevia.starteam.gui.view {
	using Folder = com.quavavio.starteam.Folder;
	public class NewFolderTreeView : TreeNodeView {
		private const string EMPTY_STRING = "";
		public static readonly object FOLDER_VISIBLE = "visible folder";
		public static readonly object FOLDER_INVISIBLE = "invisible folder";
		public static readonly object FOLDER_NEW = new object();

		/// <summary>
		/// Checked in order: Folder name, empty for null, java.io.File name, the string itself,
		/// then ToString.
		/// </summary>
		public virtual string getText(object userObject) {
			Folder folder = getFolder(userObject);
			if (folder != null) {
				return folder.getName();
			} else {
				if (userObject == null) {
					return "";
				} else {
					if (userObject is java.io.File) {
						return ((java.io.File)userObject).getName();
					} else {
						if (userObject is string) {
							return (string)userObject;
						}
					}
				}
			}
			return userObject.ToString();
		}

		public virtual bool isBold(object userObject) {
			return false;
		}

		/// <summary>
		/// Because FOLDER_NEW is a plain object, only a reference comparison can match it. A null
		/// user object yields no node type.
		/// </summary>
		public virtual object getNodeType(object userObject) {
			Folder folder = getFolder(userObject);
			if (folder != null) {
				return folder.getUserVisible() ? FOLDER_VISIBLE : FOLDER_INVISIBLE;
			} else {
				if (userObject != null) {
					return FOLDER_NEW;
				}
			}
			return null;
		}

		private Folder getFolder(object userObject) {
			if (userObject == null) {
				return null;
			}
			if (userObject is Folder) {
				return (Folder)userObject;
			}
			return null;
		}
	}
}
