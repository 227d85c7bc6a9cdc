namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(1056)]
	public abstract class NamedCacheable : com.quavavio.starteam.Cacheable
	{
		/// <summary>
		/// Only code inside this assembly can create subclasses.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal NamedCacheable()
		{
		}

		/// <summary>
		/// The name of the cached object.
		/// </summary>
		public abstract string getName();
	}
}
