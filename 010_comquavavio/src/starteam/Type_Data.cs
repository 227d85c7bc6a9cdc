/*
 * Holds one server type's class ID, table name, canonical name, translation cache and list of
 * Property_Data. It also builds lookups from property ID and from internal name to a position in
 * that list. The constructor sorts the list with the nested comparer, then stamps each property
 * with its position as its cache index. Those positions are what TypedResource_Data uses to size
 * and index its value arrays. A static table marks certain table names as fixed types, and copy
 * and isEqualTo work over the sorted property list.
 */
namespace com.quavavio.starteam
{
	
	using com.quavavio.starteam.vts.pickle;
	using com.quavavio.util;
	
	/**
	 * A container for cached server type data.
	 */
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public partial class Type_Data : NamedCacheable
	{
		
		/// <summary>
		/// Order matters here: defaults first, then the shared fixed-type table, then sorting, and
		/// only then index assignment, because each cache index is a position in the sorted list.
		/// </summary>
		public Type_Data(int classID, System.String DBTableName, System.String canonicalName, java.util.Vector propertyData, TranslationCache tcache)
		{
			fields_init();
			m_tcache = tcache;
			m_classID = classID;
			m_DBTableName = DBTableName;
			m_canonicalName = canonicalName;
			initFixedTypes();
			if (propertyData != null)
			{
				m_propertyData = propertyData;
				// Sorting reorders m_propertyData in place through the comparer's get and set, so
				// built-in properties come first and user-defined ones follow, each group in
				// ascending ID order.
				com.quavavio.util.QuickSort.sort(new PropertyDataComparer(this));
				
				// Every sorted property is cacheable, so the count equals the list length; five
				// properties get indices 0 through 4 and a count of 5.
				m_cacheableCount = m_propertyData.size();
				m_propertyIndexByPid = new java.util.Hashtable(m_cacheableCount);
				m_propertyIndexByName = new java.util.Hashtable(m_cacheableCount);
				java.util.Enumeration props = m_propertyData.elements();
				int index = 0;
				while (props.hasMoreElements())
				{
					Property_Data propertyData_Renamed = (Property_Data) props.nextElement();
					propertyData_Renamed.setCacheIndex(index);
					// Both maps point to the same index; if two properties share an ID or an
					// internal name, Hashtable.put keeps the later index.
					m_propertyIndexByPid.put(new java.lang.Integer(propertyData_Renamed.getID()), new java.lang.Integer(index));
					m_propertyIndexByName.put(propertyData_Renamed.getInternalName(), new java.lang.Integer(index));
					index++;
				}
				// Only a type built with property data can be flagged as fixed; with a null list
				// m_bFixedType stays false.
				if (m_fixedTypes.get(DBTableName) != null)
				{
					m_bFixedType = true;
				}
			}
			else
			{
				// With no property data both lookups stay empty, so indexForPid and indexForName
				// return -1 and the cacheable count stays 0.
				m_propertyData = new java.util.Vector();
				m_propertyIndexByPid = new java.util.Hashtable();
				m_propertyIndexByName = new java.util.Hashtable();
			}
		}

		/// <summary>
		/// Adapts the owner's property vector to QuickSort, which reads and writes elements through
		/// get and set on that vector.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		internal class PropertyDataComparer : com.quavavio.util.Sortable
		{
			private Type_Data m_owner;

			public PropertyDataComparer(Type_Data owner)
			{
				m_owner = owner;
			}

			public virtual int compare(object x, object y)
			{
				Property_Data p1 = (Property_Data) x;
				Property_Data p2 = (Property_Data) y;
				// Built-in properties sort before user-defined ones, and IDs order each group; for
				// built-in ID 7 against user-defined ID 2 the result is -1, so 7 comes first.
				if (p1.isUserDefined() == p2.isUserDefined())
				{
					return p1.getID() - p2.getID();
				}
				else
				{
					return p1.isUserDefined() ? 1 : -1;
				}
			}

			public virtual object get(int i)
			{
				return m_owner.m_propertyData.elementAt(i);
			}

			public virtual void set(int i, object obj)
			{
				m_owner.m_propertyData.setElementAt(obj, i);
			}

			public virtual int size()
			{
				return m_owner.m_propertyData.size();
			}
		}
		
		/// <summary>
		/// The property list is rebuilt as a new Vector holding each Property_Data's copy(), and
		/// the translation cache is copied when one is present.
		/// </summary>
		internal override System.Object copy()
		{
			Type_Data copy = (Type_Data) base.copy();
			copy.m_propertyData = new java.util.Vector(this.m_propertyData.size());
			java.util.Enumeration props = m_propertyData.elements();
			while (props.hasMoreElements())
			{
				copy.m_propertyData.addElement(((Property_Data) props.nextElement()).copy());
			}
			copy.m_tcache = (m_tcache == null)?null:m_tcache.copy();
			return copy;
		}
		
		internal override int getID()
		{
			return m_classID;
		}
		
		public override System.String getName()
		{
			return m_canonicalName;
		}
		
		public virtual System.String getDisplayName()
		{
			return (m_tcache == null)?null:m_tcache.getDisplayName();
		}
		
		public override bool isEqualTo(Cacheable object_Renamed)
		{
			if (object_Renamed != null && object_Renamed is Type_Data)
			{
				Type_Data data = (Type_Data) object_Renamed;
				// Class ID, table name and property count must match before any property is
				// compared; properties are then paired by position, which relies on both lists
				// being in the constructor's sort order, and the translation caches are compared
				// last.
				if (m_classID == data.getID() && System.String.Equals(m_DBTableName, data.getDBTableName()) && m_propertyData.size() == data.m_propertyData.size())
				{
					for (int i = 0; i < m_propertyData.size(); i++)
					{
						Property_Data prop1 = (Property_Data) m_propertyData.elementAt(i);
						Property_Data prop2 = (Property_Data) data.m_propertyData.elementAt(i);
						if (!prop1.isEqualTo(prop2))
						{
							return false;
						}
					}
					if (!TranslationCache.areEqual(m_tcache, data.m_tcache))
					{
						return false;
					}
					return true;
				}
			}
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual int getPrimaryDescriptorIndex()
		{
			// -1 means not yet found; the first property flagged as primary descriptor sets it. If
			// no property is flagged, it stays -1 and the scan runs again on every call.
			if (m_nPrimaryDescriptorIndex == - 1)
			{
				for (int i = 0; i < m_propertyData.size(); i++)
				{
					Property_Data propertyData_Renamed = (Property_Data) m_propertyData.elementAt(i);
					if (propertyData_Renamed.isPrimaryDescriptor())
					{
						m_nPrimaryDescriptorIndex = indexForName(propertyData_Renamed.getInternalName());
						break;
					}
				}
			}
			return m_nPrimaryDescriptorIndex;
		}
		
		/// <summary>
		/// Reverse of indexForPid; the index must be within the property list, since it goes
		/// straight to elementAt.
		/// </summary>
		public virtual int pidForIndex(int i)
		{
			return ((Property_Data) m_propertyData.elementAt(i)).getID();
		}
		
		public virtual int indexForPid(int pid)
		{
			// Returns -1 for an unknown ID; TypedResource_Data turns that -1 into
			// NoSuchPropertyException.
			java.lang.Integer i = (java.lang.Integer) m_propertyIndexByPid.get(new java.lang.Integer(pid));
			return (i != null)?i.intValue():- 1;
		}
		
		public virtual int indexForName(System.String name)
		{
			java.lang.Integer i = (java.lang.Integer) m_propertyIndexByName.get(name);
			return (i != null)?i.intValue():- 1;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual java.util.Enumeration getCachedPropertyNames()
		{
			// The names come in Hashtable order, not sorted order; TypedResource_Data.ToString
			// walks them.
			return m_propertyIndexByName.keys();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual TranslationCache getTranslationCache()
		{
			return m_tcache;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual void  setTranslationCache(TranslationCache tcache)
		{
			m_tcache = tcache;
		}
		
		public virtual System.String getDBTableName()
		{
			return m_DBTableName;
		}
		
		public virtual System.String getCanonicalName()
		{
			return m_canonicalName;
		}

		public virtual java.util.Vector getPropertyData()
		{
			return m_propertyData;
		}
		
		public virtual bool isFixedType()
		{
			return m_bFixedType;
		}
		
		public virtual int getCacheablePropertyCount()
		{
			return m_cacheableCount;
		}
		
		/// <summary>
		/// Fills the shared static table once, on the first construction; the stored values only
		/// mark presence, since the constructor tests only for non-null.
		/// </summary>
		private static void  initFixedTypes()
		{
			if (m_fixedTypes == null)
			{
				m_fixedTypes = new java.util.Hashtable();
				m_fixedTypes.put("Dependencies", java.lang.Boolean.TRUE);
				m_fixedTypes.put("CStDependencies", java.lang.Boolean.TRUE);
				m_fixedTypes.put("ItemReference", java.lang.Boolean.TRUE);
				m_fixedTypes.put("ConfigLabel", java.lang.Boolean.TRUE);
				m_fixedTypes.put("CStConfigLabel", java.lang.Boolean.TRUE);
				m_fixedTypes.put("ProfileData", java.lang.Boolean.TRUE);
				m_fixedTypes.put("ProfileType", java.lang.Boolean.TRUE);
				m_fixedTypes.put("Project", java.lang.Boolean.TRUE);
				m_fixedTypes.put("CStServerProject", java.lang.Boolean.TRUE);
				m_fixedTypes.put("PromotionModel", java.lang.Boolean.TRUE);
				m_fixedTypes.put("CStPromotionModel", java.lang.Boolean.TRUE);
				m_fixedTypes.put("PromotionState", java.lang.Boolean.TRUE);
				m_fixedTypes.put("CStPromotionState", java.lang.Boolean.TRUE);
				m_fixedTypes.put("CStUser", java.lang.Boolean.TRUE);
				m_fixedTypes.put("UserObject", java.lang.Boolean.TRUE);
				m_fixedTypes.put("CStUserObject", java.lang.Boolean.TRUE);
				m_fixedTypes.put("View", java.lang.Boolean.TRUE);
				m_fixedTypes.put("CStView", java.lang.Boolean.TRUE);
				m_fixedTypes.put("WorkRecord", java.lang.Boolean.TRUE);
				m_fixedTypes.put("CStWorkRec2", java.lang.Boolean.TRUE);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal virtual long getLastCached()
		{
			return m_timeCached;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal virtual void  setLastCached(long newTimestamp)
		{
			m_timeCached = newTimestamp;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal virtual bool sameTimestamp(Type_Data a)
		{
			// True when both were stamped with the same value through setLastCached; an unstamped
			// instance reports 0.
			return (getLastCached() == a.getLastCached()) ? true : false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  fields_init()
		{
			// Called first by the constructor, so every field starts from these defaults; -1 marks
			// the primary descriptor index as not yet computed.
			m_timeCached = 0L;
			m_classID = - 1;
			m_nPrimaryDescriptorIndex = - 1;
			m_DBTableName = "";
			m_canonicalName = "";
			m_bFixedType = false;
			m_propertyData = null;
			m_propertyIndexByPid = null;
			m_propertyIndexByName = null;
			m_cacheableCount = 0;
		}
	}
}
