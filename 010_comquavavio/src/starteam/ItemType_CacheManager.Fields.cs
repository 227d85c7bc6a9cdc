// Fields of the partial classes in ItemType_CacheManager.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class ItemType_CacheManager
	{
		internal Type_Data m_typeData;
		internal Item_Cache m_ItemCache;
	}

}
