/*
 * Stores one resource's property values in an array indexed by the cache indices its Type_Data
 * assigns. A bit set records which slots have been stored, so a stored null differs from a slot
 * never loaded. Lookups by name and by property ID go through Type_Data and throw
 * NoSuchPropertyException when the name or ID is unknown. The primary descriptor index taken from
 * the type drives getName, and replaceTypeData resizes the value array and bit set when the type's
 * property count changes.
 */
namespace com.quavavio.starteam
{
	
	using com.quavavio.starteam.vts.pickle;
	using com.quavavio.util;
	
	/**
	 * A container for typed resource data.
	 */
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public partial class TypedResource_Data : NamedCacheable
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal TypedResource_Data(Type_Data typeData)
		{
			// The type's primary descriptor index is captured here, and replaceTypeData refreshes
			// it when the type data is swapped.
			fields_init();
			m_typeData = typeData;
			m_nPrimaryDescriptorIndex = typeData.getPrimaryDescriptorIndex();
			initialize();
		}
		
		private void  initialize()
		{
			// Allocates an all-null value array and an empty stored map of the type's cacheable
			// count, then marks the row dirty; discard relies on this to wipe every slot.
			m_nSize = m_typeData.getCacheablePropertyCount();
			m_values = new System.Object[m_nSize];
			m_storedValueMap = new java.util.BitSet(m_nSize);
			setDirty(true);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal override System.Object copy()
		{
			// A fresh row for the same type is built first, then its map, size, descriptor index
			// and values are overwritten from this row.
			TypedResource_Data copy = new TypedResource_Data(m_typeData);
			this.copyMembersTo(copy);
			return copy;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal virtual void  copyMembersTo(TypedResource_Data copy)
		{
			copy.m_storedValueMap = (java.util.BitSet) m_storedValueMap.MemberwiseClone();
			copy.m_nSize = this.m_nSize;
			copy.m_nPrimaryDescriptorIndex = this.m_nPrimaryDescriptorIndex;
			if (this.m_values != null)
			{
				int len = this.m_values.Length;
				copy.m_values = new System.Object[len];
				for (int i = 0; i < len; i++)
				{
					Variant v = com.quavavio.starteam.vts.pickle.Variant.createVariant(this.m_values[i]);
					copy.m_values[i] = v.getData();
				}
			}
		}
		
		public override bool isEqualTo(Cacheable object_Renamed)
		{
			if (object_Renamed != null && object_Renamed is TypedResource_Data)
			{
				TypedResource_Data data = (TypedResource_Data) object_Renamed;
				if (this == data)
				{
					return true;
				}
				// The bit sets must be equal and report the same size; values are then compared
				// only where this row has stored one, so slots never stored are ignored.
				int len = m_storedValueMap.size();
				if (m_storedValueMap.Equals(data.m_storedValueMap) && len == data.m_storedValueMap.size())
				{
					for (int i = 0; i < len; i++)
					{
						if (this.hasValue(i) && !Property.areValuesEqual(this.get(i), data.get(i)))
						{
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal override int getID()
		{
			return ((java.lang.Integer) getByName("ID")).intValue();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual void  setID(int id)
		{
			putByName("ID", new java.lang.Integer(id));
		}
		
		public override System.String getName()
		{
			// -1 means the type flagged no primary descriptor, so there is no name and a formatted
			// NoSuchPropertyException naming the type is thrown.
			if (m_nPrimaryDescriptorIndex == - 1)
			{
				System.String key = com.quavavio.starteam.ResIDs.TYPE_HAS_NO_PRIMARY_DESCRIPTOR_FMT;
				System.Object[] params_Renamed = new System.Object[1];
				params_Renamed[0] = m_typeData.getName();
				throw new com.quavavio.starteam.NoSuchPropertyException(com.quavavio.starteam.Res.formatKey(key, params_Renamed));
			}
			return (System.String) get(m_nPrimaryDescriptorIndex);
		}
		
		public virtual void  remove(int index)
		{
			// Clears both the value and its stored bit, so hasValue reports false afterwards,
			// unlike put with null.
			m_values[index] = null;
			m_storedValueMap.clear(index);
		}
		
		public virtual void  discard()
		{
			// Only the ID survives: it is read before initialize wipes the row and written back
			// afterwards, leaving the ID slot as the only stored bit.
			int id = getID();
			initialize();
			setID(id);
		}
		
		public override System.String ToString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer(1000);
			System.String delim = "";
			// Output starts with the stored-bit map, followed by each cached name and its value in
			// Hashtable order.
			buffer.append(delim + m_storedValueMap.ToString());
			java.util.Enumeration names = m_typeData.getCachedPropertyNames();
			while (names.hasMoreElements())
			{
				System.String name = (System.String) names.nextElement();
				int index = m_typeData.indexForName(name);
				System.Object value_Renamed = (index <= - 1)?null:get(index);
				buffer.append(delim + name + ": " + ((value_Renamed != null)?value_Renamed:"null"));
				delim = ", ";
			}
			return buffer.ToString();
		}
		
		private void  validateIndex(int index)
		{
			// An index at or past the array's end is reported as an internal error before any
			// access.
			if (index >= m_values.Length)
			{
				com.quavavio.util.Assert.internalError("TypedResource_Data.validateIndex(), i=" + index + ", n=" + m_values.Length);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual void  replaceTypeData(Type_Data typeData)
		{
			// The new type data must carry the same class ID; the descriptor index is refreshed
			// every time, but the arrays are rebuilt only when the cacheable count changed.
			if (typeData.getID() != this.m_typeData.getID())
			{
				com.quavavio.util.Assert.internalError("TypedResource_Data.replaceTypeData(), typeData.getID()=" + typeData.getID() + ", m_typeData.getID()=" + this.m_typeData.getID());
			}
			m_typeData = typeData;
			m_nPrimaryDescriptorIndex = typeData.getPrimaryDescriptorIndex();
			int newSize = this.m_typeData.getCacheablePropertyCount();
			if (m_nSize != newSize)
			{
				int oldSize = this.m_nSize;
				this.m_nSize = newSize;
				
				// Copy (and convert) the old values into an array of the new size.
				if (this.m_values != null)
				{
					System.Object[] values = new System.Object[m_nSize];
					// Slots that fit both sizes carry over: shrinking from 6 to 4 keeps indices 0
					// to 3, and growing from 4 to 6 leaves 4 and 5 null.
					for (int i = 0; i < oldSize && i < m_nSize; i++)
					{
						Variant v = com.quavavio.starteam.vts.pickle.Variant.createVariant(m_values[i]);
						values[i] = v.getData();
					}
					m_values = values;
				}
				
				// Resize the map of stored values.
				java.util.BitSet bits = new java.util.BitSet(m_nSize);
				// The stored bit of every old slot is copied into the new map.
				for (int ib = 0; ib < oldSize; ib++)
				{
					if (m_storedValueMap.get(ib))
						bits.set(ib);
				}
				m_storedValueMap = bits;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual int indexForName(System.String name)
		{
			// Turns Type_Data's -1 for an unknown name into NoSuchPropertyException, so the
			// by-name accessors never index with -1.
			int i = m_typeData.indexForName(name);
			if (i == - 1)
			{
				throw new NoSuchPropertyException(m_typeData.getName(), name);
			}
			return i;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual int indexForPid(int pid)
		{
			int i = m_typeData.indexForPid(pid);
			if (i == - 1)
			{
				throw new NoSuchPropertyException(m_typeData.getName(), pid);
			}
			return i;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual int size()
		{
			return m_nSize;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual bool hasValue(int index)
		{
			// An index at or past the map's size reports false instead of reading a bit.
			return m_storedValueMap.size() > index && m_storedValueMap.get(index);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual bool hasValueForName(System.String name)
		{
			return this.hasValue(this.indexForName(name));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual bool hasValueForPid(int pid)
		{
			return this.hasValue(this.indexForPid(pid));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual bool hasValues(java.util.BitSet indices)
		{
			// Only indices below this row's size are checked; the set {0,3} needs slots 0 and 3
			// stored, and an empty set returns true.
			int len = this.size();
			for (int i = 0; i < len; i++)
			{
				if (indices.get(i))
				{
					if (!this.hasValue(i))
					{
						return false;
					}
				}
			}
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual bool hasValuesForNames(System.String[] names)
		{
			// An unknown name throws rather than returning false, because hasValueForName resolves
			// it through indexForName; an empty array returns true.
			int len = names.Length;
			for (int i = 0; i < len; i++)
			{
				if (!this.hasValueForName(names[i]))
				{
					return false;
				}
			}
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual System.Object get(int index)
		{
			this.validateIndex(index);
			return m_values[index];
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual System.Object getByName(System.String name)
		{
			return this.get(indexForName(name));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual System.Object getByPid(int pid)
		{
			return this.get(indexForPid(pid));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual System.Object put(int index, System.Object value)
		{
			// The stored bit is set even for a null value, so putting null counts as loaded; the
			// previous slot content is returned, which is null for a slot never stored.
			this.validateIndex(index);
			System.Object oldValue = m_values[index];
			m_values[index] = value;
			m_storedValueMap.set(index);
			return oldValue;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual System.Object putByName(System.String name, System.Object value)
		{
			return this.put(indexForName(name), value);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual System.Object putByPid(int pid, System.Object value)
		{
			return this.put(indexForPid(pid), value);
		}

		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  fields_init()
		{
			// A size and descriptor index of -1 mark an unset row until the constructor fills them
			// in.
			m_typeData = null;
			m_values = null;
			m_storedValueMap = null;
			m_nSize = - 1;
			m_nPrimaryDescriptorIndex = - 1;
		}
	}

	
	
}
