// Fields of the partial classes in TextCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class TextCollection
	{
		internal string[] m_dest;
		internal string[] m_scratchpad;
	}

}
