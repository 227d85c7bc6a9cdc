using System;
namespace com.elrevia.starteam.gui.view
{
	
	using System;
	
	using com.quavavio.starteam;
	/// <summary> The ItemIcons class contains references to the system tray icons
	/// in the file "systrayicons.gif".
	/// 
	/// If the image file needs to be changed the name need only
	/// be changed in this class.
	/// </summary>
	public class ItemIcons
	{
		/// <summary>
		/// All tray icons come from this one image group; the index picks the item type.
		/// </summary>
		private const System.String SYSTRAY_ICONS = "systrayicons.gif";
		
		public static IconInfo getCRSysTrayIcon()
		{
			return new IconInfo(SYSTRAY_ICONS, 0);
		}
		public static IconInfo getTopicSysTrayIcon()
		{
			return new IconInfo(SYSTRAY_ICONS, 1);
		}
		public static IconInfo getTaskSysTrayIcon()
		{
			return new IconInfo(SYSTRAY_ICONS, 2);
		}
		public static IconInfo getReqSysTrayIcon()
		{
			return new IconInfo(SYSTRAY_ICONS, 3);
		}
	}
}
