// Fields of the partial classes in DoubleCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;

	internal partial class DoubleCollection
	{
		internal double[] m_dest;
		internal double[] m_scratchpad;
	}

}
