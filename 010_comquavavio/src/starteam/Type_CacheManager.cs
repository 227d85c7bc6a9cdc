using System.Runtime.CompilerServices;

namespace com.quavavio.starteam
{
	/// <summary>
	/// The caches that belong to one type (class ID) of a server, whatever the view: its
	/// properties, its filters and queries, and the descriptors (catalog) of its objects. The
	/// server cache manager makes one per class ID on demand and passes it the server events of
	/// that class.
	/// </summary>
	public class Type_CacheManager
	{
		private Server_CacheManager m_parent;
		private int m_classID;
		private Property_Cache m_propertyCache;
		private Filter_Cache m_filterCache;
		private QueryInfo_Cache m_queryInfoCache;
		private DescriptorCache m_descriptorCache;

		public Type_CacheManager(Server_CacheManager parent, int classID)
		{
			m_parent = parent;
			m_classID = classID;
		}

		public virtual Server_CacheManager getServerCacheManager()
		{
			return m_parent;
		}

		public virtual int getClassID()
		{
			return m_classID;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual Property_Cache getPropertyCache()
		{
			if (m_propertyCache == null)
			{
				m_propertyCache = new Property_Cache(m_parent);
			}
			return m_propertyCache;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual Filter_Cache getFilterCache()
		{
			if (m_filterCache == null)
			{
				m_filterCache = new Filter_Cache(m_parent, 25);
			}
			return m_filterCache;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual QueryInfo_Cache getQueryInfoCache()
		{
			if (m_queryInfoCache == null)
			{
				m_queryInfoCache = new QueryInfo_Cache(m_parent, 25);
			}
			return m_queryInfoCache;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual DescriptorCache getDescriptorCache()
		{
			if (m_descriptorCache == null)
			{
				m_descriptorCache = new DescriptorCache(m_parent, m_classID);
			}
			return m_descriptorCache;
		}

		/// <summary>
		/// Marks every cache that has been made dirty, so the next use refreshes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void setAllDirty()
		{
			if (m_propertyCache != null)
				m_propertyCache.setAllDirty();
			if (m_filterCache != null)
				m_filterCache.setAllDirty();
			if (m_queryInfoCache != null)
				m_queryInfoCache.setAllDirty();
			if (m_descriptorCache != null)
				m_descriptorCache.setAllDirty();
		}

		/// <summary>
		/// An object of this class changed: its descriptors are stale, and a new or deleted
		/// object changes the list of IDs.
		/// </summary>
		internal virtual void handleMPXObjectEvent(MPXObjectEvent @event)
		{
			DescriptorCache cache;
			lock (this)
			{
				cache = m_descriptorCache;
			}
			if (cache == null)
				return;
			string verb = @event.getEventVerb();
			if (verb.Equals("New") || verb.Equals("Delete"))
			{
				cache.setIDsDirty();
			}
			else
			{
				cache.setObjectDirty(@event.getObjectID());
			}
		}

		internal virtual void handleMPXFilterEvent(MPXFilterEvent @event)
		{
			Filter_Cache cache;
			lock (this)
			{
				cache = m_filterCache;
			}
			if (cache != null)
				cache.handleMPXFilterEvent(@event);
		}

		internal virtual void handleMPXQueryEvent(MPXQueryEvent @event)
		{
			QueryInfo_Cache cache;
			lock (this)
			{
				cache = m_queryInfoCache;
			}
			if (cache != null)
				cache.handleMPXQueryEvent(@event);
		}
	}
}
