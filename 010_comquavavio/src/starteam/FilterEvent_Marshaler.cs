/*
 * Forwards server filter events for one item type to FilterListener objects. The constructor
 * resolves the type's filter cache, the server's type event marshaler, the type itself and the
 * type's query event marshaler. The first listener added subscribes this marshaler to type events,
 * query events and the filter cache, and starts the event queue. Removing the last listener undoes
 * all of this. Incoming events become filterAdded, filterChanged or filterDeleted calls on a
 * snapshot of the listeners.
 */
namespace com.quavavio.starteam
{
	using com.ms.vjsharp.cor;

    [JavaInterfaces("3;com/quavavio/starteam/MPXFilterEvent_Marshaler;com/quavavio/starteam/TypeListener;com/quavavio/starteam/QueryListener;")]
    [JavaFlags(32)]
    internal partial class FilterEvent_Marshaler : MPXEventMarshalerImpl, MPXFilterEvent_Marshaler, TypeListener, QueryListener
	{
		public FilterEvent_Marshaler(Type type) : base(type.getServer())
		{
			initFields();
			int typeId = type.getClassID();
			m_server = type.getServer();
			m_source = m_server.getServerCacheManager().getTypeCacheManager(typeId).getFilterCache();
			m_types = m_server.getTypeEventMarshaler();
			m_type = m_types.getType(typeId);
			m_queries = m_type.getQueryEventMarshaler();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void addListener(com.quavavio.starteam.FilterListener listener)
		{
			// Only the first listener makes the subscriptions and starts the queue. Every call,
			// first or not, refreshes the type's filters and queries.
			m_listeners.addElement(listener);
			if (m_listeners.size() == 1)
			{
                m_types.addListener(this, m_type);
                m_queries.addListener(this);
				m_source.addMPXFilterEventMarshaler(this);
				getEventQueue().start();
			}
			m_type.refreshFiltersAndQueries();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void removeListener(com.quavavio.starteam.FilterListener listener)
		{
			// There is nothing to undo when no listener is registered. When the last listener
			// goes, the queue stops first and the subscriptions are dropped in the reverse order
			// of addListener.
			if (m_listeners.size() == 0)
			{
				return;
			}
			m_listeners.removeElement(listener);
			if (m_listeners.size() == 0)
			{
				getEventQueue().stop();
				m_source.removeMPXFilterEventMarshaler(this);
				m_queries.removeListener(this);
				m_types.removeListener(this, m_type);
			}
		}
		
		/// <summary>
		/// Type changes need no action here.
		/// </summary>
		public virtual void typeChanged(com.quavavio.starteam.TypeEvent @event)
		{
		}
		
		/// <summary>
		/// Runs on this marshaler's queue. Another user's private filter is not reported. The
		/// filters are reloaded for a new or changed filter; a deleted filter is reported only
		/// while its instance is still known.
		/// </summary>
		public virtual void handleMPXFilterEvent(MPXFilterEvent @event)
		{
			// Only the verbs New, Modify and Delete are handled, as kinds 0, 1 and 2; any other
			// verb is dropped.
			System.String verb = @event.getEventVerb();
			int kind;
			if (verb.Equals("New"))
				kind = 0;
			else if (verb.Equals("Modify"))
				kind = 1;
			else if (verb.Equals("Delete"))
				kind = 2;
			else
				return;
			if (!@event.isPublic() && @event.getUserID() != m_server.getLoggedInUserID())
				return;
			int id = @event.getObjectID();
			com.quavavio.starteam.Filter filter;
			object[] listeners;
			// The lookup and the snapshot take the same lock as addListener and removeListener. A
			// delete uses the instance found before any refresh. New and modify refresh first and
			// use the refreshed instance, falling back to the earlier one when the refreshed list
			// lacks the ID.
			lock (this)
			{
				if (m_listeners.size() == 0)
					return;
				filter = findFilter(id);
				if (kind != 2)
				{
					m_type.refreshFiltersAndQueries();
					com.quavavio.starteam.Filter current = findFilter(id);
					if (current != null)
						filter = current;
				}
				listeners = new object[m_listeners.size()];
				m_listeners.copyInto(listeners);
			}
			// Nothing is reported when no instance was found.
			if (filter == null)
				return;
			FilterEvent filterEvent = new FilterEvent(filter);
			// Listeners run outside the lock on the snapshot, so a listener may add or remove
			// listeners. A listener that throws is reported through
			// onUncaughtEventHandlerException and the rest still run.
			for (int i = 0; i < listeners.Length; i++)
			{
				com.quavavio.starteam.FilterListener listener = (com.quavavio.starteam.FilterListener) listeners[i];
				try
				{
					if (kind == 0)
						listener.filterAdded(filterEvent);
					else if (kind == 1)
						listener.filterChanged(filterEvent);
					else
						listener.filterDeleted(filterEvent);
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
		/// Returns null when the type has no filter with this ID.
		/// </summary>
		private com.quavavio.starteam.Filter findFilter(int id)
		{
			try
			{
				// An IllegalArgumentException from getFilterForID is taken to mean the ID is
				// unknown.
				return m_type.getFilterForID(id);
			}
			catch (java.lang.IllegalArgumentException)
			{
				return null;
			}
		}
		
		/// <summary>
		/// Query events need no action here.
		/// </summary>
		public virtual void queryAdded(com.quavavio.starteam.QueryEvent @event)
		{
		}
		
		public virtual void queryChanged(com.quavavio.starteam.QueryEvent @event)
		{
		}
		
		public virtual void queryDeleted(com.quavavio.starteam.QueryEvent @event)
		{
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32768+2)]
		private void initFields()
		{
			this.m_type = null;
			this.m_server = null;
			this.m_source = null;
			this.m_types = null;
			this.m_queries = null;
			// Only the listener vector is created here; the constructor sets the other fields.
			this.m_listeners = new java.util.Vector();
		}
}
}
