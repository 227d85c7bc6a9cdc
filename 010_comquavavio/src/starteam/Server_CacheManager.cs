using System.Diagnostics;
using System.Collections;

namespace com.quavavio.starteam
{	
	/// <summary>
	/// A CacheManager for a StarTeam server that supports MPX.
	/// </summary>
	public partial class Server_CacheManager : CacheManager, MPXServerControlEvent_Source, MPXStatusEvent_Source, MPXNotifyEvent_Source
	{
		
		//
		// Initialization methods
		//
		/// <summary>Create a new manager for a particular server.</summary>
		public Server_CacheManager(Server server) : base(server)
		{
			// Must run first: it creates the queue and marshaler vectors and the lookup maps that
			// the rest of the class locks on or reads.
			initFields();
			m_nRevisionLevel = server.getRevisionLevel();
			// The revision level chooses which set of type and property names applies to this
			// server.
			Server_PseudoConstants psc = Server_PseudoConstants.get(m_nRevisionLevel);
			m_TypeNames = psc.getTypeNames();
			m_PropertyNames = psc.getPropertyNames();
			m_typeCache = new Type_Cache(this, 25);
			m_userCache = new User_Cache(this, 25);
			m_userAccountCache = new UserAccount_Cache(this, 25);
			m_groupCache = new Group_Cache(this, 25);
			m_groupAccountCache = new GroupAccount_Cache(this, 25);
			// View managers are created on demand by getViewCacheManager, and type managers by
			// getTypeCacheManager.
			m_typeCacheManagers = new java.util.Hashtable(25);
			m_viewCacheManagers = new java.util.Hashtable();
		} // .ctor
		
		/// <summary>Set dirty flags on all the caches.</summary>
		public override void setAllDirty()
		{
			{
				// Each field is read once into a local so the null check and the call use the same
				// reference. Project and view caches stay null until first requested.
				Type_Cache typeCache = m_typeCache;
				if (typeCache != null)
				{
					typeCache.setAllDirty();
				}
			}
			{
				User_Cache userCache = m_userCache;
				if (userCache != null)
				{
					userCache.setAllDirty();
				}
			}
			{
				UserAccount_Cache userAccountCache = m_userAccountCache;
				if (userAccountCache != null)
				{
					userAccountCache.setAllDirty();
				}
			}
			{
				Group_Cache groupCache = m_groupCache;
				if (groupCache != null)
				{
					groupCache.setAllDirty();
				}
			}
			{
				GroupAccount_Cache groupAccountCache = m_groupAccountCache;
				if (groupAccountCache != null)
				{
					groupAccountCache.setAllDirty();
				}
			}
			{
				Project_Cache projectCache = m_projectCache;
				if (projectCache != null)
				{
					projectCache.setAllDirty();
				}
			}
			{
				View_Cache viewCache = m_viewCache;
				if (viewCache != null)
				{
					viewCache.setAllDirty();
				}
			}
			
			// m_typeCacheManagers.
			
			{
				
				// Lock the table while enumerating it, so getTypeCacheManager cannot insert a
				// manager during the walk.
				System.Threading.Monitor.Enter(m_typeCacheManagers);
				try
				{
					java.util.Enumeration enumeration = m_typeCacheManagers.elements();
					
					while (enumeration.hasMoreElements())
					{
						
						Type_CacheManager tcm = (Type_CacheManager) enumeration.nextElement();
						
						tcm.setAllDirty();
					} // loop
				}
				finally
				{
					System.Threading.Monitor.Exit(m_typeCacheManagers);
				}
			}
			
			// m_viewCacheManagers.
			
			{
				
				// Same locking rule for view managers as for type managers.
				System.Threading.Monitor.Enter(m_viewCacheManagers);
				try
				{
					java.util.Enumeration enumeration = m_viewCacheManagers.elements();
					
					while (enumeration.hasMoreElements())
					{
						
						View_CacheManager vcm = (View_CacheManager) enumeration.nextElement();
						
						vcm.setAllDirty();
					} // loop
				}
				finally
				{
					System.Threading.Monitor.Exit(m_viewCacheManagers);
				}
			}
		} // setAllDirty
		
		/// <summary>Return a new instance of the MPX client.</summary>
		override protected internal MPXClient newMPXClient(Server server, EventHandlerProfile profile)
		{
			return new Server_CacheManager_MPXClient(this, server, profile);
		} // newMPXClient
		
		//
		// Public interface
		//
		/// <summary>Return the cache manager for nodes with the given ID,
		/// creating it if none exists.</summary>
		public virtual Type_CacheManager getTypeCacheManager(int classID)
		{
			return getTypeCacheManager(classID, true);
		} // getTypeCacheManager
		
        /// <summary>Return the cache manager for nodes of the given class
        /// or null if none exists unless told to create a new instance.</summary>
        /// <param name="classID">The integer class ID for the type.</param>
        /// <param name="bCreateNew">if <code>true</code>, then create a new instance; 
        /// otherwise, do not.</param>
		public virtual Type_CacheManager getTypeCacheManager(int classID, bool bCreateNew)
		{
			java.lang.Integer key = new java.lang.Integer(classID);
			// The first lookup runs without the table monitor as a fast path. A
			// java.util.Hashtable get is itself synchronized, so this read is consistent on its
			// own.
			Type_CacheManager tcm = (Type_CacheManager) m_typeCacheManagers.get(key);
			
			if (tcm == null && bCreateNew)
			{
				
                // Make the operation atomic.
                System.Threading.Monitor.Enter(m_typeCacheManagers);
				try
				{
					// Look again under the monitor, because another thread may have created and
					// stored a manager between the first lookup and taking the lock. Without this
					// re-check, two managers could exist for one class ID and one of them would
					// miss events.
					tcm = (Type_CacheManager) m_typeCacheManagers.get(key);
					
					if (tcm == null)
					{
						
						tcm = new Type_CacheManager(this, classID);
						
						m_typeCacheManagers.put(key, tcm);
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(m_typeCacheManagers);
				}
			}
			
			return tcm;
		} // getTypeCacheManager
		
		/// <summary>Return the cache manager for the given view,
		/// creating it if none exists.</summary>
		/// <param name="view">The view to query.</param>
		public virtual View_CacheManager getViewCacheManager(View view)
		{
			return getViewCacheManager(view.getID(), true, view.isReadOnly());
		} // getViewCacheManager
		
		/// <summary>Return the cache manager for the given view ID
		/// or null if none exists.</summary>
		/// <param name="viewID">The ID of the view to query.</param>
		public virtual View_CacheManager getViewCacheManager(int viewID)
		{
			return getViewCacheManager(viewID, false, false);
		} // getViewCacheManager
		
        /// <summary>Return the cache manager for the given view ID
        /// or null if none exists unless told to create a new instance.</summary>
        /// <param name="viewID">The integer ID for the view.</param>
        /// <param name="bCreateNew">if <code>true</code>, then create a new instance; 
        /// otherwise, do not.</param>
        /// <param name="bIsReadOnly">if <code>true</code>, then it is a read-only view instance; 
        /// otherwise, not.</param>
		private View_CacheManager getViewCacheManager(int viewID, bool bCreateNew, bool bIsReadOnly)
		{
			// When at least one event queue is registered, a lookup always creates the view
			// manager, even from the lookup-only overload. It also makes sure a tip configuration
			// manager exists, so later view events on that view reach a live manager. With no
			// queues, a missing manager stays missing and null is returned.
			bool bTip = m_eventQueues.size() > 0;
			
			if (bTip)
			{
				
				bCreateNew = true;
			}
			
			java.lang.Integer key = new java.lang.Integer(viewID);
			View_CacheManager vcm = (View_CacheManager) m_viewCacheManagers.get(key);
			
			if (vcm == null && bCreateNew)
			{
				
                // Make the operation atomic.
                System.Threading.Monitor.Enter(m_viewCacheManagers);
				try
				{
					// Re-check under the monitor for the same reason as the type managers, so that
					// a view ID never maps to two managers.
					vcm = (View_CacheManager) m_viewCacheManagers.get(key);
					
					if (vcm == null)
					{
						
						vcm = new View_CacheManager(this, viewID, bIsReadOnly);
						
						m_viewCacheManagers.put(key, vcm);
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(m_viewCacheManagers);
				}
			}
			
			if (bTip)
			{
				
				if (vcm != null)
				{
					
					// A tip configuration manager is ensured only in listener mode. It is
					// requested for every call in that mode, not just when the view manager was
					// newly created.
					vcm.getViewConfigCacheManager(ViewConfiguration.createTip(), true);
				}
			}
			
			return vcm;
		} // getViewCacheManager
		
		//
		// Accessing
		//
		/// <summary>Return the revision level for the server.</summary>
		public virtual int getRevisionLevel()
		{
			return m_nRevisionLevel;
		} // getRevisionLevel
		
		/// <summary>Return the dynamic type names for the server.</summary>
		public virtual TypeNames getTypeNames()
		{
			return m_TypeNames;
		} // getTypeNames
		
		/// <summary>Return the dynamic property names for the server.</summary>
		public virtual PropertyNames getPropertyNames()
		{
			return m_PropertyNames;
		} // getPropertyNames
		
		/// <summary>Return the number of MPX messages.</summary>
		public virtual int getMPXMessageCount()
		{
			return m_nMPXMessageCount;
		} // getMPXMessageCount
		
		/// <summary>Return the type cache.</summary>
		public virtual Type_Cache getTypeCache()
		{
			return m_typeCache;
		} // getTypeCache
		
		/// <summary>Return the user cache.</summary>
		public virtual User_Cache getUserCache()
		{
			return m_userCache;
		} // getUserCache
		
		/// <summary>Return the user account cache.</summary>
		public virtual UserAccount_Cache getUserAccountCache()
		{
			return m_userAccountCache;
		} // getUserAccountCache
		
		/// <summary>Return the group cache.</summary>
		public virtual Group_Cache getGroupCache()
		{
			return m_groupCache;
		} // getGroupCache
		
		/// <summary>Return the group account cache.</summary>
		public virtual GroupAccount_Cache getGroupAccountCache()
		{
			return m_groupAccountCache;
		} // getGroupAccountCache
		
		/// <summary>Return the project cache.</summary>
		public virtual Project_Cache getProjectCache(Server server)
		{
			if (m_projectCache == null)
			{
				
				// Created on first call, using the project type from the server that is passed in.
				// Later calls return the same cache and ignore their argument.
				m_projectCache = new Project_Cache(this, server.typeForName(server.getTypeNames().PROJECT));
			}
			
			return m_projectCache;
		} // getProjectCache
		
		/// <summary>Return the view cache.</summary>
		public virtual View_Cache getViewCache(Server server)
		{
			if (m_viewCache == null)
			{
				
				m_viewCache = new View_Cache(this, server.typeForName(server.getTypeNames().VIEW));
			}
			
			return m_viewCache;
		} // getViewCache
		
		//
		// Event handling
		//
		/// <summary>Add an event queue.</summary>
		internal virtual void addEventQueue(MPXEventQueue queue)
		{
			
            // Make the operation atomic.
            System.Threading.Monitor.Enter(m_eventQueues);
			try
			{
				m_eventQueues.addElement(queue);
			}
			finally
			{
				System.Threading.Monitor.Exit(m_eventQueues);
			}
		} // addEventQueue
		
        /// <summary>Remove an event queue.</summary>
        /// <param name="queue">The event queue to remove.</param>
		internal virtual void removeEventQueue(MPXEventQueue queue)
		{
			
            // Make the operation atomic.
            System.Threading.Monitor.Enter(m_eventQueues);
			try
			{
				m_eventQueues.removeElement(queue);
			}
			finally
			{
				System.Threading.Monitor.Exit(m_eventQueues);
			}
		} // removeEventQueue
		
		/// <summary>Return the array of event queues.</summary>
		internal virtual MPXEventQueue[] getEventQueues()
		{
			MPXEventQueue[] queues;
			
			// Make the operation atomic.
			System.Threading.Monitor.Enter(m_eventQueues);
			try
			{
				int length = m_eventQueues.size();
				
				queues = new MPXEventQueue[length];
				m_eventQueues.copyInto(queues);
				
				return queues;
			}
			finally
			{
				System.Threading.Monitor.Exit(m_eventQueues);
			}
		} // getEventQueues
		
        /// <summary>This is the work method for the MPX server control events.</summary>
        /// <param name="event">The event to process.</param>
		internal virtual void handleMPXServerControlEvent(MPXServerControlEvent @event)
		{
			// Every server control event marks all caches dirty before the switch, including
			// functions the switch ignores. Only functions 1 and 2 are forwarded to listeners as
			// control events; 11 and 12 are reported as status types 3 and 4 instead.
			setAllDirty();
			switch (@event.getControlFunction())
			{
				
				case 1:
				case 2:
					
					onMPXServerControlEvent(@event);
					
					break;
				
				case 11:
					
					onMPXStatusEvent(3, null);
					
					break;
				
				case 12:
					
					onMPXStatusEvent(4, null);
					
					break;
			} // switch
		} // handleMPXServerControlEvent
		
		/// <summary>Post the MPX server control event to every event queue.</summary>
		private void onMPXServerControlEvent(MPXServerControlEvent @event)
		{
			// Take a snapshot of the queues so that posting happens outside the m_eventQueues
			// monitor. Queues added or removed during the loop affect only later events.
			com.quavavio.starteam.MPXEventQueue[] queues = getEventQueues();
			for (int i = 0;i < queues.Length;i++)
			{
				
				com.quavavio.starteam.MPXEventQueue queue = queues[i];
				
				// Each queue gets its own transform. When the queue runs it, only marshalers bound
				// to that queue are invoked, so every listener sees the event once, on its own
				// queue.
				queue.postEvent(new MPXServerControlEventTransform(this, queue, @event));
			}
		} // onMPXServerControlEvent
		
        /// <summary>Post the event to only those event marshalers
        /// associated with the given event queue.</summary>
        /// <param name="Q">Queue to filter by.</param>
        /// <param name="event">The server control event to process.</param>
        private void invokeMPXServerControlMarshalers(MPXEventQueue Q, MPXServerControlEvent @event)
		{
			
			System.Threading.Monitor.Enter(m_MPXServerControlEventMarshalers);
			try
			{
				java.util.Enumeration enumeration = m_MPXServerControlEventMarshalers.elements();
				
				while (enumeration.hasMoreElements())
				{
					
					MPXServerControlEvent_Marshaler e = (MPXServerControlEvent_Marshaler) enumeration.nextElement();
					
					// Marshalers are matched by reference identity with the queue, not by
					// equality. A marshaler whose queue was never registered here is never called.
					if (e.getEventQueue() == Q)
					{
						
						e.handleMPXServerControlEvent(@event);
					}
				} // while
			}
			finally
			{
				System.Threading.Monitor.Exit(m_MPXServerControlEventMarshalers);
			}
		} // invokeMPXServerControlMarshalers
		
		/// <summary>Add an MPX server control event marshaler.</summary>
		public virtual void addMPXServerControlEventMarshaler(MPXServerControlEvent_Marshaler m)
		{
			System.Threading.Monitor.Enter(m_MPXServerControlEventMarshalers);
			try
			{
				m_MPXServerControlEventMarshalers.addElement(m);
			}
			finally
			{
				System.Threading.Monitor.Exit(m_MPXServerControlEventMarshalers);
			}
		} // addMPXServerControlEventMarshaler
		
		/// <summary>Remove an MPX server control event marshaler.</summary>
		public virtual void removeMPXServerControlEventMarshaler(MPXServerControlEvent_Marshaler m)
		{
			System.Threading.Monitor.Enter(m_MPXServerControlEventMarshalers);
			try
			{
				m_MPXServerControlEventMarshalers.removeElement(m);
			}
			finally
			{
				System.Threading.Monitor.Exit(m_MPXServerControlEventMarshalers);
			}
		} // removeMPXServerControlEventMarshaler
		
        /// <summary>Enable MPX for this server.</summary>
        /// <param name="server">The server interface to use.</param>
        /// <param name="profile">The MPX event handler profile for the server.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		override public void enableMPX(Server server, EventHandlerProfile profile)
		{
			// The method is synchronized and checks the current state first, so a status event is
			// posted only on a real change. Repeated enable calls produce no duplicate notices.
			if (!isMPXEnabled())
			{
				
				base.enableMPX(server, profile);
				onMPXStatusEvent(1, null);
			}
		} // enableMPX
		
        /// <summary>Disable MPX for this server.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		override public void disableMPX()
		{
			// Same rule as enableMPX: only an actual transition from enabled to disabled posts
			// status type 2.
			if (isMPXEnabled())
			{
				
				base.disableMPX();
				onMPXStatusEvent(2, null);
			}
		} // disableMPX
		
        /// <summary>This method posts or sends the MPX error status event
        /// to all the subscribing event handlers.</summary>
        /// <param name="exception">
        /// The exception object that is being handled.</param>
		protected internal virtual bool handleMPXException(MPXException exception)
		{
			// An MPX failure means cached data can no longer be trusted, so everything is marked
			// dirty before listeners get status type 0 with the exception.
			setAllDirty();
			
			onMPXStatusEvent(0, exception);
			
			// Always reports the exception as handled.
			return true;
		} // handleMPXException
		
        /// <summary>Process the MPX status event.</summary>
        /// <param name="type">The MPX status event type.</param>
        /// <param name="ex">The MPX exception for the error cases.</param>
		private void onMPXStatusEvent(int type, MPXException ex)
		{
			com.quavavio.starteam.MPXEventQueue[] queues = getEventQueues();
			for (int i = 0;i < queues.Length;i++)
			{
				
				com.quavavio.starteam.MPXEventQueue queue = queues[i];
				
				queue.postEvent(new MPXStatusEventTransform(this, queue, type, ex));
			}
		} // onMPXStatusEvent
		
        /// <summary>Post the event to only those event marshalers
        /// associated with the given event queue.</summary>
        /// <param name="Q">Queue to filter by.</param>
        /// <param name="ex">The MPX exception from parsing in error cases.</param>
        /// <param name="type">The MPX status event type.</param>
		private void invokeMPXStatusMarshalers(MPXEventQueue Q, int type, MPXException ex)
		{
			
			System.Threading.Monitor.Enter(m_MPXStatusEventMarshalers);
			try
			{
				java.util.Enumeration enumeration = m_MPXStatusEventMarshalers.elements();

				while (enumeration.hasMoreElements())
				{
					
					MPXStatusEvent_Marshaler e = (MPXStatusEvent_Marshaler) enumeration.nextElement();

					if (e.getEventQueue() == Q)
					{
						
						e.handleMPXStatusEvent(type, ex);
					}
				} // while
			}
			finally
			{
				System.Threading.Monitor.Exit(m_MPXStatusEventMarshalers);
			}
		} // invokeMPXStatusMarshalers
		
		/// <summary>Add an MPXStatusEvent marshaler to this cache manager.</summary>
		public virtual void addMPXStatusEventMarshaler(MPXStatusEvent_Marshaler m)
		{
			System.Threading.Monitor.Enter(m_MPXStatusEventMarshalers);
			try
			{
				m_MPXStatusEventMarshalers.addElement(m);
			}
			finally
			{
				System.Threading.Monitor.Exit(m_MPXStatusEventMarshalers);
			}
		} // addMPXStatusEventMarshaler
		
		/// <summary>Remove an MPXStatusEvent marshaler from this cache manager.</summary>
		public virtual void removeMPXStatusEventMarshaler(MPXStatusEvent_Marshaler m)
		{
			System.Threading.Monitor.Enter(m_MPXStatusEventMarshalers);
			try
			{
				m_MPXStatusEventMarshalers.removeElement(m);
			}
			finally
			{
				System.Threading.Monitor.Exit(m_MPXStatusEventMarshalers);
			}
		} // removeMPXStatusEventMarshaler
		
		/// <summary>Handle a class event.  A class event affects the type cache
		/// and every view cache manager.</summary>
		internal virtual void handleMPXClassEvent(MPXClassEvent @event)
		{
			// Counts one message per class event. The type cache is updated before the view
			// managers so that they run after it has seen the change.
			m_nMPXMessageCount++;
			
			getTypeCache().handleMPXClassEvent(@event);
			
            // Manage View_CacheManager.
            System.Threading.Monitor.Enter(m_viewCacheManagers);
			try
			{
				java.util.Enumeration enumeration = m_viewCacheManagers.elements();
				
				while (enumeration.hasMoreElements())
				{
					
					View_CacheManager vcm = (View_CacheManager) enumeration.nextElement();
					
					vcm.handleMPXClassEvent(@event);
				} // while
			}
			finally
			{
				System.Threading.Monitor.Exit(m_viewCacheManagers);
			}
		} // handleMPXClassEvent
		
		/// <summary>Handle a view config event.</summary>
		internal virtual void handleMPXViewConfigEvent(MPXViewConfigEvent @event)
		{
			m_nMPXMessageCount++;
			
			int viewID = @event.getViewID();
			// Uses the lookup overload, so a manager is created here only when event queues exist.
			// Otherwise an event for a view nobody has opened is dropped.
			View_CacheManager vcm = getViewCacheManager(viewID);
			if (vcm != null)
			{
				
				vcm.handleMPXViewConfigEvent(@event);
			}
		} // handleMPXViewConfigEvent
		
		/// <summary>Handle a folder hierarchy event.</summary>
		internal virtual void handleMPXFolderHierarchyEvent(MPXFolderHierarchyEvent @event)
		{
			m_nMPXMessageCount++;
			
            // Manage View_CacheManager.
            System.Threading.Monitor.Enter(m_viewCacheManagers);
			try
			{
				java.util.Enumeration enumeration = m_viewCacheManagers.elements();
				
				while (enumeration.hasMoreElements())
				{
					
					View_CacheManager vcm = (View_CacheManager) enumeration.nextElement();
					
					vcm.handleMPXFolderHierarchyEvent(@event);
				} // while
			}
			finally
			{
				System.Threading.Monitor.Exit(m_viewCacheManagers);
			}
		} // handleMPXFolderHierarchyEvent
		
		/// <summary>Handle a folder content event.</summary>
		internal virtual void handleMPXFolderContentEvent(MPXFolderContentEvent @event)
		{
			m_nMPXMessageCount++;
			
            // Manage View_CacheManager.
            System.Threading.Monitor.Enter(m_viewCacheManagers);
			try
			{
				java.util.Enumeration enumeration = m_viewCacheManagers.elements();
				
				while (enumeration.hasMoreElements())
				{
					
					View_CacheManager vcm = (View_CacheManager) enumeration.nextElement();
					
					vcm.handleMPXFolderContentEvent(@event);
				} // while
			}
			finally
			{
				System.Threading.Monitor.Exit(m_viewCacheManagers);
			}
		} // handleMPXFolderContentEvent
		
		/// <summary>Handle an object event by dispatching it to the right type.</summary>
		internal virtual void dispatchMPXObjectEvent(MPXObjectEvent @event)
		{
			TypeNames tn = getTypeNames();
			{
				
				int classID = @event.getClassID();
				// An ID missing from the type cache gives a null name. Such an event then matches
				// none of the named types.
				string typeName = toTypeName(classID);
				
				if (com.ms.vjsharp.lang.StringImpl.equals(typeName, tn.USER))
				{
					
					// User, project, view and label handlers each end by calling
					// handleMPXObjectEvent. These events therefore reach the type and view
					// managers as well, and the message count goes up once per event through that
					// call.
					handleMPXUserEvent(@event);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(typeName, tn.PROJECT))
				{
					
					handleMPXProjectEvent(@event);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(typeName, tn.VIEW))
				{
					
					handleMPXViewEvent(@event);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(typeName, tn.LABEL))
				{
					
					handleMPXLabelEvent(@event);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equals(typeName, tn.FOLDER))
				{
					
					// Folder events get no special cache handling, only the generic object path.
					handleMPXFolderEvent(@event);
				}
				else
				{
					
					handleMPXObjectEvent(@event);
				}
			}
		} // dispatchMPXObjectEvent
		
		/// <summary>Handle a user event.</summary>
		internal virtual void handleMPXUserEvent(MPXObjectEvent @event)
		{
			
			// Manage User_Cache.
			
			getUserCache().handleMPXUserEvent(@event);
			
			handleMPXObjectEvent(@event);
		} // handleMPXUserEvent
		
		/// <summary>Handle a project event.</summary>
		internal virtual void handleMPXProjectEvent(MPXObjectEvent @event)
		{
			
			// Manage Project_Cache.
			
			if (m_projectCache != null)
			{
				
				m_projectCache.handleMPXProjectEvent(@event);
			}
			
			handleMPXObjectEvent(@event);
		} // handleMPXProjectEvent
		
		/// <summary>Handle a view event.</summary>
		internal virtual void handleMPXViewEvent(MPXObjectEvent @event)
		{
			
			// Manage View_Cache.
			
			if (m_viewCache != null)
			{
				
				m_viewCache.handleMPXViewEvent(@event);
			}
			
			handleMPXObjectEvent(@event);
			
			// For a view event, the object ID is the view ID used as the key in
			// m_viewCacheManagers.
			int viewID = @event.getObjectID();
			View_CacheManager vcm = getViewCacheManager(viewID);
			if (vcm != null)
			{
				
				// The per-view manager is told after the generic object handling, so type managers
				// and all view managers have already processed the event.
				vcm.handleMPXViewEvent(@event);
			}
		} // handleMPXViewEvent
		
		/// <summary>Handle a label event.</summary>
		internal virtual void handleMPXLabelEvent(MPXObjectEvent @event)
		{
			
            // Manage View_CacheManager.
            System.Threading.Monitor.Enter(m_viewCacheManagers);
			try
			{
				java.util.Enumeration enumeration = m_viewCacheManagers.elements();
				
				while (enumeration.hasMoreElements())
				{
					
					View_CacheManager vcm = (View_CacheManager) enumeration.nextElement();
					
					vcm.handleMPXLabelEvent(@event);
				} // while
			}
			finally
			{
				System.Threading.Monitor.Exit(m_viewCacheManagers);
			}
			
			handleMPXObjectEvent(@event);
		} // handleMPXLabelEvent
		
		/// <summary>Handle a folder event.</summary>
		internal virtual void handleMPXFolderEvent(MPXObjectEvent @event)
		{
			handleMPXObjectEvent(@event);
		} // handleMPXFolderEvent
		
		/// <summary>Handle a object event.</summary>
		internal virtual void handleMPXObjectEvent(MPXObjectEvent @event)
		{
			m_nMPXMessageCount++;
			
			// Manage Type_CacheManager.
			
			Type_CacheManager tcm = getTypeCacheManager(@event.getClassID(), false);
			if (tcm != null)
			{
				
				tcm.handleMPXObjectEvent(@event);
			}
			
            // Manage View_CacheManager objects.
            System.Threading.Monitor.Enter(m_viewCacheManagers);
			try
			{
				java.util.Enumeration enumeration = m_viewCacheManagers.elements();
				
				while (enumeration.hasMoreElements())
				{
					
					View_CacheManager vcm = (View_CacheManager) enumeration.nextElement();
					
					vcm.handleMPXObjectEvent(@event);
				} // while
			}
			finally
			{
				System.Threading.Monitor.Exit(m_viewCacheManagers);
			}
		} // handleMPXObjectEvent
		
		/// <summary>Handle an item event.</summary>
		internal virtual void handleMPXItemEvent(MPXItemEvent @event)
		{
			m_nMPXMessageCount++;
			
            // Manage View_CacheManager.
            System.Threading.Monitor.Enter(m_viewCacheManagers);
			try
			{
				java.util.Enumeration enumeration = m_viewCacheManagers.elements();
				
				while (enumeration.hasMoreElements())
				{
					
					View_CacheManager vcm = (View_CacheManager) enumeration.nextElement();
					
					vcm.handleMPXItemEvent(@event);
				} // while
			}
			finally
			{
				System.Threading.Monitor.Exit(m_viewCacheManagers);
			}
		} // handleMPXItemEvent
		
		/// <summary>Handle a filter event by passing it on to the right type.</summary>
		internal virtual void handleMPXFilterEvent(MPXFilterEvent @event)
		{
			m_nMPXMessageCount++;
			
			// For filter events, the event subtype is used as the class ID for the type manager
			// lookup.
			Type_CacheManager tcm = getTypeCacheManager(@event.getEventSubtype(), false);
			if (tcm != null)
			{
				
				tcm.handleMPXFilterEvent(@event);
			}
		} // handleMPXFilterEvent
		
		/// <summary>Handle a query event by passing it on to the right type.</summary>
		internal virtual void handleMPXQueryEvent(MPXQueryEvent @event)
		{
			m_nMPXMessageCount++;
			
			// Query events use the subtype as the class ID, as filter events do. No manager is
			// created if none exists.
			Type_CacheManager tcm = getTypeCacheManager(@event.getEventSubtype(), false);
			if (tcm != null)
			{
				
				tcm.handleMPXQueryEvent(@event);
			}
		} // handleMPXQueryEvent
		
		/// <summary>Handle a notification event object.</summary>
		internal virtual void handleMPXNotifyEvent(MPXNotifyEvent @event)
		{
			com.quavavio.starteam.MPXEventQueue[] queues = getEventQueues();
			for (int i = 0;i < queues.Length;i++)
			{
				
				com.quavavio.starteam.MPXEventQueue queue = queues[i];
				
				queue.postEvent(new MPXNotifyEventTransform(this, queue, @event));
			}
		} // handleMPXNotifyEvent
		
		/// <summary>Post the event to only those event marshalers
		/// associated with the given event queue.</summary>
		private void invokeMPXNotifyMarshalers(MPXEventQueue Q, MPXNotifyEvent @event)
		{
			
			System.Threading.Monitor.Enter(m_MPXNotifyEventMarshalers);
			try
			{
				java.util.Enumeration enumeration = m_MPXNotifyEventMarshalers.elements();
				
				while (enumeration.hasMoreElements())
				{
					
					MPXNotifyEvent_Marshaler e = (MPXNotifyEvent_Marshaler) enumeration.nextElement();
					
					if (e.getEventQueue() == Q)
					{
						
						e.handleMPXNotifyEvent(@event);
					}
				} // while
			}
			finally
			{
				System.Threading.Monitor.Exit(m_MPXNotifyEventMarshalers);
			}
		} // invokeMPXNotifyMarshalers
		
		/// <summary>Add an MPX notify event marshaler.</summary>
		public virtual void addMPXNotifyEventMarshaler(MPXNotifyEvent_Marshaler m)
		{
			System.Threading.Monitor.Enter(m_MPXNotifyEventMarshalers);
			try
			{
				m_MPXNotifyEventMarshalers.addElement(m);
			}
			finally
			{
				System.Threading.Monitor.Exit(m_MPXNotifyEventMarshalers);
			}
		} // addMPXNotifyEventMarshaler
		
		/// <summary>Remove an MPX notify event marshaler.</summary>
		public virtual void removeMPXNotifyEventMarshaler(MPXNotifyEvent_Marshaler m)
		{
			System.Threading.Monitor.Enter(m_MPXNotifyEventMarshalers);
			try
			{
				m_MPXNotifyEventMarshalers.removeElement(m);
			}
			finally
			{
				System.Threading.Monitor.Exit(m_MPXNotifyEventMarshalers);
			}
		} // removeMPXNotifyEventMarshaler
		
		/// <summary>Return the type cache manager for the class stored in the given
		/// StarTeam DB table, or null if the table name is unknown.</summary>
		private Type_CacheManager getTypeCacheManager(string strDBTableName, bool bCreateNew)
		{
			// Returns -1 for an unknown table name, and that is turned into a null manager instead
			// of a lookup with a bad ID.
			int classID = toClassID(strDBTableName);
			
			if (classID != - 1)
			{
				
				return getTypeCacheManager(classID, bCreateNew);
			}
			else
			{
				
				return null;
			}
		} // getTypeCacheManager
		
        /// <summary>Map a StarTeam DB table name to a classID.
        /// This method builds up a local cache of table name to ID mappings
        /// from the type cache the first time a table name is not found.</summary>
		internal virtual int toClassID(string strDBTableName)
		{
			
			// On a miss, the whole map is rebuilt from the type cache's current contents. A name
			// that is still unknown causes a full rescan on every call. If two types share a table
			// name, the one scanned last wins.
			java.lang.Integer classID = (java.lang.Integer) m_classIDMap.get(strDBTableName);
			if (classID == null)
			{
				
				
				// Fill the table.
				
				Type_Cache tc = getTypeCache();
				
				int[] ids = tc.getCachedIDs();
				for (int i = 0;i < ids.Length;i++)
				{
					
					int ID = ids[i];
					
					Type_Data type = (Type_Data) tc.getCached(ID);
					string strKey = type.getDBTableName();
					
					m_classIDMap.put(strKey, new java.lang.Integer(ID));
				}
				
				
				// Try the new and improved table.
				
				classID = (java.lang.Integer) m_classIDMap.get(strDBTableName);
			}
			
			// Unknown table names give -1. The map holds only Integer values, so a hit never fails
			// to unbox.
			return (classID == null) ? - 1 : classID.intValue();
		} // toClassID
		
        /// <summary>Map a classID to a type name.  See toClassID for more information.</summary>
        /// <param name="classID">The ID of the class to look up.</param>
        /// <return>the type name of the given class ID.</return>
		internal virtual string toTypeName(int classID)
		{
			
			java.lang.Integer key = new java.lang.Integer(classID);
			// Filled on demand from the type cache, in the same way as toClassID. An ID that is
			// still missing after the refill returns null, and every call with that ID rescans.
			string strClassName = (string) m_typeNameMap.get(key);
			if (strClassName == null)
			{
				
				
				// Fill the table.
				
				Type_Cache tc = getTypeCache();
				
				int[] ids = tc.getCachedIDs();
				for (int i = 0;i < ids.Length;i++)
				{
					
					int ID = ids[i];
					
					Type_Data type = (Type_Data) tc.getCached(ID);
					string strName = type.getName();
					
					// Entries are only ever added or overwritten, never removed. A type that later
					// leaves the type cache keeps its old name here.
					m_typeNameMap.put(new java.lang.Integer(ID), strName);
				}
				
				
				// Try the new and improved table.
				
				strClassName = (string) m_typeNameMap.get(key);
			}
			
			return strClassName;
		} // toTypeName
		
		/// <summary>Invoked when the instance is created.</summary>
		private void initFields()
		{
			m_nRevisionLevel = - 1;
			m_TypeNames = null;
			m_PropertyNames = null;
			m_nMPXMessageCount = 0;
			m_typeCache = null;
			m_userCache = null;
			m_userAccountCache = null;
			m_groupCache = null;
			m_groupAccountCache = null;
			m_projectCache = null;
			m_viewCache = null;
			m_eventQueues = new java.util.Vector();
			m_MPXServerControlEventMarshalers = new java.util.Vector();
			m_MPXStatusEventMarshalers = new java.util.Vector();
			m_MPXNotifyEventMarshalers = new java.util.Vector();
			m_classIDMap = new java.util.Hashtable();
			m_typeNameMap = new java.util.Hashtable();
		} // initFields
		
        /// <summary>Holder for the revision level for the server.</summary>
		private int m_nRevisionLevel;
        /// <summary>Holders for the dynamic names for the server.</summary>
		private TypeNames m_TypeNames;
		private PropertyNames m_PropertyNames;
        /// <summary>Keep track of how many MPX messages have been sent; tells
        /// how active the data is but has nothing to do with
        /// knowing how consistent the cached local data is.</summary>
		private int m_nMPXMessageCount;
        /// <summary>Store a cache of "static" type information.</summary>
		private Type_Cache m_typeCache;
		private User_Cache m_userCache;
		private UserAccount_Cache m_userAccountCache;
		private Group_Cache m_groupCache;
		private GroupAccount_Cache m_groupAccountCache;
		
        /// <summary>Store caches of "dynamic" type and view information.</summary>
		private java.util.Hashtable m_typeCacheManagers;
		private java.util.Hashtable m_viewCacheManagers;
		
        /// <summary>Hold on to the event queues.</summary>
        private java.util.Vector m_eventQueues;
        /// <summary>Hold on to MPX marshalers for each type of event.</summary>
		internal java.util.Vector m_MPXServerControlEventMarshalers;
		internal java.util.Vector m_MPXStatusEventMarshalers;
		internal java.util.Vector m_MPXNotifyEventMarshalers;
        /// <summary>Fast lookup for table name to class ID.</summary>
        java.util.Hashtable m_classIDMap;
        /// <summary>Fast lookup for class ID to type name.</summary>
        java.util.Hashtable m_typeNameMap;
		
		/// <summary>
		/// Server_CacheManager MPX server control event router.
		/// </summary>
		internal class MPXServerControlEventTransform : java.lang.Runnable
		{
			private Server_CacheManager m_owner;
			internal readonly MPXEventQueue m_queue;
			internal readonly MPXServerControlEvent m_event;
			
			/// <summary>
			/// Runs on the event queue that posted it and forwards to the marshalers bound to that
			/// same queue.
			/// </summary>
			public virtual void run()
			{
				m_owner.invokeMPXServerControlMarshalers(m_queue, m_event);
			} // run
			
			public MPXServerControlEventTransform(Server_CacheManager owner, MPXEventQueue queue, MPXServerControlEvent @event)
			{
				m_owner = owner;
				m_queue = queue;
				m_event = @event;
			}
		} // end of MPXServerControlEventTransform
		
		/// <summary>
		/// Server MPX status event router utility class.
		/// </summary>
		internal class MPXStatusEventTransform : java.lang.Runnable
		{
			private Server_CacheManager m_owner;
			internal readonly MPXEventQueue m_queue;
			internal readonly MPXException m_exception;
			internal readonly int m_type;
			
			/// <summary>
			/// Carries the status type and the optional exception to the marshalers of one queue.
			/// The exception is non-null only for status type 0.
			/// </summary>
			public virtual void run()
			{
				m_owner.invokeMPXStatusMarshalers(m_queue, m_type, m_exception);
			} // run
			
			public MPXStatusEventTransform(Server_CacheManager owner, MPXEventQueue queue, int type, MPXException ex)
			{
				m_owner = owner;
				m_queue = queue;
				m_type = type;
				m_exception = ex;
			}
		} // end of MPXStatusEventTransform
		
		/// <summary>
		/// Server MPX notify event router utility class.
		/// </summary>
		internal class MPXNotifyEventTransform : java.lang.Runnable
		{
			private Server_CacheManager m_owner;
			internal readonly MPXEventQueue m_queue;
			internal readonly MPXNotifyEvent m_event;
			
			public virtual void run()
			{
				m_owner.invokeMPXNotifyMarshalers(m_queue, m_event);
			} // run
			
			public MPXNotifyEventTransform(Server_CacheManager owner, MPXEventQueue queue, MPXNotifyEvent @event)
			{
				m_owner = owner;
				m_queue = queue;
				m_event = @event;
			}
		} // end of MPXNotifyEventTransform
	} // end of Server_CacheManager
} // end of namespace com.quavavio.starteam
