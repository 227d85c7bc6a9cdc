namespace com.quavavio.starteam {
    using System;
    using com.ms.vjsharp.lang;
    using com.quavavio.util;
    using com.ms.vjsharp.cor;
    using java.lang;
    using java.util;
    using System.ComponentModel;
    
    
    [JavaFlags(32)]
    internal class CacheRefCollection {
        
        /// <summary>
        /// The pointer to the cache used by the entries in this ref collection.
        /// </summary>
        [JavaFlags(4)]
        protected internal ReferenceFactoryCache m_cache;
        
        /// <summary>
        /// The repository identifier (type not specified concretely in order to avoid unnecessary inter-class dependencies).
        /// </summary>
        [JavaFlags(4)]
        protected internal object m_repository;
        
        /// <summary>
        /// The data members.
        /// </summary>
        [JavaFlags(4)]
        protected internal Vector m_refs;
        
        [JavaFlags(4)]
        protected internal long m_timestamp;
        
        [JavaFlags(4)]
        protected internal Hashtable m_idHashedRefs;
        
        [JavaFlags(4)]
        protected internal long m_idHashtableTimestamp;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public CacheRefCollection(ReferenceFactoryCache cache, object repository) {
            initializeMembers();
            m_cache = cache;
            m_repository = repository;
        }
        
        /// <summary>
        /// Constructor (package-private). Construct a copy independent of the other.
        /// </summary>
        [JavaFlags(0)]
        internal CacheRefCollection(CacheRefCollection other) {
            initializeMembers();
            m_cache = other.m_cache;
            m_repository = other.m_repository;
            int nOriginalCount = other.m_refs.size();
            // Each ref is cloned so that updateInPlace on the copy cannot change the original's
            // entries, while both still share the cache.
            m_refs = new Vector(nOriginalCount);
            for (int n = 0; (n < nOriginalCount); ++n) {
                try {
                    // Make a clone of each ref entry.
                    m_refs.addElement(((CacheRef)(other.m_refs.elementAt(n))).MemberwiseClone());
                }
                catch (java.lang.CloneNotSupportedException cnse) {
                    Assert.internalError("CacheRefCollection.CacheRefCollection(other)", cnse);
                }
            }
            m_timestamp = other.m_timestamp;
            m_idHashedRefs = null;
            // One tick behind the copied timestamp, so getByID rebuilds the id index on first use.
            m_idHashtableTimestamp = (m_timestamp - 1);
        }
        
        /// <summary>
        /// Returns true if the collection has been populated with objects.
        /// </summary>
        public virtual bool isPopulated() {
            int populated = 0;
            // A timestamp of zero means the collection has never been refreshed; clear() resets it
            // to that state.
            if ((m_timestamp == 0)) {
                populated = 0;
            }
            else {
                populated = 1;
            }
            return populated != 0;
        }
        
        /// <summary>
        /// Populate this reference collection if it is not already populated.
        /// </summary>
        public virtual void populate() {
            if ((m_timestamp == 0)) {
                refresh();
            }
        }
        
        /// <summary>
        /// Update this reference collection from any new changes in the repository.
        /// </summary>
        public virtual void refresh() {
            // refreshAll returns the new timestamp to store, which getByID compares against to
            // decide whether its index is stale.
            m_timestamp = m_cache.refreshAll(m_repository, m_refs, m_timestamp);
        }
        
        /// <summary>
        /// Returns true if the refresh would be worthwhile.
        /// </summary>
        public virtual bool isRefreshRequired() {
            return m_cache.isRefreshAllRequired(m_refs, m_timestamp);
        }
        
        /// <summary>
        /// Release all entries in this reference collection for reuse.
        /// </summary>
        public virtual void clear() {
            m_refs.removeAllElements();
            m_timestamp = 0;
            if ((m_idHashedRefs != null)) {
                m_idHashedRefs.clear();
            }
            m_idHashtableTimestamp = 0;
        }
        
        /// <summary>
        /// Clears this collection and discards all contents of the cache.
        /// </summary>
        public virtual void discard() {
            this.clear();
            ((Cache)(m_cache)).discardAll();
        }
        
        /// <summary>
        /// Ad the givent CacheRef to the collection of references.
        /// </summary>
        public virtual void add(CacheRef cacheRef) {
            // A newly added ref is marked dirty so the next refresh check treats the list as
            // changed.
            cacheRef.getCachedObject().setDirty(true);
            m_refs.addElement(cacheRef);
        }
        
        /// <summary>
        /// Locates a reference in this collection by its ID.
        /// (it is not dependent on any ordering of the collection)
        /// </summary>
        public virtual CacheRef getByID(int ID) {
            this.populate();
            // The index is rebuilt only after a refresh has advanced the timestamp. An empty list
            // empties any old table.
            if ((m_idHashtableTimestamp < m_timestamp)) {
                int count = m_refs.size();
                if ((count > 0)) {
                    Hashtable hash = new Hashtable(count);
                    m_idHashedRefs = hash;
                    java.util.Enumeration _enum = m_refs.elements();
                    while (_enum.hasMoreElements()) {
                        CacheRef cref = ((CacheRef)(_enum.nextElement()));
                        // If two refs share an id, the later one wins.
                        m_idHashedRefs.put(new Integer(cref.getCachedObject().getID()), cref);
                    }
                    m_idHashtableTimestamp = m_timestamp;
                }
                else if ((m_idHashedRefs != null)) {
                    m_idHashedRefs.clear();
                }
            }
            if ((m_idHashedRefs == null)) {
                return null;
            }
            return ((CacheRef)(m_idHashedRefs.get(new Integer(ID))));
        }
        
        /// <summary>
        /// Returns the collection of refs.
        /// </summary>
        public virtual Vector getRefs() {
            return m_refs;
        }
        
        /// <summary>
        /// Returns true of the collection of refs is empty.
        /// </summary>
        public virtual bool isEmpty() {
            int empty = 0;
            if ((this.getCount() != 0)) {
                empty = 0;
            }
            else {
                empty = 1;
            }
            return empty != 0;
        }
        
        /// <summary>
        /// Returns the number of refs in the collection of refs.
        /// </summary>
        public virtual int getCount() {
            return this.getRefs().size();
        }
        
        [JavaFlags(4)]
        protected internal virtual long getTimestamp() {
            return m_timestamp;
        }
        
        [JavaFlags(4)]
        protected internal virtual void setTimestamp(long timestamp) {
            m_timestamp = timestamp;
        }
        
        /// <summary>
        /// Member initializer routine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void initializeMembers() {
            m_cache = null;
            m_repository = null;
            m_refs = new Vector();
            m_timestamp = 0;
            m_idHashedRefs = new Hashtable();
            m_idHashtableTimestamp = 0;
        }
        
        /// <summary>
        /// Forward method calls to java.lang.Object.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(0x8004)]
        protected internal virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
