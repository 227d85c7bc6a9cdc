using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Eco.ObjectRepresentation;

namespace Eco.WinForm
{
	/// <summary>
	/// Lets the current element of a list control be dragged (EcoDragSource) and elements be
	/// dropped on a list control (EcoDropTarget), which adds them to the list it is bound to.
	/// </summary>
	[ToolboxItem(true), ProvideProperty("EcoDragSource", typeof(Control)), ProvideProperty("EcoDropTarget", typeof(Control)), ToolboxItemFilter("System.Windows.Forms")]
	public sealed class EcoDragDropExtender : Component, IExtenderProvider
	{
		private readonly Hashtable m_DragSources = new Hashtable();
		private readonly Hashtable m_DropTargets = new Hashtable();

		bool IExtenderProvider.CanExtend(object target)
		{
			return target is Control && ((Control)target).GetType().GetProperty(EcoWinFormHelper.PropertyNameDataSource) != null;
		}

		[DefaultValue(false)]
		public bool GetEcoDragSource(Control control)
		{
			return m_DragSources.ContainsKey(control);
		}

		public void SetEcoDragSource(Control control, bool value)
		{
			// Setting the current value again does nothing, so MouseMove is subscribed at most
			// once per control.
			if (value == GetEcoDragSource(control))
				return;
			if (value)
			{
				m_DragSources[control] = true;
				control.MouseMove += new MouseEventHandler(OnMouseMove);
			}
			else
			{
				m_DragSources.Remove(control);
				control.MouseMove -= new MouseEventHandler(OnMouseMove);
			}
		}

		[DefaultValue(false)]
		public bool GetEcoDropTarget(Control control)
		{
			return m_DropTargets.ContainsKey(control);
		}

		public void SetEcoDropTarget(Control control, bool value)
		{
			if (value == GetEcoDropTarget(control))
				return;
			// AllowDrop follows the flag. Without it the control receives no DragOver or DragDrop.
			control.AllowDrop = value;
			if (value)
			{
				m_DropTargets[control] = true;
				control.DragOver += new DragEventHandler(OnDragOver);
				control.DragDrop += new DragEventHandler(OnDragDrop);
			}
			else
			{
				m_DropTargets.Remove(control);
				control.DragOver -= new DragEventHandler(OnDragOver);
				control.DragDrop -= new DragEventHandler(OnDragDrop);
			}
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Only a move with the left button held starts a drag.
			if (e.Button != MouseButtons.Left)
				return;
			Control control = (Control)sender;
			IElement element = EcoWinFormHelper.GetCurrentElementInList(control);
			if (element != null)
				control.DoDragDrop(new DraggedElement(element), DragDropEffects.Link);
		}

		private void OnDragOver(object sender, DragEventArgs e)
		{
			IElementCollection list = EcoWinFormHelper.GetElementCollectionFromDataSource(sender);
			// Link is allowed only for droppable data over a mutable list. Otherwise the drop is
			// refused.
			e.Effect = EcoWinFormHelper.ContainsDroppable(e) && list != null && list.Mutable ? DragDropEffects.Link : DragDropEffects.None;
		}

		/// <summary>The dropped element is added to the target's list; an element already in it is left where it is.</summary>
		private void OnDragDrop(object sender, DragEventArgs e)
		{
			// The data is checked again at drop and does not rely on the DragOver result.
			if (!EcoWinFormHelper.ContainsDroppable(e))
				return;
			IElementCollection list = EcoWinFormHelper.GetElementCollectionFromDataSource(sender);
			IElement element = EcoWinFormHelper.GetDroppedElement(e);
			// With no list or no dropped element, the drop changes nothing.
			if (list != null && element != null && !list.Contains(element))
				list.Add(element);
		}
	}
}
