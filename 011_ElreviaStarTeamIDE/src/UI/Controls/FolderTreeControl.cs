/*
 * A user control that shows a folder tree for a VcsProject, with a combo box of recently visited
 * folders and a toolbar for refreshing and for switching between the project's working root and
 * its view's root. The combo box items, projectHistory and itemIdHistory are kept in step by
 * index, with the newest entry at index 0 and at most ten entries. Both setVcsProjectAndFolder and
 * tree selections record folders through updateComboBoxHistory. Picking a history entry looks its
 * folder up again by item ID and re-roots the tree there. The last constructed instance is kept in
 * a static field so ResetForClosedProjects can clear its history.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using com.elrevia.starteam.gui;

using com.quavavio.starteam.vts.comm;

using Elrevia.StarTeam.IDE;
using Elrevia.StarTeam.IDE.Utils;

namespace Elrevia.StarTeam.IDE.UI.Controls
{
	using com.quavavio.starteam;
	/// <summary>
	/// 	This user control provides for a folder tree navigation
	/// </summary>
	/// <remarks>
	/// The user control was designed based on <see cref="UserControl" />
	/// </remarks>
	public class FolderTreeControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox comboBoxHistory;
		private System.Windows.Forms.ToolTip toolTip; 
		private System.Windows.Forms.ToolBar toolBar;
        private com.elrevia.starteam.gui.FolderTree folderTree;
		private System.Windows.Forms.ToolBarButton toolBarButtonRefresh; 
		private System.Windows.Forms.ToolBarButton toolBarButtonShowViewRoot;
		private VcsProject vcsProject;

		private static readonly string showViewRootButtonToolTip = Res.getString(ResIDs.FOLDERTREECONTROL_SHOWVIEWROOTBUTTONTOOLTIP);
		private static readonly string showProjectRootButtonToolTip = Res.getString(ResIDs.FOLDERTREECONTROL_SHOWPROJECTROOTBUTTONTOOLTIP);
		private static readonly string refreshButtonToolTip = Res.getString(ResIDs.FOLDERTREECONTROL_REFRESHBUTTONTOOLTIP);

		/// <summary>
		/// projectHistory and itemIdHistory run parallel to comboBoxHistory.Items: index i in all
		/// three holds the path text, owning project and folder item ID of one entry, so every
		/// insert or removal must touch all three.
		/// </summary>
		private ArrayList projectHistory;
		private ArrayList itemIdHistory;
		private System.Windows.Forms.TreeViewEventHandler m_treeViewEventHandler;
		/// <summary>
		/// Set at the end of the constructor and set to null by Dispose of any instance; with
		/// several controls alive, only the last constructed one is reached by the static method.
		/// </summary>
		private static FolderTreeControl m_instance;

		/// <summary>
		/// Clean up the history, when the projects closed
		/// </summary>
		public static void ResetForClosedProjects()
		{
			// Nothing is done if no control has been built or the last one was disposed.
			if (m_instance == null)
				return;
			m_instance.ResetForClosedProjects1();
		}

		/// <summary>
		/// All three lists are cleared together so their indexes stay aligned.
		/// </summary>
		public void ResetForClosedProjects1()
		{
			projectHistory.Clear();
			itemIdHistory.Clear();
			comboBoxHistory.Items.Clear();
		}

		public FolderTreeControl(VcsProject vcsProject)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Runs after InitializeComponent because it fills the toolBar created there; it also
			// must precede setVcsProjectAndFolder, which sets the show-view-root button's image
			// and visibility.
			InitializeToolbarButtons();
			setToolTip();
			
			// 	FolderTree must be initialized separately, so simply copy and paste code from of InitializeComponent() above
			this.folderTree = new com.elrevia.starteam.gui.FolderTree();
			// Same name that the layout string in LayoutComponents uses for the tree.
			this.folderTree.Name = "folderTree";

			// The history lists must exist before setVcsProjectAndFolder, which ends by calling
			// updateComboBoxHistory.
			projectHistory = new ArrayList();
			itemIdHistory = new ArrayList();

			setVcsProjectAndFolder(vcsProject, vcsProject.getRootWorkingFolder());
			
			// The AfterSelect handler is attached only after the initial folder is set, so that
			// folder is recorded once, by setVcsProjectAndFolder. The handler is kept in a field
			// so Clean can detach it.
			m_treeViewEventHandler = new System.Windows.Forms.TreeViewEventHandler(this.folderTree_AfterSelect);
			this.folderTree.AfterSelect += m_treeViewEventHandler;

			this.Controls.Add(folderTree);
			LayoutComponents();
			m_instance = this;
		}

		/// <summary>
		/// Delays are in milliseconds: the tip appears after 1 s, stays 5 s, and takes 0.5 s to
		/// reappear when the pointer moves to another control.
		/// </summary>
		private void setToolTip()
		{
			this.toolTip = new ToolTip();
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 1000;
			toolTip.ReshowDelay = 500;
			toolTip.ShowAlways = true;
		}

		public FolderTree getFolderTree()
		{
			return folderTree;
		}

		/// <summary>
		/// After this, tree selections no longer reach the history.
		/// </summary>
		public void Clean()
		{
			this.folderTree.AfterSelect -= m_treeViewEventHandler;
		}

		/// <summary>
		/// Chooses the tree root for folder: first the project's working root, then the view's root
		/// if folder does not lie under the working root. projectRootShown is computed before that
		/// switch. It is true when the working root has no parent, meaning it already is the view
		/// root, so the toggle button is hidden because both roots are the same.
		/// </summary>
		public void setVcsProjectAndFolder(VcsProject vcsProject, Folder folder)
		{
			this.vcsProject = vcsProject; 
			Folder currentRoot = vcsProject.getRootWorkingFolder();
			Folder viewRoot = currentRoot.getView().getRootFolder();

			bool projectRootShown = currentRoot.getParentFolder() == null;

			//If IM (or us) replaces the WorkFolder with a view's root or vice-versa,
			//we have to check which one is the correct one to use for the specified <folder>.
			if(StarTeamUtils.getRelativePath(currentRoot.getFolderHierarchy(), folder.getFolderHierarchy()) == null)
				currentRoot = viewRoot;
			
			folderTree.setRootFolder(currentRoot);
			folderTree.setSelectedFolder(folder);
			bool viewRootShown = currentRoot.getParentFolder() == null;
			// Indexes refer to the list built in InitializeToolbarButtons: 1 is the show-view-root
			// image and 2 the show-project-root image.
			toolBarButtonShowViewRoot.ImageIndex = viewRootShown ? 1 : 2;
			toolBarButtonShowViewRoot.Visible = ! projectRootShown;
			// Records folder against the vcsProject stored at the top of this method.
			updateComboBoxHistory(folder);
		}


		/// <summary>
		/// Image order fixes the indexes used elsewhere: 0 refresh, 1 show view root, 2 show
		/// project root.
		/// </summary>
		private void InitializeToolbarButtons()
		{
			ImageList imageList = new ImageList();
			imageList.Images.Add(Global.refreshBitmap);
			imageList.Images.Add(Global.showViewRootBitmap);
			imageList.Images.Add(Global.showProjectRootBitmap);

			toolBar.ImageList = imageList;

		    toolBarButtonRefresh = new ToolBarButton();
		    toolBarButtonRefresh.ToolTipText = refreshButtonToolTip;
		    toolBarButtonRefresh.ImageIndex = 0;

		    toolBarButtonShowViewRoot = new ToolBarButton();
		    toolBarButtonShowViewRoot.ToolTipText = showViewRootButtonToolTip;
            toolBarButtonShowViewRoot.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
		    toolBarButtonShowViewRoot.ImageIndex = 1;
 
		    toolBar.Buttons.Add(toolBarButtonRefresh);
		    toolBar.Buttons.Add(toolBarButtonShowViewRoot);
		}

	
 
		private void LayoutComponents()
		{
			// The combo box and toolbar share the top row, with the combo box stretching up to the
			// toolbar's left edge. The tree fills everything below the toolbar.
			StarTeamUtils.LayoutControl(this, "comboBoxHistory.left=form.left,comboBoxHistory.top=form.top,comboBoxHistory.right=toolBar.left,toolBar.right=form.right,toolBar.top=form.top,folderTree.left=form.left,folderTree.right=form.right,folderTree.top=toolBar.bottom,folderTree.bottom=form.bottom");			
		}

		/// <summary>
		/// Rechecks every history entry by path after associations change. The loop runs from
		/// oldest to newest so RemoveAt(i) never shifts an entry still to be visited. If the newest
		/// entry cannot be resolved, a warning is shown and the tree is left alone. If it now
		/// resolves to a folder with a different item ID, the tree is re-rooted there.
		/// </summary>
		public void ResetAfterManageAssociations()
		{
			Folder newFolder = null;
			bool shouldWarn4Current = false;

			for(int i = comboBoxHistory.Items.Count - 1 ; i >= 0; i--)
			{
				string folderFullPath = (string)comboBoxHistory.Items[i];
				VcsProject project = (VcsProject)projectHistory[i];
				Folder folder = null;

				if(project.isAssociated())
				{
					try
					{
						folder = StarTeamUtils.getStFolder(project, folderFullPath, false, false);
						if(folder != null)
						{
							if( i == 0 )
							{
								int folderItemId = (int)itemIdHistory[0];
								// A different ID means the same path now names another folder, so
								// the tree must be reset to it.
								if(folderItemId != folder.getItemID())
								{
									newFolder = folder;
								}
							}
							// Stored IDs are refreshed so later combo selections, which look
							// folders up by ID, find the current folder.
							itemIdHistory[i] = folder.getItemID();
						}
					}
					catch (Exception)
					{
						//	Can't find folder with pathFolder
					}
				}

				if(folder == null && i == 0)
				{
					shouldWarn4Current = true;
				}

				// An entry is removed only while more than one remains. For example, with three
				// unresolved entries, indexes 2 and 1 are removed, index 0 stays, and the warning
				// is raised.
				if(folder == null && comboBoxHistory.Items.Count > 1)
				{
					comboBoxHistory.Items.RemoveAt(i);
					projectHistory.RemoveAt(i);
					itemIdHistory.RemoveAt(i);
				}
			}

			if(shouldWarn4Current)
			{
			    StarTeamUtils.showWarningMessage(Res.getString(ResIDs.FOLDERTREECONTROL_STARTEAM_WINDOW_NOT_ASSOC));
				return; //	no need to setVcsProjectAndFolder()
			}

			if(newFolder != null)
			{
				// Index 0 is still present here because a resolved newest entry is never removed.
				VcsProject theFirstProject = (VcsProject)projectHistory[0];
				setVcsProjectAndFolder(theFirstProject, newFolder);
			}
		}
	

		/// <summary>
		/// Re-roots the tree at the chosen history entry, finding the folder by its stored item ID
		/// in that entry's project's current view. It returns early when nothing is selected, when
		/// the folder is no longer in the view, or when it is already the tree's selected folder.
		/// </summary>
		private void comboBoxHistory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				string folderFullPath  = (string)this.comboBoxHistory.SelectedItem;
				// The full path goes into the tooltip because the combo box may be too narrow to
				// show it.
				toolTip.SetToolTip(comboBoxHistory, folderFullPath);

                
				int index =  comboBoxHistory.SelectedIndex;
				
				if(folderFullPath == null)
				{
					return; // nothing selected
				}
				// The vcsProject field is switched to the entry's project before the lookup, so
				// the view searched and any later history entries belong to that project.
				vcsProject = (VcsProject)projectHistory[index];
				int folderItemId = (int)itemIdHistory[index];

				View currView = this.vcsProject.getRootWorkingFolder().getView();
				Folder folder = currView.findFolder(folderItemId);
				
				if(folder == null)
				{
					return; //	Wrong comboBox
				}
                
				if(folder == this.folderTree.getSelectedFolder())
				{
					return;
				}
				
				setVcsProjectAndFolder(vcsProject, folder);
				
			}
			catch(Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}
		}

		private void folderTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try 
			{
				
				Folder selectedFolder = folderTree.getSelectedFolder();
				updateComboBoxHistory(selectedFolder);
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}		
		}

		/// <summary>
		/// Moves folder's path to the front of the history. It returns at once if the path is
		/// already newest, removes any older duplicate, and drops index 9 when the list is full. It
		/// then inserts the entry at index 0 in all three lists. Example: with [A, B, C], recording
		/// C gives [C, A, B].
		/// </summary>
		private void updateComboBoxHistory(Folder folder)
		{
			this.comboBoxHistory.SuspendLayout();
 
			string newItemText = StarTeamUtils.GetRootSlashedPath(folder);
			if(comboBoxHistory.Items.Count > 0)
			{
				string currentItemText = (string)comboBoxHistory.Items[0];
				if(newItemText.Equals(currentItemText))
				{
					return;
				}
			}

			for(int i = 0; i < comboBoxHistory.Items.Count; i++)
			{
				string itemText = (string)comboBoxHistory.Items[i];
				if(itemText.Equals(newItemText))
				{
					comboBoxHistory.Items.RemoveAt(i);
					projectHistory.RemoveAt(i);
					itemIdHistory.RemoveAt(i);
					break;
				}
			}

			// This keeps the history at ten entries or fewer: when full, the oldest entry is
			// dropped before the insert.
			if(comboBoxHistory.Items.Count == 10)
			{
				comboBoxHistory.Items.RemoveAt(9);
				projectHistory.RemoveAt(9);
				itemIdHistory.RemoveAt(9);
			
			}

			comboBoxHistory.Items.Insert(0, newItemText);
			// Uses the current vcsProject field, so callers must store the project first.
			projectHistory.Insert(0, vcsProject);
			itemIdHistory.Insert(0, folder.getItemID());
			// Setting the selection can raise SelectedIndexChanged. That handler finds this same
			// folder again and returns if it is already the tree's selected folder.
			comboBoxHistory.SelectedIndex = 0;

			this.comboBoxHistory.ResumeLayout();
		}


		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				ToolBarButton clickedButton = e.Button;

				//	Re-fetch data button
		
				if( clickedButton.Equals(toolBarButtonRefresh) )
				{
					// After reloading folders, the current root is found again by item ID in its
					// view. The view's root is used if that folder is gone, and Reset then keeps
					// the selection where it can.
					vcsProject.RefreshFolders();
					Folder folder = folderTree.getRootFolder();
					int folderItemId = folder.getItemID();
					View folderView = folder.getView();
					folder = folderView.findFolder(folderItemId);
					if(folder == null)
					{
						folder = folderView.getRootFolder();
					}
					Reset(folder);
				}

				//	Display the root of folders in the toggleButton (toggle with next button)
		
				if( clickedButton.Equals(toolBarButtonShowViewRoot) ) 
				{
					// True when the current root has a parent, that is, when the tree shows a
					// working folder below the view root. True makes the tree switch to the view
					// root and false switches it back to the project's working root.
					bool viewRootShown = folderTree.getRootFolder().getParentFolder() != null;

					// Returning to the project root is refused for an unassociated project, and
					// the tree stays at the view root.
					if( (viewRootShown == false) && vcsProject.isAssociated() == false )
					{
						StarTeamUtils.showErrorMessage(string.Format(Res.getString(ResIDs.FOLDERTREECONTROL_PLEASE_ASSOC_FIRST),System.IO.Path.GetFileName(vcsProject.ProjectFilePath)));						
						viewRootShown = true;
					}
					// The image and tooltip are set from the target root chosen above.
					toolBarButtonShowViewRoot.ImageIndex = viewRootShown ? 1 : 2;
					toolBarButtonShowViewRoot.ToolTipText = viewRootShown ? FolderTreeControl.showProjectRootButtonToolTip : FolderTreeControl.showViewRootButtonToolTip  ;
					Folder folder;

					if(viewRootShown) //eq. toolbar-button is on
					{
						folder = folderTree.getRootFolder().getView().getRootFolder(); //Show view's root folder
					}
					else
					{
						folder = vcsProject.getRootWorkingFolder();
					}
					Reset(folder);
				}
			}
			catch (Exception ex)
			{
				StarTeamUtils.showErrorMessage(ex);
			}		
		}
		
		/// <summary>
		/// Re-roots the tree and tries to keep the previous selection by finding its item ID in the
		/// new root's view. It falls back to the root when that folder is missing or lies outside
		/// the new root. The selection is read before setRootFolder so the previous one is
		/// captured.
		/// </summary>
		private void Reset(Folder rootFolder)
		{
			View rootView = rootFolder.getView();
			Folder selectedFolder = folderTree.getSelectedFolder();
			folderTree.setRootFolder(rootFolder);

			if(selectedFolder == null)	//Happens after setAssociated is called...
				selectedFolder = rootFolder;

			selectedFolder = rootView.findFolder(selectedFolder.getItemID());
			if(selectedFolder == null)
			{
				folderTree.setSelectedFolder(rootFolder);
				return;
			}

			string vcsProjectPath = rootFolder.getFolderHierarchy();
			string selectedFolderPath = selectedFolder.getFolderHierarchy();

			// A non-null relative path means the selected folder lies inside the new root's
			// hierarchy.
			if(StarTeamUtils.getRelativePath(vcsProjectPath, selectedFolderPath) != null)
			{
				folderTree.setSelectedFolder(selectedFolder);
			}
			else
			{
				folderTree.setSelectedFolder(rootFolder);
			}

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
            // Cleared whether or not this instance is the one stored.
            m_instance = null;
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBoxHistory = new System.Windows.Forms.ComboBox();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.SuspendLayout();
			// 
			// comboBoxHistory
			// 
			this.comboBoxHistory.Location = new System.Drawing.Point(16, 16);
			this.comboBoxHistory.Name = "comboBoxHistory";
			this.comboBoxHistory.Size = new System.Drawing.Size(176, 21);
			this.comboBoxHistory.TabIndex = 0;
			this.comboBoxHistory.SelectedIndexChanged += new System.EventHandler(this.comboBoxHistory_SelectedIndexChanged);
			// 
			// toolBar
			// 
			this.toolBar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.toolBar.Divider = false;
			this.toolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar.DropDownArrows = true;
			this.toolBar.Location = new System.Drawing.Point(208, 16);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(64, 40);
			this.toolBar.TabIndex = 1;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			this.toolBar.Appearance =  System.Windows.Forms.ToolBarAppearance.Flat;
			// 
			// FolderTreeControl
			// 
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.comboBoxHistory);
			this.Name="FolderTreeControl";
			this.Size = new System.Drawing.Size(288, 344);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
