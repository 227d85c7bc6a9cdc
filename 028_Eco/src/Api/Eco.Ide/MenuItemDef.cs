using System;
using System.Drawing;

namespace Eco.Ide
{
	/// <summary>
	/// An item of the ECO menu as a tool asked for it: the IDE integration keeps it so it can make the
	/// IDE's menu item again whenever the ECO menu is shown.
	/// </summary>
	public class MenuItemDef
	{
		protected readonly string m_Name;
		protected readonly string m_Caption;
		protected readonly EventHandler m_OnClick;
		protected readonly EventHandler m_OnPopup;
		protected readonly object m_Bitmap;
		protected readonly int m_PreferedSortIndex;

		public MenuItemDef(string name, string caption, EventHandler onClick, EventHandler onPopup, object bitmap, int preferedSortIndex)
		{
			m_Name = name;
			m_Caption = caption;
			m_OnClick = onClick;
			m_OnPopup = onPopup;
			m_Bitmap = bitmap;
			m_PreferedSortIndex = preferedSortIndex;
		}

		/// <summary>The item's image as a bitmap handle; zero when the tool gave no image.</summary>
		protected IntPtr GetBitmapPointer()
		{
			Bitmap bitmap = m_Bitmap as Bitmap;
			return bitmap == null ? IntPtr.Zero : bitmap.GetHbitmap();
		}
	}
}
