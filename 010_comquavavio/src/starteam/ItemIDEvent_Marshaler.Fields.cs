// Fields of the partial classes in ItemIDEvent_Marshaler.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class ItemIDEvent_Marshaler
	{
		private const int ADDED = 0;
		private const int CHANGED = 1;
		private const int REMOVED = 2;
		/// <summary>Shared empty ID list; never written into.</summary>
		private static readonly int[] EMPTY_IDS = new int[0];

		private View m_view;
		private Type m_type;
		private ItemListEvent_Marshaler m_source;
		private Item_Cache m_items;
		private FolderEvent_Marshaler m_folders;
		/// <summary>Registered listeners (MyListener).</summary>
		private java.util.Vector m_listeners;
		/// <summary>Properties refreshed with the item lists (the object ID only).</summary>
		private System.String[] m_propertyNames;
		/// <summary>Item IDs (int[]) of each folder, by folder item ID (java.lang.Integer).</summary>
		private java.util.Hashtable m_FolderIDtoItemList;
		/// <summary>The folder of each item, by item ID (java.lang.Integer).</summary>
		private java.util.Hashtable m_ItemIDtoFolder;
	}
}
