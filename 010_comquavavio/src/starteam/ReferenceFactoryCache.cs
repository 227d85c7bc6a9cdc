/*
 * Keeps a cache's list of CacheRef handles in step with a list of object IDs, and creates new
 * references for objects added to it. Subclasses supply refreshAll and newCacheRef. updateInPlace
 * lets the base Cache update the objects, then wraps each surplus object in a reference from
 * newCacheRef. resolveReferencesToIDs prunes references whose IDs are no longer wanted and
 * reorders the ID array to match the survivors; when m_bDiscardUnreferencedObjects is set, it also
 * discards the pruned objects from the cache. isRefreshAllRequired decides from a caller's
 * timestamp whether a full refresh is needed.
 */
using com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	[JavaFlags(1056)]
	public abstract class ReferenceFactoryCache : Cache
	{
		/// <summary>
		/// When true, the IDs pruned by resolveReferencesToIDs are passed to discard; InitBlock
		/// sets it true for every constructor.
		/// </summary>
		[JavaFlags(4)]
		protected internal bool m_bDiscardUnreferencedObjects;
		
		/// <summary>
		/// Brings refs up to date for the repository; SecureResourceCache's version returns the
		/// parent's current timestamp for the caller to pass next time.
		/// </summary>
		[JavaFlags(1028)]
		protected internal abstract long refreshAll(object repository, java.util.Vector refs, long timestamp);
		
		/// <summary>
		/// Creates the reference through which callers see a cached object.
		/// </summary>
		[JavaFlags(1028)]
		protected internal abstract CacheRef newCacheRef(object repository, Cacheable obj);
		
		[JavaFlags(4)]
		protected internal ReferenceFactoryCache(CacheManager C, int nInitialSize) : base(C, nInitialSize)
		{
			InitBlock();
		}
		
		[JavaFlags(4)]
		protected internal ReferenceFactoryCache(CacheManager C) : base(C)
		{
			InitBlock();
		}
		
		[JavaFlags(36)]
		protected internal virtual bool isRefreshAllRequired(java.util.Vector refs, long timestamp)
		{
			// Holds the instance lock while reading cache state. A full refresh is needed when the
			// caller has no usable timestamp (zero or negative), when isMPXAvailable reports
			// false, or when the timestamp predates getLastModified; e.g. timestamp 100 with last
			// modified 120 returns true.
			lock (this) 
			{
				if (timestamp <= 0L)
					return true;
				if (!isMPXAvailable())
					return true;
				if (timestamp < getLastModified())
					return true;
				return false;
			}
		}
		
		[JavaFlags(4)]
		protected internal virtual bool resolveReferencesToIDs(java.util.Vector refs, int[] ids)
		{
			// A removed list is collected only when discarding is on; with null, the static
			// overload prunes refs without recording their IDs.
			java.util.Vector removed = (m_bDiscardUnreferencedObjects) ? new java.util.Vector() : null;
			bool retVal = resolveReferencesToIDs(refs, ids, removed);
			// Discarding runs only after refs and ids have been fully settled by the static
			// overload.
			if (removed != null && removed.size() > 0)
			{
				java.util.Enumeration enum_Renamed = removed.elements();
				while (enum_Renamed.hasMoreElements())
				{
					java.lang.Integer object_Renamed = (java.lang.Integer)enum_Renamed.nextElement();
					discard(object_Renamed.intValue());
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Returns false only when refs already match ids one for one and in order, so nothing
		/// changes. When refs is shorter than ids and matches their front, both are left as they
		/// are and true is returned.
		/// </summary>
		public static bool resolveReferencesToIDs(java.util.Vector refs, int[] ids, java.util.Vector removed)
		{
			// An empty refs returns true without touching ids.
			if (refs.size() == 0)
				return true;
			// Fast path: compares ref IDs in order with the front of ids; a null ref or the first
			// differing ID falls through to the full merge.
			if (refs.size() <= ids.Length)
			{
				bool mismatch = false;
				int index = 0;
				java.util.Enumeration enum_Renamed = refs.elements();
				while (enum_Renamed.hasMoreElements())
				{
					CacheRef ref_Renamed = (CacheRef) enum_Renamed.nextElement();
					if (ref_Renamed == null)
					{
						mismatch = true;
						break;
					}
					int id = ref_Renamed.getCachedObject().getID();
					if (id != ids[index++])
					{
						mismatch = true;
						break;
					}
				}
				if (!mismatch)
					return (refs.size() == ids.Length) ? false : true;
			}
			// Full merge: every wanted ID goes into a hashtable, and duplicate IDs collapse to one
			// entry.
			java.util.Hashtable map = new java.util.Hashtable();
			for (int i = 0; i < ids.Length; i++)
			{
				int id = ids[i];
				java.lang.Integer val = new java.lang.Integer(id);
				map.put(val, val);
			}
			// Walking backwards keeps removeElementAt from shifting entries not yet visited. A ref
			// whose ID is in the map claims that entry; nulls and unmatched refs are removed, and
			// unmatched IDs go in at the front of removed so it keeps refs' original order.
			for (int j = refs.size() - 1; j >= 0; j--)
			{
				CacheRef ref_Renamed = (CacheRef) refs.elementAt(j);
				if (ref_Renamed == null)
				{
					refs.removeElementAt(j);
					continue;
				}
				int id = ref_Renamed.getCachedObject().getID();
				java.lang.Integer val = new java.lang.Integer(id);
				if (map.containsKey(val))
					map.remove(val);
				else
				{
					refs.removeElementAt(j);
					if (removed != null)
						removed.insertElementAt(new java.lang.Integer(id), 0);
				}
			}
			// Rewrites ids: surviving refs fill it from the front in refs order, then IDs left in
			// the map (wanted but without a ref) fill it from the back in hashtable order.
			// Example: refs [5,7,9] and ids [7,9,11] give refs [7,9], ids [7,9,11] and removed
			// [5].
			int k = ids.Length;
			int front = 0;
			java.util.Enumeration e = refs.elements();
			while (e.hasMoreElements())
			{
				CacheRef ref_Renamed = (CacheRef) e.nextElement();
				int id = ref_Renamed.getCachedObject().getID();
				ids[front++] = id;
			}
			e = map.elements();
			while (e.hasMoreElements())
			{
				java.lang.Integer val = (java.lang.Integer) e.nextElement();
				int id = val.intValue();
				ids[--k] = id;
			}
			map.clear();
			return true;
		}
		
		[JavaFlags(4)]
		protected internal override void  updateInPlace(object repository, java.util.Vector refs, Cacheable[] objs)
		{
			// The base update runs first; then each object past the current refs count gets a new
			// reference, e.g. 3 refs and 5 objects adds refs for objs[3] and objs[4].
			base.updateInPlace(repository, refs, objs);
			int nInitialSize = refs.size();
			for (int k = objs.Length, i = nInitialSize; i < k; i++)
				refs.addElement((object) newCacheRef(repository, objs[i]));
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void  InitBlock()
		{
			// Discarding pruned objects is on by default.
			m_bDiscardUnreferencedObjects = true;
		}
	}
}
