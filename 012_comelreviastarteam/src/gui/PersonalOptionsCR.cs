/*
 * Supplies the change-request details for a shared personal options item base: a system tray image
 * from the icon cache, a localized lower-case type name and a fixed component option name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.starteam;

namespace com.elrevia.starteam.gui
{

	public class PersonalOptionsCR : PersonalOptionsItem
	{
		public PersonalOptionsCR() : base()
		{
		}
//----------------------------------------
		override protected Image getSysTrayImage()
		{
			return (Image)com.elrevia.starteam.gui.IconCache.getIcon( com.elrevia.starteam.gui.view.ItemIcons.getCRSysTrayIcon() );
		}
//----------------------------------------
		override protected String getTypeDisplayName()
		{
			return Res.getString( ResIDs.CHANGE_REQUEST_LOWER_CASE );
		}
//----------------------------------------
		override protected String getComponentOptionName()
		{
			return "Change Component";
		}
	}
}
