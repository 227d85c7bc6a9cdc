using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Eco.Handles.Design
{
	/// <summary>
	/// The one design-time manager of the handles' contexts on the forms open in the IDE; it tells
	/// its listeners what happened to them.
	/// </summary>
	public sealed class ContextController
	{
		private static readonly ContextController instance = new ContextController();

		private ContextController()
		{
		}

		public static ContextController Instance
		{
			get { return instance; }
		}

		private IDesignerEventService designerEvents;
		private TreeView rootControl;

		/// <summary>Follows the IDE's designers: the active one and its selection are shown in the root control.</summary>
		public void Initialize(IDesignerEventService designerEventService)
		{
			if (designerEvents == designerEventService)
				return;
			if (designerEvents != null)
			{
				designerEvents.ActiveDesignerChanged -= OnActiveDesignerChanged;
				designerEvents.SelectionChanged -= OnSelectionChanged;
			}
			designerEvents = designerEventService;
			if (designerEvents != null)
			{
				designerEvents.ActiveDesignerChanged += OnActiveDesignerChanged;
				designerEvents.SelectionChanged += OnSelectionChanged;
			}
			Refresh();
		}

		private void OnActiveDesignerChanged(object sender, ActiveDesignerEventArgs e)
		{
			Refresh();
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			Refresh();
		}

		/// <summary>The context agent's view: the handles of the form being designed, the selected ones checked.</summary>
		public Control GetRootControl()
		{
			if (rootControl == null)
			{
				rootControl = new TreeView();
				rootControl.CheckBoxes = true;
				Refresh();
			}
			return rootControl;
		}

		/// <summary>Shows the active designer's handles anew.</summary>
		public void Refresh()
		{
			if (rootControl == null)
				return;
			rootControl.Nodes.Clear();
			IDesignerHost host = designerEvents == null ? null : designerEvents.ActiveDesigner;
			if (host == null || host.Container == null)
				return;
			ISelectionService selection = (ISelectionService)host.GetService(typeof(ISelectionService));
			foreach (IComponent component in host.Container.Components)
				if (component is IElementHandle)
				{
					TreeNode node = rootControl.Nodes.Add(component.Site == null ? component.ToString() : component.Site.Name);
					node.Checked = selection != null && selection.GetComponentSelected(component);
				}
		}

		/// <summary>Raised after each dispatch of context events.</summary>
		public event ChangeEventHandler ContextEvent;

		/// <summary>Tells the listeners what happened to the contexts.</summary>
		internal void Dispatch(DispatchEvent events)
		{
			ChangeEventHandler handler = ContextEvent;
			if (handler != null)
				handler(this, new ChangeEventArgs(events));
		}
	}
}
