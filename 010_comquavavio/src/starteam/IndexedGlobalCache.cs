/*
 * Tracks whether the cache's full list of IDs is current and uses that to choose how a refresh-all
 * runs: rebuild from an ID list, or defer to internalRefresh. Marking the IDs dirty, alone or
 * together with everything through setAllDirty, stores the stamp returned by setModified and marks
 * the whole cache dirty. refreshAllImpl clears the flag once it has loaded objects for the IDs.
 * Subclasses supply the complete ID list through fetchAllIDs.
 */
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(1056)]
	public abstract class IndexedGlobalCache : GlobalCache
	{
		/// <summary>
		/// Returns every ID for the repository; refreshAllImpl calls it when bMPX is false or the
		/// IDs are dirty.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		protected internal abstract int[] fetchAllIDs(object repository);

		private long m_IDsLastModified;

		private bool m_bIDsDirty;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)][com.ms.vjsharp.cor.JavaFlags(32770)]
		private void initFields()
		{
			m_IDsLastModified = 0L;
			// Starts dirty so the first full refresh fetches IDs instead of reading the cached
			// ones.
			m_bIDsDirty = true;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal IndexedGlobalCache(CacheManager C, int nInitialSize) : base(C, nInitialSize)
		{
			IndexedGlobalCache self = this;
			self.initFields();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		protected internal virtual void setIDsDirty()
		{
			IndexedGlobalCache self = this;
			self.setIDsDirty(true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaFlags(36)]
		protected internal override void setAllDirty()
		{
			IndexedGlobalCache self = this;
			base.setAllDirty();
			self.setIDsDirty(true);
		}

		private void setIDsDirty(bool bDirty)
		{
			m_bIDsDirty = bDirty;
			if (bDirty)
			{
				m_IDsLastModified = ((Cache) this).setModified();
				((GlobalCache) this).setCacheDirty(true);
			}
		}

		private bool getIDsDirty()
		{
			return m_bIDsDirty;
		}

		private long getIDsLastModified()
		{
			return m_IDsLastModified;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override void refreshAllImpl(object repository, Vector refs, long timestamp)
		{
			IndexedGlobalCache self = this;
			bool bMPX = ((Cache) this).isMPXAvailable();
			// Rebuilds when bMPX is false, when timestamp is zero or negative, or when it is older
			// than the last ID change. For example, timestamp 100 against a stamp of 150 rebuilds,
			// while 200 goes to internalRefresh.
			if (!bMPX || timestamp <= 0L || timestamp < self.getIDsLastModified())
			{
				int[] iDs = null;
				// Cached IDs are used only when bMPX holds and nothing has marked them dirty.
				if (bMPX && !self.getIDsDirty())
				{
					iDs = ((Cache) this).getCachedIDs();
				}
				else
				{
					iDs = fetchAllIDs(repository);
				}
				((ReferenceFactoryCache) this).resolveReferencesToIDs(refs, iDs);
				Cacheable[] cached = ((Cache) this).get(repository, iDs);
				// Cleared only after the objects are loaded, so an exception from fetchAllIDs or
				// get leaves the IDs dirty for the next refresh.
				self.setIDsDirty(false);
				((ReferenceFactoryCache) this).updateInPlace(repository, refs, cached);
			}
			else
			{
				((Cache) this).internalRefresh(repository, refs);
			}
		}
	}
}
