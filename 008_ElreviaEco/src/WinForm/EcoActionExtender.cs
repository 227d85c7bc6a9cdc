using System;
using System.ComponentModel;
using System.Windows.Forms;
using Eco.Handles;

namespace Eco.WinForm
{
	/// <summary>
	/// The form-wide actions of a form (its undo, database and debugger commands) act on the
	/// EcoSpace reached through RootHandle.
	/// </summary>
	[ToolboxItem(true), ToolboxItemFilter("System.Windows.Forms")]
	public sealed class EcoActionExtender : Component
	{
		private ElementHandle m_RootHandle;

		[DefaultValue(null)]
		public ElementHandle RootHandle
		{
			get { return m_RootHandle; }
			set { m_RootHandle = value; }
		}

		/// <summary>The space the actions act on: the root handle's, or null while none is connected.</summary>
		public EcoSpace EcoSpace
		{
			get { return m_RootHandle == null ? null : EcoWinFormHelper.ConnectedEcoSpace(m_RootHandle); }
		}
	}
}
