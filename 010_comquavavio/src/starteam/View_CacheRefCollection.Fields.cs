// Fields of the partial classes in View_CacheRefCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class View_CacheRefCollection
	{
		internal View_Cache m_cache;
		internal Project m_project;
		internal Type m_type;
	}

}
