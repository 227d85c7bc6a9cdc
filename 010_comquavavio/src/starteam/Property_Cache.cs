/*
 * Cache of Property_Data objects owned by a Server_CacheManager. Entries arrive only through
 * setPropertyData, and fetch reports an internal error instead of loading ids from a repository.
 */
using com.ms.win32;
using com.ms.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	public class Property_Cache : Cache
	{

		public Property_Cache(Server_CacheManager parent, int nInitialSize):base(parent, nInitialSize)
		{
		}

		public Property_Cache(Server_CacheManager parent):base(parent)
		{
		}

		public virtual Property_Data setPropertyData(Property_Data pd)
		{
			return (Property_Data) this.set(pd);
		}

		[JavaFlags(4)]
		protected internal override Cacheable[] fetch(object repository, int[] ids)
		{
			Assert.internalError("Property_Cache.fetch()");
			return null;
		}
	}
}
