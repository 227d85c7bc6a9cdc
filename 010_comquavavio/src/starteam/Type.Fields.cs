// Fields and members of the partial classes in Type.cs whose declarations were lost.
namespace com.quavavio.starteam
{
	using com.quavavio.util;
	using com.quavavio.starteam.vts.pickle;

	public partial class Type
	{
		// Copy scope bit: copy the filter or query collection only if it is populated.
		private const int SCOPE_CUSTOM = 0x10;

		/// <returns> true if the type has a query with the given ID </returns>
		public virtual bool hasQueryForID(int ID)
		{
			getQueryInfoCacheRefCollection().populate();
			return getQueryInfoCacheRefCollection().getByID(ID) != null;
		}

		/// <returns> true if the type has a query with the given name </returns>
		public virtual bool hasQueryForName(string name)
		{
			getQueryInfoCacheRefCollection().populate();
			return getQueryInfoCacheRefCollection().getByName(name) != null;
		}

		/// <returns> true if the type has a filter with the given ID </returns>
		public virtual bool hasFilterForID(int ID)
		{
			getFilterCacheRefCollection().populate();
			return getFilterCacheRefCollection().getByID(ID) != null;
		}

		/// <returns> true if the type has a filter with the given name </returns>
		public virtual bool hasFilterForName(string name)
		{
			getFilterCacheRefCollection().populate();
			return getFilterCacheRefCollection().getByName(name) != null;
		}
		internal Server m_server;
		internal string m_name;
		internal ServerComponentInfo m_componentInfo;
		internal Catalog m_catalog;
		internal java.util.Hashtable m_pids;
		internal java.util.Hashtable m_properties;
		internal java.util.Hashtable m_propertiesUpperCase;
		internal Filter_CacheRefCollection m_filters;
		internal QueryInfo_CacheRefCollection m_queries;
		internal bool m_bFilterClassIDRetrieved;
		internal int m_filterClassID;
		internal bool m_bQueryClassIDRetrieved;
		internal int m_queryClassID;
		internal FilterEvent_Marshaler m_filterEventMarshaler;
		internal QueryEvent_Marshaler m_queryEventMarshaler;
	}

}
