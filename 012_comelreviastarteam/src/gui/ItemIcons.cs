/*
 * Looks up an icon key for an item's property through ItemPropertyIcons, then turns that key into
 * an image through IconCache.
 */
using System.Collections;
using System.Drawing;
using com.elrevia.starteam.gui.view;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	public class ItemIcons
	{
		private static ItemIcons m_singleton;
		private static Hashtable m_icons;

		private ItemIcons()
		{
		}

		public static Image getItemIcon(Item item, Property p)
		{
			return IconCache.getIcon(com.elrevia.starteam.gui.view.ItemPropertyIcons.getItemIcon(item, p));
		}
	}
}
