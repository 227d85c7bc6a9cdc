// Fields of the partial classes in TimeCollection.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	internal partial class TimeCollection
	{
		internal double[] m_dest;
		internal double[] m_scratchpad;
		internal double m_tz;
		internal java.text.DateFormat m_format;
	}

}
