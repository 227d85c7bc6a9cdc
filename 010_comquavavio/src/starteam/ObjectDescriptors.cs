/*
 * Wraps a DescriptorData object held through CacheRef and forwards descriptor lookups to it. The
 * data object is fetched from the cache again on every call.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class ObjectDescriptors : CacheRef
	{
		[JavaFlags(0)]
		internal ObjectDescriptors(DescriptorData data) : base(data)
		{
		}

		[JavaFlags(0)]
		internal virtual DescriptorData getData()
		{
			return (DescriptorData) ((CacheRef) this).getCachedObject();
		}

		[JavaFlags(0)]
		internal virtual object getDescriptor(int nIndex)
		{
			return this.getData().getDescriptor(nIndex);
		}

		[JavaFlags(0)]
		internal virtual object[] getDescriptors()
		{
			return this.getData().getDescriptors();
		}
	}
}
