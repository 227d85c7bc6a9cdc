/*
 * Base for typed server items. Each one pairs a Type with a TypedResource_Data row of values held
 * as the cached object, and keeps a separate m_newData row for edits. Reads go through getData,
 * which prefers the edited row, then the cached row, and creates an empty cached row sized from
 * the type when none exists. getNewData creates the edited row on first need by copying the cached
 * one. Typed getters fetch a raw value through the abstract get and convert it with
 * Property.coerce, and paired count and data properties hold an integer list whose length is
 * stored separately.
 */
namespace com.quavavio.starteam
{
	using System;
	using System.ComponentModel;

	using com.quavavio.starteam.vts.pickle;
	using com.quavavio.util;

	/// <summary>
	/// Serves as a base for items on the server belonging to a type.
	/// </summary>
	public abstract partial class TypedResource : NamedCacheRef
	{
		/// <summary>
		/// Leaves both the type and the pending-edit row null.
		/// </summary>
		public TypedResource() : base(null)
		{
			fields_init();
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal TypedResource(Type type, TypedResource_Data data) : base(data)
		{
			fields_init();
			m_type = type;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal TypedResource(Type type) : base(null)
		{
			fields_init();
			m_type = type;
		}
		/// <summary>
		/// Returns the value of the named property.
		/// </summary>
		public abstract System.Object get(System.String propertyName);
		/// <summary>
		/// Sets the value of the named property; returns the previous value.
		/// </summary>
		public abstract System.Object put(System.String propertyName, System.Object value_Renamed);
		/// <summary>
		/// Sets the value of the property with the given ID; returns the previous value.
		/// </summary>
		public abstract System.Object putByPropertyID(int propertyID, System.Object value_Renamed);
		/// <summary>
		/// Returns the type this resource belongs to.
		/// </summary>
		public abstract Type getType();
		[com.ms.vjsharp.cor.JavaFlags(1024)]
		internal abstract void updateType(Type type);
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		protected internal abstract Property ensureProperty(System.String propertyName);
		[com.ms.vjsharp.cor.JavaFlags(1024)]
		internal abstract bool hasValue(System.String propertyName);
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override string getRefName()
		{
			// The name is the primary descriptor value of the current row;
			// TypedResource_Data.getName throws NoSuchPropertyException when the type has no
			// primary descriptor.
			return getData().getName();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal virtual TypedResource_Data getData()
		{
			// Pending edits win over the cached row, so once getNewData has been called, reads
			// through here see the uncommitted values.
			return m_newData == null?getCacheData():m_newData;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal virtual TypedResource_Data getCacheData()
		{
			// Lazily creates an empty row sized to the type's cacheable property count, so callers
			// of this method never receive a null row.
			if (this.getCachedObject() == null)
			{
				this.setCachedObject(new TypedResource_Data(this.getType().getData()));
			}
			return (TypedResource_Data)((System.Object)this.getCachedObject());
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal virtual TypedResource_Data getNewData()
		{
			// The first call copies the cached row, so edits land in a separate
			// TypedResource_Data; later calls return that same copy until it is cleared.
			if (m_newData == null)
			{
				m_newData = (TypedResource_Data)getCacheData().copy();
			}
			return m_newData;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
		public virtual int getInt(System.String propertyName)
		{
			// get supplies the raw value and coerce converts it to Integer before unboxing; the
			// declared exceptions cover unknown properties and values that cannot be cast.
			System.Object val = this.get(propertyName);
			java.lang.Class c = java.lang.Class.FromType(typeof(java.lang.Integer));
			java.lang.Integer value = (java.lang.Integer)Property.coerce(propertyName, val, c);
			return value.intValue();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
		public virtual System.String getString(System.String propertyName)
		{
			// Same pattern as getInt, with String as the target type and the coerced object
			// returned directly; the other typed getters below differ only in their target class.
			System.Object val = this.get(propertyName);
			java.lang.Class c = java.lang.Class.FromType(typeof(System.String));
			return (System.String)com.quavavio.starteam.Property.coerce(propertyName, val, c);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
		public virtual com.quavavio.util.OLEDate getOLEDate(System.String propertyName)
		{
			System.Object val = this.get(propertyName);
			java.lang.Class c = java.lang.Class.FromType(typeof(com.quavavio.util.OLEDate));
			return (com.quavavio.util.OLEDate)com.quavavio.starteam.Property.coerce(propertyName, val, c);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
		public virtual double getDouble(System.String propertyName)
		{
			System.Object val = this.get(propertyName);
			java.lang.Class c = java.lang.Class.FromType(typeof(java.lang.Double));
			java.lang.Double value = (java.lang.Double)com.quavavio.starteam.Property.coerce(propertyName, val, c);
			return value.doubleValue();
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
		public virtual sbyte[] getByteArray(System.String propertyName)
		{
			System.Object val = this.get(propertyName);
			java.lang.Class c = java.lang.Class.FromType(typeof(sbyte[]));
			return (sbyte[])com.quavavio.starteam.Property.coerce(propertyName, val, c);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;com/quavavio/starteam/NoSuchPropertyException;java/lang/ClassCastException;")]
		public virtual System.Int32[] getIntArray(System.String propertyName)
		{
			System.Object val = this.get(propertyName);
			java.lang.Class c = java.lang.Class.FromType(typeof(System.Int32[]));
			return (System.Int32[])com.quavavio.starteam.Property.coerce(propertyName, val, c);
		}
		
		public virtual PropertyNames getPropertyNames()
		{
			return getType().getServer().getPropertyNames();
		}
		public virtual TypeNames getTypeNames()
		{
			return getType().getServer().getTypeNames();
		}
		
		public virtual int[] getPossibleValues(System.String propertyName)
		{
			// The property is resolved by name through the type, and its enum values come from
			// that Property.
			Property prop = getType().propertyForName(propertyName);
			return prop.getEnumValues();
		}
		
		public virtual System.String getEnumDisplayName(System.String propertyName, int value)
		{
			Property prop = getType().propertyForName(propertyName);
			return prop.getEnumDisplayName(value);
		}
		
		public virtual void  addToIntArray(System.String countProperty, System.String dataProperty, int value)
		{
			// Reads the list trimmed to the count, appends the value and writes data, then count;
			// with count 2, data [4,9] and value 5 it stores [4,9,5] and count 3. Duplicates are
			// not checked.
			int[] cur = getIntArray(countProperty, dataProperty);
			int len = cur.Length;
			int[] renamed = new int[len + 1];
			int i;
			for (i = 0; i < len; i++)
			{
				renamed[i] = cur[i];
			}
			renamed[len] = value;
			put(dataProperty, renamed);
			put(countProperty, new java.lang.Integer(len + 1));
		}
		
		public virtual void  removeFromIntArray(System.String countProperty, System.String dataProperty, int value)
		{
			// Removes only the first match; [4,9,4] with value 4 becomes [9,4] with count 2.
			int[] cur = getIntArray(countProperty, dataProperty);
			int len = cur.Length;
			int found = - 1;
			int i;
			for (i = 0; i < len; i++)
			{
				if (cur[i] == value)
				{
					found = i;
					break;
				}
			}
			// When the value is absent, nothing is written, so neither property is marked as
			// changed.
			if (found < 0)
			{
				return ;
			}
			int[] renamed = new int[len - 1];
			int newIndex = 0;
			for (i = 0; i < len; i++)
			{
				if (i != found)
				{
					renamed[newIndex++] = cur[i];
				}
			}
			put(dataProperty, renamed);
			put(countProperty, new java.lang.Integer(len - 1));
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override int getRefID()
		{
			com.quavavio.util.Assert.internalError("TypedResource.getRefID()");
			return - 1;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal virtual void initializeCachedProperty(Property property, System.Object value)
		{
			// Writes straight into the cached row at the property's cache index, bypassing
			// m_newData, and marks that slot as stored; the cached object must already exist,
			// since this method does not create it.
			int ix = property.getCacheIndex();
			((TypedResource_Data)this.getCachedObject()).put(ix, value);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual System.String[] getStringArray(System.String countProperty, System.String dataProperty, System.String delimiter, bool bTrim)
		{
			System.Object value = get(countProperty);
			value = get(dataProperty);
			// Splits the data property's string on any of the delimiter characters, and a null
			// value gives an empty array; with "a; b", delimiter ";" and bTrim set, the result is
			// ["a","b"].
			System.String cur = (value == null)?"":(System.String)value;
			java.util.StringTokenizer parser = new java.util.StringTokenizer(cur, delimiter);
			int len = parser.countTokens();
			System.String[] renamed = new System.String[len];
			for (int i = 0; i < len; i++)
			{
				renamed[i] = parser.nextToken();
				if (bTrim)
				{
					renamed[i] = com.ms.vjsharp.lang.StringImpl.trim(renamed[i]);
				}
			}
			return renamed;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual int[] getIntArray(System.String countProperty, System.String dataProperty)
		{
			// The count property decides the length: [1,2,3] with count 2 returns [1,2], and an
			// equal length returns the same array.
			int[] arr = getIntArray(dataProperty);
			int len = getInt(countProperty);
			if (arr.Length == len)
			{
				return arr;
			}
			// A data array shorter than the count is reported as an internal error, and null is
			// returned.
			if (arr.Length > len)
			{
				int[] renamed = new int[len];
				for (int i = 0; i < len; i++)
				{
					renamed[i] = arr[i];
				}
				return renamed;
			}
			com.quavavio.util.Assert.internalError("TypedResource.getIntArray(), p=" + dataProperty + ", len=" + arr.Length + ", count=" + len);
			return null;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		
		protected internal virtual void  copyInto(TypedResource r)
		{
			// The target shares this resource's cached row but gets its own copy of any pending
			// edits, so its edits go into a separate row.
			r.m_type = this.m_type;
			r.setCachedObject(getCacheData()); // Okay to share this

			if (this.m_newData != null)
			{
				r.m_newData = (TypedResource_Data) this.m_newData.copy();
			}
			else
			{
				r.m_newData = null;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		
		protected internal virtual bool isEqualTo(TypedResource r)
		{
			// Different class IDs are unequal at once; otherwise every property of this type is
			// read by name from both resources and compared with Property.areValuesEqual.
			if (getType().getClassID() != r.getType().getClassID())
			{
				return false;
			}
			foreach (Property prop in getType().getProperties())
			{
				System.String propName = prop.getName();
				System.Object val1 = get(propName);
				System.Object val2 = r.get(propName);
				if (!Property.areValuesEqual(val1, val2))
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Returns a <code>String</code> representation of this resource.
		/// </summary>
		public override System.String ToString()
		{
			return base.ToString();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  fields_init()
		{
			// Runs first in every constructor; a null m_newData means no edits are pending.
			m_type = null;
			m_newData = null;
		}
	}
}
