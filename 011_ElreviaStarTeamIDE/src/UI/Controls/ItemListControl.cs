/*
 * Shows server items in tabbed lists, one pane per item type (files, change requests,
 * requirements, tasks, topics), above a details pane separated by a splitter. Initialize builds
 * each pane's context from a folder's server, removes the Requirement and Task tabs when the
 * server lacks those types, and registers the built panes for lookup by class ID. Selection
 * changes in any pane go through RefreshDetailsPane, which fills the details pane when exactly one
 * item is selected and then raises SelectionChanged. The static fields m_ignoreDetailEvents and
 * tabPaneRatio are shared by every instance, so disabling details or moving one splitter affects
 * all of them.
 */
using com.elrevia.starteam.gui;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.StarTeam.IDE.Utils;

namespace Elrevia.StarTeam.IDE.UI.Controls
{
	using com.quavavio.starteam;
	public class ItemListControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageFile;
		private com.elrevia.starteam.gui.ItemsPane itemsPaneFile;
		private System.Windows.Forms.TabPage tabPageCR;
		private com.elrevia.starteam.gui.ItemsPane itemsPaneCR;
		private System.Windows.Forms.TabPage tabPageTask;
		private com.elrevia.starteam.gui.ItemsPane itemsPaneTask;
		private System.Windows.Forms.TabPage tabPageTopic;
		private com.elrevia.starteam.gui.ItemsPane itemsPaneTopic;

        /// <summary>
        /// Panes in the order InitializeItemsPane was called. GetItemsPane(int) searches only this
        /// list, so a pane that Initialize skipped for an unsupported type is never found by class
        /// ID.
        /// </summary>
        private System.Collections.ArrayList m_itemsPanes = new System.Collections.ArrayList();
        private EventHandler TabPageChangedEvent;
        private EventHandler SelectionChangedEvent;

		private System.Windows.Forms.TabPage tabPageRequirement;
		private com.elrevia.starteam.gui.ItemsPane itemsPaneRequirement;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Splitter splitter;
		private com.elrevia.starteam.gui.ItemDetailsPane itemDetailsPane;
        /// <summary>
        /// Static and shared by every instance. While it is true, the pane selection handlers skip
        /// RefreshDetailsPane, so neither the details pane nor SelectionChanged is updated.
        /// </summary>
        private static bool m_ignoreDetailEvents = false;
        /// <summary>
        /// Static fraction of panelMain's height given to the tab control, written by
        /// splitter_SplitterMoved. A value of -1 means no splitter has been moved yet, and
        /// Initialize then splits the space evenly.
        /// </summary>
        private static float tabPaneRatio = -1;
        /// <summary>
        /// View version of the item last shown in the details pane. RefreshDetailsPane uses it to
        /// skip showing the same item again at the same version.
        /// </summary>
        private int m_oldSelectedItemRev = 0;

        public event EventHandler TabPageChanged
        {
            add
            {
                TabPageChangedEvent += value;
            }
            remove
            {
                TabPageChangedEvent -= value;
            }
        }

        public event EventHandler SelectionChanged
        {
            add
            {
                SelectionChangedEvent += value;
            }
            remove
            {
                SelectionChangedEvent -= value;
            }
        }

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ItemListControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            LayoutComponents();
		}

		public bool AllDescendants
		{
			set
			{
				// The active pane's selection is read before the scope change and re-applied after
				// it, so the user's selection is carried across the change.
				ItemsPane itemsPane = getSelectedItemsPane();
				com.quavavio.starteam.Items items = itemsPane.getSelectedItems();
				itemsPane.setFullScope(value);
                itemsPane.setSelectedItems(items);
			}
		}
		public void SetFileTabActive()
		{
			 this.tabControl.SelectedTab = this.tabPageFile;
		}
        //Gets called when selecting an item through link
		public void SetSelectedItem(com.quavavio.starteam.Item item)
		{
			// Wraps the single item in a new list and selects it in whichever pane is active. It
			// does not switch to the tab for the item's type.
			ItemsPane itemsPane = getSelectedItemsPane();
            com.quavavio.starteam.ItemList items = new com.quavavio.starteam.ItemList();
            items.addItem(item);
            itemsPane.setSelectedItems(items);

        }

        public void RefreshItemsPane()
        {
            ItemsPane itemsPane = this.getSelectedItemsPane();
            // Passes the negation of the workspace "maintain group state" setting, so
            // refresh(false) is used whenever that setting is on.
            bool refresh = false == FileMethods.WorkspaceMaintainGroupState;
            itemsPane.refresh(refresh);
        }

        public void UpdateItemsPane()
        {
            // Always passes false, unlike RefreshItemsPane, which takes the flag from the
            // workspace setting.
            ItemsPane itemsPane = this.getSelectedItemsPane();
            itemsPane.refresh(false);
        }

        /// <summary>
        /// Gets the ItemsPane that is currently displayed in the subject details tab 
        /// (including File, CR, Task, and Topic).
        /// </summary>
        /// <returns></returns>
        public ItemsPane getSelectedItemsPane()
        {
            // Matches the selected tab's text against each pane type's display name, which is the
            // text Initialize wrote into the tab. Requirement and Task are tested only while their
            // page is still in the tab control, because Initialize removes those pages on servers
            // without the type. When nothing matches, the File pane is returned.
            System.Windows.Forms.TabPage tabPage = tabControl.SelectedTab;
            String tabText = tabPage.Text;
            if (tabText.Equals(itemsPaneFile.getType().getDisplayName()))
            return itemsPaneFile;
            if (tabText.Equals(itemsPaneCR.getType().getDisplayName()))
                return itemsPaneCR;
            if (tabControl.Controls.Contains(tabPageRequirement) && tabText.Equals(itemsPaneRequirement.getType().getDisplayName()))
                return itemsPaneRequirement;
            if (tabControl.Controls.Contains(tabPageTask) && tabText.Equals(itemsPaneTask.getType().getDisplayName()))
                return itemsPaneTask;
            if (tabText.Equals(itemsPaneTopic.getType().getDisplayName()))
                return itemsPaneTopic;
            return itemsPaneFile;

        }

        /// <summary>
        /// Gets the ItemsPane for the given Type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public ItemsPane getItemsPane(com.quavavio.starteam.Type type)
        {
            // Looks up by the type's system name, not its display name.
            return getItemsPane(type.getName());
        }

        /// <summary>
        /// Gets the ItemsPane for the Type with the given name.
        /// </summary>
        /// <param name="typeName">The System name of the Type.</param>
        /// <returns></returns>
        public ItemsPane getItemsPane(String typeName)
        {
            // The server comes from the File pane's view. Requirement and Task panes are
            // considered only when that server has the type. An unknown name yields null, unlike
            // getSelectedItemsPane, which falls back to File.
            com.quavavio.starteam.Server server = this.itemsPaneFile.getView().getServer();
            if (itemsPaneFile.getType().getName().Equals(typeName))
                return itemsPaneFile;
            if (itemsPaneCR.getType().getName().Equals(typeName))
                return itemsPaneCR;
            if (SupportsRequirements(server) && itemsPaneRequirement.getType().getName().Equals(typeName))
                return itemsPaneRequirement;
            if (SupportsTasks(server) && itemsPaneTask.getType().getName().Equals(typeName))
                return itemsPaneTask;
            if (itemsPaneTopic.getType().getName().Equals(typeName))
                return itemsPaneTopic;
            return null;
        }

        /// <summary>
        /// Determines whether the server supports Tasks.
        /// </summary>
        /// <param name="server"></param>
        /// <returns>true if the StarTeam server suports Task; otherwise false</returns>
        private bool SupportsTasks(Server server)
        {
            // The type counts as supported only when typeForName returns non-null without
            // throwing. Any exception is swallowed and read as unsupported.
            String name = server.getTypeNames().TASK;
            com.quavavio.starteam.Type test = null;
            try
            {
                test = server.typeForName(name);
            }
            catch (Exception error)
            {
            }
            return null != test;
        }
        /// <summary>
        /// Determines whether the server supports Requirements.
        /// </summary>
        /// <param name="server"></param>
        /// <returns>true if the StarTeam server suports Requirements; otherwise false</returns>
        private bool SupportsRequirements(Server server)
        {
            // Same test as SupportsTasks, applied to the requirement type name.
            String name = server.getTypeNames().REQUIREMENT;
            com.quavavio.starteam.Type test = null;
            try
            {
                test = server.typeForName(name);
            }
            catch (Exception error)
            {
            }
            return null != test;
        }
        /// <summary>
        /// Registers the pane for class-ID lookup and gives it a new context. The context holds the
        /// named type from the folder's server, that type's filter with the given name, scope
        /// limited to the folder (full scope off) and the starting folder.
        /// </summary>
        private void InitializeItemsPane(com.quavavio.starteam.Folder folder, ItemsPane itemsPane, string typeName, string filterName)
		{
            com.quavavio.starteam.Server server = folder.getServer();
            m_itemsPanes.Add(itemsPane);
            com.elrevia.starteam.gui.model.ItemsManagerContext context = new com.elrevia.starteam.gui.model.ItemsManagerContext();
            com.quavavio.starteam.Type type = server.typeForName(typeName);
            context.setType(type);
            context.setFilter(type.getFilterForName(filterName));
            context.setFullScope(false);
            context.setFolder(folder);
            itemsPane.setItemsManagerContext(context);
 		}

        /// <summary>
        /// Linear search of the registered panes by type class ID, returning null when none
        /// matches. It is distinct from the public getItemsPane, which matches by type name.
        /// </summary>
        private ItemsPane GetItemsPane( int classID)
        {
            for( int i=0; i<m_itemsPanes.Count; i++)
            {
                com.elrevia.starteam.gui.ItemsPane itemsPane = (ItemsPane)m_itemsPanes[i];
                if( itemsPane.getType().getClassID() == classID)
                    return itemsPane;
            }
            return null;
        }
		private void InitializeTabPage(System.Windows.Forms.TabPage tabPage, string title)
		{
			// This text is the key getSelectedItemsPane compares against, so it has to equal the
			// pane type's display name.
			tabPage.Text = title;
			tabPage.ToolTipText = title;
		}
      
        public void SetCurrentFolder(com.quavavio.starteam.Folder folder)
        {
            // Perform these steps when selecting a folder.
            // 1) Reset Scope (conditionally)
            // 2) Update item panes
            //      a) selected folder
            //      b) scope
            
            bool resetScopeOnFolderSelection = FileMethods.WorkspaceResetScopeOnFolderSelection;

            // Perform any actions now with respect to the active item pane.
            ItemsPane itemsPane = this.getSelectedItemsPane();
            // Only the active pane's context is changed, so other tabs keep their previous folder
            // and scope. The context is read from the pane, modified, and set back only if
            // something changed.
            com.elrevia.starteam.gui.model.ItemsManagerContext context = itemsPane.getItemsManagerContext();
            com.quavavio.starteam.Folder originalFolder = context.getFolder();
            bool originalScopeWasActive = context.getFullScope();

            bool foundNeedToRefresh = false;

            // Only set the folder when it differs from the current one.
            if (resetScopeOnFolderSelection)
            {
                // With the reset setting on, full scope is turned off only if it was on, so an
                // unchanged scope does not by itself force the context to be set again.
                if (originalScopeWasActive)
                {
                    context.setFullScope(false);
                    foundNeedToRefresh = true;
                }
            }

            if (folder != originalFolder)
            {
                context.setFolder(folder);
                foundNeedToRefresh = true;
            }

            // Reselecting the current folder with scope already off leaves the pane's context
            // untouched.
            if (foundNeedToRefresh)
            {
                itemsPane.setItemsManagerContext(context);
            }

            // Update the details pane so that it shows the selection of the
            // newly selected folder rather than the previous one.
            RefreshDetailsPane(itemsPane.getSelectedItems());
        }

		public void Initialize(com.quavavio.starteam.Folder folder)
		{
            Server server = folder.getServer();
            TypeNames type = server.getTypeNames();

            // Tabs are set up in the order they were added in InitializeComponent. Each one gets
            // its type's display name, and its pane is then registered with a default filter name.
            InitializeTabPage(this.tabPageFile, server.typeForName(type.FILE).getDisplayName());
			InitializeItemsPane(folder, itemsPaneFile, type.FILE, "<All Files By Status>");
			
			InitializeTabPage(this.tabPageCR, server.typeForName(type.CHANGEREQUEST).getDisplayName());
			InitializeItemsPane(folder, itemsPaneCR, type.CHANGEREQUEST, "<Show All>");

            //Show Requirements and Tasks only for servers that support them
            if ( SupportsRequirements(server))
			{
                InitializeTabPage(this.tabPageRequirement, server.typeForName("Requirement").getDisplayName());
                InitializeItemsPane(folder, itemsPaneRequirement, type.REQUIREMENT, "<Show All>");
            }
            else
            {
                // The page is removed rather than hidden. getSelectedItemsPane relies on this
                // through its Controls.Contains checks.
                this.tabControl.Controls.Remove(this.tabPageRequirement);
            }
            if (SupportsTasks(server))
            {
                InitializeTabPage(this.tabPageTask, server.typeForName(type.TASK).getDisplayName());
                InitializeItemsPane(folder, itemsPaneTask, type.TASK, "<Show All>");
            }
            else
            {
                this.tabControl.Controls.Remove(this.tabPageTask);
            }

            InitializeTabPage(this.tabPageTopic, server.typeForName(type.TOPIC).getDisplayName());
			InitializeItemsPane(folder, itemsPaneTopic, type.TOPIC, "<I Am Recipient>");

            // Set the selected tab to be the File Tab.  This is necessary because the
            // current context changes when we are a member pane and the properties
            // controller must know this.
			this.tabControl.SelectedTab = this.tabPageFile;

            // Set up the initial location of the splitter.  This can't be
            // done within the window initialization routines because we
			// don't do the real layout stuff until Show() is called.
			int height;
			// Even split on first use. For example, with a panel of 424 and a splitter of 4, the
			// tabs get (424-4)/2 = 210 and the details pane gets 424-4-210 = 210.
			if ( tabPaneRatio < 0)
			{
				// This is the first time we've been through here.  Set the
				// initial position.
				height = (this.panelMain.Height - this.splitter.Height)/2;
				this.tabControl.Height = height;
				this.itemDetailsPane.Height = this.panelMain.Height - this.splitter.Height - height;
			}
			else
			{
				// We've already had our position changed due to user activity.
				// Set up the split accordingly.
				height = System.Convert.ToInt16( this.panelMain.Height * tabPaneRatio);
				// For example, a ratio of 0.5 with a panel of 424 gives the tabs ToInt16(212.0) =
				// 212 and the details pane 424-4-212 = 208.
				this.tabControl.Height = height;
				this.itemDetailsPane.Height = this.panelMain.Height - this.splitter.Height - height;
			}
		}
        private void LayoutComponents()
        {
            // Passes constraints that tie each edge of panelMain to the same edge of this control.
            StarTeamUtils.LayoutControl(this,
                "panelMain.left=form.left,panelMain.right=form.right,panelMain.top=form.top,panelMain.bottom=form.bottom");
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
			this.panelMain = new System.Windows.Forms.Panel();
			this.itemDetailsPane = new com.elrevia.starteam.gui.ItemDetailsPane();
			this.splitter = new System.Windows.Forms.Splitter();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageFile = new System.Windows.Forms.TabPage();
			this.itemsPaneFile = new com.elrevia.starteam.gui.ItemsPane();
			this.tabPageCR = new System.Windows.Forms.TabPage();
			this.itemsPaneCR = new com.elrevia.starteam.gui.ItemsPane();
			this.tabPageRequirement = new System.Windows.Forms.TabPage();
			this.itemsPaneRequirement = new com.elrevia.starteam.gui.ItemsPane();
			this.tabPageTask = new System.Windows.Forms.TabPage();
			this.itemsPaneTask = new com.elrevia.starteam.gui.ItemsPane();
			this.tabPageTopic = new System.Windows.Forms.TabPage();
			this.itemsPaneTopic = new com.elrevia.starteam.gui.ItemsPane();
			this.panelMain.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageFile.SuspendLayout();
			this.tabPageCR.SuspendLayout();
			this.tabPageRequirement.SuspendLayout();
			this.tabPageTask.SuspendLayout();
			this.tabPageTopic.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.tabControl);
			this.panelMain.Controls.Add(this.splitter);
			this.panelMain.Controls.Add(this.itemDetailsPane);
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(640, 424);
			this.panelMain.TabIndex = 1;
			// 
			// itemDetailsPane
			// 
			this.itemDetailsPane.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.itemDetailsPane.Location = new System.Drawing.Point(0, 188);
			this.itemDetailsPane.Name = "itemDetailsPane";
			this.itemDetailsPane.Size = new System.Drawing.Size(640, 236);
			this.itemDetailsPane.TabIndex = 3;
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter.Location = new System.Drawing.Point(0, 0);
			this.splitter.MinExtra = 150;
			this.splitter.MinSize = 150;
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(640, 4);
			this.splitter.TabIndex = 5;
			this.splitter.TabStop = false;
			this.splitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter_SplitterMoved);
			// 
			// tabControl
			// 
			this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl.AllowDrop = true;
			this.tabControl.Controls.Add(this.tabPageFile);
			this.tabControl.Controls.Add(this.tabPageCR);
			this.tabControl.Controls.Add(this.tabPageRequirement);
			this.tabControl.Controls.Add(this.tabPageTask);
			this.tabControl.Controls.Add(this.tabPageTopic);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(640, 424);
			this.tabControl.TabIndex = 1;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPageFile
			// 
			this.tabPageFile.Controls.Add(this.itemsPaneFile);
			this.tabPageFile.Location = new System.Drawing.Point(4, 4);
			this.tabPageFile.Name = "tabPageFile";
			this.tabPageFile.Size = new System.Drawing.Size(632, 395);
			this.tabPageFile.TabIndex = 0;
			// 
			// itemsPaneFile
			// 
			this.itemsPaneFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemsPaneFile.DockPadding.All = 5;
			this.itemsPaneFile.Location = new System.Drawing.Point(0, 0);
			this.itemsPaneFile.Name = "itemsPaneFile";
			this.itemsPaneFile.Size = new System.Drawing.Size(632, 395);
			this.itemsPaneFile.TabIndex = 0;
			this.itemsPaneFile.OnItemSelectionChanged += new com.elrevia.starteam.gui.ItemSelectionChangedHandler(this.itemsPaneFile_OnItemSelectionChanged);
			// 
			// tabPageCR
			// 
			this.tabPageCR.Controls.Add(this.itemsPaneCR);
			this.tabPageCR.Location = new System.Drawing.Point(4, 4);
			this.tabPageCR.Name = "tabPageCR";
			this.tabPageCR.Size = new System.Drawing.Size(632, 155);
			this.tabPageCR.TabIndex = 1;
			this.tabPageCR.Visible = false;
			// 
			// itemsPaneCR
			// 
			this.itemsPaneCR.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemsPaneCR.DockPadding.All = 5;
			this.itemsPaneCR.Location = new System.Drawing.Point(0, 0);
			this.itemsPaneCR.Name = "itemsPaneCR";
			this.itemsPaneCR.Size = new System.Drawing.Size(632, 155);
			this.itemsPaneCR.TabIndex = 0;
			this.itemsPaneCR.OnItemSelectionChanged += new com.elrevia.starteam.gui.ItemSelectionChangedHandler(this.itemsPaneCR_OnItemSelectionChanged);
			// 
			// tabPageRequirement
			// 
			this.tabPageRequirement.Controls.Add(this.itemsPaneRequirement);
			this.tabPageRequirement.Location = new System.Drawing.Point(4, 4);
			this.tabPageRequirement.Name = "tabPageRequirement";
			this.tabPageRequirement.Size = new System.Drawing.Size(632, 155);
			this.tabPageRequirement.TabIndex = 2;
			this.tabPageRequirement.Visible = false;
			// 
			// itemsPaneRequirement
			// 
			this.itemsPaneRequirement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemsPaneRequirement.DockPadding.All = 5;
			this.itemsPaneRequirement.Location = new System.Drawing.Point(0, 0);
			this.itemsPaneRequirement.Name = "itemsPaneRequirement";
			this.itemsPaneRequirement.Size = new System.Drawing.Size(632, 155);
			this.itemsPaneRequirement.TabIndex = 0;
			this.itemsPaneRequirement.OnItemSelectionChanged += new com.elrevia.starteam.gui.ItemSelectionChangedHandler(this.itemsPaneTask_OnItemSelectionChanged);
			// 
			// tabPageTask
			// 
			this.tabPageTask.Controls.Add(this.itemsPaneTask);
			this.tabPageTask.Location = new System.Drawing.Point(4, 4);
			this.tabPageTask.Name = "tabPageTask";
			this.tabPageTask.Size = new System.Drawing.Size(632, 155);
			this.tabPageTask.TabIndex = 2;
			this.tabPageTask.Visible = false;
			// 
			// itemsPaneTask
			// 
			this.itemsPaneTask.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemsPaneTask.DockPadding.All = 5;
			this.itemsPaneTask.Location = new System.Drawing.Point(0, 0);
			this.itemsPaneTask.Name = "itemsPaneTask";
			this.itemsPaneTask.Size = new System.Drawing.Size(632, 155);
			this.itemsPaneTask.TabIndex = 0;
			this.itemsPaneTask.OnItemSelectionChanged += new com.elrevia.starteam.gui.ItemSelectionChangedHandler(this.itemsPaneTask_OnItemSelectionChanged);
			// 
			// tabPageTopic
			// 
			this.tabPageTopic.Controls.Add(this.itemsPaneTopic);
			this.tabPageTopic.Location = new System.Drawing.Point(4, 4);
			this.tabPageTopic.Name = "tabPageTopic";
			this.tabPageTopic.Size = new System.Drawing.Size(632, 155);
			this.tabPageTopic.TabIndex = 3;
			this.tabPageTopic.Visible = false;
			// 
			// itemsPaneTopic
			// 
			this.itemsPaneTopic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemsPaneTopic.DockPadding.All = 5;
			this.itemsPaneTopic.Location = new System.Drawing.Point(0, 0);
			this.itemsPaneTopic.Name = "itemsPaneTopic";
			this.itemsPaneTopic.Size = new System.Drawing.Size(632, 155);
			this.itemsPaneTopic.TabIndex = 0;
			this.itemsPaneTopic.OnItemSelectionChanged += new com.elrevia.starteam.gui.ItemSelectionChangedHandler(this.itemsPaneTopic_OnItemSelectionChanged);
			// 
			// ItemListControl
			// 
			this.Controls.Add(this.panelMain);
			this.Name = "ItemListControl";
			this.Size = new System.Drawing.Size(640, 448);
			this.panelMain.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageFile.ResumeLayout(false);
			this.tabPageCR.ResumeLayout(false);
			this.tabPageRequirement.ResumeLayout(false);
			this.tabPageTask.ResumeLayout(false);
			this.tabPageTopic.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

        /// <summary>
        /// Static, so it disables detail updates for every instance until EnableDetailsPane is
        /// called. Calls are not counted, so a single Enable undoes any number of Disables.
        /// </summary>
        public static void DisableDetailsPane()
        {
            m_ignoreDetailEvents = true;
        }

        public static void EnableDetailsPane()
        {
            m_ignoreDetailEvents = false;
        }
        /// <summary>
        /// The File, CR and Topic panes each have a handler. The Requirement and Task panes both
        /// use itemsPaneTask_OnItemSelectionChanged. All four handlers behave the same way.
        /// </summary>
        private void itemsPaneFile_OnItemSelectionChanged(object source, ItemSelectionChangedEventArgs e)
		{
            if (false == m_ignoreDetailEvents)
            {
                RefreshDetailsPane(e);
            }
		}
		private void itemsPaneCR_OnItemSelectionChanged(object source, ItemSelectionChangedEventArgs e)
		{
            if (false == m_ignoreDetailEvents)
            {
                RefreshDetailsPane(e);
            }
        }
		private void itemsPaneTask_OnItemSelectionChanged(object source, ItemSelectionChangedEventArgs e)
		{
            if (false == m_ignoreDetailEvents)
            {
                RefreshDetailsPane(e);
            }
		}
        private void itemsPaneTopic_OnItemSelectionChanged(object source, ItemSelectionChangedEventArgs e)
		{
            if (false == m_ignoreDetailEvents)
            {
                RefreshDetailsPane(e);
            }
		}
        
        public void ClearDetailsPane()
        {
            // Blanks the details pane but leaves m_oldSelectedItemRev unchanged.
            itemDetailsPane.setItem(null);
        }
		private void RefreshDetailsPane(ItemSelectionChangedEventArgs e)
		{
            // SelectionChanged is raised with the pane's own event arguments even when the
            // overload below returned early for an empty or unchanged selection.
            RefreshDetailsPane(e.getNewSelection());

            if (SelectionChangedEvent != null)
            {
                SelectionChangedEvent(this, e);
            }
        }
        private void RefreshDetailsPane(Items items)
        {
            // A null or empty selection leaves the details pane as it was. Two or more items clear
            // it. Exactly one item is shown using the display properties of the registered pane
            // for that item's type.
            if (null != items)
            {
                if (0 == items.size())
                {
                    // The Detail Pane will continue to show values appropriate
                    // to the last valid selection 
                    return;
                }
                // For example, selecting three items clears the details pane.
                if (1 != items.size())
                {
                    itemDetailsPane.setItem(null);
                }
                else
                {
                    // Revving the item can result in a change in its internal revision number.  As
                    // a result, the view version may change even though the item is the same.  
                    // To avoid this, we check if the rev has changed if the item is the same and
                    // simply return if this is true.  This was put in so our Javascript did not 
                    // get called twice for each selected item.
                    Item item = items.getAt(0);
                    Item oldItem = itemDetailsPane.getItem();
                    // The same item object at the same view version returns early. A different
                    // item, or a new version, is shown and its version recorded.
                    if (item == oldItem)
                    {
                        int revision = item.getViewVersion();
                        if (revision == m_oldSelectedItemRev)
                            return;
                    }
                    m_oldSelectedItemRev = item.getViewVersion();
                    // Expects the item's type to have a pane registered by Initialize, because
                    // getDisplayProperties is called on the result.
                    ItemsPane itemsPane = GetItemsPane(item.getType().getClassID());
                    Property[] properties = itemsPane.getDisplayProperties();
                    itemDetailsPane.setProperties(properties);
                    itemDetailsPane.setItem(item);
                }
            }
        }

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                // Clears the details pane unless the newly shown tab has exactly one selected
                // item, in which case that selection is re-applied with setSelectedItems.
                ItemsPane itemsPane = getSelectedItemsPane();
                Items selectedItems = itemsPane.getSelectedItems();
                if (null == selectedItems || 0 == selectedItems.size() || 1 < selectedItems.size())
                {
                    itemDetailsPane.setItem(null);
                }
                else
                {
                    itemsPane.setSelectedItems(selectedItems);
                }
                // TabPageChanged is raised only if the steps above did not throw. Errors are shown
                // in a dialog instead of leaving the event handler.
                if (TabPageChangedEvent != null)
                    TabPageChangedEvent(this, e);
            }
            catch (Exception error)
            {
                StarTeamUtils.showErrorMessage(error);
            }
		}

		private void splitter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Stored statically, so the next Initialize of any instance uses it. For example, a
			// tab height of 210 in a panel of 424 gives about 0.495.
			tabPaneRatio = System.Convert.ToSingle(this.tabControl.Height)/this.panelMain.Height;
		}

    }
}
