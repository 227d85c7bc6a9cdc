namespace com.quavavio.starteam {
    using com.ms.vjsharp.lang;
    using System;
    using java.lang;
    using java.util;
    using com.quavavio.util;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    public abstract partial class Cache {
        
        /// <summary>
        /// The CacheManager that owns this Cache.
        /// </summary>
        protected internal CacheManager m_parent;
        
        /// <summary>
        /// The Hashtable that holds the Cacheable objects.
        /// </summary>
        protected internal Hashtable m_contents;
        
        /// <summary>
        /// Data members.
        /// </summary>
        private long m_lastModified;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        protected internal Cache(CacheManager parent, int nInitialSize) {
            initializeMembers();
            m_parent = parent;
            m_contents = new Hashtable(nInitialSize);
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        protected internal Cache(CacheManager parent) {
            initializeMembers();
            m_parent = parent;
            m_contents = new Hashtable();
        }
        
        /// <summary>
        /// Gets Cacheable with the given ID, fetching it from the server if necessary.
        /// </summary>
        protected internal virtual Cacheable get(object repository, int id) {
            int nCount = 1;
            int[] contents = new int[nCount];
            contents[0] = id;
            com.quavavio.starteam.Cacheable[] retriveredObjects = get(repository, contents);
            if (((retriveredObjects != null) 
                        && (retriveredObjects.Length == 1))) {
                // optimize this common case
                return retriveredObjects[0];
            }
            return null;
        }
        
        /// <summary>
        /// Gets the Cacheable objects with the given IDs, fetching them from the server if necessary.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual Cacheable[] get(object repository, int[] ids) {
            // Slot i of the result always corresponds to ids[i]; missing entries are null at this
            // point and are filled in from the fetch below.
            com.quavavio.starteam.Cacheable[] retrievedObjects = getCached(ids);
            int nTotalCount = ids.Length;
            // Without MPX nothing in the cache can be trusted as current, so every id is fetched
            // again.
            int nFetchCount = nTotalCount;
            int[] fetchIDS = ids;
            if (isMPXAvailable()) {
                // Nail down the list of objects to fetch, if
                // some of those present in the cache are up to date.
                nFetchCount = 0;
                // Ids to fetch are packed at the front in their original order, which the merge
                // loop below depends on.
                int[] toFetch = new int[nTotalCount];
                for (int i = 0; (i < nTotalCount); i++) {
                    Cacheable retrievedObject = retrievedObjects[i];
                    if ((retrievedObject == null) 
                                || isFetchRequired(retrievedObject, repository)) {
                        // needed from server
                        toFetch[nFetchCount++] = ids[i];
                    }
                }
                // When every id must be fetched, the caller's array is passed on as is, avoiding a
                // copy.
                if (((nFetchCount > 0) 
                            && (nFetchCount < nTotalCount))) {
                    // Create a smaller array with just the ids to fetch in it.
                    fetchIDS = new int[nFetchCount];
                    for (int n = 0; (n < nFetchCount); n++) {
                        fetchIDS[n] = toFetch[n];
                    }
                }
            }
            if ((nFetchCount == 0)) {
                return retrievedObjects;
            }
            else {
                com.quavavio.starteam.Cacheable[] fetchedObjects = fetch(repository, fetchIDS);
                // The merge assumes one fetched object per requested id, in request order; any
                // other count breaks the pairing.
                if ((fetchedObjects.Length != nFetchCount)) {
                    Assert.internalError(String.Concat(String.Concat(String.Concat(String.Concat("Cache.get(), fetch() returned ", Convert.ToString(fetchedObjects.Length)), " objects; should have returned "), Convert.ToString(nFetchCount)), "."));
                }
                // Merge the newly fetched ones in with the ones from the getCached() call.
                int x = 0;
                int y = 0;
                // fetchIDS is a subsequence of ids, so a single forward pass pairs them. For
                // example, ids {5,7,9} with fetchIDS {7,9} fill slots 1 and 2. A duplicated id is
                // fetched twice and each copy fills its own slot.
                while ((x < nFetchCount)) {
                    if ((ids[y] == fetchIDS[x])) {
                        // The returned slot holds whatever set() keeps in the cache, which may be
                        // the existing instance rather than the one just fetched.
                        retrievedObjects[y] = set(fetchedObjects[x++]);
                    }
                    y++;
                }
                return retrievedObjects;
            }
        }
        
        /// <summary>
        /// Fetches the Cacheable objects with the given IDs from the server, one per id, in the
        /// order of the ids.
        /// </summary>
        protected internal abstract Cacheable[] fetch(object repository, int[] ids);
        
        /// <summary>
        /// Gets a cached Cacheable.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual Cacheable getCached(int id) {
            return ((Cacheable)(m_contents.get(new Integer(id))));
        }
        
        /// <summary>
        /// Gets the cached Cacheable objects with the given IDs. If an object is not already in
        /// the cache then null is returned for that id.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual Cacheable[] getCached(int[] ids) {
            int nCount = ids.Length;
            com.quavavio.starteam.Cacheable[] objects = new Cacheable[nCount];
            for (int i = 0; (i < nCount); i++) {
                objects[i] = getCached(ids[i]);
            }
            return objects;
        }
        
        /// <summary>
        /// Returns true if the Cacheable has changed on the server and therefore the fetch
        /// from the server is required to be sure of having current contents.
        /// </summary>
        protected internal virtual bool isFetchRequired(Cacheable obj, object repository) {
            // Subclasses may override this to use the repository; by default only the dirty flag
            // decides.
            return obj.isDirty();
        }
        
        /// <summary>
        /// Make sure the given Cacheable is in the cache, updating any existing Cacheable of
        /// the same identity or inserting it.
        /// Returns the Cacheable object that is actually stored in the cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual Cacheable set(Cacheable obj) {
            com.quavavio.starteam.Cacheable existing = null;
            if ((obj != null)) {
                Integer id = new Integer(obj.getID());
                existing = ((Cacheable)(m_contents.get(id)));
                // An identical object keeps the existing instance so outstanding references stay
                // valid; a different one replaces it, and the old instance is marked dirty so its
                // holders know it is stale.
                if (((existing == null) 
                            || !obj.isEqualTo(existing))) {
                    if ((existing != null)) {
                        existing.setDirty(true);
                    }
                    m_contents.put(id, obj);
                    setModified();
                    obj.setDirty(false);
                    existing = obj;
                } else if ((existing != null)) {
                    existing.setDirty(false);
                }
            }
            return existing;
        }
        
        /// <summary>
        /// Set an object dirty, but don't fetch it, unless it's already cached.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual void setObjectDirty(int id) {
            // Only objects already cached are marked; an id that isn't cached is ignored and
            // nothing is fetched.
            com.quavavio.starteam.Cacheable objet = getCached(id);
            if ((objet != null)) {
                objet.setDirty(true);
                setModified();
            }
        }
        
        /// <summary>
        /// Sets all Cacheables in the m_contents to dirty state.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual void setAllDirty() {
            java.util.Enumeration e = m_contents.elements();
            while (e.hasMoreElements()) {
                Cacheable cacheable = ((Cacheable)(e.nextElement()));
                cacheable.setDirty(true);
            }
            // The timestamp is bumped even when the cache is empty.
            setModified();
        }
        
        /// <summary>
        /// Removes the Cacheable with the given ID from the cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual void discard(int id) {
            // Neither discard updates the modified timestamp.
            m_contents.remove(new Integer(id));
        }
        
        /// <summary>
        /// Clear the cache of all contents at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual void discardAll() {
            m_contents.clear();
        }
        
        /// <summary>
        /// Refreshes the given references (if possible) with instances
        /// from this cache or with instances fetched form the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual void refresh(object repository, java.util.Vector refs) {
            // Skips the server round trip when MPX shows every ref is still clean.
            if (isRefreshRequired(refs)) {
                internalRefresh(repository, refs);
            }
        }
        
        /// <summary>
        /// Refreshes the given references (if possible) with instances
        /// from this cache or with instances fetched form the server.
        /// </summary>
        protected internal virtual void internalRefresh(object repository, java.util.Vector refs) {
            int nCount = refs.size();
            int[] ids = new int[nCount];
            int j = 0;
            java.util.Enumeration _enum = refs.elements();
            while (_enum.hasMoreElements()) {
                com.quavavio.starteam.CacheRef @ref = ((com.quavavio.starteam.CacheRef)(_enum.nextElement()));
                com.quavavio.starteam.Cacheable cachedObject = @ref.getCachedObject();
                // ids is filled in the same order as refs, so objs[i] from get() belongs to the
                // i-th ref in updateInPlace.
                ids[j++] = cachedObject.getID();
            }
            com.quavavio.starteam.Cacheable[] objs = get(repository, ids);
            updateInPlace(repository, refs, objs);
        }
        
        /// <summary>
        /// Updates the objects in the refs collection with the values in the objs collection.
        /// </summary>
        protected internal virtual void updateInPlace(object repository, java.util.Vector refs, Cacheable[] objs) {
            int i = 0;
            java.util.Enumeration _enum = refs.elements();
            // refs and objs must be the same length and order; objs is indexed by the position in
            // the enumeration.
            while (_enum.hasMoreElements()) {
                ((com.quavavio.starteam.CacheRef)(_enum.nextElement())).setCachedObject(objs[i++]);
            }
        }
        
        /// <summary>
        /// Returns true if this CacheManager is connected to a StarTeam server via
        /// an MPX channel.
        /// </summary>
        protected internal virtual bool isMPXAvailable() {
            return getParent().useMPX(this);
        }
        
        /// <summary>
        /// Returns true if the given list of references has changed since the last refresh,
        /// and therefore a re-sync is recommended.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual bool isRefreshRequired(java.util.Vector refs) {
            bool resultIs;
            if ((refs.size() == 0)) {
                // If the list is empty, then calling re-sync is a waste of effort.
                resultIs = false;
            }
            else {
                // Assume there is an update waiting to be fetched, unless there is
                // conclusive evidence that the list is up to date.
                resultIs = true;
                // Only an MPX channel can prove entries are current, because it marks them dirty
                // on change; without it a refresh is always requested.
                if (isMPXAvailable()) {
                    resultIs = false;
                    // Can request cheaper (lazy) updates, if we're synced with the server.
                    java.util.Enumeration _enum = refs.elements();
                    while (_enum.hasMoreElements()) {
                        com.quavavio.starteam.CacheRef @ref = ((com.quavavio.starteam.CacheRef)(_enum.nextElement()));
                        // If at least one item is dirty, we must refresh the folder list.
                        com.quavavio.starteam.Cacheable cachedObject = @ref.getCachedObject();
                        if (!cachedObject.isDirty()) {
                            continue;
                        }
                        resultIs = true;
                        break;
                    }
                }
            }
            return resultIs;
        }
        
        /// <summary>
        /// Returns an collection of the ids of all cached objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual int[] getCachedIDs() {
            int nCount = m_contents.size();
            int[] ids = new int[nCount];
            java.util.Enumeration keys = m_contents.keys();
            // Ids are written from the end of the array backwards, so their order is the reverse
            // of the key enumeration and carries no meaning.
            for (int n = nCount; keys.hasMoreElements(); --n) {
                Integer id = ((Integer)(keys.nextElement()));
                ids[(n
                            - 1)] = id.intValue();
            }
            return ids;
        }
        
        /// <summary>
        /// Returns the CacheManager that this Cache member belongs to.
        /// </summary>
        protected internal virtual CacheManager getParent() {
            return m_parent;
        }
        
        /// <summary>
        /// Returns the time at which the last change was made to the contents of the cache
        /// manager or any of its references. The timestamp is taken from the last time
        /// the whole cache was "touched", or last time any undetached references from
        /// the cache had their contents updated.
        /// </summary>
        protected internal virtual long getLastModified() {
            return m_lastModified;
        }
        
        /// <summary>
        /// Sets the time at which the last change was made to the contents of the cache
        /// manager or any of its references.
        /// </summary>
        protected internal virtual long setModified() {
            // The value is the parent's shared event counter, not wall-clock time, so it only
            // orders changes within one manager.
            m_lastModified = getParent().getTimestamp();
            return m_lastModified;
        }
        
        /// <summary>
        /// Member initializer routine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void initializeMembers() {
            m_parent = null;
            m_contents = null;
            m_lastModified = 0;
        }
        
        protected internal virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
