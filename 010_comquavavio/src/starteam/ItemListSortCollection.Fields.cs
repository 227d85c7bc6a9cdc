// Fields of the partial classes in ItemListSortCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class ItemListSortCollection
	{
		internal Item[] m_scratchpad;
	}

}
