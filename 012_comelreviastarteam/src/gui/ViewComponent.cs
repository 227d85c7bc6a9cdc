namespace com.elrevia.starteam.gui {
    using System;

    /// <summary>
    /// A ViewComponent is an all-in-one component for displaying a StarTeam View.
    /// The ViewComponent contains a FolderTree that allows the user to navigate
    /// the folders of the View, various ItemsPanes that represent the items currently
    /// being shown (File, CR, Topic, etc), and an ItemDetailPane that will display
    /// values for various properties of a selected item.
    /// </summary>
    public class ViewComponent : System.Windows.Forms.UserControl {
        /// <summary>
        /// The actual View we are displaying
        /// </summary>
        private com.quavavio.starteam.View m_view = null;
        /// <summary>
        /// The context the ItemsManager uses to make decisions about what Items to visualize
        /// </summary>
        private com.elrevia.starteam.gui.model.ItemsManagerContext m_context = new com.elrevia.starteam.gui.model.ItemsManagerContext();

        #region Designer-generated code
        /// <summary>
        /// Sets the view for this component and points the folder tree at its root folder,
        /// or clears the folder tree when no view is given.
        /// </summary>
        /// <param name="view">View to setup the component with</param>
        public void setView(com.quavavio.starteam.View view)
        {
            // Stored before the null check, so getView returns null after a null view is set.
            m_view = view;
            if (m_view != null)
                folderTree1.setRootFolder(m_view.getRootFolder());
            else
                folderTree1.setRootFolder(null);
        }

        /// <summary>
        /// Returns the View currently being visualized by this component
        /// </summary>
        /// <returns></returns>
        public com.quavavio.starteam.View getView()
        {
            return m_view;
        }


        /// <summary>
        /// Handles the selection of a new folder.  The type of item to display is taken
        /// from the selected tab; the filter is chosen from the filters of the type of
        /// the first item in the folder.
        /// </summary>
        /// <param name="sender">can be ignored for now</param>
        /// <param name="e">can be ignored for now</param>
        private void folderTree1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
            com.quavavio.starteam.Folder selFolder = folderTree1.getSelectedFolder();
            // The folder is stored even when it is null. Type and filter then keep their earlier
            // values.
            m_context.setFolder(selFolder);
            if (selFolder != null) {
                com.quavavio.starteam.Type selType = getSelectedType(selFolder);
                m_context.setType(selType);

                // Items are requested by the type's server name, so the tab decides which kind of
                // item is listed.
                com.quavavio.starteam.Items items = new com.elrevia.starteam.gui.model.ItemCollection(selFolder.getItems(selType.getName()));
                // A filter is chosen only when the folder holds at least one item of the selected
                // type. Otherwise the filter from the previous selection stays in the context.
                if (items.size() > 0)
                    m_context.setFilter(getFilter(items.getAt(0).getType().getFilters()));
            }
            // The same context instance is handed to whichever pane is selected, including when no
            // folder is selected.
            selectedPane.setItemsManagerContext(m_context);
            this.PerformLayout();
        }

        /// <summary>
        /// Maps the selected tab to the server's own type, so the type names always come from the
        /// server of the folder.
        /// </summary>
        private com.quavavio.starteam.Type getSelectedType(com.quavavio.starteam.Folder f) {
            int index = tabControl.SelectedIndex;
            if (isFileSelected())
                return f.getServer().typeForName(f.getServer().getTypeNames().FILE);
            if (isCRSelected())
                return f.getServer().typeForName(f.getServer().getTypeNames().CHANGEREQUEST);
            if (isRequirementSelected())
                return f.getServer().typeForName(f.getServer().getTypeNames().REQUIREMENT);
            if (isTaskSelected())
                return f.getServer().typeForName(f.getServer().getTypeNames().TASK);
            if (isTopicSelected())
                return f.getServer().typeForName(f.getServer().getTypeNames().TOPIC);
            if (isAuditSelected())
                return f.getServer().typeForName(f.getServer().getTypeNames().AUDIT);
            return null;
        }

        private com.quavavio.starteam.Filter getFilter(com.quavavio.starteam.Filter[] list) {
            for (int i = 0; i < list.Length; i++)
                if (list[i].getName().IndexOf("By Status") != -1) {
                    System.Console.WriteLine("using filter: " + list[i].getName());
                    return list[i];
                }
            return list[0];
        }


        /// <summary>
        /// Handle the selection of an item in one of the items panes.  The ItemsPane attribute on which this method is to be called
        /// is indicated by the last tab selected.  This method will call an update on the ItemDetailsPane.
        /// </summary>
        /// <param name="source">ignored</param>
        /// <param name="e">Indicates the new Items collection that is selected</param>
        private void itemsPane_OnItemSelectionChanged(object source, ItemSelectionChangedEventArgs e) {
            com.quavavio.starteam.Item item = null;
            com.quavavio.starteam.Items items = e.getNewSelection();
            // The details pane shows an item only when exactly one is selected. A null, empty or
            // multiple selection clears it.
            if (items != null && items.size() == 1)
                item = items.getAt(0);
            itemDetailsPane1.setItem(item);
            // Display properties come from selectedPane, not from the pane that raised the event.
            itemDetailsPane1.setProperties(selectedPane.getDisplayProperties());
        }

        /// <summary>
        /// Called when the user selects a new items tab.  Handles updating the appropriate widgets on the GUI.
        /// </summary>
        /// <param name="source">can be ignored for now</param>
        /// <param name="e">can be ignored for now</param>
        private void itemsPane_TabChanged(object source, System.EventArgs e) {
            int index = tabControl.SelectedIndex;
            // If no known tab matches, selectedPane keeps its previous value.
            if (isFileSelected())
                selectedPane = filePane;
            else if (isCRSelected())
                selectedPane = crPane;
            else if (isRequirementSelected())
                selectedPane = requirementPane;
            else if (isTaskSelected())
                selectedPane = taskPane;
            else if (isTopicSelected())
                selectedPane = topicPane;
            else if (isAuditSelected())
                selectedPane = auditPane;

            // Runs the folder-selection logic again so the shared context picks up the type of the
            // new tab. It then goes to the new pane, so it must come after selectedPane is
            // reassigned.
            folderTree1_AfterSelect(null, null);

            // pass along the item and properties to the detail pane
            com.quavavio.starteam.Items items = selectedPane.getItemSelection();
            com.quavavio.starteam.Item item = null;
            if (items != null && items.size() == 1)
                item = items.getAt(0);
            itemDetailsPane1.setItem(item);
            itemDetailsPane1.setProperties(selectedPane.getDisplayProperties());
        }

        /// <summary>
        /// Tells whether the File tab is currently selected
        /// </summary>
        /// <returns></returns>
        private bool isFileSelected() {

            return (tabControl.SelectedTab == fileTab);
        }

        /// <summary>
        /// Tells whether the CR tab is currently selected
        /// </summary>
        /// <returns></returns>
        private bool isCRSelected() {
            return (tabControl.SelectedTab == crTab);
        }

        /// <summary>
        /// Tells whether the Requirement tab is currently selected
        /// </summary>
        /// <returns></returns>
        private bool isRequirementSelected() {
            return (tabControl.SelectedTab == requirementTab);
        }

        /// <summary>
        /// Tells whether the Task tab is currently selected
        /// </summary>
        /// <returns></returns>
        private bool isTaskSelected() {
            return (tabControl.SelectedTab == taskTab);
        }

        /// <summary>
        /// Tells whether the Topic tab is currently selected
        /// </summary>
        /// <returns></returns>
        private bool isTopicSelected() {
            return (tabControl.SelectedTab == topicTab);
        }

        /// <summary>
        /// Tells whether the Audit tab is currently selected
        /// </summary>
        /// <returns></returns>
        private bool isAuditSelected() {
            return (tabControl.SelectedTab == auditTab);
        }

        // Attributes
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage fileTab;
        private System.Windows.Forms.TabPage crTab;
        private System.Windows.Forms.TabPage requirementTab;
        private System.Windows.Forms.TabPage taskTab;
        private System.Windows.Forms.TabPage topicTab;
        private System.Windows.Forms.TabPage auditTab;
        private FolderTree folderTree1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private ItemDetailsPane itemDetailsPane1;
		private ItemsPane filePane;
        private ItemsPane crPane;
        private ItemsPane requirementPane;
        private ItemsPane taskPane;
        private ItemsPane topicPane;
        private ItemsPane auditPane;
        /// <summary>
        /// Set to filePane at the end of InitializeComponent, matching tab index 0.
        /// </summary>
        private ItemsPane selectedPane;
        private System.Windows.Forms.Splitter splitter2;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components stays null unless designer components were added, so it is disposed only
            // when present and only on explicit disposal.
            if( disposing && components != null )
                components.Dispose();
            base.Dispose(disposing);
        }
        	
        /// <summary>
        /// Designer method, inits all UI widgets of view component.  SHOULD NOT BE MODIFIED.
        /// </summary>
        private void    InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.fileTab = new System.Windows.Forms.TabPage();
            this.crTab = new System.Windows.Forms.TabPage();
            this.requirementTab = new System.Windows.Forms.TabPage();
            this.taskTab = new System.Windows.Forms.TabPage();
            this.topicTab = new System.Windows.Forms.TabPage();
            this.auditTab = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.folderTree1 = new FolderTree();
            this.filePane = new ItemsPane();
            this.crPane = new ItemsPane();
            this.requirementPane = new ItemsPane();
            this.taskPane = new ItemsPane();
            this.topicPane = new ItemsPane();
            this.auditPane = new ItemsPane();
            this.itemDetailsPane1 = new ItemDetailsPane();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.fileTab.SuspendLayout();
            this.crTab.SuspendLayout();
            this.requirementTab.SuspendLayout();
            this.taskTab.SuspendLayout();
            this.topicTab.SuspendLayout();
            this.auditTab.SuspendLayout();
            // 
            // folderTree1
            // 
            this.folderTree1.Dock = System.Windows.Forms.DockStyle.Left;
            this.folderTree1.Name = "folderTree1";
            this.folderTree1.Size = new System.Drawing.Size(100, 400);
            // 
            // itemDetailsPane1
            // 
            this.itemDetailsPane1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.itemDetailsPane1.Name = "itemDetailsPane1";
            this.itemDetailsPane1.Size = new System.Drawing.Size(300, 150);
            // 
            // filePane
            // 
            this.filePane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filePane.Name = "filePane";
            this.filePane.Size = new System.Drawing.Size(300, 300);
            // 
            // crPane
            // 
            this.crPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crPane.Name = "crPane";
            this.crPane.Size = new System.Drawing.Size(300, 300);
            // 
            // requirementPane
            // 
            this.requirementPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.requirementPane.Name = "requirementPane";
            this.requirementPane.Size = new System.Drawing.Size(300, 300);
            // 
            // taskPane
            // 
            this.taskPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskPane.Name = "taskPane";
            this.taskPane.Size = new System.Drawing.Size(300, 300);
            // 
            // topicPane
            // 
            this.topicPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topicPane.Name = "topicPane";
            this.topicPane.Size = new System.Drawing.Size(300, 300);
            // 
            // auditPane
            // 
            this.auditPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.auditPane.Name = "auditPane";
            this.auditPane.Size = new System.Drawing.Size(300, 300);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter1.Location = new System.Drawing.Point(100, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 400);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(400, 8);
            this.splitter2.Location = new System.Drawing.Point(0, 300);
            this.splitter2.TabIndex = 2;
            this.splitter2.TabStop = false;
            this.splitter2.SplitPosition = 100;
            // 
            // fileTab
            // 
            this.fileTab.Controls.Add(this.filePane);
            this.fileTab.Location = new System.Drawing.Point(0, 0);
            this.fileTab.Name = "fileTab";
            this.fileTab.Size = new System.Drawing.Size(300, 300);
            this.fileTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileTab.Text = "File";
            // 
            // crTab
            // 
            this.crTab.Controls.Add(this.crPane);
            this.crTab.Location = new System.Drawing.Point(0, 0);
            this.crTab.Name = "crTab";
            this.crTab.Size = new System.Drawing.Size(300, 300);
            this.crTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crTab.Text = "Change Request";
            // 
            // requirementTab
            // 
            this.requirementTab.Controls.Add(this.requirementPane);
            this.requirementTab.Location = new System.Drawing.Point(0, 0);
            this.requirementTab.Name = "requirementTab";
            this.requirementTab.Size = new System.Drawing.Size(300, 300);
            this.requirementTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.requirementTab.Text = "Requirement";
            // 
            // taskTab
            // 
            this.taskTab.Controls.Add(this.taskPane);
            this.taskTab.Location = new System.Drawing.Point(0, 0);
            this.taskTab.Name = "taskTab";
            this.taskTab.Size = new System.Drawing.Size(300, 300);
            this.taskTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskTab.Text = "Task";
            // 
            // topicTab
            // 
            this.topicTab.Controls.Add(this.topicPane);
            this.topicTab.Location = new System.Drawing.Point(0, 0);
            this.topicTab.Name = "topicTab";
            this.topicTab.Size = new System.Drawing.Size(300, 300);
            this.topicTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topicTab.Text = "Topic";
            // 
            // auditTab
            // 
            this.auditTab.Controls.Add(this.auditPane);
            this.auditTab.Location = new System.Drawing.Point(0, 0);
            this.auditTab.Name = "auditTab";
            this.auditTab.Size = new System.Drawing.Size(300, 300);
            this.auditTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.auditTab.Text = "Audit";
            // 
            // tabControl
            // 
            this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl.Controls.Add(this.fileTab);
            this.tabControl.Controls.Add(this.crTab);
            this.tabControl.Controls.Add(this.requirementTab);
            this.tabControl.Controls.Add(this.taskTab);
            this.tabControl.Controls.Add(this.topicTab);
            this.tabControl.Controls.Add(this.auditTab);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(300, 300);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.itemDetailsPane1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(100, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 400);
            this.panel1.TabIndex = 2;
            // 
            // ViewComponent
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.folderTree1);
            this.Name = "ViewComponent";
            this.Size = new System.Drawing.Size(600, 400);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.fileTab.ResumeLayout(false);
            this.crTab.ResumeLayout(false);
            this.requirementTab.ResumeLayout(false);
            this.taskTab.ResumeLayout(false);
            this.topicTab.ResumeLayout(false);
            this.auditTab.ResumeLayout(false);
            this.selectedPane = this.filePane;
        }
        #endregion

        /// <summary>
        /// The ViewComponent constructor.  A widget for visualizing and interacting with a View
        /// </summary>
        public ViewComponent() {
            InitializeComponent();
            // folderTree1 exists only after InitializeComponent, so its handler is attached
            // afterwards.
            folderTree1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTree1_AfterSelect);

            // Setup some constants used to set up sizes
            // of certain sections
            int viewWidth = 700;
            int viewHeight = 500;

            int leftCompFactor = 20;    // percent of space set to the left side
            int upperCompFactor = 20;   // percent of space set to top (of right-side) component

            // Layout is suspended so the new size and both split positions are applied in a single
            // layout pass.
            this.SuspendLayout();
            this.panel1.SuspendLayout();

            // Now set size of components
            this.Size = new System.Drawing.Size(viewWidth, viewHeight);
            // 700 * 20 / 100 = 140 pixels for the folder tree on the left.
            this.splitter1.SplitPosition = viewWidth * leftCompFactor / 100;
            // The bottom-docked splitter sizes the details pane below it: 500 * (100 - 20) / 100 =
            // 400 pixels, leaving about 100 for the tabs above.
            this.splitter2.SplitPosition = viewHeight * (100 - upperCompFactor) / 100;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

            // Set up events for the items panes.
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.itemsPane_TabChanged);
            // All six panes share one handler, which reads its display properties from
            // selectedPane.
            this.filePane.OnItemSelectionChanged += new ItemSelectionChangedHandler(this.itemsPane_OnItemSelectionChanged);
            this.crPane.OnItemSelectionChanged += new ItemSelectionChangedHandler(this.itemsPane_OnItemSelectionChanged);
            this.requirementPane.OnItemSelectionChanged += new ItemSelectionChangedHandler(this.itemsPane_OnItemSelectionChanged);
            this.taskPane.OnItemSelectionChanged += new ItemSelectionChangedHandler(this.itemsPane_OnItemSelectionChanged);
            this.topicPane.OnItemSelectionChanged += new ItemSelectionChangedHandler(this.itemsPane_OnItemSelectionChanged);
            this.auditPane.OnItemSelectionChanged += new ItemSelectionChangedHandler(this.itemsPane_OnItemSelectionChanged);
        }

        // Operations
        public new object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    } //end ViewComponent
} //end package
