using System;
using System.Drawing;
using System.Windows.Forms;
using com.elrevia.starteam;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// Options for requirement items: the tray icon, the lower-case display name and the component
	/// option name.
	/// </summary>
	public class PersonalOptionsReq : PersonalOptionsItem
	{
		public PersonalOptionsReq() : base()
		{
		}
		override protected Image getSysTrayImage()
		{
			return (Image)com.elrevia.starteam.gui.IconCache.getIcon( com.elrevia.starteam.gui.view.ItemIcons.getReqSysTrayIcon() );
		}
		override protected String getTypeDisplayName()
		{
			return Res.getString( ResIDs.REQUIREMENT_DISPLAY_NAME_LOWER_CASE );
		}
		override protected String getComponentOptionName()
		{
			return "Requirement Component";
		}
	}
}
