// Fields of the partial classes in Project_CacheRefCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class Project_CacheRefCollection
	{
		internal Project_Cache m_cache;
		internal Type m_type;
	}

}
