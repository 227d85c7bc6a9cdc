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

		/// <summary>
		/// The name under which collections look this reference up.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		protected internal abstract string getRefName();

		/// <summary>
		/// The ID under which collections look this reference up; by default the object's ID.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal virtual int getRefID()
		{
			return getID();
		}

		/// <summary>
		/// The name of the referenced object; by default its reference name.
		/// </summary>
		public virtual string getName()
		{
			return getRefName();
		}
	}
}
