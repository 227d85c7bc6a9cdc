using System;
using System.Collections;

namespace Eco.Web
{
	internal partial class EcoSpacePool
	{
		/// <summary>
		/// A pool keeping at most maxPool spaces of each EcoSpace type, each reused while it is
		/// younger than maxAge seconds (the appSettings MaxPool and MaxAge that PoolHandler reads).
		/// </summary>
		public EcoSpacePool(int maxPool, int maxAge)
		{
			m_Hashtable = new Hashtable();
			m_MaxPool = maxPool;
			m_MaxAge = TimeSpan.FromSeconds(maxAge);
		}
	}
}
