using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Eco.AutoContainers;
using Eco.Handles;
using Eco.ObjectRepresentation;

namespace Eco.WinForm
{
	/// <summary>
	/// A double click on a list control extended with EcoAutoForm shows the generated form
	/// (AutoContainerService) of the list's current element.
	/// </summary>
	[ToolboxItem(true), ProvideProperty("EcoAutoForm", typeof(Control)), ToolboxItemFilter("System.Windows.Forms")]
	public sealed class EcoAutoFormExtender : Component, IExtenderProvider
	{
		private readonly Hashtable m_Controls = new Hashtable();

		bool IExtenderProvider.CanExtend(object target)
		{
			// OnDoubleClick reads this property by reflection, so only controls that have it can
			// be extended.
			return target is Control && ((Control)target).GetType().GetProperty(EcoWinFormHelper.PropertyNameDataSource) != null;
		}

		[DefaultValue(false)]
		public bool GetEcoAutoForm(Control control)
		{
			return m_Controls.ContainsKey(control);
		}

		public void SetEcoAutoForm(Control control, bool value)
		{
			// Setting the current value again does nothing, so the handler is never subscribed
			// twice.
			if (value == GetEcoAutoForm(control))
				return;
			if (value)
			{
				m_Controls[control] = true;
				control.DoubleClick += new EventHandler(OnDoubleClick);
			}
			else
			{
				m_Controls.Remove(control);
				control.DoubleClick -= new EventHandler(OnDoubleClick);
			}
		}

		private void OnDoubleClick(object sender, EventArgs e)
		{
			Control control = (Control)sender;
			IElement element = EcoWinFormHelper.GetCurrentElementInList(control);
			// A data source that is not an ElementHandle gives a null handle, and the click is
			// then ignored.
			ElementHandle handle = control.GetType().GetProperty(EcoWinFormHelper.PropertyNameDataSource).GetValue(control, null) as ElementHandle;
			EcoSpace space = handle == null ? null : EcoWinFormHelper.ConnectedEcoSpace(handle);
			// Nothing is shown without a current element or a connected EcoSpace.
			if (element == null || space == null)
				return;
			AutoContainerArgs args = new AutoContainerArgs(space);
			IAutoContainer container = AutoContainerService.Instance.RetrieveContainer(element, args);
			// The service may return no container for the element.
			if (container != null)
				container.Show(args);
		}
	}
}
