using System;
using System.Windows.Forms;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Tree of a view's folders under a root folder; one folder is selected at a time.
	/// </summary>
	public class FolderTree : AbstractTree
	{
		private com.elrevia.starteam.gui.view.FolderTreeView m_view = new com.elrevia.starteam.gui.view.FolderTreeView();
		private com.elrevia.starteam.gui.model.FolderTreeModel m_model = new com.elrevia.starteam.gui.model.FolderTreeModel();
		private Folder m_rootFolder = null;

		public FolderTree()
		{
			this.Name = "FolderTree";
		}

		public virtual Folder getRootFolder()
		{
			return m_rootFolder;
		}

		/// <summary>
		/// Shows the folders under root and selects root.
		/// </summary>
		public virtual void setRootFolder(Folder root)
		{
			m_rootFolder = root;
			refreshTree();
			if (root != null)
				setSelectedUserObject(root);
		}

		public virtual Folder getSelectedFolder()
		{
			return getSelectedUserObject() as Folder;
		}

		public virtual void setSelectedFolder(Folder folder)
		{
			setSelectedUserObject(folder);
		}

		public virtual void removeContextMenu()
		{
			this.ContextMenu = null;
		}

		public override int getImageIndex(object nodeType)
		{
			return nodeType == com.elrevia.starteam.gui.view.FolderTreeView.FOLDER_INVISIBLE ? 1 : 0;
		}

		public override com.elrevia.starteam.gui.view.TreeNodeView getTreeView()
		{
			return m_view;
		}

		/// <summary>
		/// Folders are the same when they are the same folder of the same view.
		/// </summary>
		public override bool sameObject(object argument, object tag)
		{
			if (argument is Folder && tag is Folder)
				return ((Folder) argument).getObjectID() == ((Folder) tag).getObjectID()
					&& ((Folder) argument).getView().getID() == ((Folder) tag).getView().getID();
			return argument == tag;
		}

		public override string[] getIconStripNames()
		{
			return new string[] { "FolderImages.gif" };
		}

		public override TreeNode buildTreeNodes()
		{
			if (m_rootFolder == null)
				return new TreeNode();
			return (TreeNode) m_model.buildTree(m_rootFolder, getTreeBuilder());
		}

		public override bool getShowRootNodes()
		{
			return true;
		}
	}
}
