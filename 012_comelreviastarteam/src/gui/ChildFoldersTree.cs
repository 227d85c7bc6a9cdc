using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{ 
	/// <summary>
	/// Implements a child folders tree, by default does not show the root node.
	/// 
	/// The ChildFoldersTree class is a type of AbstractTree object.
	/// </summary>
    public class ChildFoldersTree : com.elrevia.starteam.gui.AbstractTree
    {
        private const string SBAS_FOLDER = ".sbas";
        private const string EMPTY_STRING = "";

        private System.ComponentModel.Container components = null;

        //	The component that implements the Tree View.
        private	com.elrevia.starteam.gui.view.ChildFoldersTreeView m_view;

        //	The component that implements the model.
        private	com.elrevia.starteam.gui.model.ChildFoldersTreeModel m_model;

        /// <summary>
        /// Constructs a ChildFoldersTree object.
        /// </summary>
        public ChildFoldersTree()
		{
			components         = null;
			m_rootName         = EMPTY_STRING;
			m_newObject        = EMPTY_STRING;
			m_resetFile        = EMPTY_STRING;
			m_rootDirectory    = null;
			m_rootNode         = null;
			m_view             = new com.elrevia.starteam.gui.view.ChildFoldersTreeView();
			m_model            = new com.elrevia.starteam.gui.model.ChildFoldersTreeModel();
			// The error handler keeps a reference to this tree.
			m_handler          = new ErrorHandlerImpl(this);

			InitializeComponent();
		}

		// implements IDisposable
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Gets the root node
		/// </summary>
		public virtual Object getRootNode()
		{
			return m_rootNode;
		}

		/// <summary>
		/// Set the name of the root of the tree to be built
		/// </summary>
		/// <param name="name">String name</param> 
		/// <param name="dir">String dir</param>
		/// <returns>Nothing</returns> 
		public virtual void setRootInformation(String name, String dir)
		{
			m_rootName = name;
			m_rootDirectory = dir;
		}


		/// <summary>
		/// Get the selected folder from the tree
		/// </summary>
		/// <returns>The selected node</returns> 
		public virtual Object getSelectedFolder()
		{
			return getSelectedUserObject();
		}

		/// <summary>
		/// Select a given folder.
		/// </summary>
		/// <param name="value">String value</param> 
		/// <returns>Nothing</returns> 
		public virtual void setSelectedFolder(Object value)
		{
			setSelectedUserObject(value);
		}

		/// <summary>
		/// Deletes the node
		/// </summary>
		/// <remarks>Cannot delete the root node.</remarks>
		/// <returns>Nothing</returns> 
		public virtual void removeSelectedFolder()
		{
			// The root is recognised by comparing the selected user object with the root name, so
			// any other node whose user object equals that name is protected as well.
			if (!getSelectedUserObject().Equals(m_rootName))
				removeNode(getSelectedUserObject());
		}

		/// <summary>
		/// Deletes all the folders but root node
		/// </summary>
		/// <remarks>This uses removeAllButRoot method, cannot delete the root node.</remarks>
		/// <returns>Nothing</returns> 
		public virtual void removeAllFolders()
		{
			removeAllButRoot(Nodes);
		}

		/// <summary>
		/// Helper method for removeAllFolders
		/// </summary>
		/// <returns>Nothing</returns> 
		private void removeAllButRoot(TreeNodeCollection col)
		{
			int count = col.Count;
			
			// Walking backwards means removing the node at index i does not shift the indices
			// still to be visited.
			for (int i = count - 1; i >= 0; i--) 
			{
				TreeNode node = col[i];

				// Nodes tagged with the root name stay, and the walk continues into their
				// children.
				if (node != null && !Object.Equals(node.Tag, m_rootName))
				{
					col.Remove(node);
				}

				removeAllButRoot(node.Nodes);
			}
		}
		 
		/// <summary>
		/// Rebuilds the list
		/// </summary>
		/// <returns>Nothing</returns> 
		public virtual void resetFolders()
		{
			refreshTree();
		}

		/// <summary>Gets the image index for a type; always the first image.</summary>
		/// <returns>The image index.</returns> 
		public override int getImageIndex(System.Object type)
		{
			return 0;
		}

		/// <summary>Builds the tree nodes from the root directory.</summary>
		/// <returns>The root node.</returns> 
		public override TreeNode buildTreeNodes()
		{
			// With no root directory, the tree gets a bare node and the model is not consulted.
			if (m_rootDirectory == null)
			{
				m_rootNode = new System.Windows.Forms.TreeNode();
				return (TreeNode)m_rootNode;
			}

			com.elrevia.starteam.gui.model.NodeDescription rootFile = null;
			
			// An all-blank directory string gives an empty description without touching the file
			// system.
			if (m_rootDirectory.Trim().Equals(EMPTY_STRING))
			{
				rootFile = new com.elrevia.starteam.gui.model.NodeDescription (null, EMPTY_STRING, null);
			}
			else
			{
				java.io.File file = new java.io.File (m_rootDirectory);
				try
				{
					rootFile = com.elrevia.starteam.gui.model.FolderModel.getDisplayableFolderTree (file, null);
				}
				catch (java.io.IOException)
				{					
					// A read failure gives the same empty description as a blank directory, so the
					// tree still builds instead of the exception propagating.
					rootFile = new com.elrevia.starteam.gui.model.NodeDescription (null, EMPTY_STRING, null);
				}
			}

			// The model builds the node tree under the root name from the description.
			if (rootFile != null)
				m_rootNode = m_model.buildTree (m_rootName, rootFile, getTreeBuilder());
			else
				m_rootNode = new System.Windows.Forms.TreeNode();

			return (TreeNode)m_rootNode;
		}


		/// <summary>Gets the Tree view that is associated with this object.</summary>
		/// <returns>TreeNodeView</returns> 
		public override com.elrevia.starteam.gui.view.TreeNodeView getTreeView()
		{
			return m_view;
		}

		/// <summary>Returns true if argument if the same object as tag.</summary>
		/// <returns>True or False.</returns> 
		public override bool sameObject(Object argument, Object tag)
		{
			// This is reference identity, not Equals, so two equal strings that are different
			// objects do not match.
			return (argument == tag);
		}

		/// <summary>
		/// Gets names of images.
		/// The only image for this type is "FolderImages.gif".
		/// </summary>
		/// <returns>List.</returns> 
		public override String[] getIconStripNames()
		{
			// There is a single icon strip, which is why getImageIndex always returns 0.
			int dim = 1;
			String[] names = new String[dim];
			names[0] = "FolderImages.gif";
			return names;
		}

		/// <summary>Gets whether root nodes are shown.</summary>
		/// <returns>Always true.</returns> 
		public override bool getShowRootNodes()
		{
			return true;
		}
		
		private com.elrevia.starteam.gui.model.ErrorHandler m_handler;
		private String              m_resetFile;
		private String              m_newObject;
		private String              m_rootName;
		private String              m_rootDirectory = null;
		private Object              m_rootNode = null;
	}
} //com.elrevia.starteam.gui
