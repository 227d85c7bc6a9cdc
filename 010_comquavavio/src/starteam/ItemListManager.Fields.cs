// Fields of the partial classes in ItemListManager.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class ItemListManager
	{
		internal Type m_type;
		internal Filter m_filter;
		internal Filter m_previousFilter;
		internal Property[] m_extraCachedProperties;
	}

}
