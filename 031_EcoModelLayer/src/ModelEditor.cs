using System;
using System.Collections;
using System.Windows.Forms;

namespace Eco.ModelLayer
{
	/// <summary>
	/// The model editor's plugin commands over a model: the registered plugins (IModelEditorPlugin)
	/// and a window on one model space whose Plugins menu runs each of them on that space.
	/// </summary>
	public class ModelEditor
	{
		private static readonly ArrayList plugins = new ArrayList();
		private readonly EcoModelLayerSpace space;

		public ModelEditor(EcoModelLayerSpace space)
		{
			if (space == null)
				throw new ArgumentNullException("space");
			this.space = space;
		}

		/// <summary>Adds a plugin; a plugin registered twice is listed once.</summary>
		public static void RegisterPlugin(IModelEditorPlugin plugin)
		{
			if (plugin == null)
				throw new ArgumentNullException("plugin");
			lock (plugins)
				if (!plugins.Contains(plugin))
					plugins.Add(plugin);
		}

		/// <summary>The registered plugins, in the order they were registered.</summary>
		public static IModelEditorPlugin[] Plugins
		{
			get
			{
				lock (plugins)
					return (IModelEditorPlugin[])plugins.ToArray(typeof(IModelEditorPlugin));
			}
		}

		public EcoModelLayerSpace Space
		{
			get { return space; }
		}

		/// <summary>Runs a plugin on the space.</summary>
		public void Execute(IModelEditorPlugin plugin)
		{
			plugin.Execute(space);
		}

		/// <summary>Shows the window of the space with a Plugins menu.</summary>
		public void Show()
		{
			Form form = new Form();
			form.Text = "ModelEditor";
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem pluginsMenu = new ToolStripMenuItem("Plugins");
			foreach (IModelEditorPlugin plugin in Plugins)
			{
				IModelEditorPlugin p = plugin;
				ToolStripMenuItem item = new ToolStripMenuItem(p.Caption);
				item.Click += delegate { Execute(p); };
				pluginsMenu.DropDownItems.Add(item);
			}
			menu.Items.Add(pluginsMenu);
			form.MainMenuStrip = menu;
			form.Controls.Add(menu);
			form.Show();
		}
	}
}
