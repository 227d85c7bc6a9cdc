using System;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	/// <summary>Abstract superclass of caches for TypedResource things.
	/// 
	/// 
	/// </summary>
	public abstract class TypedResource_Cache:IndexedSecureResourceCache
	{
		/// <summary>Creates an initialized cache.</summary>
		//UPGRADE_NOTE: The access level of the following method was changed from 'protected' to 'protected internal'. "ms3190"
		protected internal TypedResource_Cache(Server_CacheManager mgr, Type type, int nInitialSize):base(mgr, nInitialSize)
		{
			// Only the type's data is held, not the Type object.
			this.m_typeData = type.getData();
		}
		
		/// <summary>Creates an initialized cache.</summary>
		//UPGRADE_NOTE: The access level of the following method was changed from 'protected' to 'protected internal'. "ms3190"
		protected internal TypedResource_Cache(Server_CacheManager mgr, Type type):base(mgr)
		{
			this.m_typeData = type.getData();
		}
		
		/// <summary>Creates an empty cache.</summary>
		//UPGRADE_NOTE: The access level of the following method was changed from 'protected' to 'protected internal'. "ms3190"
		protected internal TypedResource_Cache(Server_CacheManager mgr, Type_Data data):base(mgr)
		{
			// For use when only the type's data is available.
			this.m_typeData = data;
		}
		
		public virtual Type_Data getTypeData()
		{
			return m_typeData;
		}
		
		public virtual System.String getTypeName()
		{
			// The name comes from the type data captured at construction.
			return m_typeData.getName();
		}

		/// <summary>
		/// The data an MPX object event carries: the object's ID and the property values it
		/// sent, each in its cache slot; slots the event did not send stay unset.
		/// </summary>
		internal virtual TypedResource_Data getData(MPXObjectEvent @event)
		{
			TypedResource_Data data = new TypedResource_Data(m_typeData);
			data.setID(@event.getObjectID());
			for (java.util.Enumeration e = @event.getPropertyIDs(); e.hasMoreElements(); )
			{
				java.lang.Integer pid = (java.lang.Integer) e.nextElement();
				int index = m_typeData.indexForPid(pid.intValue());
				if (index >= 0)
				{
					data.put(index, @event.getValue(pid));
				}
			}
			return data;
		}

		protected Type_Data m_typeData;
	}
}
