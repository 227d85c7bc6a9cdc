/*
 * Wraps a named cache-ref collection so that a ServerException thrown by refresh marks it
 * unsupported; after that, refresh does nothing and lookups by ID or name return null.
 */
using System;
using System.ComponentModel;

using com.ms.vjsharp;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam
{
	internal class QueryInfo_CacheRefCollection : NamedCacheRefCollection
	{
		public QueryInfo_CacheRefCollection(QueryInfo_Cache cache, Object repository) : 
				base (cache, repository) 
		{
			_initFieldsEarly();
		}
		
		internal QueryInfo_CacheRefCollection(QueryInfo_CacheRefCollection other) : base(other)
		{
			_initFieldsEarly();
			// Copies the flag so that a copy of an unsupported collection stays unsupported.
			m_bSupported = other.m_bSupported;
		}

		public override void refresh()
		{
			try
			{
				if (m_bSupported)
					base.refresh();
			}
			catch (ServerException)
			{
				m_bSupported = false;
			}
		}

		public override CacheRef getByID(int ID)
		{
			return (m_bSupported) ? base.getByID(ID) : null;
		}
		public override NamedCacheRef getByName(String name)
		{
			return (m_bSupported) ? base.getByName(name) : null;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void _initFieldsEarly()
		{
			// Starts as supported until a refresh throws ServerException.
			m_bSupported = true;
		}
		
		private bool m_bSupported;
	}
}
