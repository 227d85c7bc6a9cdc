namespace com.quavavio.starteam
{
	using System;

	/// <summary> The View_CacheManager class defines a repository for all of the objects
	/// in a View cached within an instance of the Server_CacheManager class.  This
	/// manager class provides organized storage and control logic for objects
	/// cached thereunder such as Labels and Folders.  Since the scope of Folders
	/// is related to a View configuration, there is a contained structure,
	/// ViewConfiguration_CacheManager, that contains the cached data for
	/// one ViewConfiguration.  This class merely helps contain them along
	/// with support for the ViewConfiguration.
	/// </summary>
	public class View_CacheManager:System.Object
	{
		private Server_CacheManager m_parent;
		private int m_viewID;
		private bool m_bIsReadOnly;
		private Label_Cache m_labelCache;
		private System.Collections.Hashtable m_viewConfigCacheManagers;
		/// <summary> The View_CacheManager constructor initializes this instance
		/// with the given Server cache manager (the parent), view
		/// id, and read only flag.
		///
		/// </summary>
		/// <param name="mgr">The Server_CacheManager instance that manages this
		/// instance.
		///
		/// </param>
		/// <param name="viewID">The ID of the VIEW for this ViewCacheManager
		/// instance.
		///
		/// </param>
		/// <param name="bIsReadOnly">This boolean is true if this view is read only,
		/// false if not.
		///
		/// </param>
		public View_CacheManager(Server_CacheManager mgr, int viewID, bool bIsReadOnly)
		{
			InitBlock();

			m_parent = mgr;
			m_viewID = viewID;
			m_bIsReadOnly = bIsReadOnly;
            m_viewConfigCacheManagers = new System.Collections.Hashtable();
		}

		/// <summary> This method sets the entire content of the View cache dirty by
		/// instructing each cached object type in the ViewCache and all
		/// of its underlying ViewConfiguration cache managers to set
		/// all cached data elements for that type to dirty.  The net
		/// affect is that the next time an element of any item type in
		/// this cache is accessed, the whole segment of that type will be
		/// refreshed so that the single object can be retrieved.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  setAllDirty()
		{
			// The label cache is created lazily; if no labels were ever requested there is nothing
			// to mark dirty.
			if (m_labelCache != null)
				((GlobalCache) m_labelCache).setAllDirty();
            System.Collections.IDictionaryEnumerator enumerator = m_viewConfigCacheManagers.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ViewConfiguration_CacheManager manager = (ViewConfiguration_CacheManager)enumerator.Value;
                manager.setAllDirty();
            }
		}

		/// <summary> This method returns a ViewConfiguration_CacheManager instance
		/// configured specifically to manage ViewConfiguration
		/// information.  If this manager's hash contains one
		/// corresponding to the VIEWCONFIGURATION as indicated by the
		/// given config, it is returned; otherwise a new one is created.
		/// </summary>
		/// <param name="config">The ViewConfiguration object representing the
		/// specific view configuration who's cache
		/// manager is required.
		///
		/// </param>
		/// <returns> A ViewConfiguration_CacheManager instance configured as
		/// the manager for the given ViewConfiguration.
		///
		/// </returns>
		public virtual ViewConfiguration_CacheManager getViewConfigCacheManager(ViewConfiguration config)
		{
			return getViewConfigCacheManager(config, true);
		}

		/// <summary> This method returns a ViewConfiguration_CacheManager instance
		/// configured specifically to manage ViewConfiguration
		/// information.  If this manager's hash contains one
		/// corresponding to the VIEWCONFIGURATION as indicated by the
		/// given config, it is returned.
		/// </summary>
		/// <param name="config">The ViewConfiguration object representing the
		/// specific view configuration who's cache
		/// manager is required.
		///
		/// </param>
		/// <param name="bCreateNew">if true a new one is created and stored
		/// here if none is cached; if false the invoker just wants
		/// to know if it exists and does not want a new one created
		/// if not.
		///
		/// </param>
		/// <returns> A ViewConfiguration_CacheManager instance configured as
		/// the manager for the given ViewConfiguration; null if not cached
		/// and the invoker did not want to create it.
		///
		/// </returns>
		public virtual ViewConfiguration_CacheManager getViewConfigCacheManager(ViewConfiguration config, bool bCreateNew)
		{
			// View configuration managers are keyed by the configuration's ToString text, so two
			// configurations that print the same way share one cache manager.
			System.String key = config.ToString();
            ViewConfiguration_CacheManager result = (ViewConfiguration_CacheManager)m_viewConfigCacheManagers[key];
			if (result == null)
			{
				//ok see if we have to create one
				if (bCreateNew)
				{
					result = new ViewConfiguration_CacheManager(this, config);
                    m_viewConfigCacheManagers[key] = result;
				}
			}
			return result;
		}

		/// <summary> This method returns the Server_CacheManager that created and
		/// contains this instance of View_CacheManager.
		///
		/// </summary>
		/// <returns> The Server_CacheManager that created and contains this
		/// instance.
		/// </returns>
		public virtual Server_CacheManager getServerCacheManager()
		{
			return m_parent;
		}

		/// <summary> This method returns the ID of the VIEW for which this manager
		/// manages cached data for.
		///
		/// </summary>
		/// <returns> A valid ViewID integer is returns if there is one being
		/// managed by this object, else -1 is returned.
		/// </returns>
		public virtual int getViewID()
		{
			return m_viewID;
		}

		/// <summary> This method returns a boolean indicating if this View
		/// is read only or not.
		///
		/// </summary>
		/// <returns> true if this view is read only;
		/// false if not
		/// </returns>
		public virtual bool isReadOnly()
		{
			return m_bIsReadOnly;
		}

		/// <summary> This method returns a valid PropertyNames instance that has been
		/// initialized to this server's (parent's) protocol version.
		///
		/// </summary>
		/// <returns> A valid, already initialized PropertyNames instance.
		/// </returns>
		public virtual PropertyNames getPropertyNames()
		{
			return getServerCacheManager().getPropertyNames();
		}

		/// <summary> This method returns the cache of Labels for this View.  One will
		/// be created if it did not previously exist.
		///
		/// </summary>
		/// <returns> The valid Label Cache for this view.
		/// </returns>
		public virtual Label_Cache getLabelCache()
		{
			if (m_labelCache == null)
			{
				// The label cache is created on first use with a capacity argument of 25 and is
				// kept for the life of this view manager.
				m_labelCache = new Label_Cache(getServerCacheManager(), 25);
			}
			return m_labelCache;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal virtual void  handleMPXViewEvent(MPXObjectEvent event_Renamed)
		{
			System.String verb = event_Renamed.getEventVerb();
			if (verb.Equals("New"))
			{
				OnViewAdded(event_Renamed);
			}
			else if (verb.Equals("Modify"))
			{
				OnViewChanged(event_Renamed);
			}
			else if (verb.Equals("Delete"))
			{
				OnViewDeleted(event_Renamed);
			}
			else
			{
				setAllDirty();
			}
		}

		private void  OnViewAdded(MPXObjectEvent event_Renamed)
		{
			setAllDirty();
		}

		/// <summary>
		/// A view Modify event leaves the cache untouched, while New, Delete and any unrecognised
		/// verb mark the whole view dirty.
		/// </summary>
		private void  OnViewChanged(MPXObjectEvent event_Renamed)
		{
		}

		private void  OnViewDeleted(MPXObjectEvent event_Renamed)
		{
			setAllDirty();
		}

		internal virtual void  handleMPXViewConfigEvent(MPXViewConfigEvent event_Renamed)
		{
			ViewConfiguration config = event_Renamed.getViewConfiguration();
			// The single-argument overload creates a manager when none exists, so the null check
			// below never triggers on this path.
			ViewConfiguration_CacheManager mgr = getViewConfigCacheManager(config);
			if (mgr != null)
			{
				mgr.handleMPXViewConfigEvent(event_Renamed);
			}
		}

		internal virtual void  handleMPXLabelEvent(MPXObjectEvent event_Renamed)
		{
			System.String viewIDPropName = getPropertyNames().LABEL_VIEW_ID;
			// The event is cast to MPXPropertiesEvent; a label event of any other type would throw
			// here.
			System.Object value_Renamed = ((MPXPropertiesEvent) event_Renamed).getValue(viewIDPropName);
			// Only an Integer view ID that matches this view reaches the label cache; other values
			// or a missing property are ignored.
			if (value_Renamed != null && value_Renamed is java.lang.Integer)
			{
				int viewID = ((java.lang.Integer) value_Renamed).intValue();
				// When no label cache exists yet, the event is dropped; the cache is filled from
				// the server whenever it is first created.
				if (viewID == getViewID() && m_labelCache != null)
				{
					m_labelCache.handleMPXLabelEvent(event_Renamed);
				}
			}
		}

		internal virtual void  handleMPXClassEvent(MPXClassEvent event_Renamed)
		{
            // Class, folder, object and item events fan out to every cached view configuration,
            // since any of them may hold data for the affected class.
            System.Collections.IEnumerator elements = m_viewConfigCacheManagers.Values.GetEnumerator();
            while (elements.MoveNext())
            {
                ViewConfiguration_CacheManager mgr = (ViewConfiguration_CacheManager)elements.Current;
                mgr.handleMPXClassEvent(event_Renamed);
            }
		}

		internal virtual void  handleMPXFolderHierarchyEvent(MPXFolderHierarchyEvent event_Renamed)
		{
            System.Collections.IEnumerator elements = m_viewConfigCacheManagers.Values.GetEnumerator();
			while (elements.MoveNext())
			{
				ViewConfiguration_CacheManager mgr = (ViewConfiguration_CacheManager) elements.Current;
				mgr.handleMPXFolderHierarchyEvent(event_Renamed);
			}
		}

		internal virtual void  handleMPXFolderContentEvent(MPXFolderContentEvent event_Renamed)
		{
            System.Collections.IEnumerator elements = m_viewConfigCacheManagers.Values.GetEnumerator();
			while (elements.MoveNext())
			{
				ViewConfiguration_CacheManager mgr = (ViewConfiguration_CacheManager) elements.Current;
				mgr.handleMPXFolderContentEvent(event_Renamed);
			}
		}

		internal virtual void  handleMPXObjectEvent(MPXObjectEvent event_Renamed)
		{
			System.Collections.IEnumerator elements = m_viewConfigCacheManagers.Values.GetEnumerator();
			while (elements.MoveNext())
			{
				ViewConfiguration_CacheManager mgr = (ViewConfiguration_CacheManager) elements.Current;
				mgr.handleMPXObjectEvent(event_Renamed);
			}
		}

		internal virtual void  handleMPXItemEvent(MPXItemEvent event_Renamed)
		{
			System.Collections.IEnumerator elements = m_viewConfigCacheManagers.Values.GetEnumerator();
			while (elements.MoveNext())
			{
				ViewConfiguration_CacheManager mgr = (ViewConfiguration_CacheManager) elements.Current;
				mgr.handleMPXItemEvent(event_Renamed);
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_parent = null;
			// A view ID of -1 marks a manager that has no view; the constructor replaces it.
			m_viewID = - 1;
			m_bIsReadOnly = false;
			m_labelCache = null;
			m_viewConfigCacheManagers = null;
		}
	}
}
