// Fields of the partial classes in IntCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class IntCollection
	{
		internal int[] m_dest;
		internal int[] m_scratchpad;
	}

}
