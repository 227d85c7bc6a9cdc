// Fields of the partial classes in FolderEvent_Marshaler.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class FolderEvent_Marshaler
	{
		private const int ADDED = 0;
		private const int REMOVED = 1;
		private const int MOVED = 2;
		private const int CHANGED = 3;

		private View m_view;
		/// <summary>The up-to-date folder tree of the view.</summary>
		private FolderTreeEvent_Marshaler m_source;
		private Folder_Cache m_items;
		/// <summary>Property bits fetched on each refresh (the object ID only).</summary>
		private java.util.BitSet m_bits;
		/// <summary>Registered listeners (MyListener).</summary>
		private java.util.Vector m_listeners;
		/// <summary>Root of the saved copy of the tree that listeners were told about.</summary>
		private Folder m_root;
		/// <summary>Saved folder copies by item ID (java.lang.Integer).</summary>
		private java.util.Hashtable m_folders;
	}
}
