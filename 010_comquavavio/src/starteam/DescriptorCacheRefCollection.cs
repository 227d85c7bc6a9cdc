/*
 * A cache-ref collection over a DescriptorCache that loads all of its refs lazily on the first
 * populate. It can refresh selected IDs and looks refs up by ID through a hashtable. That table is
 * rebuilt only when the newer of the collection's timestamp and the cache's last-modified time has
 * passed the time of the last rebuild. The plain refresh and isRefreshRequired overrides go to
 * Assert.internalError, so callers use refreshAll, refreshIDs and the matching checks.
 */
namespace com.quavavio.starteam
{
	using System;
	using System.ComponentModel;
	using com.quavavio.util;

	internal class DescriptorCacheRefCollection : CacheRefCollection
	{
		public DescriptorCacheRefCollection(DescriptorCache cache, Server repository) : base(cache, repository)
		{
			InitBlock();
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_bPopulated = false;
		}

		public override void populate()
		{
			if (!m_bPopulated)
			{
				refreshAll();
			}
		}

		/// <summary>
		/// Splits the IDs into those with a ref, which are refreshed together in one cache call,
		/// and unknown IDs, which are fetched from the cache. Example: for {5, 9} with only 5
		/// known, ref 5 is refreshed, 9 is fetched, and a ref for it is appended if the cache
		/// returns one.
		/// </summary>
		public virtual void  refreshIDs(int[] objectIDs)
		{
			int inx;
			
			java.util.Vector refs = new java.util.Vector();
			java.util.Vector ids = new java.util.Vector();
			
			for (inx = 0; inx < objectIDs.Length; inx++)
			{
				int id = objectIDs[inx];
				CacheRef ref_Renamed = getByID(id);
				if (ref_Renamed == null)
				{
					ids.addElement(new java.lang.Integer(id));
					continue;
				}
				refs.addElement(ref_Renamed);
			}
			m_cache.refresh(m_repository, refs);
			int[] missing;
			
			{
				missing = new int[ids.size()];
				for (inx = 0; inx < missing.Length; inx++)
				{
					missing[inx] = ((java.lang.Integer) ids.elementAt(inx)).intValue();
				}
			}
			
			Cacheable[] missingItems = m_cache.get(m_repository, missing);
			for (inx = 0; inx < missingItems.Length; inx++)
			{
				// Null results for IDs the cache could not supply are skipped, so the collection
				// can end up with fewer refs than requested IDs.
				if (missingItems[inx] != null)
				{
					m_refs.addElement(m_cache.newCacheRef(m_repository, missingItems[inx]));
				}
			}
			m_timestamp = m_cache.getParent().getTimestamp();
		}

		public virtual void  refreshAll()
		{
			// The previous timestamp goes to the cache, which returns the new one. Setting
			// m_bPopulated stops populate from loading everything again.
			m_timestamp = m_cache.refreshAll(m_repository, m_refs, m_timestamp);
			m_bPopulated = true;
		}

		public virtual bool isRefreshAllRequired()
		{
			return m_cache.isRefreshAllRequired(m_refs, m_timestamp);
		}

		public override CacheRef getByID(int ID)
		{
			refreshHashtable();
			// The lookup casts the stored ref to ObjectDescriptors, so refs in this collection
			// must be of that type.
			return (ObjectDescriptors) m_idHashedRefs.get(new java.lang.Integer(ID));
		}

		public override void  refresh()
		{
			Assert.internalError("DescriptorCacheRefCollection.refresh()");
		}

		public override bool isRefreshRequired()
		{
			Assert.internalError("DescriptorCacheRefCollection.isRefreshRequired()");
			return false;
		}

		public virtual bool isRefreshIDsRequired(int[] objIDs)
		{
			java.util.Vector refs = new java.util.Vector();
			
			for (int i = 0; i < objIDs.Length; i++)
			{
				CacheRef ref_Renamed = getByID(objIDs[i]);
				if (ref_Renamed != null)
				{
					refs.addElement(ref_Renamed);
				}
				else
				{
					// An ID with no ref means a refresh is needed at once, without asking the
					// cache.
					return true;
				}
			}
			return m_cache.isRefreshRequired(refs);
		}

		public virtual java.util.Hashtable getCachedIDs()
		{
			refreshHashtable();
			return m_idHashedRefs;
		}

		public virtual int[] getPropertyIDs()
		{
			return ((DescriptorCache) m_cache).getPropertyIDs(m_repository);
		}

		private long getLastModified()
		{
			return System.Math.Max(m_timestamp, m_cache.getLastModified());
		}

		private void  refreshHashtable()
		{
			// Example: timestamp 100, cache last-modified 150 and table built at 120 give 150 >
			// 120, so the table is rebuilt and stamped 150. An empty collection skips the rebuild
			// and keeps its previous table.
			if (m_refs.size() > 0 && m_idHashtableTimestamp < getLastModified())
			{
				m_idHashedRefs = new java.util.Hashtable(m_refs.size());
				java.util.Enumeration enum_Renamed = m_refs.elements();
				while (enum_Renamed.hasMoreElements())
				{
					CacheRef ref_Renamed = (CacheRef) enum_Renamed.nextElement();
					int id = ref_Renamed.getCachedObject().getID();
					m_idHashedRefs.put(new java.lang.Integer(id), ref_Renamed);
				}
				m_idHashtableTimestamp = getLastModified();
			}
		}

		private bool m_bPopulated;
	}
}
