namespace com.elrevia.starteam.gui {
using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.view;

/** This class defines the common user interface to the application's tree
  * view.  Each extending class provides the information necessary to build and
  * render the tree. */ 
 public abstract class AbstractTree : System.Windows.Forms.TreeView {
     // Container for the components used by this control
     private System.ComponentModel.Container components = null;

     // These artifacts are used to determine node coloring/fonts
     private System.Drawing.Font       m_boldFont = null;
     private System.Drawing.Font       m_regularFont = null;

     // The builder-factory for building tree nodes.
     private TreeBuilder   m_builder = new TreeNodeBuilder();

     // Whether refreshing the tree is currently suspended.
     private bool    m_suspend = false;

    /** Given the type of node that is required, return the image index through
      * which the icon associated with that node can be retrieved.
      * @param nodeType describes the type of the node.
      * @return the icon's index or -1 if there's no corresponding icon for the
      * specified type. */
     public abstract int getImageIndex( object nodeType );
    
     /** Returns the view which supplies the text, font and type of the nodes.
       * @return the requested view. */
     public abstract TreeNodeView getTreeView();
     
    /** This method gives a derived class an opportunity to determine if two
      * user objects represent the same item in the tree.  This method is also
      * used by the routines which search the tree for a node which holds a
      * specific user object.
      * @param argument one of the two objects which we're interested in
      * comparing.  This object is typically the object we're searching for.
      * @param tag the object attached to a node of the tree.
      * @return true if the two objects are the "same" and false otherwise. */
     public abstract bool sameObject( object argument, object tag );

     /** Return a list of the names of the bit-mapped image icons which will be
       * loaded and associated with the appropriate tree nodes.
       * @return the strip of icons to associate with nodes. */
     public abstract string[] getIconStripNames();

     /** This method is required for use by derived classes to build the nodes
       * shown in the current tree.
       * @return the root tree node. */
     public abstract TreeNode buildTreeNodes();
    
    /** Whether or not to include the root node(s).
      * @return true to include the node(s). */
     public abstract bool getShowRootNodes();

     /** Creates instances of this class, which is used to parent all the
      * objects rendered in the tree view of the application. */
     public AbstractTree( ) {
         InitializeComponent();

         // Adds handlers to the tree.
         BeforeSelect += new TreeViewCancelEventHandler( before_Selection );
         AfterSelect += new TreeViewEventHandler( after_Selection );
         
         // Adds a handler to the tree that causes right-clicks to select the
         // object on which the mouse was clicked.
         this.MouseDown += new MouseEventHandler( mouse_Down );

         // Loads the icons associated with the tree nodes.
         string[] names = getIconStripNames();
         // getIconStripNames runs from the base constructor, before the body of the derived
         // constructor. An override must not rely on fields set there.
         if( names != null ) {
             ImageList = new System.Windows.Forms.ImageList();
             for( int i = 0; i < names.Length; i++ ) {
                 System.Drawing.Bitmap icon = createIcon( names[i] );
                 // Each strip is cut into images of ImageList.ImageSize and appended in order, so
                 // image indices run across all strips in the order of names. A missing resource
                 // is skipped and shifts the indices of every later strip.
                 if( icon != null ) ImageList.Images.AddStrip( icon );
             }//for
         }//if

         // Nodes are drawn either in the regular or in the bold font.
         m_regularFont = this.Font;
         m_boldFont = new System.Drawing.Font( this.Font, System.Drawing.FontStyle.Bold );
         // TreeView measures label width from the control font, so the wider bold font keeps bold
         // labels from being cut off. Every node with a tag gets its own NodeFont in applyNodeUI,
         // and m_regularFont keeps the original font for the other nodes.
         this.Font = m_boldFont;
     }//constructor
	 
	 /** Returns the object that knows how to create tree nodes and who needs
	  * to be told to refresh the contents of the tree. 
	  * @return the requested object. */  
	 public virtual TreeBuilder getTreeBuilder() { return m_builder; }
     
     /** This method pulls icons out of the resources for the application.
      * @param name the name of the bit-mapped image, which is stored in the
      * "images" sub-directory.
      * @return a Bitmap object if one could be created, or null otherwise. */
     private System.Drawing.Bitmap createIcon( string name ) {
         System.Reflection.Assembly  assembly = this.GetType().Assembly;
         // The resource name is resolved against the namespace of the runtime type, so a derived
         // class in another namespace needs its images embedded under that namespace followed by
         // "images.".
         System.IO.Stream  stream = assembly.GetManifestResourceStream( this.GetType(), "images." + name );
         if( stream == null ) return null;
         return new System.Drawing.Bitmap( stream );
     }//createIcon

     /** Releases the components used by this control. */
     protected override void Dispose( bool disposing ) {
         if( disposing && components != null ) components.Dispose();
         base.Dispose( disposing );
     }//Dispose

     private void InitializeComponent() {
         components = new System.ComponentModel.Container();
     }//InitializeComponent
	 
	 public virtual void SuspendTreeRefresh() { 
		 m_suspend = true; 
	 }
	 public virtual void ResumeTreeRefresh() { 
		 m_suspend = false; 
		 refreshTree();
	 }
	 public virtual void refreshTree() { 
		 // While suspended, refresh calls are dropped rather than queued; ResumeTreeRefresh always
		 // performs one full rebuild.
		 if( m_suspend ) return;
		 
		 try {
			 // BeginUpdate and SuspendLayout are undone in finally, so painting resumes even if
			 // buildTreeNodes or a view call throws.
			 BeginUpdate();
			 this.SuspendLayout();
			 Nodes.Clear();
			 
			 // buildTreeNodes must not return null, since root.Nodes is used unconditionally
			 // below. Nodes are styled before they are added to the control.
			 TreeNode  root = buildTreeNodes();
			 applyNodeUI( root );
			 updateNodeUI( root.Nodes );
			 
			 if( getShowRootNodes() )
				 Nodes.Add( root );
			 else {
				 TreeNodeCollection  children = root.Nodes;
				 int  count = children.Count;
				 for( int i = 0; i < count; i++ )
					 Nodes.Add( children[i] );
			 }//else
		 }
		 finally {
			 this.ResumeLayout();
			 EndUpdate();
		 }
	 }

     /** Causes right-clicks to select the node on which the mouse was clicked.
       * @param obj the sender of the event.
       * @param args the argument object for the event handler. */
     public virtual void mouse_Down( object obj, MouseEventArgs args ) {
         if( args.Button == MouseButtons.Right ) {
             System.Drawing.Point  pt = new System.Drawing.Point( args.X, args.Y );
             TreeNode  node = GetNodeAt( pt );
             if( node == null ) return;
             // GetNodeAt returns the node for the whole row. The Bounds check limits right-click
             // selection to the label itself, and an already selected node is not reassigned.
             if( node.Bounds.Contains( pt ) && SelectedNode != node )
                 SelectedNode = node;
         }//if
     }//mouse_Down
     
     /** This method handles preparation for user actions on the tree view.  It
       * restores the colors of the node that is currently selected.
       * @param obj the sender of the event.
       * @param args the argument object for the event handler. */
     public virtual void before_Selection( object obj, TreeViewCancelEventArgs args ) {
         TreeNode sel = SelectedNode;
         if( sel != null ) {
             // Selection colors are set by hand. The node losing selection is reset to the control
             // colors here and after_Selection paints the new one, so at most one node looks
             // highlighted.
             sel.BackColor = BackColor;
             sel.ForeColor = ForeColor;
         }//if
     }//before_Select

     /** This method handles after user actions on the tree view.  It highlights
       * the selected node.
       * @param obj the sender of the event.
       * @param args the argument object for the event handler. */
     public virtual void after_Selection( object obj, TreeViewEventArgs args ) {
         TreeNode  sel = SelectedNode;
         if( sel != null ) {
             sel.BackColor = System.Drawing.SystemColors.Highlight;
             sel.ForeColor = System.Drawing.SystemColors.HighlightText;
         }//if
     }//after_Select
     
     /** Gets the model object attached to the currently selected node of the
      * tree.  The returned object is the tag of the selected node.
      * @return the requested object. */  
     public virtual object getSelectedUserObject() {
         TreeNode   sel = SelectedNode;
         if( sel == null ) return null;
         return sel.Tag;
     }//getSelectedUserObject
	 
	 public virtual bool setSelectedUserObject( object o ) {
		 TreeNode  res = findNode( o, Nodes );
		 if( res != null ) {
			 SelectedNode = res;
			 // EnsureVisible expands collapsed ancestors and scrolls the node into view.
			 res.EnsureVisible();
			 return true;
		 }//if
		 return false;
	 }
     
     public virtual void removeNode( object o ) {
         removeNode( o, Nodes );
     }//removeNode

     // Private worker.
     private void removeNode( object o, TreeNodeCollection col ) {
         int  count = col.Count;
         for( int i = 0; i < count; i++ ) {
             TreeNode    child = col[i];
             // Removal is followed at once by a return, so the loop never indexes past the
             // shortened collection. At most one node per collection is removed, but matches in
             // separate subtrees can each be removed in one call.
             if( child != null && sameObject( o, child.Tag ) ) {
                 col.Remove( child );
                 return;
             }//if
             removeNode( o, child.Nodes );
         }//for
     }//removeNode
     
     /** Finds a node given the conditions on the filtering object that is passed
       * to it.
       * @param f the filtering object that is used to search the tree.
       * @param col the nodes to search, including their children.
       * @return the requested object. */
     public virtual TreeNode findNode( object f, TreeNodeCollection col ) {
         int  count = col.Count;
         for( int i = 0; i < count; i++ ) {
             TreeNode    child = col[i];
             // The search is depth-first in pre-order, and the first match wins. The search object
             // goes first to sameObject, the node tag second.
             if( child != null && sameObject( f, child.Tag ) ) return child;
             TreeNode    res = findNode( f, child.Nodes );
             if( res != null ) return res;
         }//for
         
         return null;
     }//findNode
    
     /** Updates the UI for all the nodes in the tree. */
     public virtual void updateNodeUI() {
         updateNodeUI( Nodes );
     }//updateNodeUI
     private void updateNodeUI( TreeNodeCollection col ) {
         int  count = col.Count;
         for( int i = 0; i < count; i++ ) {
             TreeNode    child = col[i];
             if( child != null ) {
                 applyNodeUI( child );
                 updateNodeUI( child.Nodes );
             }//if
         }//for
     }//updateNodeUI
     
     /** Given a node in the tree, hookup the UI for the node.  Hookup includes
      * setting the text, the font and the icon of the node from the tree view.
      * @param nd the tree node. */
     public virtual void applyNodeUI( TreeNode nd ) {
         object            data = nd.Tag;
         // Nodes without a tag keep whatever text, font and icon they already have.
         if( data == null ) return;
         
         TreeNodeView      view = getTreeView();
         nd.Text = view.getText( data );
         nd.NodeFont = view.isBold( data ) ? m_boldFont : m_regularFont;
         int  index = getImageIndex( view.getNodeType( data ) );
         nd.ImageIndex = index;
         // Using the same index for the selected image keeps the icon from changing on selection.
         nd.SelectedImageIndex = index;
     }//applyNodeUI
 }//AbstractTree
}
