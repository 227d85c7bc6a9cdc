// Fields of the partial classes in View_Cache.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class View_Cache
	{
		internal int m_nCacheablePropertyCount;
		internal java.util.Vector m_MPXViewEventMarshalers;
	}

}
