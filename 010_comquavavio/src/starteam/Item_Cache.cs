using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.quavavio.starteam
{
	
	
	/// <summary>
	/// The Item cache
	/// </summary>
	public partial class Item_Cache:TypedResource_Cache, MPXItemEvent_Source
	{
		#region Main constructor
		/// <summary>
		/// Only constructor for the Item Cache.
		/// </summary>
		/// <param name="mgr">The item type cache manager; it also supplies the ServerConfiguration_CacheManager used to get at the property names.</param>
		/// <param name="data">The Type_Data describing the items stored in this cache.</param>
		public Item_Cache( ItemType_CacheManager mgr, Type_Data data) : base(mgr.getServerCacheManager(), data)
		{
			__InitInstanceFields();
			m_mgr = mgr;
		}

		#endregion

		#region Interface Methods
		
		/// <summary>
		/// Populate action interface operation.
		/// </summary>
		/// <remarks>
		/// Access Level: public.
		/// </remarks>
		/// <param name="view">The view</param>
		/// <param name="items">The items to pull</param>
		/// <param name="bits">A bitfield specifying which values in the objects are needed.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void populate(View view, java.util.Vector items, java.util.BitSet bits)
		{
			// Unlike refresh, populate ignores the dirty flag. It only fetches items that lack a
			// requested value, so dirty entries that already hold those values are served as they
			// are.
			java.util.Vector refreshThese = new java.util.Vector();
			java.util.Enumeration e = items.elements();
			while (e.hasMoreElements())
			{
				Item item = (Item) e.nextElement();
				Item_Data pCachedItem = (Item_Data) item.getCachedObject();
				if (!(pCachedItem).hasValues(bits))
				{
					refreshThese.addElement(item);
				}
			}
			if (refreshThese.size() > 0)
			{
				// Passing false as bRefresh makes isFetchRequired fetch every item handed to
				// internalRefresh, with no further filtering.
				Repository repository = new Repository(this, view, bits, false);
				internalRefresh(repository, refreshThese);
			}
		}

		/// <summary>
		/// Populate action interface operation.
		/// </summary>
		/// <remarks>
		/// Access Level: public.
		/// </remarks>
		/// <param name="view">The view</param>
		/// <param name="items">The items to pull</param>
		/// <param name="propertyNames">The names of the properties that are needed.</param>
		public virtual void populate(View view, java.util.Vector items, System.String[] propertyNames)
		{
			// The property-to-bit mapping is taken from the first item's type, so every item in
			// the vector is taken to share that type. An empty vector does nothing.
			if (items.size() > 0)
			{
				Item firstItem = (Item) items.elementAt(0);
				java.util.BitSet bits = getBitsForPropertyNames(firstItem.getType(), propertyNames);
				populate(view, items, bits);
			}
		}

		/// <summary>
		/// Does any of the specified items need to be refreshed? Without MPX a refresh is
		/// always required; otherwise an item needs it if it is dirty or lacks requested values.
		/// </summary>
		/// <param name="items">The Item Vector to check</param>
		/// <param name="bits">A bitfield specifying which values in the objects need to be fetched.</param>
		/// <remarks>Access Level: public.</remarks>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual bool isRefreshRequired(java.util.Vector items, java.util.BitSet bits)
		{
			if (!isMPXAvailable())
			{
				// always need to refresh if you can't receive updates from the MPX.
				return true;
			}
			return checkRefresh(items, bits, null);
		}

		/// <summary>
		/// Does any of the specified items need to be refreshed?
		/// </summary>
		/// <param name="items">The Item Vector to check</param>
		/// <param name="propertyNames">An array of strings for properties you are interested in fetching.</param>
		/// <remarks>Access Level: public.</remarks>
		public virtual bool isRefreshRequired(java.util.Vector items, System.String[] propertyNames)
		{
			// An empty vector never needs a refresh, even when MPX is unavailable.
			if (items.size() > 0)
			{
				Item firstItem = (Item) items.elementAt(0);
				java.util.BitSet bits = getBitsForPropertyNames(firstItem.getType(), propertyNames);
				return isRefreshRequired(items, bits);
			}
			return false;
		}
		
		/// <summary>
		/// Refresh action interface operation.
		/// </summary>
		/// <remarks>
		/// Access Level: public.
		/// </remarks>
		/// <param name="view">The view</param>
		/// <param name="items">The items to refresh</param>
		/// <param name="bits">A bitfield specifying which values in the objects need to be fetched.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void refresh(View view, java.util.Vector items, java.util.BitSet bits)
		{
			java.util.Vector refreshThese = null;
			// Without MPX the cache gets no change notices, so every item is refetched whatever
			// its state.
			if (!isMPXAvailable())
			{
				refreshThese = items;
			}
			else
			{
				refreshThese = new java.util.Vector();
				if (!checkRefresh(items, bits, refreshThese))
				{
					return ;
				}
			}
			// Passing true as bRefresh lets isFetchRequired skip items that already hold the
			// requested values and pass the base check.
			Repository repository = new Repository(this, view, bits, true);
			internalRefresh(repository, refreshThese);
		}

		/// <summary>
		/// Refresh action interface operation.
		/// </summary>
		/// <remarks>
		/// Access Level: public.
		/// </remarks>
		/// <param name="view">The view</param>
		/// <param name="items">The items to refresh</param>
		/// <param name="propertyNames">The names of the properties that need to be fetched.</param>
		public virtual void refresh(View view, java.util.Vector items, System.String[] propertyNames)
		{
			if (items.size() > 0)
			{
				Item firstItem = (Item) items.elementAt(0);
				java.util.BitSet bits = getBitsForPropertyNames(firstItem.getType(), propertyNames);
				refresh(view, items, bits);
			}
		}
		
		/// <summary>
		/// Get a direct handle to the ServerCacheManager.
		/// </summary>
		/// <remarks>
		/// Access Level: public.
		/// </remarks>
		public virtual Server_CacheManager getServerCacheManager()
		{
			return m_mgr.getServerCacheManager();
		}
		
		/// <summary>
		/// Get a direct handle to the ViewConfigCacheManager.
		/// </summary>
		/// <remarks>
		/// Access Level: public.
		/// </remarks>
		public virtual ViewConfiguration_CacheManager getViewConfigCacheManager()
		{
			return m_mgr.getViewConfigCacheManager();
		}

		public virtual PropertyNames getPropertyNames()
		{
			if (m_propertyNames == null)
			{
				m_propertyNames = this.getServerCacheManager().getPropertyNames();
			}
			return m_propertyNames;
		}		

		/// <summary>
		/// When refreshThese is null this stops at the first stale item and returns true. Otherwise
		/// it scans every item, collects the stale ones and returns whether any were found.
		/// </summary>
		public virtual System.Boolean checkRefresh(java.util.Vector items, java.util.BitSet bits, java.util.Vector refreshThese)
		{
			java.util.Enumeration e = items.elements();
			while (e.hasMoreElements())
			{
				Item item = (Item) e.nextElement();
				Item_Data data = (Item_Data) item.getCachedObject();
				// An item is stale when an MPX event has dirtied it or when it lacks any value
				// asked for in bits.
				if (data.isDirty() || !data.hasValues(bits))
				{
					if (refreshThese == null)
					{
						return true;
					}
					refreshThese.addElement(item);
				}
			}
			return (refreshThese != null && refreshThese.size() > 0)?true:false;
		}

		/// <summary>
		/// is this object a candidate for refresh?
		/// </summary>
		protected internal override System.Boolean isFetchRequired(Cacheable obj, System.Object repository)
		{
			// The result is true when the base check says so, or when the cached data lacks any
			// requested value. For a populate repository it is always true.
			bool b = true;
			Repository myRepository = (Repository) repository;
			if (!myRepository.isRefresh())
			{
				return true;
			}
			if (base.isFetchRequired(obj, myRepository))
			{
				return true;
			}
			java.util.BitSet bits = myRepository.getBits();
			Item_Data data = (Item_Data) obj;
			return (data.hasValues(bits) == b)?false:true;
		}
		
		/// <summary>
		/// Try to put the specified object into the cache, if there is an existing object,
		/// update it with the property changes that are new in the passed in object.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal override Cacheable set(Cacheable obj)
		{
			// Merge rule, per cacheable slot: a changed value marks the old entry dirty and
			// replaces it. A newly supplied value replaces it too, but marks the old entry dirty
			// only without MPX. A slot missing from the new data is copied over from the old entry
			// when MPX is available; otherwise the old entry is treated as stale.
			Item_Cache __Delegate = this;
			Item_Data data = (Item_Data) obj;
			Item_Data result = null;
			if (obj != null)
			{
				java.lang.Integer dataID = new java.lang.Integer(data.getID());
				// The cache is keyed by item ID boxed as java.lang.Integer, the same key form that
				// put uses below.
				result = (Item_Data) m_contents.get(dataID);
				bool newStuff = false;
				bool invalidate = false;
				if (result != null)
				{
					int len = data.size();
					bool bMPXAvailable = isMPXAvailable();
					for (int i = 0; i < len; i++)
					{
						if (data.hasValue(i))
						{
							if (result.hasValue(i))
							{
								System.Object newVal = data.get(i);
								System.Object oldVal = result.get(i);
								if (!newVal.Equals(oldVal))
								{
									newStuff = true;
									invalidate = true;
								}
							}
							else
							{
								newStuff = true;
								if (!bMPXAvailable)
								{
									invalidate = true;
								}
							}
						}
						else if (result.hasValue(i))
						{
							if (bMPXAvailable)
							{
								// Copying the old value into the incoming object keeps values that
								// were fetched before, so a partial update does not shrink what
								// the entry holds.
								data.put(i, result.get(i));
							}
							else
							{
								newStuff = true;
								invalidate = true;
							}
						}
					}
				}
				else
				{
					newStuff = true;
				}
				// The old entry is dirtied and unmapped before the replacement is mapped. If its
				// object ID changed, the stale item ID is then not left under the old object ID.
				if (invalidate)
				{
					result.setDirty(true);
					__Delegate.removeItemIDForObjectID(result);
				}
				if (newStuff)
				{
					// The incoming object becomes the cached entry. Callers that kept a reference
					// to the previous Item_Data still see it flagged dirty.
					m_contents.put(dataID, data);
					setModified();
					data.setDirty(false);
					__Delegate.addItemIDForObjectID(data);
					result = data;
				}
				else if (result != null)
				{
					// No value differed, so the existing entry is confirmed current. Its dirty
					// flag is cleared even if an MPX event had set it.
					result.setDirty(false);
				}
			}
			return result;
		}
		
		/// <summary>
		/// fetch the specified objects from the server. Can't be automatic because we need to know what
		/// type of object this is and what kind of data to expect from the server.. That is, the derived 
		/// cache class must implement this to let the base class know how to talk to the server and get
		/// the objects.
		/// </summary>
		protected internal override Cacheable[] fetch(System.Object repository, int[] ids)
		{
			Repository myRepository = (Repository) repository;
			View view = myRepository.getView();
			Server server = view.getServer();
			Type type = server.typeForName(this.getTypeName());
			java.util.BitSet bits = myRepository.getBits();
			return Item_Cmd_GetData.fetch(view, type, ids, bits);
		}
		
		/// <summary>
		/// discard the specified object from the cache, if it is cached.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal override void discard(int id)
		{
			Item_Cache __Delegate = this;
			Item_Data item = (Item_Data) getCached(id);
			if (item != null)
			{
				__Delegate.removeItemIDForObjectID(item);
				base.discard(id);
			}
		}
		
		/// <summary>
		/// discard all objects from the cache
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal override void discardAll()
		{
			base.discardAll();
			m_ObjectIDsToItemIDs.clear();
		}
		
		internal virtual java.util.BitSet getBitsForPropertyNames(Type type, System.String[] names)
		{
			Item_Cache __Delegate = this;
			__Delegate.refreshTypeInfo(type);
			return __Delegate.getBitsForPropertyNames(names);
		}

		private void  refreshTypeInfo(Type type)
		{
			Item_Cache __Delegate = this;
			// A type whose class ID differs from this cache's type data is reported as an internal
			// error, but the rebuild below still runs.
			if (type.getClassID() != this.getTypeData().getID())
			{
				com.quavavio.util.Assert.internalError("Item_Cache.refreshTypeInfo(), typeClassID=" + type.getClassID() + ", getTypeData().getID()=" + this.getTypeData().getID());
			}
			int nCacheableProperties = type.getCacheablePropertyCount();
			// The tables are rebuilt only when the cacheable property count changes. A type change
			// that keeps the same count reuses the old bit sets and indices.
			if (m_nCacheableProperties != nCacheableProperties)
			{
				m_nCacheableProperties = nCacheableProperties;
				Property[] properties = type.getProperties();
				for (int i = 0; i < properties.Length; i++)
				{
					Property P = properties[i];
					m_PidToIsRevisionIndependent.put(new java.lang.Integer(P.getID()), new java.lang.Boolean(P.isRevisionIndependent()));
					// Each property gets its own bit set, because a client-calculated property may
					// map to several cache slots through its dependents.
					java.util.BitSet bits = new java.util.BitSet(m_nCacheableProperties);
					__Delegate.setBitsForProperty(bits, P);
					m_PropertyNamesToBitSets.put(P.getName(), bits);
				}
				PropertyNames propertyNames = this.getPropertyNames();
				// The index fields are filled here, so they stay -1 until refreshTypeInfo has run
				// at least once for a type.
				REVISION_NUMBER = propertyNames.REVISION_NUMBER;
				OBJECT_ID_INDEX = type.indexForName(propertyNames.OBJECT_ID);
				REVISION_NUMBER_INDEX = type.indexForName(propertyNames.REVISION_NUMBER);
				CONFIGURATION_TIME_INDEX = type.indexForName(propertyNames.CONFIGURATION_TIME);
			}
		}

		private java.util.BitSet getBitsForPropertyNames(System.String[] names)
		{
			java.util.BitSet result = new java.util.BitSet(m_nCacheableProperties);
			// A null or empty name list means every cacheable property. For example, with 12
			// cacheable properties, bits 0 through 11 are set.
			if (names != null && (names.Length == 0))
			{
				names = null;
			}
			if (names != null)
			{
				for (int i = 0;i < names.Length;i++)
				{
					// Names with no entry in the table are skipped, so unknown property names
					// never raise an error.
					java.util.BitSet nameBits = (java.util.BitSet) m_PropertyNamesToBitSets.get(names[i]);
					if (nameBits != null)
					{
						result.or(nameBits);
					}
				}
				// The object ID is always requested, because the object-ID-to-item-ID map reads it
				// from every cached entry. Revision number and configuration time are added when
				// the type has them (index >= 0).
				result.set(OBJECT_ID_INDEX);
				if (REVISION_NUMBER_INDEX >= 0)
				{
					result.set(REVISION_NUMBER_INDEX);
				}
				if (CONFIGURATION_TIME_INDEX >= 0)
				{
					result.set(CONFIGURATION_TIME_INDEX);
				}
			}
			else
			{
				for (int i = 0;i < m_nCacheableProperties;i++)
				{
					result.set(i);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Set the specified bit property and any subordinate properties (e.g., for linked lists).
		/// </summary>
		private void  setBitsForProperty(java.util.BitSet bits, Property P)
		{
			Item_Cache __Delegate = this;
			// A client-calculated property has no cache slot of its own, so the bits of the
			// properties it depends on are set instead, recursively. A stored property with a
			// negative cache index adds no bit.
			if (!P.isClientCalculated())
			{
				int cacheIndex = P.getCacheIndex();
				if (cacheIndex >= 0)
				{
					bits.set(cacheIndex);
				}
			}
			else
			{
				Property[] properties = P.getDependentProperties();
				for (int i = 0;i < properties.Length;i++)
				{
					__Delegate.setBitsForProperty(bits, properties[i]);
				}
			}
		}
		
		/// <summary>
		/// Is a bit set (subset) a subset of another (set)?
		/// </summary>
		internal virtual bool isSubsetOf(java.util.BitSet subset, java.util.BitSet set)
		{
			// Only the first m_nCacheableProperties bits are compared. A null set contains only a
			// null subset.
			if (set != null)
			{
				for (int i = 0;i < m_nCacheableProperties;i++)
				{
					if (subset.get(i) && !set.get(i))
					{
						return false;
					}
				}
				return true;
			}
			return (subset != null)?false:true;
		}


		/// <summary>
		/// Get the item id(s) for the specified object id.
		/// </summary>
		protected internal virtual int[] getItemIDsForObjectID(int objectID)
		{
			java.lang.Integer key = new java.lang.Integer(objectID);
			return (int[]) m_ObjectIDsToItemIDs.get(key);
		}

		private void  addItemIDForObjectID(Item_Data data)
		{
			Item_Cache __Delegate = this;
			if (data != null)
			{
				__Delegate.addItemIDForObjectID(getItemID(data), getObjectID(data));
			}
		}
		
		/// <summary>
		/// Add the specified item id for the specified object id.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void  addItemIDForObjectID(int itemID, int objectID)
		{
			// Entries with no object ID value (-1) are never mapped.
			if (objectID != -1)
			{
				int[] itemIDs = getItemIDsForObjectID(objectID);
				int k = findItemID(itemID, itemIDs);
				if (k < 0)
				{
					int[] newItemIDs = null;
					if (itemIDs != null)
					{
						// The array is copied and one slot longer, never changed in place, so an
						// array already returned by getItemIDsForObjectID is left as it was.
						newItemIDs = new int[itemIDs.Length + 1];
						java.lang.System.arraycopy(itemIDs, 0, newItemIDs, 0, itemIDs.Length);
						newItemIDs[itemIDs.Length] = itemID;
					}
					else
					{
						newItemIDs = new int[1];
						newItemIDs[0] = itemID;
					}
					m_ObjectIDsToItemIDs.put(new java.lang.Integer(objectID), newItemIDs);
				}
			}
		}
		
		private void  removeItemIDForObjectID(Item_Data data)
		{
			Item_Cache delegate_Renamed = this;
			if (data != null)
			{
				delegate_Renamed.removeItemIDForObjectID(getItemID(data), getObjectID(data));
			}
		}
		
		/// <summary>
		/// Remove the specified item id from the specified object id.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void  removeItemIDForObjectID(int itemID, int objectID)
		{
			// Removal also builds a new array, one element shorter. The key is removed once its
			// last item ID goes, so lookups return null and never an empty array.
			int[] itemIDs = getItemIDsForObjectID(objectID);
			int k = findItemID(itemID, itemIDs);
			if (k >= 0)
			{
				if (itemIDs.Length > 1)
				{
					int[] newItemIDs = null;
					newItemIDs = new int[itemIDs.Length - 1];
					java.lang.System.arraycopy(itemIDs, 0, newItemIDs, 0, k);
					java.lang.System.arraycopy(itemIDs, k + 1, newItemIDs, k, itemIDs.Length - k - 1);
					m_ObjectIDsToItemIDs.put(new java.lang.Integer(objectID), newItemIDs);
				}
				else
				{
					m_ObjectIDsToItemIDs.remove(new java.lang.Integer(objectID));
				}
			}
		}

		/// <summary>
		/// Returns the position of itemID in ids, or -1 when ids is null or does not hold it.
		/// </summary>
		private static int findItemID(int itemID, int[] ids)
		{
			if (ids != null)
			{
				for (int i = 0; i < ids.Length; i++)
				{
					if (ids[i] == itemID)
					{
						return i;
					}
				}
			}
			return -1;
		}

		internal virtual int getItemID(Item_Data data)
		{
			return data.getID();
		}
		
		internal virtual int getObjectID(Item_Data data)
		{
			// Returns -1 when the entry has no object ID value, which addItemIDForObjectID treats
			// as not mappable.
			java.lang.Integer id = (java.lang.Integer) data.get(OBJECT_ID_INDEX);
			return (id != null)?id.intValue():-1;
		}
		
		internal virtual com.quavavio.util.OLEDate getConfigurationTime(Item_Data data)
		{
			if (CONFIGURATION_TIME_INDEX < 0)
			{
				com.quavavio.util.Assert.internalError("Item_Cache.getConfigurationTime(), CONFIGURATION_TIME_INDE=" + CONFIGURATION_TIME_INDEX);
			}
			return (com.quavavio.util.OLEDate) data.get(CONFIGURATION_TIME_INDEX);
		}
		
		internal virtual int getRevisionNumber(Item_Data data)
		{
			java.lang.Integer result = (java.lang.Integer) data.get(REVISION_NUMBER_INDEX);
			return (result != null)?result.intValue():-1;
		}
		
		internal virtual int getRevisionNumber(MPXPropertiesEvent event_Renamed)
		{
			java.lang.Integer result = (java.lang.Integer) event_Renamed.getValue(REVISION_NUMBER);
			return (result != null)?result.intValue():-1;
		}
		
		/// <summary>
		/// Fetch all IDs from the server
		/// </summary>
		protected internal override int[] fetchAllIDs(System.Object repository)
		{
			com.quavavio.util.Assert.internalError("Item_Cache.fetchAllIDs()");
			return null;
		}
		
		/// <summary>
		/// Create and return a new CacheRef object for the specified object. This method is
		/// called from the put method of the Cache base class when the object is put into
		/// the table. All derived classes must provide this method.
		/// </summary>
		protected internal override CacheRef newCacheRef(System.Object repository, Cacheable obj)
		{
			com.quavavio.util.Assert.internalError("Item_Cache.newCacheRef()");
			return null;
		}
		
		/// <summary>
		/// Handle MPX Object Event
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void  handleMPXObjectEvent(MPXObjectEvent event_Renamed)
		{
			// Verbs are matched exactly. Any verb other than New, Modify or ModifyRevision only
			// marks the object dirty.
			System.String verb = event_Renamed.getEventVerb();
			if (com.ms.vjsharp.lang.StringImpl.equals(verb, "New"))
			{
				OnObjectAdded(event_Renamed);
			}
			else if (com.ms.vjsharp.lang.StringImpl.equals(verb, "Modify"))
			{
				OnObjectChanged(event_Renamed);
			}
			else if (com.ms.vjsharp.lang.StringImpl.equals(verb, "ModifyRevision"))
			{
				OnObjectRevisionChanged(event_Renamed);
			}
			else
			{
				setObjectDirty(event_Renamed.getObjectID());
			}
		}
		
		/// <summary>
		/// Object added callback.
		/// </summary>
		protected internal virtual void  OnObjectAdded(MPXObjectEvent event_Renamed)
		{
		}

		/// <summary>
		/// One object ID can map to several cached item IDs. Each of them is dirtied, and listeners
		/// get a null data payload, meaning the values are unknown and must be refetched.
		/// </summary>
		internal virtual void setAllItemsDirty(int objectID)
		{
			Item_Cache __Delegate = this;
			int[] itemIDs = getItemIDsForObjectID(objectID);
			if (itemIDs != null)
			{
				for (int i = 0; i < itemIDs.Length; i++)
				{
					int itemID = itemIDs[i];
					setItemDirty(itemID);
					__Delegate.onItemEvent(itemID, null);
				}
			}
		}

		/// <summary>
		/// Handle MPX Item Event
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void  handleMPXItemEvent(MPXItemEvent event_Renamed)
		{
			Item_Cache __Delegate = this;
			System.String verb = event_Renamed.getEventVerb();
			if (com.ms.vjsharp.lang.StringImpl.equals(verb, "Modify"))
			{
				__Delegate.OnItemChanged(event_Renamed);
			}
			else
			{
				// Any item verb other than Modify only dirties the cached entry. Listeners are not
				// notified.
				setItemDirty(event_Renamed.getItemID());
			}
		}
		
		private void  OnItemChanged(MPXItemEvent event_Renamed)
		{
			int itemID = event_Renamed.getItemID();
			Item_Data data = (Item_Data) getCached(itemID);
			// Events for items that are not cached are ignored, so an uncached item is never
			// created from a partial event.
			if (data != null)
			{
				// For a read-only view configuration, only revision-independent properties are
				// applied. Other values in the event may belong to a different revision than the
				// one this view shows.
				bool bRevisionIndependentOnly = this.getViewConfigCacheManager().isReadOnly();
				updateCachedProperties(itemID, event_Renamed, bRevisionIndependentOnly);
			}
		}
		
		/// <summary>
		/// Update the cached data
		/// </summary>
		protected internal virtual void  updateCachedProperties(int itemID, MPXPropertiesEvent event_Renamed, bool bRevisionIndependentOnly)
		{
			Item_Cache __Delegate = this;
			Type_Data typeData = this.getTypeData();
			// The partial Item_Data goes through set, so its values are merged with the cached
			// entry and any slots it lacks are copied from the old entry when MPX is available.
			Item_Data data = new Item_Data(itemID, typeData);
			for (java.util.Enumeration e = event_Renamed.getPropertyIDs();e.hasMoreElements(); )
			{
				java.lang.Integer PID = (java.lang.Integer) e.nextElement();
				int pid = PID.intValue();
				if (!bRevisionIndependentOnly || __Delegate.isRevisionIndependent(PID))
				{
					System.Object val = event_Renamed.getValue(PID);
					data.put(typeData.indexForPid(pid), val);
				}
			}
			set(data);
			// Listeners receive the partial data built from the event, not the merged cache entry.
			__Delegate.onItemEvent(itemID, data);
		}
		
		private System.Boolean isRevisionIndependent(java.lang.Integer PID)
		{
			java.lang.Boolean yes = (java.lang.Boolean) m_PidToIsRevisionIndependent.get(PID);
			// A property ID that is not in the table counts as revision dependent, so read-only
			// views drop it.
			return (yes != null)?yes.booleanValue():false;
		}
		
		/// <summary>
		/// Mark a particular item as dirty
		/// </summary>
		protected internal virtual void  setItemDirty(int itemID)
		{
			Item_Data data = (Item_Data) getCached(itemID);
			if (data != null)
			{
				data.setDirty(true);
			}
		}

		/// <summary>
		/// Post an event on each event queue
		/// </summary>
		private void onItemEvent(int itemID, Item_Data data)
		{
			Item_Cache d = this;
			MPXEventQueue[] Qs = d.getEventQueues();
			for (int i = 0; i < Qs.Length; i++)
			{
				// Each queue gets its own task. The task only calls back marshalers registered for
				// that queue, so listeners run on their own queue.
				Qs[i].postEvent(new ItemEventTask(this, Qs[i], itemID, data));
			}
		}
		
		private MPXEventQueue[] getEventQueues()
		{
			return m_mgr.getServerCacheManager().getEventQueues();
		}
		
		private void  invokeMPXItemEventMarshalers(MPXEventQueue Q, int itemID, Item_Data data)
		{
			// Callbacks run while the marshaler list is locked. Adding or removing a marshaler
			// from another thread waits until dispatch finishes.
			lock (m_MPXItemEventMarshalers)
			{
				java.util.Enumeration e = m_MPXItemEventMarshalers.elements();
				while (e.hasMoreElements())
				{
					MPXItemEvent_Marshaler callback = (MPXItemEvent_Marshaler) e.nextElement();
					if (callback.getEventQueue() == Q)
					{
						callback.handleMPXItemEvent(itemID, data);
					}
				}
			}
		}
		
		/// <summary>
		/// Add an MPX item event marshaler
		/// </summary>
		public virtual void  addMPXItemEventMarshaler(MPXItemEvent_Marshaler m)
		{
			lock (m_MPXItemEventMarshalers)
			{
				m_MPXItemEventMarshalers.addElement(m);
			}
		}
		
		/// <summary>
		/// Remove an MPX item event marshaler
		/// </summary>
		public virtual void  removeMPXItemEventMarshaler(MPXItemEvent_Marshaler m)
		{
			lock (m_MPXItemEventMarshalers)
			{
				m_MPXItemEventMarshalers.removeElement(m);
			}
		}

		#endregion

		internal partial class Repository
		{
			public Repository(Item_Cache __Parent, View view, java.util.BitSet bits, bool bRefresh)
			{
				this.__Parent_Shadow = __Parent;
				__InitInstanceFields();
				m_view = view;
				m_bits = bits;
				m_bRefresh = bRefresh;
			}
			
			public virtual View getView()
			{
				return m_view;
			}
			
			public virtual java.util.BitSet getBits()
			{
				return m_bits;
			}
			
			public virtual System.Boolean isRefresh()
			{
				return m_bRefresh;
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			private void  __InitInstanceFields()
			{
				m_view = null;
				m_bits = null;
				m_bRefresh = false;
			}
		}

		internal partial class ItemEventTask:java.lang.Runnable
		{
			
			public virtual void  run()
			{
				__Parent.invokeMPXItemEventMarshalers(_Qi_local, _itemID_local, _data_local);
			}
			
			public ItemEventTask(Item_Cache enclosingInstance, MPXEventQueue queue, int itemID, Item_Data data)
			{
				__Parent = enclosingInstance;
				_Qi_local = queue;
				_itemID_local = itemID;
				_data_local = data;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  __InitInstanceFields()
		{
			m_mgr = (ItemType_CacheManager) null;
			m_propertyNames = (PropertyNames) null;
			m_nCacheableProperties = -1;
			REVISION_NUMBER = (System.String) null;
			int InitBlock_OBJECT_ID_INDEX = -1;
			OBJECT_ID_INDEX = InitBlock_OBJECT_ID_INDEX;
			int InitBlock_REVISION_NUMBER_INDEX = -1;
			REVISION_NUMBER_INDEX = InitBlock_REVISION_NUMBER_INDEX;
			int InitBlock_CONFIGURATION_TIME_INDEX = -1;
			CONFIGURATION_TIME_INDEX = InitBlock_CONFIGURATION_TIME_INDEX;
			m_ObjectIDsToItemIDs = new java.util.Hashtable();
			m_PropertyNamesToBitSets = new java.util.Hashtable();
			m_PidToIsRevisionIndependent = new java.util.Hashtable();
			m_MPXItemEventMarshalers = new java.util.Vector();
		}
	}
}
