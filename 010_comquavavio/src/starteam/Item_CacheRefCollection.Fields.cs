// Fields of the partial classes in Item_CacheRefCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class Item_CacheRefCollection
	{
		internal Folder m_folder;
		internal Type m_type;
	}

}
