/*
 * Shows a strip of toolbar buttons, the filter chooser of the selected items pane and a folder
 * label above an item list, and sends button clicks to that list. The constructor builds only the
 * designer controls. The buttons, image list and filter chooser exist only after
 * Initialize(itemListControl, folderTree), which stores the item list that every handler and
 * RefreshToolbarPane read. When the list's tab changes, the toolbar rebuilds its button set for
 * the pane's item type, swaps in that pane's filter chooser and lays itself out again. Selection
 * changes switch the compare button on or off, and clicks change the descendants scope, refresh,
 * open labels, compare a file or switch between list and tree view.
 */
namespace Elrevia.StarTeam.IDE.UI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Elrevia.StarTeam.IDE.Utils;
    using com.elrevia.starteam.gui;
    
    public class ToolbarControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ToolBar toolBar;
        /// <summary>
        /// InitializeComponent does not create this chooser. RefreshToolbarPane takes it from the
        /// selected items pane and replaces it on every refresh.
        /// </summary>
        private FilterChooser filterChooser;
        private System.Windows.Forms.Label labelFolder;
        /// <summary>
        /// Null until Initialize runs. RefreshToolbarPane and the event handlers call methods on
        /// it.
        /// </summary>
        private ItemListControl m_itemList;
        /// <summary>
        /// May be null, so the tab-change handler checks it before use.
        /// </summary>
        private FolderTree m_folderTree;
        /// <summary>
        /// The six buttons are created once in Initialize. RefreshToolbarPane only removes and
        /// re-adds these same objects.
        /// </summary>
        private System.Windows.Forms.ToolBarButton toolBarButtonAllDescendants;
        private System.Windows.Forms.ToolBarButton toolBarButtonRefresh;
        private System.Windows.Forms.ToolBarButton toolBarButtonLabel;
        private System.Windows.Forms.ToolBarButton toolBarButtonDiff;
        private System.Windows.Forms.ToolBarButton toolBarButtonListView;
        private System.Windows.Forms.ToolBarButton toolBarButtonTreeView;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Static, so the tooltip texts are resolved once, when the type is first used. A culture
        /// change after that does not alter them.
        /// </summary>
        private static readonly string allDescendantsButtonToolTip = Res.getString(ResIDs.TOOLBARCONTROL_ALL_DESCENDANTS);
        private static readonly string refreshButtonToolTip = Res.getString(ResIDs.TOOLBARCONTROL_REFRESH);
        private static readonly string labelButtonToolTip = Res.getString(ResIDs.TOOLBARCONTROL_LABELS);
        private static readonly string diffButtonToolTip = Res.getString(ResIDs.TOOLBARCONTROL_COMPARE_CONTENTS);
        private static readonly string listViewButtonToolTip = Res.getString(ResIDs.TOOLBARCONTROL_LIST_DISPLAY);
        private static readonly string treeViewButtonToolTip = Res.getString(ResIDs.TOOLBARCONTROL_TREE_DISPLAY);
        
        public ToolbarControl()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Fills in what the designer cannot: the two references, the buttons, the first pane
        /// layout and the event subscriptions. Each call subscribes both handlers again, so a
        /// second call makes each event run them twice.
        /// </summary>
        public void Initialize(ItemListControl itemListControl, FolderTree folderTree)
        {
            m_itemList = itemListControl;
            m_folderTree = folderTree;
            // Must follow the two assignments, because RefreshToolbarPane calls
            // m_itemList.getSelectedItemsPane().
            Initialize();

            m_itemList.TabPageChanged += new System.EventHandler(ItemListControl_TabPageChanged);
            m_itemList.SelectionChanged += new System.EventHandler(ItemListControl_SelectionChanged);
        }

        //----UpdateAllDescendantsButton
        public void UpdateAllDescendantsButton()
        {
            // The button is null before Initialize, so an early call does nothing.
            if (toolBarButtonAllDescendants != null)
            {
                ItemsPane itemPane = m_itemList.getSelectedItemsPane();
                // Copies the pane's full-scope state onto the toggle, keeping the button correct
                // when the scope changes somewhere other than this toolbar.
                toolBarButtonAllDescendants.Pushed = itemPane.isFullScope();
            }
        }

        //----Initialize

        private void Initialize()
        {
            // The order of the Adds sets each image's index: all descendants 0, refresh 1, labels
            // 2, diff 3, list 4, tree 5. Changing the order shifts the icons shown on the
            // ImageIndex values set below.
            ImageList imageList = new ImageList();
            imageList.Images.Add(Global.allDescendantsBitmap);
            imageList.Images.Add(Global.refreshBitmap);
            imageList.Images.Add(Global.labelsBitmap);
            imageList.Images.Add(Global.diffBitmap);
            imageList.Images.Add(Global.listViewBitmap);
            imageList.Images.Add(Global.treeViewBitmap);
            toolBar.ImageList = imageList;

            // Create the toolbar buttons
            toolBarButtonAllDescendants = new ToolBarButton();
            toolBarButtonAllDescendants.ToolTipText = allDescendantsButtonToolTip;
            toolBarButtonAllDescendants.Style = ToolBarButtonStyle.ToggleButton;
            toolBarButtonAllDescendants.ImageIndex = 0;

            toolBarButtonRefresh = new ToolBarButton();
            toolBarButtonRefresh.ToolTipText = refreshButtonToolTip;
            toolBarButtonRefresh.ImageIndex = 1;

            toolBarButtonLabel = new ToolBarButton();
            toolBarButtonLabel.ToolTipText = labelButtonToolTip;
            toolBarButtonLabel.ImageIndex = 2;

            toolBarButtonDiff = new ToolBarButton();
            toolBarButtonDiff.ToolTipText = diffButtonToolTip;
            toolBarButtonDiff.ImageIndex = 3;
            // Starts disabled. The selection handler enables it only for a single existing file
            // whose status is not MISSING.
            toolBarButtonDiff.Enabled = false;

            toolBarButtonListView = new ToolBarButton();
            toolBarButtonListView.ToolTipText = listViewButtonToolTip;
            toolBarButtonListView.Style = ToolBarButtonStyle.ToggleButton;
            // List view starts pushed and tree view unpushed. The click handler keeps exactly one
            // of the pair pushed.
            toolBarButtonListView.Pushed = true;
            toolBarButtonListView.ImageIndex = 4;

            toolBarButtonTreeView = new ToolBarButton();
            toolBarButtonTreeView.ToolTipText = treeViewButtonToolTip;
            toolBarButtonTreeView.Style = ToolBarButtonStyle.ToggleButton;
            toolBarButtonTreeView.Pushed = false;
            toolBarButtonTreeView.ImageIndex = 5;

            // Refreshing first sets the toolbar width and adds the filter chooser, both of which
            // the layout rules position against.
            RefreshToolbarPane();
            LayoutToolBarComponents();
        }

        //----LayoutToolBarComponents

        private void LayoutToolBarComponents()
        {
            // Puts the toolbar at the left edge at full height, the filter chooser 2 units right
            // of the toolbar, and the label from 2 units right of the chooser to the right edge.
            // The names in the rule string must match the controls' Name values.
            StarTeamUtils.LayoutControl(this,
                "toolBar.left=form.left,toolBar.top=form.top,toolBar.bottom=form.bottom, "+
                "filterChooser.left=toolBar.right+2,filterChooser.top=form.top,filterChooser.bottom=form.bottom, "+
                "labelFolder.left=filterChooser.right+2,labelFolder.right=form.right,labelFolder.top=form.top,labelFolder.bottom=form.bottom"
                );
        }

        //----toolbar_ButtonClick
        
        private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                // Every click reads the selected pane, though only the labels, diff, list and tree
                // branches use it.
                ItemsPane itemPane = m_itemList.getSelectedItemsPane();
                ToolBarButton button = e.Button;
                // Toggle the appropriate view based on the button pressed
                if (button.Equals(toolBarButtonAllDescendants))
                {
                    // Pushed is read as the state after this click, so pressing the toggle asks
                    // the list for all descendants and releasing it asks for the current folder
                    // only.
                    bool isAllDescendantsRequested = button.Pushed;
                    m_itemList.AllDescendants = isAllDescendantsRequested;
                }
                else if (button.Equals(toolBarButtonRefresh))
                {
                    m_itemList.RefreshItemsPane();
                }
                else if (button.Equals(toolBarButtonLabel))
                {
                    ViewLabelsComponent labels = new ViewLabelsComponent();
                    com.quavavio.starteam.View view = itemPane.getItemsManagerContext().getView();
                    labels.setView(view);

                    OkCancelDialog dialog = new OkCancelDialog(Res.getString(ResIDs.TOOLBARCONTROL_LABELS));
                    dialog.Icon = Global.StarTeamIcon;
                    dialog.addCenterControl(labels);
                    dialog.setOkDefault(true);
                    dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                    // The dialog is modal. A form shown with ShowDialog is not disposed when it
                    // closes, so the next line frees it.
                    dialog.ShowDialog(StarTeamUtils.ParentWindow);
                    dialog.Dispose();
                }
                else if (button.Equals(toolBarButtonDiff))
                {
                    com.quavavio.starteam.Items selectedItems = itemPane.getSelectedItems();

                    // An empty selection ends the click with no action.
                    if (selectedItems.size() == 0)
                    {
                        return;
                    }

                    // Only the first selected item is compared. The diff button is placed on the
                    // toolbar only for file panes.
                    com.quavavio.starteam.File file = selectedItems.getAt(0) as com.quavavio.starteam.File;
                    string name = file.getFullName();
                    StarTeamOperations.diff(file, name);
                }
                else if (button.Equals(toolBarButtonListView))
                {
                    // Clicking the list button while it is already pushed releases it. The code
                    // pushes it again and returns, leaving the view type unchanged.
                    if (!button.Pushed)
                    {
                        toolBarButtonListView.Pushed = true;
                        toolBarButtonTreeView.Pushed = false;
                        return;
                    }

                    // The button is pushed at this point. Releasing tree view keeps exactly one of
                    // the pair pushed before the pane switches to list view.
                    toolBarButtonListView.Pushed = true;
                    toolBarButtonTreeView.Pushed = false;
                    com.elrevia.starteam.gui.model.ItemsManagerContext context = itemPane.getItemsManagerContext();
                    context.setViewType(com.elrevia.starteam.gui.model.ItemsManagerContext.LIST_VIEW);
                    // The changed context is handed back to the pane so that the pane receives the
                    // new view type.
                    itemPane.setItemsManagerContext(context);
                }
                else if (button.Equals(toolBarButtonTreeView))
                {
                    // Same rule as the list button: a click on the already-pushed tree button only
                    // restores the pair.
                    if (!button.Pushed)
                    {
                        toolBarButtonTreeView.Pushed = true;
                        toolBarButtonListView.Pushed = false;
                        return;
                    }

                    toolBarButtonTreeView.Pushed = true;
                    toolBarButtonListView.Pushed = false;
                    com.elrevia.starteam.gui.model.ItemsManagerContext context = itemPane.getItemsManagerContext();
                    context.setViewType(com.elrevia.starteam.gui.model.ItemsManagerContext.TREE_VIEW);
                    itemPane.setItemsManagerContext(context);
                }
            }
            catch (Exception ex)
            {
                // An exception from any branch is shown as an error instead of propagating out of
                // the event.
                StarTeamUtils.showErrorMessage(ex);
            }
        }

        //----ItemListControl_TabPageChanged

        private void ItemListControl_TabPageChanged(object sender, EventArgs e)
        {
            try
            {
                // The folder tree follows the new tab's folder only when this workspace setting is
                // true.
                if (FileMethods.WorkspaceRestoreSelectedFolderOnTabChange)
                {
                    ItemsPane itemPane = m_itemList.getSelectedItemsPane();
                    com.quavavio.starteam.Folder item = itemPane.getFolder();
                    if (m_folderTree != null)
                    {
                        m_folderTree.setSelectedFolder(item);
                    }
                }
                // A new tab can hold a different item type, which changes the button set, the
                // toolbar width and the filter chooser. The layout is therefore applied again
                // afterwards.
                RefreshToolbarPane();
                LayoutToolBarComponents();
            }
            catch (Exception ex)
            {
                StarTeamUtils.showErrorMessage(ex);
            }
        }

        //----ItemListControl_SelectionChanged

        private void ItemListControl_SelectionChanged(object sender, EventArgs ev)
        {
            try
            {
                // The cast needs ItemSelectionChangedEventArgs. Any other argument type throws,
                // and the catch below reports it.
                ItemSelectionChangedEventArgs e = (ItemSelectionChangedEventArgs)ev;

                ItemsPane itemPane = m_itemList.getSelectedItemsPane();
                com.quavavio.starteam.Items newSelectedItems = e.getNewSelection();
                com.quavavio.starteam.TypeNames typeNames = ((com.quavavio.starteam.Item)(itemPane.getFolder())).getServer().getTypeNames();
                // Only file panes change the diff button. For other pane types it is left as it
                // was, and it is not on their toolbar anyway.
                if (itemPane.getType().getName().Equals(typeNames.FILE))
                {
                    // Examples: zero or two selected items disable it; one new item disables it;
                    // one existing file enables it unless its status is MISSING.
                    if (newSelectedItems.size() == 1)
                    {
                        com.quavavio.starteam.Item item = (com.quavavio.starteam.Item)newSelectedItems.getAt(0);

                        if (!item.isNew())
                        {
                            com.quavavio.starteam.File file = (com.quavavio.starteam.File)item;
                            int status = file.getStatus();

                            toolBarButtonDiff.Enabled = (status != com.quavavio.starteam.Status.MISSING);
                        }
                        else
                        {
                            toolBarButtonDiff.Enabled = false;
                        }
                    }
                    else
                    {
                        toolBarButtonDiff.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                StarTeamUtils.showErrorMessage(ex);
            }
        }

        //----updateFolderPath

        public void UpdateFolderPath(com.quavavio.starteam.Folder folder)
        {
            if (labelFolder != null)
            {
                // The localized prefix and the folder hierarchy are joined with no separator added
                // between them.
                labelFolder.Text = Res.getString(ResIDs.TOOLBARCONTROL_CONTENTS_OF) + folder.getFolderHierarchy();
            }
        }

        //----RefreshToolbarPane

        private void RefreshToolbarPane()
        {
            // Suspending layout batches the button, width and chooser changes. ResumeLayout(true)
            // then carries out the pending layout once.
            SuspendLayout();

            ItemsPane itemPane = m_itemList.getSelectedItemsPane();
            com.quavavio.starteam.TypeNames typeNames = ((com.quavavio.starteam.TypedResource)itemPane.getFolder()).getTypeNames();
            // The button set is chosen by the pane's type name: four buttons for files (with
            // diff), three for change requests, and five for any other type (adding list and tree
            // view).
            if (itemPane.getType().getName().Equals(typeNames.FILE))
            {
                toolBar.Buttons.Clear();

                toolBar.Buttons.Add(toolBarButtonAllDescendants);
                toolBar.Buttons.Add(toolBarButtonRefresh);
                toolBar.Buttons.Add(toolBarButtonLabel);
                toolBar.Buttons.Add(toolBarButtonDiff);
            }
            else if (itemPane.getType().getName().Equals(typeNames.CHANGEREQUEST))
            {
                toolBar.Buttons.Clear();

                toolBar.Buttons.Add(toolBarButtonAllDescendants);
                toolBar.Buttons.Add(toolBarButtonRefresh);
                toolBar.Buttons.Add(toolBarButtonLabel);
            }
            else
            {
                toolBar.Buttons.Clear();

                toolBar.Buttons.Add(toolBarButtonAllDescendants);
                toolBar.Buttons.Add(toolBarButtonRefresh);
                toolBar.Buttons.Add(toolBarButtonLabel);
                toolBar.Buttons.Add(toolBarButtonListView);
                toolBar.Buttons.Add(toolBarButtonTreeView);
            }

            int buttonCount = toolBar.Buttons.Count;
            // The width gives each button one extra unit. With the designer's ButtonSize width of
            // 23, four buttons give (23+1)*4 = 96, five give 120 and three give 72.
            int toolBarWidth = (toolBar.ButtonSize.Width + 1) * buttonCount;
            toolBar.Width = toolBarWidth;

            // Removes the previous pane's chooser so that only one chooser is ever among the
            // controls. On the first call there is no previous one.
            if (Controls.Contains(filterChooser))
                Controls.Remove(filterChooser);
            filterChooser = itemPane.getFilterChooser();
            // The name has to be "filterChooser" for the rule string in LayoutToolBarComponents to
            // find this control.
            filterChooser.Name = "filterChooser";
            // The chooser takes its preferred size. Its left, top and bottom are set afterwards by
            // the layout rules.
            filterChooser.Size = filterChooser.getPreferredSize();
            Controls.Add(filterChooser);

            ResumeLayout(true);
        }

        //----Dispose

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // InitializeComponent gives components no value, so it stays null and this check
                // skips it.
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
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.labelFolder = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar.ButtonSize = new System.Drawing.Size(23, 22);
            this.toolBar.Divider = false;
            this.toolBar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar.DropDownArrows = true;
            this.toolBar.Location = new System.Drawing.Point(8, 8);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(96, 26);
            this.toolBar.TabIndex = 0;
            this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            // 
            // labelFolder
            // 
            this.labelFolder.Location = new System.Drawing.Point(448, 16);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.TabIndex = 1;
            this.labelFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ToolbarControl
            // 
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.toolBar);
            this.Name = "ToolbarControl";
            this.Size = new System.Drawing.Size(560, 46);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
