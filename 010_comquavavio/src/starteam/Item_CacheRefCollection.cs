using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.quavavio.starteam
{

	using BitSet = java.util.BitSet;
	using Enumeration = java.util.Enumeration;
	using Hashtable = java.util.Hashtable;
	using Vector = java.util.Vector;
	using com.ms.vjsharp.lang;

	//internal because only used within StarTeam.Core.
	internal partial class Item_CacheRefCollection
	{

		/// <summary>Constructor assumes that folder was not loaded using an Item_Cache.
		/// This constructor is needed for situations where we need separate cache collections
		/// for each folder, and the folder's items{id,type} are not already in the cache. </summary>
		public Item_CacheRefCollection(Folder folder, Type type)
		{
            initFields();
            m_folder = folder;
			m_type = type;
			m_mgr = ((Item) folder).getView().getViewConfigCacheManager().getItemTypeCacheManager(type);
		}

		//Cache Item Methods......................................................

		/// <summary> </summary>
		public virtual bool isPopulated()
		{
			// Populated only after the item list has been fetched at least once (nonzero
			// timestamp) and no repopulate has been requested since.
			return (m_timestampIDs != 0 && !m_bRepopulateIDs?true:false);
		}

		/// <summary>Must lock on this collection</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal virtual void  populateItems()
		{
			// A zero timestamp means the list was never fetched, so it is always loaded; a pending
			// repopulate only costs a round trip when the manager reports the folder's list as
			// stale. && binds tighter than ||, so this reads "never loaded, or (repopulate and
			// stale)".
			if (m_timestampIDs == 0 || m_bRepopulateIDs && isRefreshItemsRequired())
			{
				Vector vCollections = new Vector();
				vCollections.addElement(this);
				refreshDirtyItems(vCollections);
			}
			// The repopulate request is consumed even when no fetch happened, so a later call will
			// not ask the manager again until setRepopulateRequired is called.
			m_bRepopulateIDs = false;
		}
		
		/// <summary>Must lock on collections</summary>
		protected internal static void  populateItems(Vector collections)
		{
			Vector dirtyCollections = new Vector();
			Enumeration enumCollections = collections.elements();
			while (enumCollections.hasMoreElements())
			{
				Item_CacheRefCollection collection = (Item_CacheRefCollection) enumCollections.nextElement();
				// Same test as the single-collection populateItems; only the collections that pass
				// are sent to the server, all of them in one request.
				if (collection.m_timestampIDs == 0 || collection.m_bRepopulateIDs && collection.isRefreshItemsRequired())
				{
					dirtyCollections.addElement(collection);
				}
				collection.m_bRepopulateIDs = false;
			}
			refreshDirtyItems(dirtyCollections);
		}
		
		/// <summary>Populate the collection with new item instances.</summary>
		/// <param name="propertyNames">That have to be loaded into each item instance.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  populate(System.String[] propertyNames)
		{
			Vector collections = new Vector();
			collections.addElement(this);
			populate(collections, propertyNames);
		}

		/// <summary>Populate the collections with new item instances.</summary>
		/// <param name="propertyNames">That have to be loaded into each item instance.</param>
		public static void  populate(Vector collections, System.String[] propertyNames)
		{
			if (collections != null && collections.size() > 0)
			{
				// Item refs must exist before properties can be loaded into them, so items are
				// populated first.
				populateItems(collections);
				populateProperties(collections, propertyNames);
			}
		}

		/// <summary>Indicates if the server may contain newer items or item properties
		/// than cached items. If true, then item refs or item properties should be
		/// refreshed from the server before accessing them. </summary>
		/// <param name="propertyNames">to use when checking properties.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool isRefreshRequired(System.String[] propertyNames)
		{
			// Checking items first skips the property check, and the lock it takes on the item
			// cache, whenever the list itself is stale.
			return (isRefreshItemsRequired() || isRefreshPropertiesRequired(propertyNames))?true:false;
		}

		/// <summary>Indicates if the server may contain newer item or item properties
		///  than any cached items in the passed in collections.  If this method
		///  returns true, then all items in the collections should be refreshed. </summary>
		public static bool isRefreshRequired(Vector collections, System.String[] propertyNames)
		{
			if (collections != null && collections.size() > 0)
			{
				// True if any one collection needs either kind of refresh; callers are expected to
				// refresh the whole set.
				return (isRefreshItemsRequired(collections) || isRefreshPropertiesRequired(collections, propertyNames))?true:false;
			}
			return false;
		}
		
		/// <summary>Synchronize the collection by performing the following tasks: 
		/// 1. Refresh the list of items if there are new items on the server.
		/// 2. Refresh item properties if the objects do not contain these props. </summary>
		/// <param name="propertyNames">Make sure the items has these properties loaded.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  refresh(System.String[] propertyNames)
		{
			//Make sure the items have the requested properties.
			Vector cacheCollection = new Vector();
			cacheCollection.addElement(this);
			refresh(cacheCollection, propertyNames);
		}
		
		/// <summary>Synchronize the collections by performing the following tasks: 
		/// 1. Refresh the list of items if there are new items on the server.
		/// 2. Refresh item properties if the objects do not contain these props. </summary>
		/// <param name="propertyNames">Make sure the items has these properties loaded.</param>
		public static void  refresh(Vector collections, System.String[] propertyNames)
		{
			if (collections != null && collections.size() > 0)
			{
				//Make sure we have the latest list of item references.
				refreshItems(collections);

				//Make sure the items have the requested properties.
				refreshProperties(collections, propertyNames);
			}
		}

		/// <summary> Return a new array where each element has an item ID from the
		/// collection of item references.  Use this to perform opeations for all 
		/// items in the collection.  Use the getRefs method to preserve the status
		/// of the refresh flag. </summary>
		/// <returns> Array of Item object.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
        public virtual Item[] toArray()
		{
			// Returns the live refs vector rather than a copy, so the array is built while this
			// method holds the collection's lock.
			Vector vRefs = getRefs();
			int numRefs = vRefs.size();
			Item[] arrItems = new Item[numRefs];
			for (int i = 0; i < numRefs; i++)
			{
				arrItems[i] = (Item) vRefs.elementAt(i);
			}
			return arrItems;
		}
		
		/// <summary> Clear the collection, thus rebuilding the collection on the next
		/// populate, refresh or loadNext request. </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  clear()
		{
			m_refs.removeAllElements();
			// Zero timestamps force the next populate to reload both the id list and the
			// properties.
			m_timestampIDs = 0;
			m_timestampProperties = 0;
			m_bRepopulateIDs = false;
			m_bRepopulateProperties = false;
			// Dropping the loaded-property bits means a later property check cannot skip a refresh
			// on the strength of an earlier load.
			m_prevBits = null;
		}
		
		/// <summary>Clear the collection, thus rebuilding the collection on the next
		/// populate, refresh or loadNext request. </summary>
		public static void  clear(Vector collections)
		{
			Enumeration enumCollections = collections.elements();
			while (enumCollections.hasMoreElements())
			{
				Item_CacheRefCollection coll = (Item_CacheRefCollection) enumCollections.nextElement();
				coll.clear();
			}
		}

		/// <summary>Must lock on this collection</summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void  discard()
		{            
            // The folder is marked stale in the manager before the items are dropped, so a
            // collection repopulated after this call fetches a fresh id list.
            m_mgr.setRefreshItemListRequired(getFolder());
            Item_Cache cache = m_mgr.getItemCache();
			Enumeration enumItems = getRefs().elements();
			while (enumItems.hasMoreElements())
			{
				Item item = (Item) enumItems.nextElement();
				// Each item is removed from the shared item cache by id, not just from this
				// collection.
				cache.discard(item.getCachedObject().getID());
            }
            clear();
		}
		
		/// <summary>Must lock on this collection</summary>
		public static void  discard(Vector collections)
		{
			Enumeration enumCollections = collections.elements();
			while (enumCollections.hasMoreElements())
			{
				Item_CacheRefCollection coll = (Item_CacheRefCollection) enumCollections.nextElement();
				coll.discard();
			}
		}

		/// <summary>Must lock on this collection</summary>
		public virtual void  setRepopulateRequired()
		{
			m_bRepopulateIDs = true;
			m_bRepopulateProperties = true;
		}

		/// <summary>
		/// bRepopulate is ignored; every collection is always flagged for repopulation.
		/// </summary>
		public static void  setRepopulateRequired(Vector collections, bool bRepopulate)
		{
			Enumeration enumCollections = collections.elements();
			while (enumCollections.hasMoreElements())
			{
				Item_CacheRefCollection coll = (Item_CacheRefCollection) enumCollections.nextElement();
				coll.setRepopulateRequired();
			}
		}

		//Reference methods.......................................................

		/// <summary> Get the type of item enclosed in this InventoryFolder. </summary>
		/// <returns> A Type object indicating the type of items in the folder.
		/// </returns>
		public virtual Type getType()
		{
			return m_type;
		}
		
		/// <summary> Get the Folder associated with this collection.
		/// This provides much quicker access to all the items in the folder instead of
		/// executing a GetChildItems query.
		/// </summary>
		/// <returns> A Folder object or null if
		/// </returns>
		public virtual Folder getFolder()
		{
			return m_folder;
		}
		
		/// <summary> Return a reference to the collection of Item references.
		/// You must use thread synchronization when accessing the vector content
		/// that is returned from this method, i.e. <code>synchronized(refs){refs.elementAt(0);}</code>.
		/// </summary>
		/// <returns> Collection of Item objects. </returns>
		public virtual Vector getRefs()
		{
			return m_refs;
		}
		
		//Reference methods (internal use only)...................................

		protected internal virtual bool isRefreshItemsRequired()
		{
			// Staleness is decided by the type's cache manager from the time of this collection's
			// last id fetch.
			return m_mgr.isRefreshItemListRequired(m_folder, m_timestampIDs);
		}
		
		/// <summary>Must lock on collections</summary>
		protected internal static bool isRefreshItemsRequired(Vector collections)
		{
			Enumeration enumCollections = collections.elements();
			while (enumCollections.hasMoreElements())
			{
				Item_CacheRefCollection collection = (Item_CacheRefCollection) enumCollections.nextElement();
				if (collection.isRefreshItemsRequired())
					return true;
			}
			return false;
		}
		
		/// <summary>Must lock on collections</summary>
		protected internal static void  refreshItems(Vector collections)
		{
			Vector dirtyCollections = new Vector();
			Enumeration enumCollections = collections.elements();
			while (enumCollections.hasMoreElements())
			{
				Item_CacheRefCollection collection = (Item_CacheRefCollection) enumCollections.nextElement();
				if (collection.isRefreshItemsRequired())
				{
					dirtyCollections.addElement(collection);
				}
				// Unlike populateItems, this path fetches only when the manager reports staleness,
				// even for a never-loaded collection.
				collection.m_bRepopulateIDs = false;
            }
            refreshDirtyItems(dirtyCollections);
		}
		
		/// <summary>
		/// All collections are sent as one server request, using the server, view and type of the
		/// first one. Every collection in the vector is assumed to share that type and view.
		/// </summary>
		private static void  refreshDirtyItems(Vector collections)
		{
			if (collections.size() > 0)
			{
				Item_CacheRefCollection firstColl = (Item_CacheRefCollection) collections.elementAt(0);
				Folder folder = firstColl.getFolder();
				Server server = ((Item) folder).getServer();
                View view = ((Item)folder).getView();
                string typeName = firstColl.getType().getName();
                Item_Cmd_GetVMIDs.execute(server, view, typeName, collections);
                
				// The server-side timestamp is read after the fetch and stamped on every
				// collection, so changes made after this point count as newer.
				long timestamp = ((CacheManager)firstColl.m_mgr.getServerCacheManager()).getTimestamp();
				Enumeration enumItems = collections.elements();
				while (enumItems.hasMoreElements())
				{
					Item_CacheRefCollection collection = (Item_CacheRefCollection) enumItems.nextElement();
					collection.m_timestampIDs = timestamp;
                    // New item instances hold no properties yet, so the property timestamp is
                    // reset. This forces the next property check to run against the cache.
                    collection.m_timestampProperties = 0;
				}

                // Items of this type cached on the view are cleared, so that lookups see the
                // instances just created.
                view.clearItemsForType(typeName);
            }
		}

        protected internal virtual void addItem(int itemID)
		{
			m_refs.addElement(newItem(itemID));
		}
		
        protected internal virtual Item newItem(int itemID)
		{
            // Get server.
            Server server = ((Item)m_folder).getServer();

            // Create new item.
            Item item = server.newItem(m_type, ((Item)m_folder).getView());
			// The new item carries only its id and parent folder; properties are loaded later
			// through the item cache.
			item.setItemID(itemID);

            // Set parent folder.
            item.setParentFolder(m_folder);

            return item;
		}

		protected internal static void  populateProperties(Vector collections, System.String[] propertyNames)
		{
			if (collections.size() > 0)
			{
                Item_CacheRefCollection firstColl = (Item_CacheRefCollection)collections.elementAt(0);
				View view = ((Item) firstColl.getFolder()).getView();
                Item_Cache cache = firstColl.m_mgr.getItemCache();
				Vector refresh = new Vector();
				Vector repopulate = new Vector();
				Enumeration e1 = collections.elements();
				while (e1.hasMoreElements())
				{
					Item_CacheRefCollection collection = (Item_CacheRefCollection) e1.nextElement();
					// Collections with no pending repopulate only have missing properties filled
					// in through populate. Those flagged for repopulate go through
					// refreshProperties, which can reload properties already cached.
					if (false == collection.m_bRepopulateProperties)
						copyInto(collection.getRefs(), refresh);
					else
						repopulate.addElement(collection);
					collection.m_bRepopulateProperties = false;
				}
                // The property bits come from the first collection's type and apply to every
                // collection in the batch.
                BitSet bits = cache.getBitsForPropertyNames(firstColl.getType(), propertyNames);
                cache.populate(view, refresh, bits);
				refreshProperties(repopulate, propertyNames);
			}
		}

        /// <summary>Must lock on this collection and its cache.</summary>
		protected internal virtual bool isRefreshPropertiesRequired(System.String[] propertyNames)
		{
			Vector collections = new Vector();
			collections.addElement(this);
			return isRefreshPropertiesRequired(collections, propertyNames);
		}

		/// <summary>Must lock on collections and their cache.</summary>
		protected internal static bool isRefreshPropertiesRequired(Vector collections, System.String[] propertyNames)
		{
			if (collections.size() > 0)
			{
				Item_CacheRefCollection firstColl = (Item_CacheRefCollection) collections.elementAt(0);
                Item_Cache cache = firstColl.m_mgr.getItemCache();
                lock (cache)
                {
                    // Without the MPX notification service there is no way to know whether cached
                    // properties are current, so a refresh is always reported.
                    if (!cache.isMPXAvailable())
                        return true;

                    BitSet bits = cache.getBitsForPropertyNames(firstColl.getType(), propertyNames);
                    long timestamp = cache.getLastModified();
                    Enumeration e1 = collections.elements();
                    while (e1.hasMoreElements())
                    {
                        Item_CacheRefCollection collection = (Item_CacheRefCollection)e1.nextElement();
                        // Skips the per-item check only when this collection loaded a superset of
                        // the requested properties after the cache was last modified.
                        if (collection.m_timestampProperties > timestamp && cache.isSubsetOf(bits, collection.m_prevBits))
                            continue; // item refs already have requested properties, don't refresh.
                        if (cache.isRefreshRequired(collection.getRefs(), bits))
                            return true; // item refs do not have properties, return refresh isRequired.
                    }
                    return false; // item refs already have requested properties, no refresh required.
                }
            }
            return false;
		}
        
        //Must LOCK on collections
		protected internal static void  refreshProperties(Vector collections, System.String[] propertyNames)
		{
			if (collections.size() > 0)
			{
                Item_CacheRefCollection firstColl = (Item_CacheRefCollection)collections.elementAt(0);
                Item_Cache cache = firstColl.m_mgr.getItemCache();
                lock (cache)
                {
                    bool bIsMPXAvailable = cache.isMPXAvailable();
                    Vector refresh = new Vector();
                    BitSet bits = cache.getBitsForPropertyNames(firstColl.getType(), propertyNames);
                    long timestamp = cache.getLastModified();
                    Enumeration e1 = collections.elements();
                    while (e1.hasMoreElements())
                    {
                        Item_CacheRefCollection collection = (Item_CacheRefCollection)e1.nextElement();
                        collection.m_bRepopulateProperties = false;
                        // Without MPX the timestamp shortcut is not used, so every collection's
                        // items are refreshed.
                        if (bIsMPXAvailable && collection.m_timestampProperties > timestamp && cache.isSubsetOf(bits, collection.m_prevBits))
                            continue; // item refs already have requested properties, don't refresh.
                        copyInto(collection.getRefs(), refresh);
                    }
                    if (refresh.size() > 0)
                    {
                        View view = ((Item)firstColl.getFolder()).getView();
                        cache.refresh(view, refresh, bits);
                        // Timestamps and loaded-property bits are recorded only when MPX is
                        // available. Without it the shortcut is never taken, so they would go
                        // unused.
                        if (bIsMPXAvailable)
                        {
                            timestamp = ((CacheManager)firstColl.m_mgr.getServerCacheManager()).getTimestamp();
                            e1 = collections.elements();
                            while (e1.hasMoreElements())
                            {
                                Item_CacheRefCollection collection = (Item_CacheRefCollection)e1.nextElement();
                                if (collection.m_prevBits == null)
                                {
                                    // Later calls grow this set with or(), which changes the
                                    // object in place. A copy is stored, so that set is not
                                    // shared with whatever else holds this BitSet.
                                    collection.m_prevBits = (BitSet) bits.clone(); // NOTE: own copy, since it is changed later.
                                }
                                else
                                    collection.m_prevBits.or(bits);
                                // If a collection was skipped above, its timestamp is still moved
                                // forward here.
                                collection.m_timestampProperties = timestamp;
                            }
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Appends source's elements to dest; dest's existing contents are kept, and duplicates are
		/// not removed.
		/// </summary>
		internal static void  copyInto(Vector source, Vector dest)
		{
			Enumeration e = source.elements();
			while (e.hasMoreElements())
				dest.addElement(e.nextElement());
		}

		/* PRIVATE AND PROTECTED SECTION =====================================*/

		//PRIVATE MAN CODE ====================================================

		/// <summary>Initialize class fields</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  initFields()
		{
            // Called first in the constructor so that every field has a defined starting value
            // before the real ones are assigned.
            m_folder = null;
            m_type = null;
			m_mgr = null;
			m_refs = new Vector();									//a.k.a refs
			m_timestampIDs = (long)0; //sub-entity collection modify time
			m_bRepopulateIDs = false; //repopulate sub-entity (items) collection?
			m_timestampProperties = (long)0; //sub-entity sub-entity modify time
			m_bRepopulateProperties = false; //repopulate sub-entity properties sub-entity?
			m_prevBits = null; 										//Supported properties.
		}

		/// <summary>Declared protected for C# erasure resolution</summary>
        protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

        public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		//FIELD SECTION ===========================================================
        
		protected internal ItemType_CacheManager m_mgr;
		//Item Refs
        protected internal Vector m_refs; // <Item>
        protected internal long m_timestampIDs;
        protected internal bool m_bRepopulateIDs;
		//Item properties.
        protected internal long m_timestampProperties;
        protected internal bool m_bRepopulateProperties;
        protected internal BitSet m_prevBits;
    }
}
