/*
 * Turns changes in folder item lists into per-item added, removed and changed notifications for
 * one item type in a view. It keeps two maps: one from a folder's ID to the last known array of
 * its item IDs, and one from an item ID to the folder that currently holds it. When a folder's
 * list changes, the folder's references are refreshed for the object ID property alone, the old
 * and new IDs are compared, events are fired and both maps are updated. Sources are hooked, and
 * the maps are rebuilt from the whole tree without events, only when the first listener registers.
 * Removing the last listener, or deleting the view, unhooks every source.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	using Command = com.quavavio.starteam.vts.comm.Command;
	
	internal partial class ItemIDEvent_Marshaler:MPXEventMarshalerImpl, ItemListListener, MPXItemEvent_Marshaler, FolderListener
	{
		
		public ItemIDEvent_Marshaler(View view, Type type):base(view.getServer())
		{
			
			// Must run before the assignments below, since it sets every field to null and creates
			// the listener vector and both maps.
			__WMWinit();
			
			m_view = view;
			m_type = type;
			
			m_source = m_view.getItemListEventMarshaler(m_type);
			m_items = m_view.getViewConfigCacheManager().getItemTypeCacheManager(m_type).getItemCache();
			
			// Only the object ID property is refreshed, because only item IDs are read from the
			// refreshed references.
			m_propertyNames = new System.String[1];
			m_propertyNames[0] = view.getServer().getPropertyNames().OBJECT_ID;
			
			m_folders = m_view.getFolderEventMarshaler();
			
			// The view listener is registered for this object's lifetime, so deleting the view
			// clears every registration through removeAll.
			m_view.addViewListener(new ItemIDEvent_Marshaler.CoreViewListener(this));
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  addListener(ItemIDListener listener, ItemEventScope scope)
		{
			// Duplicate registrations are kept as separate entries, and each one is called on
			// every event.
			m_listeners.addElement(new MyListener(this, listener, scope));
			// Only the first registration hooks the sources. The hooks are attached before init
			// builds the snapshot, and the queue starts last.
			if (m_listeners.size() == 1)
			{
				m_source.addListener(this, null);
				m_items.addMPXItemEventMarshaler(this);
				m_folders.addListener(this, null);
				// Snapshots every folder in the tree with events off, so items that already exist
				// are not reported as added.
				init();
				getEventQueue().start();
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  removeListener(IItemListener listener, ItemEventScope scope)
		{
			// An empty list returns at once, so a call after removeAll does not stop the queue or
			// unhook a second time.
			int size = m_listeners.size();
			
			if (size == 0)
			{
				return ;
			}
			
			java.util.Enumeration enum_Renamed_Local = m_listeners.elements();
			while (enum_Renamed_Local.hasMoreElements())
			{
				ItemIDEvent_Marshaler.MyListener ml = (MyListener) enum_Renamed_Local.nextElement();
				// Listeners are matched by reference identity. The casts compare the IItemListener
				// argument with the stored ItemIDListener as plain objects.
				if ((System.Object) ml.m_listener == (System.Object) listener)
				{
					// Both scopes must be null, or both non-null and isEqualTo each other. Only
					// the first match is removed, so a listener added twice needs two removes.
					if ((scope == null) == (ml.m_scope == null))
					{
						if (scope == null || scope.isEqualTo(ml.m_scope))
						{
							m_listeners.removeElement(ml);
							break;
						}
					}
				}
			}
			
			size = m_listeners.size();
			
			// The maps are not cleared here; init clears them when the next first listener
			// registers.
			if (size == 0)
			{
				getEventQueue().stop();
				m_source.removeListener(this, null);
				m_items.removeMPXItemEventMarshaler(this);
				m_folders.removeListener(this, null);
			}
		}
		
		/// <summary>
		/// Clears every registration and, if any were registered, stops the queue and unhooks
		/// from every source.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void  removeAll()
		{
			if (m_listeners.size() == 0)
			{
				return ;
			}
			m_listeners.setSize(0);
			getEventQueue().stop();
			m_source.removeListener(this, null);
			m_items.removeMPXItemEventMarshaler(this);
			m_folders.removeListener(this, null);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  itemsChanged(ItemListEvent e)
		{
			// Only the folder named by the event is rescanned, not its subfolders, and events are
			// fired.
			updateFolder(e.getFolder(), false, true);
		}
		
		private void  updateFolder(Folder f, bool bRecursive, bool bEvents)
		{
			// Yields one collection for the folder and, when recursive, one for each folder below
			// it.
			java.util.Vector lists = gatherItemLists(f, bRecursive);
			// All gathered collections are refreshed in one call before their IDs are read.
			Item_CacheRefCollection.refresh(lists, m_propertyNames);
			
			java.util.Enumeration enum_Renamed_Local = lists.elements();
			while (enum_Renamed_Local.hasMoreElements())
			{
				Item_CacheRefCollection C = (Item_CacheRefCollection) enum_Renamed_Local.nextElement();
				updateItemList(C, bEvents);
			}
		}
		
		private void  updateItemList(Item_CacheRefCollection C, bool bEvents)
		{
			Folder folder = C.getFolder();
			int[] newIDs = getItemIDs(C);
			updateItemList(folder, newIDs, bEvents);
		}
		
		private int[] getItemIDs(Item_CacheRefCollection C)
		{
			java.util.Vector refs = C.getRefs();
			int size = refs.size();
			int[] IDs = new int[size];
			for (int i = 0; i < size; i++)
			{
				// The IDs follow the order of the refreshed references.
				IDs[i] = ((Item) refs.elementAt(i)).getItemID();
			}
			return IDs;
		}
		
		private void  updateItemList(Folder folder, int[] newIDs, bool bEvents)
		{
			// A folder with no cached list compares against an empty array, so each of its items
			// counts as new.
			int[] oldIDs = getItemIDs(folder);
			
			// The hashtables give membership tests. For example, old [1,2,3] and new [2,3,4] fire
			// an added event for 4 and a removed event for 1, nothing for 2 or 3, and cache
			// [2,3,4].
			java.util.Hashtable oldItems = new java.util.Hashtable(oldIDs.Length);
			int i;
			for (i = 0; i < oldIDs.Length; i++)
			{
				oldItems.put(new java.lang.Integer(oldIDs[i]), java.lang.Boolean.TRUE); 
			}
			
			java.util.Hashtable newItems = new java.util.Hashtable(newIDs.Length);
			for (int nci = 0; nci < newIDs.Length; nci++)
			{
				java.lang.Integer key = new java.lang.Integer(newIDs[nci]);
				newItems.put(key, java.lang.Boolean.TRUE);
				if (!oldItems.containsKey(key))
				{
					// new item appeared in folder
					if (bEvents)
					{
						// notify listeners
						onItemAdded(folder, key.intValue());
					}
					// Overwrites any mapping to another folder, so an item moving here is claimed
					// by this folder even before the old folder is rescanned.
					setFolderForItem(key, folder);
				}
			}
			
			// see what got removed from the list
			for (i = 0; i < oldIDs.Length; i++)
			{
				java.lang.Integer key = new java.lang.Integer(oldIDs[i]);
				if (!newItems.containsKey(key))
				{
					// item no longer in folder
					if (bEvents)
					{
						// notify listeners
						onItemRemoved(folder, key.intValue());
					}
					// An item that moves between folders can be removed here after the other
					// folder has already claimed it, so the entry is cleared only if it still
					// names this folder.
					Folder current = getFolderForItemID(key);
					if (current != null && current.getItemID() == folder.getItemID())
					{
						setFolderForItem(key, null);
					}
				}
			}
			
			// update cache
			setItemIDs(folder, newIDs);
		}
		
		/// <summary>
		/// Runs on this marshaler's queue when the item cache has new properties for an item; an
		/// item in one of the followed folders is reported as changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  handleMPXItemEvent(int itemID, Item_Data data)
		{
			// An item with no known folder is ignored.
			Folder folder = getFolderForItemID(itemID);
			if (folder != null)
			{
				onItemChanged(folder, itemID);
			}
		}
		
		private void  onItemAdded(Folder folder, int itemID)
		{
			fireItemIDEvent(ADDED, folder, new ItemIDEvent(itemID));
		}
		
		private void  onItemChanged(Folder folder, int itemID)
		{
			fireItemIDEvent(CHANGED, folder, new ItemIDEvent(itemID));
		}
		
		private void  onItemRemoved(Folder folder, int itemID)
		{
			fireItemIDEvent(REMOVED, folder, new ItemIDEvent(itemID));
		}
		
		/// <summary>
		/// Calls each listener whose scope holds the folder; a listener that throws is reported
		/// and the others are still called.
		/// </summary>
		private void  fireItemIDEvent(int kind, Folder folder, ItemIDEvent event_Renamed)
		{
			// Every caller holds this object's lock, so the listener vector cannot change during
			// the loop.
			java.util.Enumeration enum_Renamed_Local = m_listeners.elements();
			while (enum_Renamed_Local.hasMoreElements())
			{
				MyListener ml = (MyListener) enum_Renamed_Local.nextElement();
				if (!ml.isListener(folder, event_Renamed))
				{
					continue;
				}
				try
				{
					// Any kind other than ADDED or REMOVED goes to itemChanged.
					if (kind == ADDED)
						ml.m_listener.itemAdded(event_Renamed);
					else if (kind == REMOVED)
						ml.m_listener.itemRemoved(event_Renamed);
					else
						ml.m_listener.itemChanged(event_Renamed);
				}
				catch (java.lang.Throwable ex)
				{
					// Both Java throwables and .NET exceptions are caught, so one failing listener
					// does not stop the rest.
					onUncaughtEventHandlerException(ex);
				}
				catch (System.Exception ex)
				{
					onUncaughtEventHandlerException(ex);
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  folderAdded(FolderEvent event_Renamed)
		{
			Folder f = event_Renamed.getNewFolder();
			if (f != null)
			{
				// The new folder's items are compared against its cached list, which is empty if
				// the folder is unknown, so each item is reported as added.
				updateFolder(f, false, true);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  folderChanged(FolderEvent event_Renamed)
		{
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  folderMoved(FolderEvent event_Renamed)
		{
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  folderRemoved(FolderEvent event_Renamed)
		{
			Folder f = event_Renamed.getOldFolder();
			if (f != null)
			{
				// clear list and fire appropriate events.
				updateItemList(f, EMPTY_IDS, true);
				// Drops the folder's entry instead of leaving an empty array behind.
				setItemIDs(f, null);
			}
		}
		
		
		private void  init()
		{
			// Both maps are cleared first, so stale entries from an earlier registration period
			// are not compared against.
			m_FolderIDtoItemList.clear();
			m_ItemIDtoFolder.clear();
			updateFolder(m_folders.getRootFolder(), true, false);
		}
		
		private java.util.Vector gatherItemLists(Folder f, bool bRecursive)
		{
			java.util.Vector lists = new java.util.Vector();
			gatherItemLists(f, lists, bRecursive);
			return lists;
		}
		
		private void  gatherItemLists(Folder f, java.util.Vector lists, bool bRecursive)
		{
			// Gathers in pre-order: each folder comes before its subfolders.
			Item_CacheRefCollection C = new Item_CacheRefCollection(f, m_type);
			lists.addElement(C);
			if (bRecursive)
			{
				Folder[] subfolders = f.getSubFolders();
				for (int i = 0; i < subfolders.Length; i++)
				{
					gatherItemLists(subfolders[i], lists, bRecursive);
				}
			}
		}
		
		private int[] getItemIDs(Folder f)
		{
			java.lang.Integer key = new java.lang.Integer(f.getItemID());
			int[] list = (int[]) m_FolderIDtoItemList.get(key);
			if (list == null)
			{
				// An unknown folder yields the shared EMPTY_IDS array.
				list = EMPTY_IDS;
			}
			return list;
		}
		
		private void  setItemIDs(Folder f, int[] IDs)
		{
			java.lang.Integer key = new java.lang.Integer(f.getItemID());
			// A null array removes the folder's entry.
			if (IDs != null)
			{
				m_FolderIDtoItemList.put(key, IDs);
			}
			else
			{
				m_FolderIDtoItemList.remove(key);
			}
		}
		
		private void  setFolderForItem(java.lang.Integer id, Folder f)
		{
			// A null folder removes the item's mapping.
			if (f != null)
			{
				m_ItemIDtoFolder.put(id, f);
			}
			else
			{
				m_ItemIDtoFolder.remove(id);
			}
		}
		
		private Folder getFolderForItemID(int id)
		{
			return getFolderForItemID(new java.lang.Integer(id));
		}
		
		private Folder getFolderForItemID(java.lang.Integer id)
		{
			return (Folder) m_ItemIDtoFolder.get(id);
		}

		
        
        private void  __WMWinit()
		{
			m_view = null;
			m_type = null;
			m_source = null;
			m_items = null;
			m_folders = null;
			m_listeners = new java.util.Vector();
			m_propertyNames = null;
			m_FolderIDtoItemList = new java.util.Hashtable();
			m_ItemIDtoFolder = new java.util.Hashtable();
		}


		[com.ms.vjsharp.cor.InnerAttribute]
		private class MyListener
		{
			internal MyListener(ItemIDEvent_Marshaler parentInstance, ItemIDListener listener, ItemEventScope scope)
			{
				__WMWinit();
				m_listener = listener;
				m_scope = scope;
			}
			
			/// <summary>
			/// A null scope matches every folder. Otherwise the decision rests only on
			/// scope.isMyEvent for the folder; the event argument is not consulted.
			/// </summary>
			public virtual bool isListener(Folder f, ItemIDEvent event_Renamed)
			{
				ItemEventScope scope = m_scope;
				
				if (scope == null)
				{
					return true;
				}
				
				if (scope.isMyEvent(f, null))
				{
					return true;
				}
				
				return false;
			}
			
            
            private void __WMWinit()
			{
				m_listener = null;
				m_scope = null;
			}

			internal ItemIDListener m_listener;
			internal ItemEventScope m_scope;
		}

		[com.ms.vjsharp.cor.InnerAttribute]
		internal class CoreViewListener : com.quavavio.starteam.ViewAdapter
		{
			internal CoreViewListener(ItemIDEvent_Marshaler parentInstance)
			{
				parentInstance_Renamed = parentInstance;
			}
			
            /// <summary> Reset when view is deleted.</summary>
			public override void  viewDeleted(com.quavavio.starteam.ViewEvent event_Renamed)
			{
				// Clears every registration, stops the queue and unhooks from all sources.
				parentInstance_Renamed.removeAll();
			}
			private ItemIDEvent_Marshaler parentInstance_Renamed;
		}
	}
}
