// Stand-in for the IDE host's main window: its main menu (which the add-ins add to), the project manager (the open
// projects and their files, with the add-ins' context menu items), the editor showing the module in front, the
// message view, and the loaded packages with the about box and splash screen entries they gave.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
	public class HostWindow : Form
	{
		public readonly HostMainMenu MainMenu;
		public readonly HostProjectManager ProjectManager;
		private readonly TreeView tree = new TreeView();
		private readonly TreeNode projects = new TreeNode("Projects");
		private readonly TreeNode packages = new TreeNode("Packages");
		private readonly TextBox editor = new TextBox();
		private readonly TabControl messages = new TabControl();
		private readonly TabControl editors = new TabControl();

		public HostWindow()
		{
			Text = "IDE host";
			Width = 900;
			Height = 650;
			MenuStrip strip = new MenuStrip();
			MainMenu = new HostMainMenu(strip);
			ProjectManager = new HostProjectManager(tree);
			editor.Multiline = true;
			editor.ReadOnly = true;
			editor.ScrollBars = ScrollBars.Both;
			editor.Dock = DockStyle.Fill;
			editor.Font = new Font(FontFamily.GenericMonospace, 9);
			tree.Dock = DockStyle.Fill;
			tree.Nodes.Add(projects);
			tree.Nodes.Add(packages);
			tree.AfterSelect += delegate(object sender, TreeViewEventArgs e)
			{
				HostModule module = e.Node.Tag as HostModule;
				if (module != null)
					ShowText(module);
			};
			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add(tree);
			TabPage source = new TabPage("Source");
			source.Controls.Add(editor);
			editors.TabPages.Add(source);
			editors.Dock = DockStyle.Fill;
			ContextMenuStrip editorsMenu = new ContextMenuStrip();
			editorsMenu.Items.Add("Close", null, delegate { CloseEmbedded(editors.SelectedTab); });
			editors.ContextMenuStrip = editorsMenu;
			split.Panel2.Controls.Add(editors);
			messages.Dock = DockStyle.Bottom;
			messages.Height = 160;
			Controls.Add(split);
			Controls.Add(messages);
			Controls.Add(strip);
			split.SplitterDistance = 320;
			MainMenuStrip = strip;
			MainMenu.Item("HelpAboutItem").Executed += delegate { MessageBox.Show(string.Join(Environment.NewLine, Host.Ide.AboutBox.ToArray()), "About"); };
		}

		public void AddPackage(string name, Exception failure)
		{
			TreeNode node = packages.Nodes.Add(failure == null ? name : name + " (failed: " + failure.Message + ")");
			foreach (string entry in Host.Ide.SplashScreen)
				node.Nodes.Add("Splash screen: " + entry);
			foreach (string entry in Host.Ide.AboutBox)
				node.Nodes.Add("About box: " + entry);
			packages.ExpandAll();
		}

		/// <summary>The packages as listed, with their failures.</summary>
		public string[] Packages
		{
			get
			{
				List<string> names = new List<string>();
				foreach (TreeNode node in packages.Nodes)
					names.Add(node.Text);
				return names.ToArray();
			}
		}

		internal void AddWizard(IOTAWizard wizard)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(wizard.Name);
			item.Click += delegate { wizard.Execute(); };
			MainMenu.Item("FileNewMenu").MenuItem.DropDownItems.Add(item);
		}

		internal void RefreshProjects()
		{
			projects.Nodes.Clear();
			if (Host.Group == null)
				return;
			foreach (HostProject project in Host.Group.Projects)
			{
				TreeNode node = projects.Nodes.Add(Path.GetFileName(project.FileName));
				node.Tag = project;
				foreach (HostModule file in project.Files)
					node.Nodes.Add(Path.GetFileName(file.FileName)).Tag = file;
			}
			projects.ExpandAll();
		}

		private void ShowText(HostModule module)
		{
			Host.Modules.SetCurrent(module);
			editor.Text = module is HostProject ? string.Empty : module.Text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
		}

		internal void ShowModule(HostModule module)
		{
			TreeNode node = Find(projects, module);
			if (node != null)
				tree.SelectedNode = node;
			ShowText(module);
		}

		private static TreeNode Find(TreeNode parent, HostModule module)
		{
			foreach (TreeNode node in parent.Nodes)
			{
				if (node.Tag == module)
					return node;
				TreeNode found = Find(node, module);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Docks an add-in's embedded window as a tab of the editor area.</summary>
		internal void ShowEmbedded(Elrevia.Studio.Interop.EmbeddedInteropWindow window)
		{
			TabPage page = new TabPage(window.IdName);
			page.Tag = window;
			window.Control.Dock = DockStyle.Fill;
			page.Controls.Add(window.Control);
			editors.TabPages.Add(page);
			window.Intialize();
			page.Text = window.Title ?? window.IdName;
			editors.SelectedTab = page;
		}

		internal void FocusEmbedded(Elrevia.Studio.Interop.EmbeddedInteropWindow window)
		{
			foreach (TabPage page in editors.TabPages)
				if (page.Tag == window)
					editors.SelectedTab = page;
		}

		/// <summary>The embedded windows docked now.</summary>
		public Elrevia.Studio.Interop.EmbeddedInteropWindow[] EmbeddedWindows
		{
			get
			{
				List<Elrevia.Studio.Interop.EmbeddedInteropWindow> result = new List<Elrevia.Studio.Interop.EmbeddedInteropWindow>();
				foreach (TabPage page in editors.TabPages)
					if (page.Tag is Elrevia.Studio.Interop.EmbeddedInteropWindow)
						result.Add((Elrevia.Studio.Interop.EmbeddedInteropWindow)page.Tag);
				return result.ToArray();
			}
		}

		/// <summary>Closes an embedded window's tab once the window agrees (saved or not to be saved).</summary>
		public bool CloseEmbedded(TabPage page)
		{
			Elrevia.Studio.Interop.EmbeddedInteropWindow window = page == null ? null : page.Tag as Elrevia.Studio.Interop.EmbeddedInteropWindow;
			if (window == null || !window.Save(false, false))
				return false;
			editors.TabPages.Remove(page);
			window.Closed();
			return true;
		}

		public bool CloseEmbedded(Elrevia.Studio.Interop.EmbeddedInteropWindow window)
		{
			foreach (TabPage page in editors.TabPages)
				if (page.Tag == window)
					return CloseEmbedded(page);
			return false;
		}

		internal void AddMessageTab(HostMessageGroup group)
		{
			TabPage page = new TabPage(group.Name);
			page.Tag = group;
			page.Controls.Add(group.List);
			messages.TabPages.Add(page);
		}

		internal void RemoveMessageTab(HostMessageGroup group)
		{
			foreach (TabPage page in messages.TabPages)
				if (page.Tag == group)
				{
					messages.TabPages.Remove(page);
					return;
				}
		}

		internal void ShowMessageTab(HostMessageGroup group)
		{
			foreach (TabPage page in messages.TabPages)
				if (page.Tag == group)
					messages.SelectedTab = page;
		}
	}

	/// <summary>An item of the host's menus.</summary>
	public class HostMenuItem : IOTAMenuItem
	{
		public readonly ToolStripMenuItem MenuItem;

		public HostMenuItem(string name, string caption)
		{
			MenuItem = new ToolStripMenuItem(caption);
			MenuItem.Name = name;
			MenuItem.Tag = this;
			MenuItem.DropDownOpening += delegate
			{
				foreach (ToolStripItem child in MenuItem.DropDownItems)
					if (child.Tag is HostMenuItem)
						((HostMenuItem)child.Tag).Update();
			};
		}

		public string Name
		{
			get { return MenuItem.Name; }
			set { MenuItem.Name = value; }
		}

		public string Caption
		{
			get { return MenuItem.Text; }
			set { MenuItem.Text = value; }
		}

		public bool Checked
		{
			get { return MenuItem.Checked; }
			set { MenuItem.Checked = value; }
		}

		public bool Enabled
		{
			get { return MenuItem.Enabled; }
			set { MenuItem.Enabled = value; }
		}

		public bool Visible
		{
			get { return MenuItem.Available; }
			set { MenuItem.Available = value; }
		}

		public event EventHandler Executed
		{
			add { MenuItem.Click += value; }
			remove { MenuItem.Click -= value; }
		}

		public event EventHandler Updated;

		/// <summary>Raised before the item is shown (its menu opens).</summary>
		public void Update()
		{
			if (Updated != null)
				Updated(this, EventArgs.Empty);
		}

		/// <summary>What the user's click does: the item is updated as its menu opens, then run if it is enabled.</summary>
		public void Click()
		{
			Update();
			if (MenuItem.Enabled)
				MenuItem.PerformClick();
		}
	}

	/// <summary>The host's main menu: File (with New: the gallery's wizards), Tools and Help to start with.</summary>
	public class HostMainMenu : IOTAMainMenuService
	{
		private readonly MenuStrip strip;
		private readonly Dictionary<string, HostMenuItem> items = new Dictionary<string, HostMenuItem>();

		public HostMainMenu(MenuStrip strip)
		{
			this.strip = strip;
			strip.Items.Add(Make("FileMenu", "&File").MenuItem);
			Make("FileNewMenu", "&New");
			items["FileMenu"].MenuItem.DropDownItems.Add(items["FileNewMenu"].MenuItem);
			strip.Items.Add(Make("ToolsMenu", "&Tools").MenuItem);
			strip.Items.Add(Make("HelpMenu", "&Help").MenuItem);
			items["HelpMenu"].MenuItem.DropDownItems.Add(Make("HelpAboutItem", "&About").MenuItem);
		}

		private HostMenuItem Make(string name, string caption)
		{
			HostMenuItem item = new HostMenuItem(name, caption);
			items[name] = item;
			return item;
		}

		public HostMenuItem Item(string name)
		{
			return (HostMenuItem)GetMenuItem(name);
		}

		/// <summary>The main menu's top items, as shown.</summary>
		public ToolStripItemCollection TopItems
		{
			get { return strip.Items; }
		}

		public IOTAMenuItem GetMenuItem(string Name)
		{
			HostMenuItem item;
			return items.TryGetValue(Name, out item) ? item : null;
		}

		public IOTAMenuItem AddMenuItem(string ReferenceName, OTAMenuItemLocation Location, string Name, string Caption)
		{
			return AddMenuItem(ReferenceName, Location, Name, Caption, IntPtr.Zero);
		}

		public IOTAMenuItem AddMenuItem(string ReferenceName, OTAMenuItemLocation Location, string Name, string Caption, IntPtr Bitmap)
		{
			HostMenuItem reference = items[ReferenceName];
			HostMenuItem item = Make(Name, Caption);
			if (Location == OTAMenuItemLocation.otamlChild)
				reference.MenuItem.DropDownItems.Add(item.MenuItem);
			else
			{
				ToolStripItemCollection siblings = reference.MenuItem.Owner.Items;
				int index = siblings.IndexOf(reference.MenuItem);
				siblings.Insert(Location == OTAMenuItemLocation.otamlAfter ? index + 1 : index, item.MenuItem);
			}
			return item;
		}

		public void RemoveMenuItem(string Name)
		{
			HostMenuItem item;
			if (!items.TryGetValue(Name, out item))
				return;
			Forget(item.MenuItem);
			if (item.MenuItem.Owner != null)
				item.MenuItem.Owner.Items.Remove(item.MenuItem);
		}

		private void Forget(ToolStripMenuItem menuItem)
		{
			items.Remove(menuItem.Name);
			foreach (ToolStripItem child in menuItem.DropDownItems)
				if (child is ToolStripMenuItem)
					Forget((ToolStripMenuItem)child);
		}
	}

	/// <summary>The project manager: the selected project or file, and the add-ins' items of its context menu.</summary>
	public class HostProjectManager : IOTAProjectManager, IOTAProjectManagerMenuServices
	{
		private readonly TreeView tree;
		private readonly List<IOTAProjectMenuCreatorNotifier> notifiers = new List<IOTAProjectMenuCreatorNotifier>();
		private readonly ContextMenuStrip menu = new ContextMenuStrip();

		public HostProjectManager(TreeView tree)
		{
			this.tree = tree;
			tree.ContextMenuStrip = menu;
			menu.Opening += delegate { Fill(menu.Items); };
			tree.NodeMouseClick += delegate(object sender, TreeNodeMouseClickEventArgs e) { tree.SelectedNode = e.Node; };
		}

		public IOTAProject CurrentSelectionProject
		{
			get
			{
				TreeNode node = tree.SelectedNode;
				while (node != null && !(node.Tag is HostProject))
					node = node.Parent;
				return node == null ? Host.Group.ActiveProject : (IOTAProject)node.Tag;
			}
		}

		public string CurrentSelectionIdent
		{
			get
			{
				TreeNode node = tree.SelectedNode;
				if (node == null || node.Tag is HostProject)
					return "ProjectContainer";
				return node.Tag is HostModule ? ((HostModule)node.Tag).FileName : node.Text;
			}
		}

		/// <summary>Selects the project's node, or its file's node.</summary>
		public void Select(HostModule module)
		{
			Host.Window.ShowModule(module);
		}

		/// <summary>The context menu's items for the selected node, as the notifiers that handle it give them.</summary>
		public HostMenuItem[] ContextItems()
		{
			List<HostMenuItem> result = new List<HostMenuItem>();
			string ident = CurrentSelectionIdent;
			// A file's node is offered under its file name and under the file container's ident.
			string container = ident == OTAContainerTypes.sProjectContainer ? ident : OTAContainerTypes.sFileContainer;
			foreach (IOTAProjectMenuCreatorNotifier notifier in notifiers.ToArray())
			{
				if (notifier == null)
					continue;
				string handled = notifier.CanHandle(ident) ? ident : notifier.CanHandle(container) ? container : null;
				if (handled != null)
				{
					HostMenuItem item = notifier.AddMenu(handled) as HostMenuItem;
					if (item != null)
						result.Add(item);
				}
			}
			return result.ToArray();
		}

		private void Fill(ToolStripItemCollection items)
		{
			items.Clear();
			foreach (HostMenuItem item in ContextItems())
				items.Add(item.MenuItem);
		}

		public int AddMenuCreatorNotifier(IOTAProjectMenuCreatorNotifier Notifier)
		{
			notifiers.Add(Notifier);
			return notifiers.Count - 1;
		}

		public void RemoveMenuCreatorNotifier(int Index)
		{
			notifiers[Index] = null;
		}

		public IOTAMenuItem CreateMenuItem(string Name, string Caption)
		{
			return new HostMenuItem(Name, Caption);
		}

		public IOTAMenuItem AddMenuItem(IOTAMenuItem ParentItem, string Name, string Caption)
		{
			HostMenuItem item = new HostMenuItem(Name, Caption);
			((HostMenuItem)ParentItem).MenuItem.DropDownItems.Add(item.MenuItem);
			return item;
		}
	}
}
