// Fields of the partial classes in Property_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class Property_Data
	{
		internal PropertyInfo2 m_data;
		internal int m_cacheIndex;
	}

}
