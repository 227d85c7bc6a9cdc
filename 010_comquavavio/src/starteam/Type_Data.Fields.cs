// Fields of the partial classes in Type_Data.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class Type_Data
	{
		/// <summary>
		/// Static, so one table is shared by every Type_Data, unlike the per-instance fields below.
		/// </summary>
		internal static java.util.Hashtable m_fixedTypes;
		internal int m_classID;
		internal string m_DBTableName;
		internal string m_canonicalName;
		internal TranslationCache m_tcache;
		internal java.util.Vector m_propertyData;
		internal int m_cacheableCount;
		internal java.util.Hashtable m_propertyIndexByPid;
		internal java.util.Hashtable m_propertyIndexByName;
		internal int m_nPrimaryDescriptorIndex;
		internal bool m_bFixedType;
		internal long m_timeCached;
	}

}
