namespace com.quavavio.starteam {
    using com.ms.vjsharp.lang;
    
    
    /// <summary>
    /// Public static front for the cap on unused per-server cache managers kept in memory; it
    /// cannot be instantiated.
    /// </summary>
    public class CacheController {
        
        private CacheController() {
        }
        
        /// <summary>
        /// Get the maximum number of caches.
        /// </summary>
        public static int getMaxCaches() {
            return Server_CacheManagerCollection.getMaxCaches();
        }
        
        /// <summary>
        /// Set the maximum number of caches to keep in memory.
        /// </summary>
        public static void setMaxCaches(int n) {
            // Negative values are treated as zero, and lowering the cap evicts unused managers at
            // once.
            Server_CacheManagerCollection.setMaxCaches(n);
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
