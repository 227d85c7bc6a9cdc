using System;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Forwards query-info cache changes for one type to registered QueryListeners.
	/// </summary>
	class QueryEvent_Marshaler:MPXEventMarshalerImpl, MPXQueryEvent_Marshaler, TypeListener
	{
		public QueryEvent_Marshaler(Type type):base(type.getServer())
		{
			m_type = null;
			m_server = null;
			m_source = null;
			m_types = null;
			m_listeners = new java.util.Vector();
			int classID = type.getClassID();
			m_server = type.getServer();
			m_source = m_server.getServerCacheManager().getTypeCacheManager(classID).getQueryInfoCache();
			m_types = m_server.getTypeEventMarshaler();
			m_type = m_types.getType(classID);
		}
		
		/*synchronized*/
		public virtual void addListener(QueryListener listener)
		{
			lock (this)
			{
				m_listeners.addElement(listener);
				// The first listener subscribes to type events and the query cache and starts the
				// queue; the last removal undoes this.
				if (m_listeners.size() == 1)
				{
					m_types.addListener((TypeListener)this, m_type);
					m_source.addMPXQueryEventMarshaler(this);
					getEventQueue().start();
				}
				// Filters and queries are refreshed on every add, not just the first, so each new
				// listener starts from current data.
				m_type.refreshFiltersAndQueries();
			}
		}
		
		/*synchronized*/
		public virtual void removeListener(QueryListener listener)
		{
			lock (this)
			{
				if (m_listeners.size() == 0)
					return ;
				// Removing a listener that was never added leaves the list and the subscriptions
				// unchanged.
				m_listeners.removeElement(listener);
				if (m_listeners.size() == 0)
				{
					getEventQueue().stop();
					m_source.removeMPXQueryEventMarshaler(this);
					m_types.removeListener((TypeListener)this, m_type);
				}
			}
		}
		
		public virtual void  typeChanged(TypeEvent event_Renamed)
		{
			// ignore.
		}

		private Type m_type;
		private Server m_server;
		private java.util.Vector m_listeners;
		private QueryInfoCache m_source;
		private TypeEventMarshaler m_types;
	}
}
