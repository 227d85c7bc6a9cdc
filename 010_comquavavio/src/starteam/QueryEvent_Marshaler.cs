/*
 * Forwards a server's query notifications for one type to registered QueryListeners as added,
 * changed or deleted calls. The first addListener subscribes this object to type events and to the
 * type's query cache and starts the event queue; removing the last listener undoes all three. Each
 * incoming event is filtered, resolved to a QueryInfo under the lock, and then delivered outside
 * it.
 */
using System;

namespace com.quavavio.starteam
{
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
			// The Type used as the subscription key comes from the type event marshaler by class
			// ID, and the same object is passed to both addListener and removeListener on m_types.
			m_type = m_types.getType(classID);
		}
		
		/*synchronized*/
		public virtual void addListener(QueryListener listener)
		{
			lock (this)
			{
				m_listeners.addElement(listener);
				if (m_listeners.size() == 1)
				{
					m_types.addListener((TypeListener)this, m_type);
					m_source.addMPXQueryEventMarshaler(this);
					getEventQueue().start();
				}
				// The queries are refreshed on every registration, not only the first.
				m_type.refreshFiltersAndQueries();
			}
		}
		
		/*synchronized*/
		public virtual void removeListener(QueryListener listener)
		{
			lock (this)
			{
				// Without this guard, removing from an empty list would rerun the teardown below.
				if (m_listeners.size() == 0)
					return ;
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
		
		/// <summary>
		/// Runs on this marshaler's queue. Another user's private query is not reported. The
		/// queries are reloaded for a new or changed query; a deleted query is reported only while
		/// its instance is still known.
		/// </summary>
		public virtual void  handleMPXQueryEvent(MPXQueryEvent event_Renamed)
		{
			System.String verb = event_Renamed.getEventVerb();
			// kind encodes the verb as 0 for New, 1 for Modify and 2 for Delete; any other verb is
			// dropped before locking.
			int kind;
			if (verb.Equals("New"))
				kind = 0;
			else if (verb.Equals("Modify"))
				kind = 1;
			else if (verb.Equals("Delete"))
				kind = 2;
			else
				return ;
			// A public query passes for any user; a private one passes only when its user ID
			// matches the logged-in user.
			if (!event_Renamed.isPublic() && event_Renamed.getUserID() != m_server.getLoggedInUserID())
				return ;
			int id = event_Renamed.getObjectID();
			QueryInfo query;
			object[] listeners;
			lock (this)
			{
				if (m_listeners.size() == 0)
					return ;
				query = findQuery(id);
				if (kind != 2)
				{
					m_type.refreshFiltersAndQueries();
					QueryInfo current = findQuery(id);
					if (current != null)
						query = current;
				}
				// The snapshot lets callbacks run without the lock, so a listener added or removed
				// during delivery doesn't change this round.
				listeners = new object[m_listeners.size()];
				m_listeners.copyInto(listeners);
			}
			if (query == null)
				return ;
			QueryEvent queryEvent = new QueryEvent(query);
			for (int i = 0; i < listeners.Length; i++)
			{
				QueryListener listener = (QueryListener) listeners[i];
				try
				{
					if (kind == 0)
						listener.queryAdded(queryEvent);
					else if (kind == 1)
						listener.queryChanged(queryEvent);
					else
						listener.queryDeleted(queryEvent);
				}
				catch (java.lang.Throwable ex)
				{
					onUncaughtEventHandlerException(ex);
				}
				catch (System.Exception ex)
				{
					onUncaughtEventHandlerException(ex);
				}
			}
		}
		
		/// <summary>
		/// Returns null when the type has no query with this ID.
		/// </summary>
		private QueryInfo findQuery(int id)
		{
			try
			{
				return m_type.getQueryForID(id);
			}
			catch (java.lang.IllegalArgumentException)
			{
				return null;
			}
		}

		private Type m_type;
		private Server m_server;
		private java.util.Vector m_listeners;
		private QueryInfo_Cache m_source;
		private TypeEvent_Marshaler m_types;
	}
}
