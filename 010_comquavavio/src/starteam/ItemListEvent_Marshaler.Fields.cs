// Fields of the partial classes in ItemListEvent_Marshaler.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	internal partial class ItemListEvent_Marshaler
	{
		private View m_view;
		private Type m_type;
		private ItemType_CacheManager m_source;
		/// <summary>The view's folder tree, used to find the folder of each event.</summary>
		private FolderTreeEvent_Marshaler m_folders;
		/// <summary>Registered listeners (MyListener).</summary>
		private java.util.Vector m_listeners;
	}
}
