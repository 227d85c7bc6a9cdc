using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// The alternate property editors: outside programs a project may name to edit or create
	/// the items of a type instead of the built-in editor. Such a program cannot be started
	/// here, so none is ever used and the built-in editor always serves.
	/// </summary>
	public class APEUtils
	{
		/// <summary>
		/// True when an alternate property editor took the items; here never.
		/// </summary>
		public static bool editItems(Items list, int firstItemIndex, bool isHistoryItem)
		{
			return false;
		}

		/// <summary>
		/// True when an alternate property editor made the new item; here never.
		/// </summary>
		public static bool addItem(Folder parentFolder, Item parentItem, Type itemType)
		{
			return false;
		}

		/// <summary>
		/// The alternate property editor a project names for a type; here none.
		/// </summary>
		public static object getEditorInfo(Type itemType, Project project)
		{
			return null;
		}
	}
}
