/*
 * Hosts an ItemListControl below a toolbar, optionally with a folder tree on the left behind a
 * splitter. The constructor builds the folder tree, wires its selection event to push the chosen
 * folder into the item list and toolbar, lays out the controls, calls Initialize, and then records
 * itself in a static field that getInstance returns. Initialize sets up the item list from the
 * project's root working folder, connects the toolbar to the list and tree, and then goes through
 * setProjectAndFolder. That method refuses folders from a different repository than the tree's.
 * Clean tears the control down and clears the static instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.elrevia.starteam.gui;
using Elrevia.StarTeam.IDE.Utils;

namespace Elrevia.StarTeam.IDE.UI.Controls
{
	using com.quavavio.starteam;
	/// <summary>
	/// ItemListTBControl
    /// Shows the item list with a toolbar and, optionally, the folder pane
    /// on the left side of the view.
	/// </summary>
	public class ItemListTBControl : System.Windows.Forms.UserControl
	{
        public void Clean()
        {
            // Cleans the folder tree before disposing, then sets the static instance to null
            // whichever instance it held.
            this.FolderTreeControl.Clean();
            Dispose();
            m_instance = null;
        }

        public static ItemListTBControl getInstance()
        {
            return m_instance;
        }
        private ItemListControl itemListControl;
        private ToolbarControl toolbarControl;
		private FolderTreeControl folderPane;
		private System.Windows.Forms.Splitter splitter;
        private VcsProject vcsProject;
        /// <summary>
        /// Most recently constructed instance. It is set at the end of the constructor and cleared
        /// by Clean.
        /// </summary>
        private static ItemListTBControl m_instance = null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public ItemListTBControl(VcsProject vcsProject, bool showFolderPane)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            this.vcsProject = vcsProject;
            // The tree is created and hooked even when it is not shown, because Initialize and
            // setProjectAndFolder read its root folder and selection.
            folderPane = new FolderTreeControl( this.vcsProject);
			folderPane.getFolderTree().AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ItemListTBControl_AfterSelect);
            // The choice of layout depends on whether the folder pane and splitter were added.
            // Both layouts name controls by their Name property.
            if (showFolderPane)
            { // if the folder pane should be displayed
                folderPane.Name = "folderPane";
                this.Controls.Add(folderPane);
                splitter = new System.Windows.Forms.Splitter();
                splitter.Dock = System.Windows.Forms.DockStyle.Left;
                splitter.MinExtra = 50;
                splitter.MinSize = 100;
                splitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                splitter.Name = "splitter";
                splitter.Size = new System.Drawing.Size(1, 120);
                this.Controls.Add(splitter);
                LayoutComponentsWithFolderPane();
            }
            else
            {
                LayoutComponents();
            }
            

			Initialize();
            m_instance = this;
        }

        public void SetFileTabActive()
        {
            this.itemListControl.SetFileTabActive();
        }
        public ToolbarControl getToolBar()
        {
            return this.toolbarControl;
        }
        private void ItemListTBControl_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The item list is updated before the toolbar's folder path. Errors are reported in a
            // dialog rather than thrown out of the tree event.
            try
            {
                Folder selectedFolder = folderPane.getFolderTree().getSelectedFolder();
                itemListControl.SetCurrentFolder(selectedFolder);
                // The user can choose a format using the pulldown towards the
                // bottom of the ItemListTBControl, so the folder format is not
                // overridden here.
                toolbarControl.UpdateFolderPath( selectedFolder);
            }
            catch (Exception error)
            {
                StarTeamUtils.showErrorMessage(error);
            }

        }

        private void LayoutComponentsWithFolderPane()
        {
            // Folder pane at the left at full height, splitter to its right, and toolbar and item
            // list to the right of the splitter. The list runs from below the toolbar to the
            // bottom.
            StarTeamUtils.LayoutControl(this, 
                "folderPane.left=form.left,folderPane.top=form.top,folderPane.bottom=form.bottom," +
                "splitter.left=folderPane.right,splitter.top=form.top,splitter.bottom=form.bottom," +
                "toolbarControl.right=form.right,toolbarControl.left=splitter.right,toolbarControl.top=form.top," +
                "itemListControl.right=form.right,itemListControl.left=splitter.right,itemListControl.top=toolbarControl.bottom,itemListControl.bottom=form.bottom");
        }

        private void LayoutComponents()
        {
            // Without a folder pane, the toolbar and list span the width with 2-pixel margins, and
            // the list sits below the toolbar.
            StarTeamUtils.LayoutControl(this,
               "toolbarControl.right=form.right-2,toolbarControl.left=form.left+2,toolbarControl.top=form.top," +
               "itemListControl.right=form.right-2,itemListControl.left=form.left+2,itemListControl.top=toolbarControl.bottom,itemListControl.bottom=form.bottom");
        }
        
        private void Initialize()
        {
            // The list's panes must be initialized before setProjectAndFolder calls
            // SetCurrentFolder, which reads the active pane's context.
            itemListControl.Initialize(vcsProject.getRootWorkingFolder());
            toolbarControl.Initialize(itemListControl,folderPane.getFolderTree());
            setProjectAndFolder(vcsProject, vcsProject.getRootWorkingFolder());
        }

        public bool setProjectAndFolder( VcsProject vcsProject, Folder folder)
        {
            // Compares the repository IDs of the new folder's server and the tree's current root.
            // On a mismatch it shows an error naming the current and the new server descriptions,
            // changes nothing and returns false.
            if( !folder.getServer().getRepositoryID().Equals( folderPane.getFolderTree().getRootFolder().getServer().getRepositoryID()))
            {
                StarTeamUtils.showErrorMessageDialog( String.Format( Res.getString( ResIDs.ITEMLISTTBCONTROL_DIFFERENT_SERVER),
                    this.vcsProject.Association.ServerDescription, vcsProject.Association.ServerDescription));
                return false;
            }
            // On a match, the project, tree, item list and toolbar are updated in that order, and
            // the method returns true.
            this.vcsProject = vcsProject;
            folderPane.setVcsProjectAndFolder( vcsProject, folder);
            itemListControl.SetCurrentFolder( folder);
            toolbarControl.UpdateFolderPath( folder);
            return true;
        }
		public void SetSelectedItem(Item item)
		{
			itemListControl.SetSelectedItem(item);
		}

        public ItemListControl ItemListControl
        {
            get { return itemListControl; }
        }

		public FolderTreeControl FolderTreeControl
		{
			get { return folderPane; }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.itemListControl = new ItemListControl();
			this.toolbarControl = new ToolbarControl();
			this.SuspendLayout();
			// 
			// itemListControl
			// 
			this.itemListControl.Location = new System.Drawing.Point(0, 48);
			this.itemListControl.Name = "itemListControl";
			this.itemListControl.Size = new System.Drawing.Size(640, 448);
			this.itemListControl.TabIndex = 0;
			// 
			// toolbarControl
			// 
			this.toolbarControl.Location = new System.Drawing.Point(16, 16);
			this.toolbarControl.Name = "toolbarControl";
			this.toolbarControl.Size = new System.Drawing.Size(560, 24);
			this.toolbarControl.TabIndex = 1;
			// 
			// ItemListTBControl
			// 
			this.Controls.Add(this.toolbarControl);
			this.Controls.Add(this.itemListControl);
			this.Name = "ItemListTBControl";
			this.Size = new System.Drawing.Size(672, 528);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
