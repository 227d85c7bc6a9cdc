using System.Runtime.CompilerServices;
using java.util;

namespace com.quavavio.starteam
{
    /// <summary>
    /// This class is the base type for all 'global' caches in the system.
    /// The distinguishing feature of a 'global' cache is that it does
    /// not partition its resources on a per-view basis. It tracks whether
    /// the whole cache is dirty and refreshes it completely when it is.
    /// </summary>
    public abstract class GlobalCache : ReferenceFactoryCache
    {
        /// <summary>
        /// Starts dirty, so the first refreshAll always does a full reload.
        /// </summary>
        private bool m_bCacheDirty = true;

        //
        // Constructors
        //
        protected internal GlobalCache(CacheManager C, int nInitialSize)
            : base(C, nInitialSize)
        {
        }

        protected internal GlobalCache(CacheManager C)
            : base(C)
        {
        }


        //
        // Implementation
        //

        protected internal abstract void refreshAllImpl(object repository, Vector refs, long timestamp);

        protected internal virtual void setCacheDirty(bool bDirty)
        {
            m_bCacheDirty = bDirty;
        }

        protected internal virtual bool getCacheDirty()
        {
            return m_bCacheDirty;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal override void setObjectDirty(int id)
        {
            // Marking any single object dirty also marks the whole cache dirty, so the next
            // refresh reloads everything.
            base.setObjectDirty(id);
            setCacheDirty(true);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal override void setAllDirty()
        {
            base.setAllDirty();
            setCacheDirty(true);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal override bool isRefreshAllRequired(Vector refs, long timestamp)
        {
            if (getCacheDirty())
                return true;
            else
                return base.isRefreshAllRequired(refs, timestamp);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal override long refreshAll(object repository, Vector refs, long timestamp)
        {
            if (isRefreshAllRequired(refs, timestamp))
            {
                // A full reload runs when the cache is dirty or isMPXAvailable is false. Otherwise
                // only the currently cached IDs are resolved and updated in place. The dirty flag
                // is cleared only after a full reload that completes.
                if (getCacheDirty() || !isMPXAvailable())
                {
                    refreshAllImpl(repository, refs, timestamp);
                    setCacheDirty(false);
                }
                else
                {
                    int[] cached = getCachedIDs();
                    resolveReferencesToIDs(refs, cached);
                    Cacheable[] found = getCached(cached);
                    updateInPlace(repository, refs, found);
                }
            }

            // Returned the time of the data just read.
            return getParent().getTimestamp();
        }
    }
}
