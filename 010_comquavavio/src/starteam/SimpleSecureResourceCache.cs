using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
	/// A SecureResourceCache whose objects the server can only send all at once: fetchAll reads every object of
	/// the repository (a type (its filters and queries), with access checked per object by the server), and reading some objects means reading them all and picking those.
	/// </summary>
	[JavaFlags(1056)]
	public abstract class SimpleSecureResourceCache : SecureResourceCache
	{
		[JavaFlags(4)]
		protected internal SimpleSecureResourceCache(CacheManager C, int nInitialSize) : base(C, nInitialSize)
		{
		}

		[JavaFlags(4)]
		protected internal SimpleSecureResourceCache(CacheManager C) : base(C)
		{
		}

		/// <returns> every object of the repository, from the server </returns>
		[JavaFlags(1028)]
		protected internal abstract Cacheable[] fetchAll(object repository);

		/// <summary>
		/// Reads everything, keeps it in the cache, drops what the server no longer has, and
		/// points the references at the cached objects, adding references for new objects.
		/// </summary>
		[JavaFlags(4)]
		protected internal override void refreshAllImpl(object repository, java.util.Vector refs, long timestamp)
		{
			Cacheable[] all = fetchAll(repository);
			if (all == null)
			{
				all = new Cacheable[0];
			}
			int[] ids = new int[all.Length];
			java.util.Hashtable current = new java.util.Hashtable();
			for (int i = 0; i < all.Length; i++)
			{
				ids[i] = all[i].getID();
				set(all[i]);
				current.put(new java.lang.Integer(ids[i]), all[i]);
			}
			int[] cachedIDs = getCachedIDs();
			for (int i = 0; i < cachedIDs.Length; i++)
			{
				if (current.get(new java.lang.Integer(cachedIDs[i])) == null)
				{
					discard(cachedIDs[i]);
				}
			}
			resolveReferencesToIDs(refs, ids);
			updateInPlace(repository, refs, getCached(ids));
		}

		/// <summary>
		/// Reads everything and returns the objects with the given IDs, in ID order; an ID the
		/// server does not have gives null.
		/// </summary>
		[JavaFlags(4)]
		protected internal override Cacheable[] fetch(object repository, int[] ids)
		{
			Cacheable[] all = fetchAll(repository);
			java.util.Hashtable byID = new java.util.Hashtable();
			if (all != null)
			{
				for (int i = 0; i < all.Length; i++)
				{
					byID.put(new java.lang.Integer(all[i].getID()), all[i]);
				}
			}
			Cacheable[] result = new Cacheable[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				result[i] = (Cacheable)byID.get(new java.lang.Integer(ids[i]));
			}
			return result;
		}
	}
}
