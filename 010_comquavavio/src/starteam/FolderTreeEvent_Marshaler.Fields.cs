// Fields of the partial classes in FolderTreeEvent_Marshaler.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class FolderTreeEvent_Marshaler
	{
		private View m_view;
		private ItemType_CacheManager m_source;
		/// <summary>Registered listeners (MyListener).</summary>
		private java.util.Vector m_listeners;
		private Folder m_root;
		/// <summary>Folders of the current tree by item ID (java.lang.Integer).</summary>
		private java.util.Hashtable m_folders;

		private partial class MyListener
		{
			internal FolderTreeListener m_listener;
			internal FolderEventScope m_scope;
		}
	}
}
