using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Labels are stored in the item cache as a collection of cache references.
	/// </summary>
	/// <seealso cref="CacheRefCollection"/>
	/// <seealso cref="NamedCacheRefCollection"/>
	[JavaFlags(32)]
	internal class Label_CacheRefCollection : NamedCacheRefCollection
	{
		/// <summary>
		/// Construct a Label_CacheRefCollection
		/// Sets the reference object for the cache (normally the cache).
		/// </summary>
		/// <param name="cache">The item cache responsible for this reference (normally
		/// the one generating it).</param>
		/// <param name="repository">The repository object in which the item resides.</param>
		public Label_CacheRefCollection(Label_Cache cache, Label_Repository repository)
			: base(cache, repository)
		{
		}

		/// <summary>
		/// Construct a Label_CacheRefCollection and copy values from another copy.
		/// </summary>
		/// <param name="other">The other Label_CacheRefCollection from which to copy values.</param>
		[JavaFlags(0)]
		internal Label_CacheRefCollection(Label_CacheRefCollection other)
			: base(other)
		{
		}
	}
}
