namespace com.quavavio.starteam
{
	using System;

	/// <summary> The ViewConfiguration_CacheManager class defines a repository for
	/// all of the cached objects associated with a specific ViewConfiguration
	/// object.  Cached objects are Folders, Rules, Types and Users.
	/// </summary>
	public class ViewConfiguration_CacheManager:System.Object
	{
		private View_CacheManager m_parent;
		private ViewConfiguration m_config;
		private System.Collections.Hashtable m_itemTypeCacheManagers;
		/// <summary> The ViewConfiguration_CacheManager constructor initializes
		/// this instance with the specified parent View_CacheManager
		/// instance, ViewConfiguration, and empty structures
		/// for the cached ItemType content.
		///
		/// </summary>
		/// <param name="mgr">The View_CacheManager instance that manages the
		/// ViewConfiguration instance cached here.
		///
		/// </param>
		/// <param name="config">The ViewConfiguration object who's instance is
		/// managed here.
		///
		/// </param>
		public ViewConfiguration_CacheManager(View_CacheManager mgr, ViewConfiguration config)
		{
			// InitBlock clears every field first; the constructor then sets them, so the order of
			// these two steps does not matter as long as InitBlock runs first.
			InitBlock();

			m_parent = mgr;
			m_config = config;
            m_itemTypeCacheManagers = new System.Collections.Hashtable();
		}

		/// <summary> This method will mark all of the objects being managed in this
		/// instance as dirty, so their next content access will trigger
		/// them to refresh themsleves.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  setAllDirty()
		{
            // This only walks managers already created; item types never requested here have
            // nothing cached and so nothing to mark dirty.
            System.Collections.IDictionaryEnumerator enumerator = m_itemTypeCacheManagers.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ItemType_CacheManager next = (ItemType_CacheManager)enumerator.Value;
                next.setAllDirty();
            }
		}

		/// <summary> This method returns the ItemType_CacheManager instance contained
		/// here for all ItemType_Data instances corresponding to the class for
		/// the given Type opject.
		/// </summary>
		/// <param name="type">The Type object who's ItemType_Data cache is to
		/// be retrieved.
		///
		/// </param>
		/// <returns> An ItemType_CacheManager instance representing the cached
		/// ItemType_Data instances for the given Type, with each one's
		/// class being the class of the given type.
		///
		/// </returns>
		public virtual ItemType_CacheManager getItemTypeCacheManager(Type type)
		{
			return getItemTypeCacheManager(type, true);
		}

		/// <summary> This method returns the ItemType_CacheManager instance contained
		/// here for all ItemType_Data instances corresponding to the class for
		/// the given Type opject.
		/// </summary>
		/// <param name="type">The Type object who's ItemType_Data cache is to
		/// be retrieved.
		///
		/// </param>
		/// <param name="bCreateNew">if set to true
		/// a new ItemType_CacheManager instance will be created and placed into
		/// the manager if one does not yet exist; if false null will be
		/// returned if the cached ItemType_CacheManager does not exist.
		///
		/// </param>
		/// <returns> An ItemType_CacheManager instance representing the cached
		/// ItemType_Data instances for the given Type, with each one's
		/// class being the class of the given type.
		///
		/// </returns>
		protected internal virtual ItemType_CacheManager getItemTypeCacheManager(Type type, bool bCreateNew)
		{
			// Type lookups go through the class ID, so a Type and its class ID reach the same
			// cached manager.
			return getItemTypeCacheManager(type.getClassID(), bCreateNew);
		}

		/// <summary> This method returns the ItemType_CacheManager instance contained
		/// here for all ItemType_Data instances corresponding to the given
		/// class ID.
		/// </summary>
		/// <param name="classID">The ClassID for the ItemType_Data cache to be
		/// retrieved.
		///
		/// </param>
		/// <returns> An ItemType_CacheManager instance representing the cached
		/// ItemType_Data instances for the given Class ID.
		///
		/// </returns>
		protected internal virtual ItemType_CacheManager getItemTypeCacheManager(int classID)
		{
			// Passing false means an event for a class nobody has asked about is skipped, unless
			// event queues force creation further down.
			return getItemTypeCacheManager(classID, false);
		}

		/// <summary> This method returns the ItemType_CacheManager instance contained
		/// here for all ItemType_Data instances corresponding to the given
		/// class ID.
		/// </summary>
		/// <param name="classID">The ClassID for the ItemType_Data cache to be
		/// retrieved.
		///
		/// </param>
		/// <param name="bCreateNew">if set to true
		/// a new ItemType_CacheManager instance will be created and placed into
		/// the manager if one does not yet exist; if false null will be
		/// returned if the cached ItemType_CacheManager does not exist.
		///
		/// </param>
		/// <returns> An ItemType_CacheManager instance representing the cached
		/// ItemType_Data instances for the given Class ID.  If the invoker
		/// did not elect to have one created if it did not exist and no
		/// ItemType_CacheManager instance exists in this manager for the
		/// given ClassID then null is returned.
		///
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal virtual ItemType_CacheManager getItemTypeCacheManager(int classID, bool bCreateNew)
		{
			// When the server has any event queues, creation is forced even if the caller passed
			// false, so the one-argument overloads that pass false still create a manager and
			// events reaching this view configuration are never dropped for lack of one.
			if (getEventQueues().Length > 0)
			{
				//There are event queues on the server that will receive
				//the events we pass on to them, so a missing cache
				//manager must be created.
				bCreateNew = true;
			}
			
			// The Hashtable is keyed by the boxed Int32 class ID; lookups must use the same boxed
			// type, because a key of another numeric type would compare unequal and miss the
			// entry.
			System.Int32 intClassID = (System.Int32) classID;
            ItemType_CacheManager mgr = (ItemType_CacheManager)m_itemTypeCacheManagers[intClassID];
			if (mgr == null)
			{
				//ok see if we have to create one
				if (bCreateNew)
				{
                    // The new manager is built from the server-wide type cache entry for this
                    // class ID, so all view configurations share the same type data while keeping
                    // their own item caches.
                    Type_Data type_data = (Type_Data)getServerCacheManager().getTypeCache().getCached(classID);
					mgr = new ItemType_CacheManager(this, type_data);
                    m_itemTypeCacheManagers[intClassID] = mgr;
				}
			}
			return mgr;
		}

		/// <summary> The getFolderCacheManager method returns the ItemType_CacheManager
		/// instance that manages all Folder data handled by this cached
		/// ViewConfiguration. If there is not already a Folder cache manager,
		/// a new one is created and stored here.
		/// </summary>
		/// <returns> An ItemType_CacheManager instance representing the cached
		/// object metadata for all Folders in the VIEWCONFIGURATION
		/// corresponding to this instance of ViewConfiguration_CacheManager.
		/// </returns>
		protected internal virtual ItemType_CacheManager getFolderCacheManager()
		{
			Server_CacheManager mgr = getServerCacheManager();
			// The Folder manager is always created on demand, so folder hierarchy and content
			// events always have a cache to reach even if no folder was requested before.
			int folderClassID = mgr.toClassID("Folder");
			return getItemTypeCacheManager(folderClassID, true);
		}

		/// <summary> The getServerCacheManager returns the Server_CacheManager for
		/// the Server for this ViewConfiguration.
		/// </summary>
		/// <returns> The Server_CacheManager instance managing the cached data
		/// associated with the same server as this ViewConfiguration.
		/// </returns>
		public virtual Server_CacheManager getServerCacheManager()
		{
			return getViewCacheManager().getServerCacheManager();
		}

		/// <summary> The getViewCacheManager method returns the View_CacheManager
		/// that manages the cached data for the View for this
		/// ViewConfiguration.
		/// </summary>
		/// <returns> The View_CacheManager instance managing the cached data
		/// associated with the same view as this ViewConfiguration.
		/// </returns>
		public virtual View_CacheManager getViewCacheManager()
		{
			return m_parent;
		}

		/// <summary> This method returns the ID of the View associated with this
		/// ViewConfiguration instance.
		/// </summary>
		/// <returns> An integer ID of the managed View.
		///
		/// Convenience method
		/// </returns>
		public virtual int getViewID()
		{
			return getViewCacheManager().getViewID();
		}

		/// <summary> This method returns the ViewConfiguration being managed here.
		/// </summary>
		/// <returns> A ViewConfiguration instance being managed in this
		/// ViewConfiguration_CacheManager instance.
		/// </returns>
		public virtual ViewConfiguration getViewConfiguration()
		{
			return m_config;
		}

		/// <summary> This method returns a boolean true if this ViewConfiguration is
		/// read only for any reason, whether it is because the View is
		/// read only, or because it is a Label or dated configuration.
		/// </summary>
		/// <returns> true if this ViewConfiguration is read only for any
		/// reason, whether it is because the View is read only,
		/// or because it is a Label or dated configuration;
		/// returns false if not.
		///
		/// </returns>
		public virtual bool isReadOnly()
		{
			// A configuration is read-only when the view is read-only, or when it is not the tip,
			// as with a label-based or dated configuration.
			return getViewCacheManager().isReadOnly() || !getViewConfiguration().isTip();
		}

		/// <summary> This method processes cache maintenance requests sent to the
		/// mpx event handler for the ViewConfiguration.
		/// </summary>
		/// <param name="event">The MPXViewConfigEvent instance encapsulating the
		/// information from the event.
		///
		/// </param>
		/// <preconditions>
		/// The given instance of MPXEvent is for a ViewConfiguration
		/// object, which has the same ViewID as this
		/// View.  The MPXEvent is NOT a BEGIN or END
		/// event.
		/// </preconditions>
		/// <postconditions>
		/// The ViewConfigurations in this CacheManager (i.e. the
		/// one, either TIP or Label based) will be marked dirty.
		/// </postconditions>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal virtual void  handleMPXViewConfigEvent(MPXViewConfigEvent event_Renamed)
		{
			System.String verb = event_Renamed.getEventVerb();
			// "Modify" and every other verb both end up marking the whole configuration dirty; the
			// separate branch only gives Modify its own handler.
			if (verb.Equals("Modify"))
			{
				OnViewConfigChanged(event_Renamed);
			}
			else
			{
				setAllDirty();
			}
		}

		private void  OnViewConfigChanged(MPXViewConfigEvent event_Renamed)
		{
			setAllDirty();
		}

		internal virtual void  handleMPXClassEvent(MPXClassEvent event_Renamed)
		{
			int classID = event_Renamed.getClassID();
			ItemType_CacheManager itemTypeCacheManager = getItemTypeCacheManager(classID);
			if (itemTypeCacheManager != null)
			{
				itemTypeCacheManager.handleMPXClassEvent(event_Renamed);
			}
		}

		internal virtual void  handleMPXFolderHierarchyEvent(MPXFolderHierarchyEvent event_Renamed)
		{
			ItemType_CacheManager folderCacheManager = getFolderCacheManager();
			if (folderCacheManager != null)
			{
				folderCacheManager.handleMPXFolderHierarchyEvent(event_Renamed);
			}
		}

		/// <summary>
		/// The queues come from the server cache manager through the parent view manager, so the
		/// parent must be set before any lookup that checks them.
		/// </summary>
		private MPXEventQueue[] getEventQueues()
		{
			return m_parent.getServerCacheManager().getEventQueues();
		}

		internal virtual void  handleMPXFolderContentEvent(MPXFolderContentEvent event_Renamed)
		{
			int classID = event_Renamed.getClassID();
			// A folder content event goes to the item type's cache and also to the Folder cache,
			// because a folder's contents change when an item is added to it or removed from it.
			ItemType_CacheManager itemTypeCacheManager = getItemTypeCacheManager(classID);
			if (itemTypeCacheManager != null)
			{
				itemTypeCacheManager.handleMPXFolderContentEvent(event_Renamed);
			}
			// The Folder cache is fetched with creation forced, so this second dispatch happens
			// even when the item type's manager is null.
			ItemType_CacheManager folderCacheManager = getFolderCacheManager();
			if (folderCacheManager != null)
			{
				folderCacheManager.handleMPXFolderContentEvent(event_Renamed);
			}
		}

		internal virtual void  handleMPXObjectEvent(MPXObjectEvent event_Renamed)
		{
			int classID = event_Renamed.getClassID();
			ItemType_CacheManager itemTypeCacheManager = getItemTypeCacheManager(classID);
			if (itemTypeCacheManager != null)
			{
				itemTypeCacheManager.handleMPXObjectEvent(event_Renamed);
			}
		}

		internal virtual void  handleMPXItemEvent(MPXItemEvent event_Renamed)
		{
			int classID = event_Renamed.getClassID();
			ItemType_CacheManager itemTypeCacheManager = getItemTypeCacheManager(classID);
			if (itemTypeCacheManager != null)
			{
				itemTypeCacheManager.handleMPXItemEvent(event_Renamed);
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_parent = null;
			m_config = null;
			m_itemTypeCacheManagers = null;
		}
	}
}
