/*
 * Refreshes all cached resources by always fetching the complete ID list from the subclass's
 * fetchAllIDs, mapping the given references onto those IDs, loading the objects and updating the
 * references in place. It keeps no ID freshness state, so the timestamp argument is ignored.
 */
using java.lang;
using java.util;
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(1056)]
	public abstract class IndexedSecureResourceCache : SecureResourceCache
	{
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		protected internal abstract int[] fetchAllIDs(object repository);

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal IndexedSecureResourceCache(CacheManager C, int nInitialSize) : base(C, nInitialSize)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal IndexedSecureResourceCache(CacheManager C) : base(C)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override void refreshAllImpl(object repository, Vector refs, long timestamp)
		{
			int[] IDs = fetchAllIDs(repository);
			((ReferenceFactoryCache) this).resolveReferencesToIDs(refs, IDs);
			Cacheable[] C = ((Cache) this).get(repository, IDs);
			((ReferenceFactoryCache) this).updateInPlace(repository, refs, C);
		}
	}
}
