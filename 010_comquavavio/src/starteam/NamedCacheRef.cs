namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(1056)]
	public abstract class NamedCacheRef : com.quavavio.starteam.CacheRef
	{
		/// <summary>
		/// Passes the shared cacheable to the base reference without copying it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal NamedCacheRef(com.quavavio.starteam.NamedCacheable cacheable) : base(cacheable)
		{
		}
	}
}
