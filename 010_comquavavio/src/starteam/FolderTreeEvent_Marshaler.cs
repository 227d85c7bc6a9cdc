/*
 * Keeps a snapshot of one view's folder tree and tells folder-tree listeners when the folder
 * hierarchy changes. The first addListener subscribes to the view's folder cache manager, starts
 * the event queue and loads the tree. The last removeListener, or deletion of the view, stops the
 * queue and unsubscribes. Each hierarchy event reloads the tree, rebuilds the item-ID index and
 * calls each listener whose scope holds the changed folder. Listener and tree state are guarded by
 * the lock on this instance.
 */
namespace com.quavavio.starteam
{
	internal partial class FolderTreeEvent_Marshaler:MPXEventMarshalerImpl, MPXFolderHierarchyEvent_Marshaler
	{
		/// <summary>
		/// InitBlock runs first so that the listener vector and folder table exist before the view
		/// adapter is added. The folder cache manager is stored here but only subscribed to once a
		/// listener arrives.
		/// </summary>
		public FolderTreeEvent_Marshaler(View view):base(view.getServer())
		{
			InitBlock();
			m_view = view;
			m_source = m_view.getViewConfigCacheManager().getFolderCacheManager();
			m_view.addViewListener(new AnonymousClassViewAdapter(this));
		}
		
		/// <summary>
		/// The same listener may be added more than once, each time as its own entry. Only the step
		/// from zero to one entry subscribes, starts the queue and loads the tree.
		/// </summary>
		public virtual void  addListener(FolderTreeListener listener, FolderEventScope scope)
		{
			lock (this)
			{
				m_listeners.addElement(new MyListener(this, listener, scope));
				if (m_listeners.size() == 1)
				{
					m_source.addMPXFolderHierarchyEventMarshaler(this);
					getEventQueue().start();
					refreshFolders();
				}
			}
		}
		
		public virtual void  removeListener(FolderTreeListener listener, FolderEventScope scope)
		{
			lock (this)
			{
				if (m_listeners.size() == 0)
					return ;
				
				// An entry matches when its listener is the same object and either both scopes are
				// null or both are set and isEqualTo. A null scope never matches an entry that has
				// a scope. Only the first match is removed, so a listener added twice needs two
				// calls.
				for (java.util.Enumeration e = m_listeners.elements(); e.hasMoreElements(); )
				{
					MyListener li = (MyListener) e.nextElement();
					if (li.m_listener == listener)
					{
						int _tempInt_000, _tempInt_001;
						if (scope != null)
							_tempInt_000 = 0;
						else
                            _tempInt_000 = 1;
						if (li.m_scope != null)
							_tempInt_001 = 0;
						else
                            _tempInt_001 = 1;
						if (_tempInt_000 == _tempInt_001)
						{
							if (scope == null || scope.isEqualTo(li.m_scope))
							{
								m_listeners.removeElement(li);
								break;
							}
						}
					}
				}
				
				if (m_listeners.size() == 0)
				{
					getEventQueue().stop();
					m_source.removeMPXFolderHierarchyEventMarshaler(this);
				}
			}
		}
		
		private void  removeAll()
		{
			lock (this)
			{
                // Emptying the vector goes with the stop-and-unsubscribe step; once it is empty
                // a second call does nothing.
                if (m_listeners.size() == 0)
                    return ;
                m_listeners.setSize(0);
                getEventQueue().stop();
                m_source.removeMPXFolderHierarchyEventMarshaler(this);
			}
		}
		
		/// <summary>
		/// The current tree, flattened, is handed to the folder cache. Element 0 of the refreshed
		/// vector becomes the new root, so the vector must hold a folder afterwards; on the first
		/// call it is passed in empty. The ID index is then rebuilt from scratch.
		/// </summary>
		internal virtual void  refreshFolders()
		{
			FolderTreeEvent_Marshaler _this = this;
			Folder_Cache cache = m_view.getFolderCache();
			java.util.Vector v = new java.util.Vector();
			if (m_root != null)
				Folder.flattenFolderTree(m_root, v, - 1);
			cache.refreshItems(m_view, v);
			m_root = (Folder) v.elementAt(0);
			m_folders.clear();
			_this.rehashFolders(m_root);
		}
		
		/// <summary>
		/// Walks the tree depth first and keys every folder by its item ID; a later folder with the
		/// same ID replaces the earlier entry.
		/// </summary>
		private void  rehashFolders(Folder f)
		{
			FolderTreeEvent_Marshaler _this = this;
            int k = f.getItemID();
			m_folders.put(new java.lang.Integer(k), f);
			Folder[] sub = f.getSubFolders();
			for (int i = 0; i < sub.Length; i++)
				_this.rehashFolders(sub[i]);
		}
		
		internal virtual Folder getRootFolder()
		{
			return m_root;
		}
		
		internal virtual Folder findFolder(int itemID)
		{
			return (Folder) m_folders.get(new java.lang.Integer(itemID));
		}
		
		/// <summary>
		/// Runs on this marshaler's queue: the tree is reloaded, and every listener whose scope
		/// holds the changed folder (the root when the folder is no longer in the tree) is told.
		/// </summary>
		public virtual void  handleMPXFolderHierarchyEvent(MPXFolderHierarchyEvent @event)
		{
			// Sharing the lock with addListener and removeListener keeps the listener vector from
			// changing during enumeration.
			lock (this)
			{
				if (m_listeners.size() == 0)
					return ;
				// The reload comes before the lookup so that a folder the event just added can be
				// found by its ID.
				refreshFolders();
				Folder folder = findFolder(@event.getFolderID());
				if (folder == null)
					folder = m_root;
				if (folder == null)
					return ;
				FolderTreeEvent treeEvent = new FolderTreeEvent(folder);
				for (java.util.Enumeration e = m_listeners.elements(); e.hasMoreElements(); )
				{
					MyListener li = (MyListener) e.nextElement();
					if (!li.isListener(treeEvent))
						continue;
					// A listener's exception goes to onUncaughtEventHandlerException, so the
					// remaining listeners are still called.
					try
					{
						li.m_listener.folderTreeChanged(treeEvent);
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
		}
		
		private void  InitBlock()
		{
			m_view = null;
			m_source = null;
			m_listeners = new java.util.Vector();
			m_root = null;
			m_folders = new java.util.Hashtable();
		}
		
		
		private partial class MyListener
		{
			internal MyListener(FolderTreeEvent_Marshaler enclosingInstance, FolderTreeListener listener, FolderEventScope scope)
			{
				MyListener _this = this;
                this.EnclosingInstance = enclosingInstance;
                _this.InitBlock();
                m_listener = listener;
                m_scope = scope;
			}
			
			public virtual bool isListener(FolderTreeEvent @event)
			{
				if (m_scope != null && !m_scope.isMyEvent(@event.getFolder()))
					return false;
				return true;
			}

			private void  InitBlock()
			{
				m_listener = null;
				m_scope = null;
			}

            public FolderTreeEvent_Marshaler EnclosingInstance { get; }
        }

        #region C# Autogenerated Anonymous Classes

		/// <summary>
		/// The constructor registers this adapter on the view; deleting the view drops every
		/// listener and releases the subscriptions.
		/// </summary>
		internal class AnonymousClassViewAdapter:ViewAdapter
		{
			public AnonymousClassViewAdapter(FolderTreeEvent_Marshaler enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			
			public override void  viewDeleted(ViewEvent event_Renamed)
			{
				InstanceVariables.removeAll();
			}
			private void InitBlock(FolderTreeEvent_Marshaler enclosingInstance)
			{
				InstanceVariables = enclosingInstance;
			}
            public FolderTreeEvent_Marshaler InstanceVariables { get; set; }
		}

        #endregion
    }
}
