// Fields of the partial classes in ItemEvent_Marshaler.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class ItemEvent_Marshaler
	{
		private const int ADDED = 0;
		private const int MOVED = 1;
		private const int CHANGED = 2;
		private const int REMOVED = 3;

		private View m_view;
		private Type m_type;
		/// <summary>Properties loaded with the items; null means all of them.</summary>
		private System.String[] m_propertyNames;
		private ItemListEvent_Marshaler m_source;
		private Item_Cache m_items;
		private FolderEvent_Marshaler m_folders;
		/// <summary>Registered listeners (MyListener).</summary>
		private java.util.Vector m_listeners;
		/// <summary>Item lists (Item_CacheRefCollection) by folder item ID (java.lang.Integer).</summary>
		private java.util.Hashtable m_itemLists;
		/// <summary>Every followed item by item ID (java.lang.Integer).</summary>
		private java.util.Hashtable m_allItems;

		private partial class MyListener
		{
			internal ItemListener m_listener;
			internal ItemEventScope m_scope;
		}
	}
}
