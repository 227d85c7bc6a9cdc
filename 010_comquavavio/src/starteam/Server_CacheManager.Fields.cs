// Fields of the partial classes in Server_CacheManager.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class Server_CacheManager
	{
		internal Project_Cache m_projectCache;
		internal View_Cache m_viewCache;
	}

}
