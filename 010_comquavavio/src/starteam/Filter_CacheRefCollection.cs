/*
 * Wraps the filter cache refs for one type and stops using them once the server rejects a refresh.
 * m_bSupported starts true, and a ServerException from refresh sets it false for good. After that,
 * refresh does nothing and getByID and getByName return null. The copy constructor carries the
 * flag over.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class Filter_CacheRefCollection : NamedCacheRefCollection
	{
		private bool m_bSupported;
		
		public Filter_CacheRefCollection(Filter_Cache cache, Type type) : base(cache, type)
		{
			initFields();
		}
		
		[JavaFlags(0)]
		internal Filter_CacheRefCollection(Filter_CacheRefCollection other) : base(other)
		{
			initFields();
			this.m_bSupported = other.m_bSupported;
		}
		
		public override void  refresh()
		{
			try
			{
				if (this.m_bSupported)
				{
					base.refresh();
				}
			}
			catch (ServerException)
			{
				this.m_bSupported = false;
			}
		}
		
		public override CacheRef getByID(int ID)
		{
			if (this.m_bSupported)
			{
				return base.getByID(ID);
			}
			return null;
		}
		
		public override NamedCacheRef getByName(System.String name)
		{
			if (this.m_bSupported)
			{
				return base.getByName(name);
			}
			return null;
		}
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void initFields()
		{
			this.m_bSupported = true;
		}
	}
}
