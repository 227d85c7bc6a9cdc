// Fields of the partial classes in TypedResource_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class TypedResource_Data
	{
		internal Type_Data m_typeData;
		internal int m_nSize;
		internal object[] m_values;
		internal java.util.BitSet m_storedValueMap;
		internal int m_nPrimaryDescriptorIndex;
	}

}
