using System;

namespace com.quavavio.starteam
{
	
	/// <summary>
	/// Typed resource whose values are read from current data and written to new data, coercing
	/// each value to its property's type.
	/// </summary>
	public class SimpleTypedResource:TypedResource
	{
		//UPGRADE_NOTE: The access level of the following method was changed from 'default(package)' to 'internal'. "ms3190"
		internal SimpleTypedResource(Type type, TypedResource_Data data):base(type, data)
		{
		}
		
		public SimpleTypedResource(Type type):base(type)
		{
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'protected' to 'protected internal'. "ms3190"
		protected internal override int getRefID()
		{
			// The reference ID is the same as getID, so subclasses that override getID change
			// both.
			return getID();
		}
		
		public override int getID()
		{
			// this should probably be overridden
			com.quavavio.util.Assert.internalError("SimpleTypedResource.getID()");
			// Reached only when a subclass does not override getID; -1 is returned after the
			// internal error is reported.
			return -1;
		}
		
		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <seealso cref="put">
		/// </seealso>
		public override System.Object get(System.String propertyName)
		{
			return getData().getByName(propertyName);
		}
		
		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <seealso cref="get(String)">
		/// </seealso>
		public override System.Object put(System.String propertyName, System.Object value_Renamed)
		{
			Property p = ensureProperty(propertyName);
			// Values are coerced to the property's type before storing, so callers may pass a
			// loosely typed value.
			value_Renamed = p.coerce(value_Renamed);
			return getNewData().putByName(propertyName, value_Renamed);
		}
		
		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <seealso cref="get(String)">
		/// </seealso>
		public override System.Object putByPropertyID(int propertyID, System.Object value_Renamed)
		{
			Property prop = m_type.propertyForPID(propertyID);
			// An unknown property ID is reported with the type name and the ID.
			if (prop == null)
				throw new NoSuchPropertyException(getType().getName(), propertyID);
			
			value_Renamed = prop.coerce(value_Renamed);
			return getNewData().putByPid(propertyID, value_Renamed);
		}
		
		public override Type getType()
		{
			return m_type;
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'default(package)' to 'internal'. "ms3190"
		internal override void  updateType(Type type)
		{
			if (type != null)
			{
				// A replacement type must share this type's database table name and class ID;
				// anything else is reported as an internal error and the current type is kept.
				if (type.getDBTableName().Equals(this.m_type.getDBTableName()) && type.getClassID() == m_type.getClassID())
				{
					this.m_type = type;
				}
				else
				{
					com.quavavio.util.Assert.internalError("SimpleTypedResource.updateType(), " + "name1=" + this.m_type.getDBTableName() + ", name2=" + type.getDBTableName() + ", id1=" + m_type.getClassID() + ", id2=" + type.getClassID());
				}
			}
			else
			{
				// A null type is reported and the current type is kept.
				com.quavavio.util.Assert.internalError("SimpleTypedResource.updateType(), type=null");
			}
		}
		
		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <exception cref="java.lang.ClassCastException">if the property value read from the
		/// underlying storage has a different type than the one asked for
		/// </exception>
		public override int getInt(System.String propertyName)
		{
			return base.getInt(propertyName);
		}

		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <exception cref="java.lang.ClassCastException">if the property value read from the
		/// underlying storage has a different type than the one asked for
		/// </exception>
		public override System.String getString(System.String propertyName)
		{
			return base.getString(propertyName);
		}
		
		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <exception cref="java.lang.ClassCastException">if the property value read from the
		/// underlying storage has a different type than the one asked for
		/// </exception>
		public override com.quavavio.util.OLEDate getOLEDate(System.String propertyName)
		{
			return base.getOLEDate(propertyName);
		}
		
		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <exception cref="java.lang.ClassCastException">if the property value read from the
		/// underlying storage has a different type than the one asked for
		/// </exception>
		public override double getDouble(System.String propertyName)
		{
			return base.getDouble(propertyName);
		}
		
		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <exception cref="java.lang.ClassCastException">if the property value read from the
		/// underlying storage has a different type than the one asked for
		/// </exception>
		public override sbyte[] getByteArray(System.String propertyName)
		{
			return base.getByteArray(propertyName);
		}
		
		/// <exception cref="NoSuchPropertyException">if the given property does not exist
		/// </exception>
		/// <exception cref="java.lang.ClassCastException">if the property value read from the
		/// underlying storage has a different type than the one asked for
		/// </exception>
		public override int[] getIntArray(System.String propertyName)
		{
			return base.getIntArray(propertyName);
		}
		
		public override PropertyNames getPropertyNames()
		{
			return base.getPropertyNames();
		}
		
		public override TypeNames getTypeNames()
		{
			return base.getTypeNames();
		}
		
		public override int[] getPossibleValues(System.String propertyName)
		{
			return base.getPossibleValues(propertyName);
		}
		
		public override System.String getEnumDisplayName(System.String propertyName, int value)
		{
			return base.getEnumDisplayName(propertyName, value);
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'protected' to 'protected internal'. "ms3190"
		protected internal override Property ensureProperty(System.String propertyName)
		{
			// Unknown property names throw rather than returning null, so callers can use the
			// result directly.
			Property p = m_type.propertyForName(propertyName);
			if (p == null)
				throw new NoSuchPropertyException(propertyName);
			return p;
		}
		
		/// <summary>
		/// Stores a value the server assigned straight into the cached data, bypassing put, so it
		/// is neither coerced nor counted as an unsaved change.
		/// </summary>
		internal virtual void cacheValue(System.String propertyName, System.Object value_Renamed)
		{
			getCacheData().putByName(propertyName, value_Renamed);
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'default(package)' to 'internal'. "ms3190"
		internal override bool hasValue(System.String propertyName)
		{
			return getData().hasValueForName(propertyName);
		}
	}
}
