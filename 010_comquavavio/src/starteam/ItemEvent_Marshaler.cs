/*
 * Follows the items of one type in every folder of a view and reports them to item listeners as
 * added, moved, changed or removed. The first addListener subscribes to the item-list marshaler
 * for the type, the type's item cache and the folder marshaler. It then loads per-folder lists
 * (m_itemLists, keyed by folder ID) and an index of all items (m_allItems, keyed by item ID).
 * Removing the last listener or deleting the view undoes this. itemsChanged diffs refreshed lists
 * against copies taken before the refresh; item-cache updates report changes, and folder
 * add/remove events report a folder's items wholesale. Every event-producing path holds the lock
 * on this instance.
 */
using System;
using java.util;

namespace com.quavavio.starteam
{
	
	
	internal partial class ItemEvent_Marshaler:MPXEventMarshalerImpl, ItemListListener, MPXItemEvent_Marshaler, FolderListener
	{
		/// <summary>
		/// initPropertyNames must run before any listener merges in names, and m_folders supplies
		/// the root folder that gatherItemLists starts from.
		/// </summary>
		public ItemEvent_Marshaler(View view, Type type):base(view.getServer())
		{
			InitBlock();
			m_view = view;
			m_type = type;
			initPropertyNames();
			m_source = m_view.getItemListEventMarshaler(m_type);
			m_items = m_view.getViewConfigCacheManager().getItemTypeCacheManager(m_type).getItemCache();
			m_folders = m_view.getFolderEventMarshaler();
			m_view.addViewListener(new AnonymousClassViewAdapter(this));
		}
		
		/// <summary>
		/// Every call merges the listener's property names into m_propertyNames, not only the first
		/// call.
		/// </summary>
		public virtual void  addListener(ItemListener listener, string[] propertyNames, ItemEventScope scope)
		{
			lock (this)
			{
				ItemEvent_Marshaler _this = this;
				m_listeners.addElement(new MyListener(this, listener, scope));
				_this.cachePropertyNames(propertyNames);
				if (m_listeners.size() == 1)
				{
					m_source.addListener(this, null);
					m_items.addMPXItemEventMarshaler(this);
					m_folders.addListener(this, null);
					_this.initItemLists();
					getEventQueue().start();
				}
			}
		}
		
		public virtual void  removeListener(ItemListener listener, ItemEventScope scope)
		{
			lock (this)
			{
				if (m_listeners.size() == 0)
					return ;
				
				// This uses the same match rule as the folder marshaler: the same listener object,
				// with both scopes null or both set and isEqualTo. Only the first match is
				// removed.
				for (Enumeration e = m_listeners.elements(); e.hasMoreElements(); )
				{
					MyListener li = (MyListener) e.nextElement();
					if (li.m_listener == listener)
					{
						int _tempInt_002, _tempInt_003;
						if (scope != null)
							_tempInt_002 = 0;
                        else
                            _tempInt_002 = 1;

						if (li.m_scope != null)
							_tempInt_003 = 0;
                        else
                            _tempInt_003 = 1;

						if (_tempInt_002 == _tempInt_003)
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
					m_source.removeListener(this, null);
					m_items.removeMPXItemEventMarshaler(this);
					m_folders.removeListener(this, null);
				}
			}
		}
		
		private void  removeAll()
		{
			lock (this)
			{
				// Emptying the vector releases the subscriptions made by the first listener; a
				// second call finds it empty and does nothing.
				if (m_listeners.size() == 0)
					return ;
				m_listeners.setSize(0);
				getEventQueue().stop();
				m_source.removeListener(this, null);
				m_items.removeMPXItemEventMarshaler(this);
				m_folders.removeListener(this, null);
			}
		}
		
		public virtual void  itemsChanged(ItemListEvent e)
		{
			lock (this)
			{
				ItemEvent_Marshaler _this = this;
				// waitForEvents returns once the server's MPX message count stops rising, after at
				// most five 100 ms pauses, before the lists are read.
				_this.waitForEvents();
				
				// Only lists whose isRefreshRequired(null) is true are gathered, so folders whose
				// lists need no refresh are neither refreshed nor compared.
				Vector a = _this.gatherItemLists(m_folders.getRootFolder());
				int length = a.size();
				Vector b = new Vector(length);
				
                // At the same index as a, b keeps copies of each list's refs as they stood before
                // refresh(a); the later passes compare these with the refreshed refs.
                for (var i = 0; i < a.size(); i++)
                {
                    var C = (Item_CacheRefCollection) a.elementAt(i);
                    var V = C.getRefs();
                    var W = new Vector(V.size());
                    for (var j = 0; j < V.size(); j++)
                    {
                        var O = (Item) V.elementAt(j);
                        var M = (Item) O.copy();
                        W.addElement(M);
                    }
                    b.addElement(W);
                }
                
                _this.refresh(a);
				
				Hashtable moves = new Hashtable();
				
				// Every list's removed pass runs before any added pass, so moves is complete when
				// additions are checked. For example, item 42 leaves folder A for folder B. A's
				// removed pass misses 42, finds it in m_allItems, reports it moved and records it.
				// B's added pass then skips 42 instead of reporting it added.
				for (int i = 0; i < length; i++)
				{
					Vector A = (Vector) b.elementAt(i);
					Vector B = ((Item_CacheRefCollection) a.elementAt(i)).getRefs();
					_this.findRemovedItems(A, B, moves);
				}
				for (int i = 0; i < length; i++)
				{
					Vector A = (Vector) b.elementAt(i);
					Vector B = ((Item_CacheRefCollection) a.elementAt(i)).getRefs();
					_this.findAddedItems(A, B, moves);
				}
			}
		}
		
		/// <summary>
		/// Samples the MPX message count, sleeps 100 ms and samples again, stopping at the first
		/// sample that is not higher, for at most five pauses. For example, counts of 10, 12 and 12
		/// end the loop after two pauses. An interrupted sleep is ignored.
		/// </summary>
		private void  waitForEvents()
		{
			Server_CacheManager cacheMgr = m_view.getServer().getServerCacheManager();
			int previous = cacheMgr.getMPXMessageCount();
			for (int attempts = 5; attempts > 0; attempts--)
			{
				try
				{
					// let the blocked server thread get going.
					System.Threading.Thread.Sleep(100);
				}
				catch (System.Threading.ThreadInterruptedException)
				{
				}
				int after = cacheMgr.getMPXMessageCount();
				if (after > previous)
					previous = after;
				else
					break;
			}
		}
		
		/// <summary>
		/// An old item missing from the same folder's new list is looked up in m_allItems, which
		/// refresh has already updated. If it is absent, the item is reported removed. If it is
		/// present, it now sits in another list, so it is reported moved and its ID is recorded in
		/// moves. Items present in both lists are not reported here.
		/// </summary>
		private void  findRemovedItems(Vector oldItems, Vector newItems, Hashtable moves)
		{
			ItemEvent_Marshaler _this = this;
			Hashtable h = new Hashtable(newItems.size());
            for (var i = 0; i < newItems.size(); i++)
            {
                var item = (Item) newItems.elementAt(i);
                var id = item.getItemID();
                h.put(new java.lang.Integer(id), item);
            }
			
			for (int i = 0; i < oldItems.size(); i++)
			{
				Item item = (Item) oldItems.elementAt(i);
                var k = item.getItemID();
				if (h.get(new java.lang.Integer(k)) == null)
				{
					Item newItem = _this.findItem(item.getItemID());
					if (newItem == null)
						_this.onItemRemoved(item);
					else
					{
						_this.onItemMoved(item, newItem);
						moves.put(new java.lang.Integer(newItem.getItemID()), newItem);
					}
				}
			}
		}
		
		/// <summary>
		/// A new item is reported added only when its ID is in neither this folder's old list nor
		/// the moves table.
		/// </summary>
		private void  findAddedItems(Vector oldItems, Vector newItems, Hashtable moves)
		{
			ItemEvent_Marshaler _this = this;
			Hashtable h = new Hashtable(oldItems.size());
            for (var i = 0; i < oldItems.size(); i++)
			{
				Item item = (Item) oldItems.elementAt(i);
                var id = item.getItemID();
				h.put(new java.lang.Integer(id), item);
			}
			
			for (int i = 0; i < newItems.size(); i++)
			{
				Item item = (Item) newItems.elementAt(i);
				if (h.get(new java.lang.Integer(item.getItemID())) == null && moves.get(new java.lang.Integer(item.getItemID())) == null)
					_this.onItemAdded(item);
			}
		}
		
		/// <summary>
		/// Listeners receive the result of copy(), with its type set to this marshaler's type,
		/// rather than the object held in the lists.
		/// </summary>
		private Item makeItemForEvent(Item item)
		{
			Item copy = item.copy();
            copy.updateType(m_type);
			return copy;
		}

		/// <summary>
		/// Runs on this marshaler's queue when the item cache has new properties for an item; an
		/// item this marshaler follows is reported as changed, any other is ignored.
		/// </summary>
		public virtual void  handleMPXItemEvent(int itemID, Item_Data data)
		{
			lock (this)
			{
				Item item = findItem(itemID);
				if (item != null)
					onItemChanged(item);
			}
		}
		
		private void  onItemAdded(Item item)
		{
			fireItemEvent(ADDED, new ItemEvent(null, makeItemForEvent(item)));
		}
		
		private void  onItemMoved(Item oldItem, Item newItem)
		{
			fireItemEvent(MOVED, new ItemEvent(makeItemForEvent(oldItem), makeItemForEvent(newItem)));
		}
		
		/// <summary>
		/// The old and new items of a changed event are both copies of the same current item.
		/// </summary>
		private void  onItemChanged(Item item)
		{
			fireItemEvent(CHANGED, new ItemEvent(makeItemForEvent(item), makeItemForEvent(item)));
		}
		
		private void  onItemRemoved(Item item)
		{
			fireItemEvent(REMOVED, new ItemEvent(makeItemForEvent(item), null));
		}
		
		/// <summary>
		/// Calls each listener whose scope matches; a listener that throws is reported and the
		/// others are still called.
		/// </summary>
		private void  fireItemEvent(int kind, ItemEvent @event)
		{
			// Every caller holds the lock on this instance, so m_listeners does not change during
			// the loop. Any kind other than ADDED, MOVED or REMOVED is delivered as itemChanged.
			for (Enumeration e = m_listeners.elements(); e.hasMoreElements(); )
			{
				MyListener li = (MyListener) e.nextElement();
				if (!li.isListener(@event))
					continue;
				try
				{
					if (kind == ADDED)
						li.m_listener.itemAdded(@event);
					else if (kind == MOVED)
						li.m_listener.itemMoved(@event);
					else if (kind == REMOVED)
						li.m_listener.itemRemoved(@event);
					else
						li.m_listener.itemChanged(@event);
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

		public virtual void  folderAdded(FolderEvent @event)
		{
			lock (this)
			{
				ItemEvent_Marshaler _this = this;
				Folder folder = @event.getNewFolder();
				if (folder != null)
				{
					// getItemList creates and registers the folder's list when it is missing.
					// Refreshing that list puts its items into m_allItems before each one is
					// reported added.
					Item_CacheRefCollection C = _this.getItemList(folder);
					_this.refresh(C);
					
					for (int i = 0; i < C.getRefs().size(); i++)
					{
						Item item = (Item) C.getRefs().elementAt(i);
						_this.onItemAdded(item);
					}
				}
			}
		}
		
		public virtual void  folderChanged(FolderEvent @event)
		{
			
		}
		
		public virtual void  folderMoved(FolderEvent @event)
		{
			
		}
		
		public virtual void  folderRemoved(FolderEvent @event)
		{
			lock (this)
			{
				ItemEvent_Marshaler _this = this;
				Folder folder = @event.getOldFolder();
				if (folder != null)
				{
					// Only this folder's own list is examined, and a folder with no list produces
					// no events. Each item is reported and then dropped from m_allItems; the list
					// itself is dropped last.
					Item_CacheRefCollection C = _this.findItemList(folder.getItemID());
					if (C != null)
					{
						for (int i = 0; i < C.getRefs().size(); i++)
						{
							Item item = (Item) C.getRefs().elementAt(i);
							_this.onItemRemoved(item);
							m_allItems.remove(new java.lang.Integer(item.getItemID()));
						}
						m_itemLists.remove(new java.lang.Integer(folder.getItemID()));
					}
				}
			}
		}
		
		/// <summary>
		/// Keeps only the first descriptor's name when that descriptor is primary, otherwise every
		/// descriptor's name. A type with no descriptors leaves m_propertyNames null.
		/// </summary>
		private void  initPropertyNames()
		{
			m_propertyNames = null;
			Property[] PP = m_type.getDescriptors();
			if (PP.Length > 0)
			{
				if (PP[0].isPrimaryDescriptor())
				{
					m_propertyNames = new string[1];
					m_propertyNames[0] = PP[0].getName();
				}
				else
				{
					m_propertyNames = new string[PP.Length];
					for (int i = 0; i < PP.Length; i++)
						m_propertyNames[i] = PP[i].getName();
				}
			}
		}
		
		/// <summary>
		/// Appends the names not already present, ignoring case, after the existing ones. For
		/// example, {"Name"} with {"name", "Status"} becomes {"Name", "Status"}. A null or empty
		/// argument, or an m_propertyNames that is already null, sets it to null, and it then stays
		/// null for later calls.
		/// </summary>
		private void cachePropertyNames(string[] propertyNames)
		{
			if (m_propertyNames == null || propertyNames == null || propertyNames.Length == 0)
				m_propertyNames = null;
			else
			{
                var h = new Hashtable();
				for (var i = 0; i < m_propertyNames.Length; i++)
					h.put(m_propertyNames[i].ToLower(), java.lang.Boolean.TRUE);

				var v = new Vector();
				for (var i = 0; i < propertyNames.Length; i++)
				{
					string s = propertyNames[i];
					if (!h.containsKey(s.ToLower()))
						v.addElement(s);
				}

				if (v.size() > 0)
				{
					var newPP = new String[m_propertyNames.Length + v.size()];
					for (var i = 0; i < m_propertyNames.Length; i++)
						newPP[i] = m_propertyNames[i];

					for (var i = 0; i < v.size(); i++)
						newPP[m_propertyNames.Length + i] = (string) v.elementAt(i);
					
					m_propertyNames = newPP;
				}
			}
		}

		private void  initItemLists()
		{
			ItemEvent_Marshaler _this = this;
			// Clearing m_itemLists first makes getItemList build a new list for every folder
			// during refreshAll.
			m_itemLists.clear();
			_this.refreshAll();
		}
		
		private void  refreshAll()
		{
			ItemEvent_Marshaler _this = this;
			m_allItems.clear();
			_this.refresh(_this.gatherItemLists(m_folders.getRootFolder()));
		}
		
		private void  refresh(Item_CacheRefCollection C)
		{
			ItemEvent_Marshaler _this = this;
			Vector v = new Vector();
			v.addElement(C);
			_this.refresh(v);
		}
		
		/// <summary>
		/// The lists' current items leave m_allItems before the refresh, and their refreshed refs
		/// go back in afterwards. An item gone from a refreshed list therefore drops out of the
		/// index, while items of lists that were not refreshed stay.
		/// </summary>
		private void  refresh(Vector refreshThese)
		{
			if (m_allItems.size() > 0)
			{
                for (int i = 0; i < refreshThese.size(); i++)
				{
					Item_CacheRefCollection C = (Item_CacheRefCollection) refreshThese.elementAt(i);
                    for (int j = 0; j < C.getRefs().size(); j++)
					{
						Item item = (Item) C.getRefs().elementAt(j);
						m_allItems.remove(new java.lang.Integer(item.getItemID()));
					}
				}
			}
			
			Item_CacheRefCollection.refresh(refreshThese, m_propertyNames);
			
            for (int i = 0; i < refreshThese.size(); i++)
            {
                Item_CacheRefCollection C = (Item_CacheRefCollection) refreshThese.elementAt(i);
                for (int j = 0; j < C.getRefs().size(); j++)
                {
                    var item = (Item) C.getRefs().elementAt(j);
                    var k = item.getItemID();
                    m_allItems.put(new java.lang.Integer(k), item);
                }
            }
        }
		
		private Vector gatherItemLists(Folder f)
		{
			ItemEvent_Marshaler _this = this;
            Vector h = new Vector();
			_this.gatherItemLists(f, h);
			return h;
		}
		
		/// <summary>
		/// Recurses depth first from f, creating a list for every folder visited, whether or not
		/// that list is gathered.
		/// </summary>
		private void  gatherItemLists(Folder f, Vector lists)
		{
			ItemEvent_Marshaler _this = this;
			Item_CacheRefCollection C = _this.getItemList(f);
			if (C.isRefreshRequired(null))
				lists.addElement(C);
			Folder[] subs = f.getSubFolders();
			for (int i = 0; i < subs.Length; i++)
				_this.gatherItemLists(subs[i], lists);
		}
		
		private Item_CacheRefCollection getItemList(Folder f)
		{
			ItemEvent_Marshaler _this = this;
			Item_CacheRefCollection C = _this.findItemList(f.getItemID());
			if (C == null)
			{
				C = new Item_CacheRefCollection(f, m_type);
                var itemId = f.getItemID();
                m_itemLists.put(new java.lang.Integer(itemId), C);
			}
			return C;
		}
		
		private Item_CacheRefCollection findItemList(int folderID)
		{
			return (Item_CacheRefCollection) m_itemLists.get(new java.lang.Integer(folderID));
		}
		
		/// <summary>
		/// Searches across every loaded list, not a single folder.
		/// </summary>
		public virtual Item findItem(int itemID)
		{
			return (Item) m_allItems.get(new java.lang.Integer(itemID));
		}


		private void  InitBlock()
		{
			m_view = null;
			m_type = null;
			m_propertyNames = null;
			m_source = null;
			m_items = null;
			m_folders = null;
			m_listeners = new Vector();
			m_itemLists = new Hashtable();
			m_allItems = new Hashtable();
		}

		private partial class MyListener
		{
			internal MyListener(ItemEvent_Marshaler enclosingInstance, ItemListener listener, ItemEventScope scope)
			{
				MyListener _this = this;
				this.EnclosingInstance = enclosingInstance;
				_this.InitBlock();
				m_listener = listener;
				m_scope = scope;
			}
			
			/// <summary>
			/// A null scope accepts everything. Otherwise the event counts when either its new or
			/// its old item, with that item's parent folder, is in scope, so moves into and out of
			/// the scope are both seen.
			/// </summary>
			public virtual bool isListener(ItemEvent @event)
			{
				if (m_scope == null)
					return true;

                {
                    Item newItem = @event.getNewItem();
                    if (newItem != null && m_scope.isMyEvent(newItem.getParentFolder(), newItem))
                        return true;
                }
			    {
			        Item oldItem = @event.getOldItem();
			        if (oldItem != null && m_scope.isMyEvent(oldItem.getParentFolder(), oldItem))
			            return true;
			    }
			    return false;
			}

			private void  InitBlock()
			{
				m_listener = null;
				m_scope = null;
			}

            public ItemEvent_Marshaler EnclosingInstance { get; }
        }

		#region C# Autogenerated Anonymous Classes

		/// <summary>
		/// Deleting the view clears every listener and releases the subscriptions through
		/// removeAll.
		/// </summary>
		internal class AnonymousClassViewAdapter:ViewAdapter
		{
			public AnonymousClassViewAdapter(ItemEvent_Marshaler enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			
			public override void  viewDeleted(ViewEvent event_Renamed)
			{
				InstanceVariables.removeAll();
			}
			private void InitBlock(ItemEvent_Marshaler enclosingInstance)
			{
				InstanceVariables = enclosingInstance;
			}

            public ItemEvent_Marshaler InstanceVariables { get; set; }
		}

        #endregion
    }
}
