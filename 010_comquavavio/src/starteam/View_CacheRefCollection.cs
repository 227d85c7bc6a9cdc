/*
 * Keeps the list of View objects for one project in step with the server's shared View cache. Two
 * timestamps track freshness: m_timestampIDs marks when the view list was last fetched from the
 * server, and m_timestampProperties marks when the views' properties were last refreshed; zero in
 * either means not yet loaded. populate fetches the list only once and then refreshes properties,
 * while refresh rechecks both against the cache. populate, refresh, toArray, clear and discard are
 * synchronized on this instance, and the property checks also lock the cache object.
 */
namespace com.quavavio.starteam
{
	using System;

	internal partial class View_CacheRefCollection
	{
		protected internal Server m_server;
		protected internal System.Object m_repository;
		protected internal java.util.Vector m_refs;
		/// <summary>
		/// Server cache manager timestamp taken after the last view fetch; 0 means never fetched,
		/// which forces a fetch in populateViews and isRefreshViewsRequired.
		/// </summary>
		protected internal long m_timestampIDs;
		/// <summary>
		/// Reset to 0 whenever the view list is refetched, so the next property check reloads
		/// properties for the new references.
		/// </summary>
		protected internal long m_timestampProperties;

		public View_CacheRefCollection(Project project)
		{
			InitBlock();
			m_server = project.getServer();
			m_project = project;
			m_type = m_server.typeForName("View");
			m_cache = m_server.getServerCacheManager().getViewCache(m_server);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal virtual void populateViews()
		{
			// Unlike refreshViews, this never asks the cache whether the IDs are stale; it fetches
			// only on the first call or after clear.
			if (m_timestampIDs == 0L)
			{
				refreshDirtyViews();
			}
			// Otherwise we already have the ids, so we don't need to do anything
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void populate()
		{
			populateViews();
			populateProperties();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual bool isRefreshRequired()
		{
			return isRefreshViewsRequired() || isRefreshPropertiesRequired();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void refresh()
		{
			refreshViews();
			refreshProperties();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual View[] toArray()
		{
			java.util.Vector vector = getRefs();
			int size = vector.size();
			View[] list = new View[size];
			for (int i = 0; i < size; i++)
			{
				list[i] = (View) vector.elementAt(i);
			}
			return list;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void clear()
		{
			m_refs.removeAllElements();
			m_timestampIDs = 0L;
			m_timestampProperties = 0L;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void discard()
		{
			View_Cache cache = getCache();
            java.util.Enumeration elements = getRefs().elements();
            while (elements.hasMoreElements())
			{
                View view = (View)elements.nextElement();
				// Each view's cached data is dropped from the shared cache by ID before the list
				// is emptied, so later lookups must reload it.
				cache.discard(((CacheRef) view).getCachedObject().getID());
			}
			clear();
		}

		public virtual Server getServer()
		{
			return m_server;
		}

		public virtual Project getProject()
		{
			return m_project;
		}

		public virtual View_Cache getCache()
		{
			return m_cache;
		}

		public virtual java.util.Vector getRefs()
		{
			return m_refs;
		}

		protected internal virtual bool isRefreshViewsRequired()
		{
			// No refresh only when all three hold: the IDs were fetched, MPX is available, and the
			// cache reports no ID change since m_timestampIDs. With m_timestampIDs at 0 the result
			// is true whatever the cache says.
			return !(m_timestampIDs != 0L && m_cache.isMPXAvailable() && !m_cache.isRefreshIDsRequired(m_timestampIDs));
		}

		protected internal virtual void refreshViews()
		{
			if (isRefreshViewsRequired())
				refreshDirtyViews();
		}

		private void  refreshDirtyViews()
		{
			Project_Cmd_GetViews.execute(m_server, m_project, this, true);
			// The timestamp is read after the command finishes, and the properties timestamp is
			// zeroed so refreshProperties reloads.
			long currentTime = ((CacheManager) m_server.getServerCacheManager()).getTimestamp();
			m_timestampIDs = currentTime;
			m_timestampProperties = 0;
		}

		protected internal virtual void  updateView(int id, System.String name, System.String description)
		{
			TypedResource_Data data = (TypedResource_Data) m_cache.getCached(id);
			if (data != null)
			{
				TypedResource_Data copyData = null;
				int nameIndex = data.indexForName(m_type.getServer().getPropertyNames().VIEW_NAME);
				// The cached object is copied at most once and only when the name or description
				// differs; the copy is stored back only if something changed.
				if (!data.get(nameIndex).Equals(name))
				{
					if (copyData == null)
						copyData = (TypedResource_Data) data.copy();
					copyData.put(nameIndex, name);
				}
				int descriptionIndex = data.indexForName(m_type.getServer().getPropertyNames().VIEW_DESCRIPTION);
				if (!data.get(descriptionIndex).Equals(description))
				{
					if (copyData == null)
						copyData = (TypedResource_Data) data.copy();
					copyData.put(descriptionIndex, description);
				}
				if (copyData != null)
					((Cache) m_cache).set(copyData);
			}
		}

		protected internal virtual void  addView(int id, System.String name, System.String description, System.String fullName, bool bUpdateCache)
		{
			View folder = newView(id, name, description, fullName);
			m_refs.addElement(folder);
			// Cache data is added only when asked and no entry exists yet, so an existing cached
			// entry is not overwritten.
			if (bUpdateCache && m_cache.getCached(id) == null)
			{
				TypedResource_Data mgrData = ((TypedResource) folder).getData();
				((Cache) m_cache).set(mgrData);
			}
		}

		protected internal virtual View newView(int id, System.String name, System.String description, System.String fullName)
		{
			View folder = new View(m_server, m_project, id, name, description);
			folder.setFullName(fullName);
			return folder;
		}

		protected internal virtual void  populateProperties()
		{
			refreshProperties();
		}

		protected internal virtual bool isRefreshPropertiesRequired()
		{
			View_Cache cache = getCache();
			long lastTimestamp;
			System.Object lockObject = cache;
			System.Threading.Monitor.Enter(lockObject);
			try
			{
				if (!cache.isMPXAvailable())
					return true;
				lastTimestamp = cache.getLastModified();
				// A property refresh newer than the cache's last change means nothing changed
				// since; otherwise the cache decides per reference.
				if (m_timestampProperties > lastTimestamp)
					return false;
				// Otherwise do a refresh check
				return cache.isRefreshRequired(getRefs());
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		protected internal virtual void  refreshProperties()
		{
			System.Object lockObject = m_cache;
			System.Threading.Monitor.Enter(lockObject);
			try
			{
				bool mpx = m_cache.isMPXAvailable();
				java.util.Vector vector = new java.util.Vector();
				// Without MPX the refresh always runs and the timestamp stays unchanged; with MPX
				// it is skipped when the last refresh is newer than the cache's last change.
				if (mpx && m_timestampProperties > m_cache.getLastModified())
					return ;
				// The cache refreshes a separate vector holding the same references, so changes it
				// makes to the vector's contents leave m_refs as is.
				copyInto(getRefs(), vector);
				m_cache.refresh(m_project, vector);
				if (mpx)
					m_timestampProperties = ((CacheManager) m_server.getServerCacheManager()).getTimestamp();
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		internal static void  copyInto(java.util.Vector source, java.util.Vector dest)
		{
            java.util.Enumeration elements = source.elements();
            while (elements.hasMoreElements())
			{
				dest.addElement(elements.nextElement());
			}
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_server = null;
			m_repository = null;
			// Created here so m_refs is never null for toArray, clear and discard.
			m_refs = new java.util.Vector();
			m_timestampIDs = 0L;
			m_timestampProperties = 0L;
		}
	}
}
