namespace com.elrevia.starteam.gui.view
{
	using com.quavavio.starteam;

	/// <summary>
	/// The icon shown beside a property value in the item lists: a file's status has one per
	/// status value (from the FileStatus strip); other properties have none.
	/// </summary>
	public class ItemPropertyIcons
	{
		private const System.String FILE_STATUS_ICON_FILE = "FileStatus.gif";

		public static IconInfo getItemIcon(Item item, Property p)
		{
			if (item is File && p != null && p.getName().Equals(item.getPropertyNames().FILE_STATUS))
			{
				object value = item.get(p.getName());
				if (value is java.lang.Integer)
					return new IconInfo(FILE_STATUS_ICON_FILE, ((java.lang.Integer) value).intValue());
			}
			return null;
		}
	}
}
