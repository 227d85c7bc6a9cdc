/*
 * Keeps a process-wide table of cache managers, keyed by a string that subclasses derive from the
 * server connection, with reference counting and eviction of idle managers. get looks up or
 * creates a manager, while addRef, touch and release adjust its count and last-use stamp. When a
 * release drops the count to zero, or the limit shrinks, checkCaches discards idle managers, least
 * recently touched first, until no more than m_nMaxCaches remain idle. All of this state is static
 * and guarded by the lock on m_classObject.
 */
namespace com.quavavio.starteam {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;
    using java.util;
    using com.quavavio.util;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    [JavaFlags(1056)]
    internal abstract class CacheManagerCollection {
        
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x800A)]
        private static Class m_classObject;
        
        /// <summary>
        /// Maps the string from getKey to its CacheManager, shared by every instance and subclass.
        /// </summary>
        private static Hashtable m_cache;
        
        /// <summary>
        /// A logical clock advanced by touch; it orders uses and is not wall time.
        /// </summary>
        private static long m_timestamp;
        
        /// <summary>
        /// The most managers with a reference count of zero or less that stay in the table;
        /// referenced managers do not count toward it.
        /// </summary>
        private static int m_nMaxCaches;
        
        // The lost static initializer: the shared table, the lock object, and the number of unused
        // managers kept for later connections.
        static CacheManagerCollection() {
            m_cache = new Hashtable();
            m_classObject = Class.FromType(typeof(CacheManagerCollection));
            m_timestamp = 0L;
            m_nMaxCaches = 2;
        }
        
        public CacheManagerCollection() {
        }
        
        [JavaFlags(12)]
        protected internal static string getRepositoryKey(Server server) {
            // The key is the server address, a colon, then the port in decimal.
            return (String.Concat(String.Concat(server.getAddress(), ":"), Convert.ToString(server.getPort())));
        }
        
        [JavaFlags(12)]
        protected internal static string getWorkstationKey(Server server) {
            ClientContext cc = server.getClientContext();
            com.quavavio.util.GUID workstationID = cc.getWorkStationID();
            // Appending the workstation GUID lets different client contexts on the same server get
            // distinct keys.
            return (String.Concat(String.Concat(getRepositoryKey(server), ":"), workstationID.canonicalFormat()));
        }
        
        /// <summary>
        /// Gets a CacheManager for the given connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal virtual CacheManager get(Server server) {
            // The static methods lock m_classObject too, so lookups and evictions never
            // interleave; the Synchronized attribute alone would lock only this instance.
            lock (m_classObject) {
                string key = getKey(server);
                CacheManager manager = ((CacheManager)(m_cache.get(key)));
                if ((manager == null)) {
                    // A new manager starts with a reference count of zero and could be evicted by
                    // checkCaches until the caller calls addRef.
                    manager = newCacheManager(server);
                    m_cache.put(key, manager);
                }
                return manager;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void addRef(CacheManager data) {
            lock(m_classObject) {
                data.addRef();
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void touch(CacheManager data) {
            lock(m_classObject) {
                // The pre-increment gives every touch a unique, increasing stamp, so a smaller
                // stamp means an older use.
                data.setLastReferenced(++m_timestamp);
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void release(CacheManager data) {
            lock(m_classObject) {
                // An eviction pass runs only once no references to this manager remain.
                if ((data.release() <= 0)) {
                    checkCaches();
                }
            }
        }
        
        public static int getMaxCaches() {
            return m_nMaxCaches;
        }
        
        public static void setMaxCaches(int n) {
            // A limit of zero keeps no idle managers at all.
            if ((n < 0)) {
                n = 0;
            }
            // Raising the limit evicts nothing, so a pass runs only when it shrinks.
            bool stateCachesColapsed = (n < m_nMaxCaches);
            m_nMaxCaches = n;
            if (stateCachesColapsed) {
                checkCaches();
            }
        }
        
        [JavaFlags(1028)]
        protected internal abstract string getKey(Server server);
        
        [JavaFlags(1028)]
        protected internal abstract CacheManager newCacheManager(Server server);
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void checkCaches() {
            lock (m_classObject) {
                // The table is rescanned after each removal instead of being edited during
                // enumeration.
                while (true) {
                    int cleanedCaches = 0;
                    CacheManager cachMgr = null;
                    object key = null;
                    long lastCachUsed = 0;
                    java.util.Enumeration cacheManagers = m_cache.keys();
                    while (cacheManagers.hasMoreElements()) {
                        object keyCheck = cacheManagers.nextElement();
                        CacheManager manager = ((CacheManager)(m_cache.get(keyCheck)));
                        if ((manager.getReferenceCount() <= 0)) {
                            long lastManagerUsed = manager.getLastReferenced();
                            // For example, with idle stamps 5, 2 and 9 and a limit of 2, the scan
                            // picks stamp 2 and counts 3, removes that manager, leaves 2, and
                            // stops.
                            if (((cachMgr == null) 
                                        || (lastManagerUsed < lastCachUsed))) {
                                cachMgr = manager;
                                key = keyCheck;
                                lastCachUsed = lastManagerUsed;
                            }
                            ++cleanedCaches;
                        }
                    }
                    if ((cleanedCaches > m_nMaxCaches)) {
                        m_cache.remove(key);
                        // discard stops the manager's MPX client.
                        cachMgr.discard();
                        --cleanedCaches;
                    }
                    if ((cleanedCaches <= m_nMaxCaches)) {
                        break;
                    }
                }
            }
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
