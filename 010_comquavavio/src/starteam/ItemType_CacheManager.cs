#region Using directives

using System;
using System.Runtime.CompilerServices;

using com.quavavio.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using java.lang;
using java.util;



#endregion

namespace com.quavavio.starteam
{
	
	
	/// <summary>ItemType_CacheManager manages a cache of items of the given type.
	/// </summary>
	[JavaInterfaces("2;com/quavavio/starteam/MPXFolderHierarchyEvent_Source;com/quavavio/starteam/MPXFolderContentEvent_Source;"), JavaFlags(32)]
	public partial class ItemType_CacheManager : MPXFolderHierarchyEvent_Source, MPXFolderContentEvent_Source
	{
        /// <summary>
        /// Owning view-configuration cache manager; every server and view cache lookup goes through
        /// it.
        /// </summary>
        private ViewConfiguration_CacheManager m_parent = null;
        private bool m_bFolderType = false;
        long m_startTime = 0;
        /// <summary>
        /// Maps a folder's item ID to the server timestamp at which its item list was last marked
        /// dirty by an event; a folder with no entry reads as dirty time 0.
        /// </summary>
        private java.util.Hashtable m_dirtyTimes;
        /// <summary>
        /// The folder hierarchy event marshalers.
        /// </summary>
        [JavaFlags(0)]
        internal Vector m_MPXFolderHierarchyEventMarshalers;
        /// <summary>
        /// The folder content event marshalers.
        /// </summary>
        [JavaFlags(0)]
        internal Vector m_MPXFolderContentEventMarshalers;
		
		/// <summary>Constructs an ItemType_CacheManager to manage the cache of items of the given type.</summary>
		public ItemType_CacheManager(ViewConfiguration_CacheManager mgr, Type_Data data)
		{
            // Must run first so the dirty-time table and marshaler vectors exist before any event
            // handler or marshaler registration can touch them.
            InitializeInstanceFields();
			m_parent = mgr;
			m_typeData = data;
			TypeNames typeNames = mgr.getServerCacheManager().getTypeNames();
			// Fixed at construction: a folder type gets a Folder_Cache and forwards content events
			// to subscribers instead of marking item lists dirty.
			m_bFolderType = data.getName().Equals(typeNames.FOLDER);
		}
		
		
		/// <summary>Marks all underlying objects in all caches as dirty.</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  setAllDirty()
		{
			// Resets the baseline: any refresh attempted with a timestamp older than this is
			// forced, so per-folder dirty times recorded before now can be dropped.
			m_startTime = getServerCacheManager().getTimestamp();
			if (m_dirtyTimes != null)
				m_dirtyTimes.clear();
            if (m_ItemCache != null)
            {
                m_ItemCache.setAllDirty();         // just mark them as dirty
            }
		}
		
		
		/// <summary>Checks whether this timestamp is less than the item's timestamp.</summary>
		/// <param name="timestamp">publish time at which client/manager attempted to refresh
		/// this item list</param>
		/// <param name="folder">containing the item lists in question</param>
		/// <returns> whether the cached item refresh timestamp is less than the
		/// timestamp for which the refresh is being attempted (if true, item refresh
		/// should be executed)</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool isRefreshItemListRequired(Folder folder, long timestamp)
		{
			// if timestamp is zero, the item is being added by user.
			if (timestamp == (long) 0 || timestamp < m_startTime)
            {
                // Timestamp 0 or one older than the last setAllDirty always refreshes, e.g. start
                // 500 and timestamp 400 returns true.
                return true;
            }
			Server_CacheManager server_cache_manager = getServerCacheManager();
			if (!server_cache_manager.useMPX(m_startTime))
            {
                // Without MPX event delivery there is no way to know the list is still current, so
                // always refresh.
                return true;
            }
			long item_list_dirty_time = getItemListDirtyTime(folder);
			if (timestamp < item_list_dirty_time)
            {
                // An event after the attempted refresh makes the list stale, e.g. dirty at 700 and
                // refresh at 650 returns true; a folder never marked dirty reads 0 and passes.
                return true;
            }
			return false;
		}
		
		
		/// <summary>Sets the item list of this item to dirty</summary>
		[JavaFlags(0)]
		internal virtual void  setRefreshItemListRequired(Folder folder)
		{
			// Recording the current server timestamp makes a refresh attempted before this moment
			// read as stale.
			setItemListDirty(((Item)folder).getItemID());
		}
		
		
		/// <summary>Returns a reference to the server cache manager.</summary>
		public virtual Server_CacheManager getServerCacheManager()
		{
			return getViewCacheManager().getServerCacheManager();
		}
		
		/// <summary>Returns a reference to the view cache manager.</summary>
		public virtual View_CacheManager getViewCacheManager()
		{
			return getViewConfigCacheManager().getViewCacheManager();
		}
		
		/// <summary>Returns a reference to the view configuration cache manager.</summary>
		public virtual ViewConfiguration_CacheManager getViewConfigCacheManager()
		{
			return m_parent;
		}
		
		/// <summary>Returns data about the item type.</summary>
		public virtual Type_Data getTypeData()
		{
			return m_typeData;
		}
		
		
		/// <summary>Returns a reference to the cache of items of this type.</summary>
		public virtual Item_Cache getItemCache()
		{
			// Double-checked creation under the instance lock so concurrent callers share a single
			// cache object.
			if (m_ItemCache == null)
			{
				lock(this)
				{
					if (m_ItemCache == null)
					{
						if (isFolderType())
						{
							m_ItemCache = new Folder_Cache(this, getTypeData());
						}
						else
						{
							m_ItemCache = new Item_Cache(this, getTypeData());
						}
					}
				}
			}
			return m_ItemCache;
		}
		
		/// <summary>Indicates whether the item type is a container for other item types.</summary>
		public virtual bool isFolderType()
		{
			return m_bFolderType;
		}

        private long getItemListDirtyTime(Folder f)
        {
            return getItemListDirtyTime(((Item)f).getItemID());
        }

        private long getItemListDirtyTime(int folderID)
        {
            Long itemListDirtyTime = (Long)m_dirtyTimes.get(new Integer(folderID));
            if (itemListDirtyTime != null)
            {
                return itemListDirtyTime.longValue();
            }
            return (long)0;
        }

        private void setItemListDirty(int folderID)
        {
            // Records the current server timestamp, so a refresh attempted before this moment is
            // seen as stale.
            m_dirtyTimes.put(new Integer(folderID), new Long(getServerCacheManager().getTimestamp()));
        }

        private void resetItemListDirtyTime(Folder f)
        {
            resetItemListDirtyTime(((Item)f).getItemID());
        }
        private void resetItemListDirtyTime(int folderID)
        {
            m_dirtyTimes.remove(new Integer(folderID));
        }

        /// <summary>
        /// Handles class events.
        /// </summary>
        /// <param name="event_Renamed"/>
        [MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
        internal virtual void handleMPXClassEvent(MPXClassEvent event_Renamed)
        {
            setAllDirty();
        }

        /// <summary>
        /// Handles hierarchy events.
        /// </summary>
        /// <param name="event_Renamed"/>
        [MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
        internal virtual void handleMPXFolderHierarchyEvent(MPXFolderHierarchyEvent event_Renamed)
        {
            // Set the item list to be dirty:
            int folderID = event_Renamed.getFolderID();
            // The folder is marked dirty synchronously, before subscribers are notified on their
            // own queues.
            setItemListDirty(folderID);

            // Notify the publisher of the event:
            MPXEventQueue[] eventQueues = getEventQueues();
            {
                for (int iQ = 0; iQ < eventQueues.Length; iQ++)
                {
                    MPXEventQueue Q = eventQueues[iQ];
                    // One task per event queue; each task later delivers only to marshalers bound
                    // to that same queue.
                    Q.postEvent(new ItemType_CacheManager._Copy4_invokeMPXFolderHierarchyEventMarshalers(this, Q, event_Renamed));
                }
            }
        }

        MPXEventQueue[] getEventQueues()
        {
            return m_parent.getServerCacheManager().getEventQueues();
        }
        
        private void invokeMPXFolderHierarchyEventMarshalers(MPXEventQueue Q, MPXFolderHierarchyEvent event_Renamed)
        {
            int folderID = event_Renamed.getFolderID();
            // We only worry about events for folders which are already cached:
            if (getItemCache().getCached(folderID) != null)
            {
                // The lock keeps add/remove from changing the vector while it is enumerated;
                // subscribers run while it is held.
                lock (m_MPXFolderHierarchyEventMarshalers)
                {
                    for (java.util.Enumeration e = m_MPXFolderHierarchyEventMarshalers.elements(); e.hasMoreElements(); )
                    {
                        MPXFolderHierarchyEvent_Marshaler m = (MPXFolderHierarchyEvent_Marshaler)e.nextElement();
                        // Reference comparison: a marshaler receives the event only on the queue
                        // it was registered with.
                        if (m.getEventQueue() == Q)
                        {
                            m.handleMPXFolderHierarchyEvent(event_Renamed);
                        }
                    }
                }
            }
        }
		
		public virtual void  addMPXFolderHierarchyEventMarshaler(MPXFolderHierarchyEvent_Marshaler m)
		{
			lock(m_MPXFolderHierarchyEventMarshalers)
			{
				m_MPXFolderHierarchyEventMarshalers.addElement(m);
			}
		}
		
		public virtual void  removeMPXFolderHierarchyEventMarshaler(MPXFolderHierarchyEvent_Marshaler m)
		{
			lock(m_MPXFolderHierarchyEventMarshalers)
			{
				m_MPXFolderHierarchyEventMarshalers.removeElement(m);
			}
		}

        /// <summary>
        /// Handles content events.
        /// </summary>
        /// <param name="event_Renamed"/>
        [MethodImpl(MethodImplOptions.Synchronized), JavaFlags(32)]
        internal virtual void handleMPXFolderContentEvent(MPXFolderContentEvent event_Renamed)
        {
            // Non-folder types only mark the folder's list dirty and notify no one; only the
            // folder type posts content events to subscribers.
            if (!isFolderType())
            {
                // Set the item list to be dirty:
                int folderID = event_Renamed.getFolderID();
                setItemListDirty(folderID);
            }
            else
            {
                // Notify the publisher of the event:
                MPXEventQueue[] eventQueues = getEventQueues();
                {
                    for (int iQ = 0; iQ < eventQueues.Length; iQ++)
                    {
                        MPXEventQueue Q = eventQueues[iQ];
                        Q.postEvent(new ItemType_CacheManager._Copy9_invokeMPXFolderContentEventMarshalers(this, Q, event_Renamed));
                    }
                }
            }
        }

        private void invokeMPXFolderContentEventMarshalers(MPXEventQueue Q, MPXFolderContentEvent event_Renamed)
        {
            int folderID = event_Renamed.getFolderID();
            // We only worry about events for folders which are already cached:
            if (getItemCache().getCached(folderID) != null)
            {
                lock (m_MPXFolderContentEventMarshalers)
                {
                    for (java.util.Enumeration e = m_MPXFolderContentEventMarshalers.elements(); e.hasMoreElements(); )
                    {
                        MPXFolderContentEvent_Marshaler m = (MPXFolderContentEvent_Marshaler)e.nextElement();
                        if (m.getEventQueue() == Q)
                        {
                            m.handleMPXFolderContentEvent(event_Renamed);
                        }
                    }
                }
            }
        }
		
		public virtual void  addMPXFolderContentEventMarshaler(MPXFolderContentEvent_Marshaler m)
		{
			lock(m_MPXFolderContentEventMarshalers)
			{
				m_MPXFolderContentEventMarshalers.addElement(m);
			}
		}
		
		public virtual void  removeMPXFolderContentEventMarshaler(MPXFolderContentEvent_Marshaler m)
		{
			lock(m_MPXFolderContentEventMarshalers)
			{
				m_MPXFolderContentEventMarshalers.removeElement(m);
			}
		}

		[JavaFlags(0)]
		internal virtual void  handleMPXObjectEvent(MPXObjectEvent event_Renamed)
		{
			// Object and item events are handed straight to the item cache, creating it if needed.
			getItemCache().handleMPXObjectEvent(event_Renamed);
		}
		
		[JavaFlags(0)]
		internal virtual void  handleMPXItemEvent(MPXItemEvent event_Renamed)
		{
			getItemCache().handleMPXItemEvent(event_Renamed);
		}
		
		

        private void InitializeInstanceFields()
        {
            m_dirtyTimes = new java.util.Hashtable();
            m_MPXFolderHierarchyEventMarshalers = new Vector();
            m_MPXFolderContentEventMarshalers = new Vector();
        }
		
		[JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(32769)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

        [JavaFlags(32), JavaInterfaces("1;java/lang/Runnable;"), InnerAttribute]
        internal class _Copy4_invokeMPXFolderHierarchyEventMarshalers : Runnable
        {
            public virtual void  run()
            {
                _enclosing.invokeMPXFolderHierarchyEventMarshalers(Q, event_Renamed);
            }
            public _Copy4_invokeMPXFolderHierarchyEventMarshalers(ItemType_CacheManager _enclosing, MPXEventQueue Q, MPXFolderHierarchyEvent event_Renamed)
            {
                this._enclosing = _enclosing;
                InitBlock(Q, event_Renamed);
            }
            private void InitBlock(MPXEventQueue Q, MPXFolderHierarchyEvent event_Renamed)
            {
                this.Q = Q;
                this.event_Renamed = event_Renamed;
            }
            [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            protected internal virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(32769)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            private ItemType_CacheManager _enclosing;
            [JavaFlags(16)]
            internal MPXEventQueue Q;
            [JavaFlags(16)]
            internal MPXFolderHierarchyEvent event_Renamed;
        }

        [JavaFlags(32), JavaInterfaces("1;java/lang/Runnable;"), InnerAttribute]
        internal class _Copy9_invokeMPXFolderContentEventMarshalers : Runnable
        {
            public virtual void  run()
            {
                _enclosing.invokeMPXFolderContentEventMarshalers(Q, event_Renamed);
            }
            public _Copy9_invokeMPXFolderContentEventMarshalers(ItemType_CacheManager _enclosing, MPXEventQueue Q, MPXFolderContentEvent event_Renamed)
            {
                this._enclosing = _enclosing;
                InitBlock(Q, event_Renamed);
            }
            private void InitBlock(MPXEventQueue Q, MPXFolderContentEvent event_Renamed)
            {
                this.Q = Q;
                this.event_Renamed = event_Renamed;
            }
            [JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            protected internal virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(32769)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
            private ItemType_CacheManager _enclosing;
            [JavaFlags(16)]
            internal MPXEventQueue Q;
            [JavaFlags(16)]
            internal MPXFolderContentEvent event_Renamed;
        }
	}
}
