/*
 * Wraps a server-side type record (a Type_Data held through the NamedCacheRef cache) and exposes
 * its properties, filters, queries, catalog, listeners and access-control lists. Properties live
 * in three hashtables keyed by ID, exact name and upper-case name. refreshPropertyMaps fills them
 * at construction and merges into them again whenever setCachedObject installs new data. Filter
 * and query collections, the catalog and the filter and query class IDs are built or fetched on
 * first use and cached until clearMembers or refreshMembers resets them. Filter and query event
 * marshalers are shared with the Type instance that the server's TypeEvent_Marshaler holds for the
 * same class ID, and ACL calls go through SecurityAccess with this type as the container.
 */
using System;
using System.ComponentModel;
using com.ms.lang;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.util;
using com.quavavio.util;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.names;
using System.Runtime.CompilerServices;
using com.quavavio.starteam;

namespace com.quavavio.starteam
{
	/// <summary>
	/// The <code>Type</code> class represents a type in StarTeam.
	/// A type defines the meaning and behavior of records.  This information
	/// includes the <i>name</i> of the type, the set of associated <i>properties</i>, and 
	/// the associated persistent storage table.
	/// </summary>
	[JavaInterfaces("2;java/lang/Cloneable;com/quavavio/starteam/ISecurableContainer;")]
	public partial class Type : NamedCacheRef, System.ICloneable, ISecurableContainer
	{
		/// <summary>
		/// Construct a new Type.
		/// This constructor is only to be used as a temporary Type when
		/// querying for Type information from a server and as such
		/// a single global instance is used.
		/// </summary>
		[JavaFlags(0)]
		internal Type(Server server, Type_Data data) : base(data)
		{
			// initializeFields must run first: it creates the empty property hashtables that
			// refreshPropertyMaps fills, and it sets m_server to null, so the server has to be
			// assigned after it.
			initializeFields();
			m_server = server;
			refreshPropertyMaps();
		}

		/// <summary>
		/// The cached object is always treated as a Type_Data, and every data accessor below reads
		/// through this cast, so after setCachedObject they all see the new data at once.
		/// </summary>
		[JavaFlags(0)] internal virtual Type_Data getData()
		{
			return (Type_Data) getCachedObject();
		}

		private void refreshPropertyMaps()
		{
			// Merges rather than replaces. A property whose name is already mapped, matched
			// exactly or ignoring case, keeps its Property object and is refreshed in place, so
			// references held elsewhere stay valid; a new name is added to all three maps.
			// Properties absent from the new data are left in the maps.
			Vector propertyVector = getData().getPropertyData();
		
			for(int i = 0; i < propertyVector.size(); i++)
			{
				// A temporary Property is built from each data entry; it is stored only if its
				// name is new, otherwise it only serves as the source for refreshFrom.
				Property property = new Property(this, (Property_Data)propertyVector.elementAt(i));
			
				if (!hasPropertyForName(property.getName()))
				{
					addProperty(property);
				}
				else
				{	// The object already exists, refresh from it.
					Property myProperty = propertyForName(property.getName());
					myProperty.refreshFrom(property);
				}
			}
		}

		[JavaFlags(4)] internal override void setCachedObject(Cacheable obj)
		{
			// The base call comes first so that getData already returns the new Type_Data when the
			// property maps are merged from it.
			base.setCachedObject(obj);
			refreshPropertyMaps();
		}
	
		[JavaFlags(4)] protected internal override String getRefName()
		{
			return getName();
		}
	
		// ***** FOR INTERNAL USE ***** //
		[JavaFlags(0)] internal virtual void setDirty()
		{
			// Marks this type's class ID dirty in the server's type cache, using the same ID that
			// getClassID reads from the data.
			Type_Cache Type_Cache = getServer().getServerCacheManager().getTypeCache();
			Type_Cache.setObjectDirty(getClassID());
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
        public virtual int pidForIndex(int i)
		{
			// Index and PID translations are answered by the Type_Data, not by the property
			// hashtables here, so they follow the cached data's own numbering.
			return getData().pidForIndex(i);
		}

		[JavaFlags(0)] internal virtual int indexForPid(int pid)
		{
			return getData().indexForPid(pid);
		}

		[JavaFlags(0)] internal virtual int indexForName(String name)
		{
			return getData().indexForName(name);
		}

		[JavaFlags(0)] internal virtual int getPrimaryDescriptorIndex()
		{
			return getData().getPrimaryDescriptorIndex();
		}

		[JavaFlags(0)] internal virtual Enumeration getCachedPropertyNames()
		{
			return getData().getCachedPropertyNames();
		}
	
		//Methods for the filter attribute
		private Type_CacheManager getTypeCacheManager()
		{
			// The per-type cache manager is looked up by class ID on every call; the filter and
			// query caches used below come from it.
			return m_server.getServerCacheManager().getTypeCacheManager(getClassID());
		}

		private Filter_CacheRefCollection getFilterCacheRefCollection()
		{
			// Created on first use and then kept; clearMembers empties it but keeps the object, so
			// later calls reuse the same collection.
			if (m_filters == null)
			{
				m_filters = new Filter_CacheRefCollection(getTypeCacheManager().getFilterCache(),this);
			}
			return m_filters;
		}

		private QueryInfo_CacheRefCollection getQueryInfoCacheRefCollection()
		{
			if (m_queries == null)
			{
				m_queries = new QueryInfo_CacheRefCollection(getTypeCacheManager().getQueryInfoCache(),this);
			}
			return m_queries;
		}

		[JavaFlags(0)] internal virtual void clearMembers()
		{
			// Empties filters and queries and resets both class ID flags, so getFilterClassID and
			// getQueryClassID ask the server again. The catalog is dropped entirely, and
			// getCatalog builds a new one on next use.
			if (m_filters != null)
			{
				m_filters.clear();
			}
			m_bFilterClassIDRetrieved = false;

			if (m_queries != null)
			{
				m_queries.clear();
			}
			m_bQueryClassIDRetrieved = false;

			if (m_catalog != null)
			{
				m_catalog = null;  // discards it
			}
		}
		
		[JavaFlags(0)] internal virtual void refreshMembers()
		{
			// Only collections that exist and report a needed refresh are refreshed, and only then
			// is the matching class ID flag reset. The catalog, if present, is refreshed
			// unconditionally.
			if (m_filters != null && m_filters.isRefreshRequired())
			{
				m_filters.refresh();
				m_bFilterClassIDRetrieved = false;
			}
			if (m_queries != null && m_queries.isRefreshRequired())
			{
				m_queries.refresh();
				m_bQueryClassIDRetrieved = false;
			}
			if (m_catalog != null)
			{
				m_catalog.refresh();
			}
		}

		[JavaFlags(0)] internal virtual bool isRefreshMembersRequired()
		{
			// Returns true as soon as any existing member needs a refresh; members never created
			// count as not needing one, so a new Type returns false.
			if (m_filters != null && m_filters.isRefreshRequired())
			{
				return true;
			}
			if (m_queries != null && m_queries.isRefreshRequired())
			{
				return true;
			}
			if (m_catalog != null && m_catalog.isRefreshRequired())
			{
				return true;
			}
			return false;
		}

		/// <summary>Description copied from <code>Type</code>
		/// Inherited <code>Type</code> method.
		/// </summary>
		public virtual void discardFiltersAndQueries()
		{
			// Unlike clearMembers, this leaves the class ID flags and the catalog alone, and it
			// does nothing for collections not yet created.
			if (m_filters != null)
			{
				m_filters.discard();
			}

			if (m_queries != null)
			{
				m_queries.discard();
			}
		}
		public virtual Type copy()
		{
			// Scope 3 has bit 2 set, so the copy gets its own Property objects. Bits 4 and 8 are
			// clear, so filters and queries are rebuilt only through the SCOPE_CUSTOM test.
			return copy(3);
		}
		private Type copy(int scope)
		{
			try
			{
				// MemberwiseClone is shallow: the copy shares the server, catalog, component info,
				// event marshalers and, unless replaced below, the property maps and the filter
				// and query collections with this instance.
				Type retType = (Type)MemberwiseClone();
				
				if ((scope & 2) != 0)
				{
					// Fresh maps are needed because the clone still points at this instance's
					// hashtables; adding copied properties to those would hit the duplicate-name
					// check in addProperty and mix the two types' properties.
					retType.m_pids                = new Hashtable();
					retType.m_properties          = new Hashtable();
					retType.m_propertiesUpperCase = new Hashtable();

					Property[] thisProps = getProperties();
					for(int i = 0; i < thisProps.Length; ++i)
					{
						retType.addProperty(thisProps[i].copy());
					}
				}

				// Filters are copied when bit 4 is set, or when the SCOPE_CUSTOM bits are set and
				// this type already holds populated filters. With bit 4 set,
				// getFilterCacheRefCollection creates this type's collection if it is missing, and
				// the copy is built from it. Otherwise the copy keeps sharing this m_filters.
				if (((scope & 4) != 0) ||
					((scope & SCOPE_CUSTOM) != 0 && m_filters != null && m_filters.isPopulated()))
					retType.m_filters = new Filter_CacheRefCollection(
						getFilterCacheRefCollection());
				// The same rule applies to queries, with bit 8 in place of bit 4.
				if (((scope & 8) != 0) ||
					((scope & SCOPE_CUSTOM) != 0 && m_queries != null && m_queries.isPopulated()))
					retType.m_queries = new QueryInfo_CacheRefCollection(
						getQueryInfoCacheRefCollection());

				return retType;
			}
			catch(java.lang.CloneNotSupportedException)
			{
				Assert.internalError("Type.copy()");
				
				return null;
			}
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual bool isEqualTo(Type type)
		{
            // Null compares as unequal; otherwise equality is decided entirely by the Type_Data,
            // not by the property maps or cached members.
            if (type == null)
                return false;

			return getData().isEqualTo(type.getData());
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual Server getServer()
		{
			return m_server;
		}
	
		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual Catalog getCatalog()
		{
			// Built once and reused until clearMembers sets it back to null.
			if (m_catalog == null)
			{
				m_catalog = new Catalog(m_server, this, -1);
			}

			return m_catalog;
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual String getDisplayName()
		{
			// When the server localizes, its supplied display name is used; otherwise the
			// canonical name is localized on the client through NameUtils.
			if (m_server.getSupportedFeatures().isServerLocalized())
			{
				return getData().getDisplayName();
			}
			else
			{
				String name = getName();
				return NameUtils.getLocalizedTypeName(this, name);
			}
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public override String getName()
		{
			// The canonical name is derived once from the DB table name through the server's type
			// names and then cached. Nothing in this class resets it, so it keeps its value across
			// setCachedObject.
			if (m_name == null)
			{
				m_name = m_server.getTypeNames().getCanonicalName(getData().getDBTableName());
			}
			return m_name;
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual String getDBTableName()
		{
			return getData().getDBTableName();
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual int getClassID()
		{
			return getData().getID();
		}

		/// <summary>Description copied from <code>Type</code>
		/// Inherited <code>Type</code> method.
		/// </summary>
		public override String ToString()
		{
			return getDisplayName();
		}

		/// <summary>
		/// Until this is called with non-null info, the type is not a component type and
		/// getComponentGUID returns null.
		/// </summary>
		[JavaFlags(0)] internal virtual void setComponentInfo(ServerComponentInfo info)
		{
			m_componentInfo = info;
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual bool isComponentType()
		{
			return m_componentInfo != null;
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual bool isItemType()
		{
			// Item types are the component types other than the project type, compared by
			// canonical name.
			return isComponentType() && 
				!getName().Equals(getServer().getTypeNames().PROJECT);
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual bool isMPXSupported()
		{
			bool bNotAudit = true;
			TypeNames tn = getServer().getTypeNames();
			String name = getName();
			// Item types qualify unless they are the audit type; any other type qualifies only if
			// its name matches one of the system types listed below, and otherwise gets false.
			if (isItemType())
				return !name.Equals(tn.AUDIT) && bNotAudit;
			if (name.Equals(tn.FOLDER))  return true;
			if (name.Equals(tn.LABEL))   return true;
			if (name.Equals(tn.PROJECT)) return true;
			if (name.Equals(tn.TYPE))    return true;
			if (name.Equals(tn.USER))    return true;
			if (name.Equals(tn.USERACCOUNT))    return true;
			if (name.Equals(tn.VIEW))    return true;
			return false;
		}
		
		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual GUID getComponentGUID()
		{
			// Null for a type that is not a component type.
			if (m_componentInfo != null)
			{
				return m_componentInfo.getID();
			}
			else
			{
				return null;
			}
		}

		/// <summary>Description copied from <code>Type</code>
		/// Inherited <code>Type</code> method.
		/// </summary>
		[JavaFlags(0)] internal virtual void addProperty(Property property)
		{
			String propertyName = property.getName();

			// The duplicate check goes through _propertyForName, so names that differ only in case
			// also count as duplicates.
			if (hasPropertyForName(propertyName))
			{
				Assert.internalError("Type.addProperty(), name="+propertyName);
			}
						
			// Put it in the hashtables keyed by ID, by name and by upper-case name
			m_pids.put(new java.lang.Integer(property.getID()), property);
			// The exact-name map serves normal lookups and counts. The upper-case map lets lookups
			// ignore case, and the ID map serves propertyForPID and hasPropertyForPID.
			m_properties.put(propertyName, property);
			m_propertiesUpperCase.put
                (StringImpl.toUpperCase(propertyName),
                  (property));
		}

		private Property _propertyForName(String propertyName)
		{
			// Tries the exact-case match first, then a case-insensitive match through the
			// upper-case map. Example: with "Status" stored, "Status" hits the first map, while
			// "status" misses it and hits the second, since it upper-cases to "STATUS".
			Property ret = (Property)m_properties.get(propertyName);
			if (ret == null)
			{
				return (Property)m_propertiesUpperCase.get(StringImpl.toUpperCase(propertyName));
			}
			else
			{
				return ret;
			}
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual Property propertyForName(String propertyName)
			// throws NoSuchPropertyException
		{
			Property p = _propertyForName(propertyName);
			// A missing name raises NoSuchPropertyException rather than returning null;
			// hasPropertyForName tests without throwing.
			if (p == null)
				throw new NoSuchPropertyException(getName(), propertyName);
			return p;
		}
	
		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual bool hasPropertyForName(String propertyName)
		{
			return _propertyForName(propertyName) != null;
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual Property propertyForPID(int propertyID)
			// throws NoSuchPropertyException

		{
			// The PID is boxed because the hashtable keys are the java.lang.Integer values
			// addProperty stored; the lookup is exact, with no fallback.
			java.lang.Integer boxedPropertyID = new java.lang.Integer(propertyID);

			Property p = (Property)(m_pids.get(boxedPropertyID));

			if (p == null)
				throw new NoSuchPropertyException(getName(), propertyID);
			return p;
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual bool hasPropertyForPID(int propertyID)
		{
			java.lang.Integer boxedPropertyID = new java.lang.Integer(propertyID);

            Property p = (Property)m_pids.get(boxedPropertyID);

            return p != null;
        }
		
		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual Property[] propertiesForNames(String[] propertyNames)
			// throws NoSuchPropertyException
		{
			Property[] properties = null;

			// Null asks for every property, in getProperties' order. Otherwise the result follows
			// the order of the input names, and the first unknown name throws, so no partial array
			// is returned.
			if (propertyNames == null)
			{
				return getProperties();
			}
			
			properties = new Property[propertyNames.Length];

			for (int i = 0; i < propertyNames.Length; i++)
			{
				properties[i] = propertyForName(propertyNames[i]);
			}

			return properties;
		}
		
		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual int getPropertyCount()
		{
			// Counts entries in the exact-name map, which gets one entry per added property.
			return m_properties.size();
		}

		[JavaFlags(0)] internal virtual int getCacheablePropertyCount()
		{
			return getData().getCacheablePropertyCount();
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual Property[] getProperties()
		{
			// Order follows the hashtable's enumeration, which has no defined relation to the
			// order the properties were added or to their indexes.
			Property[] properties = new Property[m_properties.size()];
			Enumeration elements = m_properties.elements();
			int i = 0;
 			while(elements.hasMoreElements())
 			{
 				properties[i++] = (Property)elements.nextElement();
 			}

			return properties;
		}

		[JavaFlags(0)] internal virtual Property[] getDescriptors()
		{
			// Primary descriptors go to the front and other descriptors to the back;
			// non-descriptors are skipped. If several properties are primary, the one enumerated
			// last ends up first.
			Vector v = new Vector();
			Property[] properties = getProperties();
			for (int i=0; i < properties.Length; i++)
			{
				if (properties[i].isPrimaryDescriptor())
				{
					v.insertElementAt(properties[i], 0);
				}
				else
				if (properties[i].isDescriptor())
				{
					v.addElement(properties[i]);
				}
			}

			Property[] dl = new Property[v.size()];
			v.copyInto(dl);
			return dl;
		}

		[JavaFlags(0)] internal virtual int getFilterClassID() // throws IOException
		{
			// Fetched from the server once and cached. A type with no component GUID, or whose
			// GUID maps to component ID 0, gets -1 without any server call. The flag is reset by
			// clearMembers, and by refreshMembers when it refreshes filters.
			if (!m_bFilterClassIDRetrieved)
			{
				Server server = getServer();
				GUID guid = server.getComponentGUID(this);
				if (guid == null || server.getComponentID(guid) == 0)
				{
					m_filterClassID = -1;
				}
				else
				{
					CmdGetFilterClassID cmdGetClassID = new CmdGetFilterClassID(server, getClassID());
					cmdGetClassID.execute();
					m_filterClassID = cmdGetClassID.m_classID;
				}
				
				m_bFilterClassIDRetrieved = true;
			}
			return m_filterClassID;
		}

		[JavaFlags(0)] internal virtual int getQueryClassID() // throws IOException
		{
			// Same caching rule as getFilterClassID, using the query flag and CmdGetQueryClassID.
			if (!m_bQueryClassIDRetrieved)
			{
				Server server = getServer();
				GUID guid = server.getComponentGUID(this);
				if (guid == null || server.getComponentID(guid) == 0)
				{
					m_queryClassID = -1;
				}
				else
				{
					CmdGetQueryClassID cmdGetClassID = new CmdGetQueryClassID(server, getClassID());
					cmdGetClassID.execute();
					m_queryClassID = cmdGetClassID.m_classID;
				}
				
				m_bQueryClassIDRetrieved = true;
			}
			return m_queryClassID;
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual void refreshFiltersAndQueries()
		{
			// Unlike refreshMembers, this creates the collections if they are missing and
			// refreshes both regardless of isRefreshRequired.
			getQueryInfoCacheRefCollection().refresh();
			getFilterCacheRefCollection().refresh();
		}

		[JavaFlags(0)] internal virtual Filter_Cache getFilterCache() // throws IOException
		{
			return getTypeCacheManager().getFilterCache();
		}

		[JavaFlags(0)] internal virtual QueryInfo_Cache getQueryInfoCache() // throws IOException
		{
			return getTypeCacheManager().getQueryInfoCache();
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual Filter[] getFilters()
		{
			// Populating first makes the collection load from the server if needed, which may do
			// I/O. The returned array is new on each call.
			getFilterCacheRefCollection().populate(); // throws IOException
			Vector filtersVector = getFilterCacheRefCollection().getRefs();

			Filter[] filters = new Filter[filtersVector.size()];
			Enumeration elements = filtersVector.elements();
			int i = 0;
 			while(elements.hasMoreElements())
 			{
 				filters[i++] = (Filter)elements.nextElement();
 			}

			return filters;
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual Filter getFilterForName(String name)
			// throws NoSuchFilterException; IOException
		{
			// A miss after population raises IllegalArgumentException rather than returning null.
			getFilterCacheRefCollection().populate(); // can throw IOException
			Filter f = (Filter)getFilterCacheRefCollection().getByName(name);
			if (f != null)
				return f;
			throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.NO_SUCH_FILTER_NAME_FMT,
				new object[] {name}));
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual Filter getFilterForID(int ID)
			// throws NoSuchFilterException; IOException
		{
			// Same as getFilterForName, but matched by ID.
			getFilterCacheRefCollection().populate(); // can throw IOException
			Filter f = (Filter)getFilterCacheRefCollection().getByID(ID);
			if (f != null)
				return f;
			throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.NO_SUCH_FILTER_ID_FMT,
				new object[] {new java.lang.Integer(ID)}));
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual QueryInfo[] getQueries()
		{
			// Same pattern as getFilters, applied to the query collection.
			getQueryInfoCacheRefCollection().populate(); // throws IOException
			Vector queriesVector = getQueryInfoCacheRefCollection().getRefs();

			QueryInfo[] queries = new QueryInfo[queriesVector.size()];
			Enumeration elements = queriesVector.elements();
			int i = 0;
 			while(elements.hasMoreElements())
 			{
 				queries[i++] = (QueryInfo)elements.nextElement();
			}

			return queries;
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual QueryInfo getQueryForName(String name)
			// throws NoSuchQueryInfoException; IOException
		{
			// A miss raises IllegalArgumentException, as it does for filters.
			getQueryInfoCacheRefCollection().populate(); // can throw IOException
			QueryInfo q = (QueryInfo)getQueryInfoCacheRefCollection().getByName(name);
			if (q != null)
				return q;
			throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.NO_SUCH_QUERY_NAME_FMT,
				new object[] {name}));
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual QueryInfo getQueryForID(int ID)
			// throws NoSuchQueryInfoException; IOException
		{
			getQueryInfoCacheRefCollection().populate(); // can throw IOException
			QueryInfo q = (QueryInfo)getQueryInfoCacheRefCollection().getByID(ID);
			if (q != null)
				return q;
			throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.NO_SUCH_QUERY_ID_FMT,
				new object[] {new java.lang.Integer(ID)}));
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		[System.Obsolete()] public virtual AclEntry[] getACL()
		{
			// Does exactly what getComponentACL does.
			return SecurityAccess.getComponentACL(this);
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual AclEntry[] getComponentACL()
		{
			return SecurityAccess.getComponentACL(this);
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		[System.Obsolete()] public virtual void setACL(AclEntry[] acl)
		{
			// Same call as setComponentACL.
			SecurityAccess.setComponentACL(this, true, acl);
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual void setComponentACL(AclEntry[] acl)
		{
			SecurityAccess.setComponentACL(this, true, acl);
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual AclEntry[] getFilterACL()
		{
			// Filter ACLs are addressed by the filter class ID. Reading it may need a server call
			// the first time, and it is -1 for a type without a registered component.
			return SecurityAccess.getComponentLevelACL(this, getFilterClassID());
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual void setFilterACL(AclEntry[] acl)
		{
			SecurityAccess.setComponentLevelACL(this, getFilterClassID(), true, acl);
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual AclEntry[] getQueryACL()
		{
			// Same as the filter ACL, but addressed by getQueryClassID.
			return SecurityAccess.getComponentLevelACL(this, getQueryClassID());
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual void setQueryACL(AclEntry[] acl)
		{
			SecurityAccess.setComponentLevelACL(this, getQueryClassID(), true, acl);
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual bool isRefreshFiltersAndQueriesRequired()
		{
			// Creates the collections on first call, unlike isRefreshMembersRequired, which treats
			// absent ones as not needing a refresh.
			return getFilterCacheRefCollection().isRefreshRequired() ||
				getQueryInfoCacheRefCollection().isRefreshRequired();
		}

		[JavaFlags(0)] internal virtual Item[] getItems(Folder folder)
		{
			// Folders keep their item collections by type name, so this type's canonical name
			// selects the folder's collection.
			String name = getName();
			Item_CacheRefCollection collection =
				folder.getItemCollection(name);
			collection.populateItems();
			return collection.toArray();
		}

		[JavaFlags(0)] internal virtual void populate(Folder folder, String[] propertyNames, int depth)
		{
			String name = getName();
			// The collections of this folder and its subfolders down to depth are gathered and
			// handed to the static helper as one batch; isRefreshRequired and refresh below gather
			// them the same way.
			Vector folders = folder.getItemCollections(name, depth);
			Item_CacheRefCollection.populate(folders, propertyNames);
		}

		[JavaFlags(0)] internal virtual bool isRefreshRequired(Folder folder, String[] propertyNames, int depth)
		{
			String name = getName();
			Vector folders = folder.getItemCollections(name, depth);
			return Item_CacheRefCollection.isRefreshRequired(folders, propertyNames);
		}

		[JavaFlags(0)] internal virtual void refresh(Folder folder, String[] propertyNames, int depth)
		{
			String name = getName();
			Vector folders = folder.getItemCollections(name, depth);
			Item_CacheRefCollection.refresh(folders, propertyNames);
		}
		[JavaFlags(0)] internal virtual void discard(Folder folder, int depth) // throws IOException
		{
			// Discards this type's items from every folder in the tree flattened to depth, then
			// also clears the items that the folder's view keeps for the type.
			String name = getName();
			Vector folders = new Vector();
			Folder.flattenFolderTree(folder, folders, depth);
			for (int i = 0; i < folders.size(); i++)
			{
				Folder f = (Folder) folders.elementAt(i);
				f.discardItems(name);
			}

			folder.getView().clearItemsForType(name);
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual void addTypeListener(TypeListener listener)
		{
			// Listeners are registered on the server-wide type marshaler together with this type.
			getTypeEventMarshaler().addListener(listener, this);
		}
	
		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual void removeTypeListener(TypeListener listener)
		{
			getTypeEventMarshaler().removeListener(listener, this);
		}

		[JavaFlags(0)] internal virtual TypeEvent_Marshaler getTypeEventMarshaler() // throws IOException
		{
			return getServer().getTypeEventMarshaler();
		}

		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual void addFilterQueryListener(IFilterQueryListener listener)
		{
			// A listener implementing both interfaces is registered with both marshalers. One
			// implementing neither raises IllegalArgumentException naming the two accepted
			// interfaces.
			bool recognized = false;
			if (listener is FilterListener)
			{
				getFilterEventMarshaler().addListener((FilterListener)listener);
				recognized = true;
			}
			if (listener is QueryListener)
			{
				getQueryEventMarshaler().addListener((QueryListener)listener);
				recognized = true;
			}
			if (!recognized)
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.UNRECOGNIZED_LISTENER_FMT,
					new object[] {Res.formatKey(ResIDs.LIST_FMT,
					new object[] {"FilterListener", "QueryListener"})}));
		}
	
		/// <summary>
		/// Inherited method.
		/// </summary>
		public virtual void removeFilterQueryListener(IFilterQueryListener listener)
		{
			// Listeners of neither kind are ignored here rather than rejected.
			if (listener is FilterListener)
			{
				getFilterEventMarshaler().removeListener((FilterListener)listener);
			}
			if (listener is QueryListener)
			{
				getQueryEventMarshaler().removeListener((QueryListener)listener);
			}
		}

		[JavaFlags(0)] internal virtual FilterEvent_Marshaler getFilterEventMarshaler() // throws IOException
		{
			// Only the Type instance that the server's type marshaler holds for this class ID
			// creates a marshaler. Any other instance with that ID borrows that instance's
			// marshaler, so listeners for one class ID share it. Locking on this instance guards
			// the creation.
			if (m_filterEventMarshaler == null)
			{
				// Double checked lock to reduce contention.
				lock(this)
				{
					if (m_filterEventMarshaler == null)
					{
						int        typeID                = getClassID();
						TypeEvent_Marshaler typeEventMarshaler        = getServer().getTypeEventMarshaler();
						Type         typeEventMarshalerDotType = typeEventMarshaler.getType(typeID);

						if (this != typeEventMarshalerDotType)
							m_filterEventMarshaler = typeEventMarshalerDotType.getFilterEventMarshaler();
						else
							m_filterEventMarshaler = new FilterEvent_Marshaler(this);
					}
				}
			}
			return m_filterEventMarshaler;
		}

		[JavaFlags(0)] internal virtual QueryEvent_Marshaler getQueryEventMarshaler() // throws IOException
		{
			// Same delegation as getFilterEventMarshaler, for query events.
			if (m_queryEventMarshaler == null)
			{
				// Double checked lock to reduce contention.
				lock(this)
				{
					if (m_queryEventMarshaler == null)
					{
						int        typeID                = getClassID();
						TypeEvent_Marshaler typeEventMarshaler        = getServer().getTypeEventMarshaler();
						Type         typeEventMarshalerDotType = typeEventMarshaler.getType(typeID);

						if (this != typeEventMarshalerDotType)
							m_queryEventMarshaler = typeEventMarshalerDotType.getQueryEventMarshaler();
						else
							m_queryEventMarshaler = new QueryEvent_Marshaler(this);
					}
				}
			}
			return m_queryEventMarshaler;
		}

		private void cacheTranslations()
		{
			Server ServerTMP = getServer();
			// One server command returns property info and a translation cache for this class ID.
			// Each existing Property whose ID appears in the reply has its data set from the
			// reply, and properties missing from it keep their old data.
			CmdRefreshClassInfo cmdRefreshClassInfo = new CmdRefreshClassInfo(3);
			((com.quavavio.starteam.vts.comm.CommandMacro)cmdRefreshClassInfo).execute(ServerTMP.useConnection(), ServerTMP.getSession().getID(), 0, getClassID());
			PropertyInfo2[] propList = cmdRefreshClassInfo.getProperties();

			Property[] propArray = getProperties();

			for (int i=0; i<propArray.Length; i++)
			{
				com.quavavio.starteam.Property PropertyTMP = propArray[i];
				PropertyInfo2 info = findInfo(PropertyTMP.getID(), propList);
				if (info != null)
				{
					PropertyTMP.getData().setData(info);
				}
			}
			// The translation cache is stored on the type data after the properties have been
			// updated.
			getData().setTranslationCache(cmdRefreshClassInfo.getTranslationCache());
		}

		private PropertyInfo2 findInfo(int id, PropertyInfo2[] infoList)
		{
			// Linear search that returns the first entry with a matching ID, or null when none
			// matches; cacheTranslations runs it once for each property.
			int maxI = infoList.Length;
			for (int i=0; i<maxI; i++)
			{
				PropertyInfo2 info = infoList[i];
				if (id == info.m_ID)
				{
					return info;
				}
			}

			return null;
		}

		[JavaFlags(0)] internal virtual void cacheTranslationsIfNeeded(Property p)
		{
			// Translations are fetched for the whole type, and only when the server supports
			// custom translations and the given property has none cached yet; one such property
			// triggers a refresh of all of them.
			if (getServer().getSupportedFeatures().hasCustomTranslations())
			{
				if (!p.hasCachedTranslations())
				{
					cacheTranslations();
				}
			}
		}

		/// <summary>Description copied from <code>Type</code>
		/// Inherited <code>Type</code> method.
		/// </summary>
		public virtual String toDebugString()
		{
			// Layout: the display name, table name and class ID on one line, a dashed rule, then
			// each property's debug string in hashtable order.
			java.lang.StringBuffer buf = new java.lang.StringBuffer(100);
			String newLine = java.lang.System.getProperty("line.separator");
			buf.append(getDisplayName());
			buf.append(", ");
			buf.append(getDBTableName());
			buf.append(", ");
			buf.append(getClassID());
			buf.append(newLine);
			buf.append("--------------------------------------");
			buf.append(newLine);
			Enumeration e = m_properties.elements();
			while (e.hasMoreElements())
			{
				buf.append(((Property)e.nextElement()).toDebugString());
			}

			return buf.ToString();
		}

		public virtual ISecurableContainer getParentContainer()
		{
			// A type has no enclosing container.
			return null;
		}

		public virtual AclEntry[] getContainerLevelACL(String typeName)
		{
			// typeName must equal this type's canonical name exactly, case included, or
			// IllegalArgumentException is raised.
			if (StringImpl.compareTo(getName(), typeName) == 0)
			{
				return getComponentACL();
			}
			else
			{
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_CONTAINER_TYPE_FMT,
					new object[] {typeName}));
			}
		}

		public virtual void setContainerLevelACL(AclEntry[] acl, String typeName)
		{
			// Same exact-name check as getContainerLevelACL before the ACL is written.
			if (StringImpl.compareTo(getName(), typeName) == 0)
			{
				setComponentACL(acl);
			}
			else
			{
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_CONTAINER_TYPE_FMT,
					new object[] {typeName}));
			}
		}

		public virtual bool hasPermission(int permissions)
		{
			// Types that are not item types always report false without consulting SecurityAccess.
			return (isItemType() &&
				SecurityAccess.componentLevelAccessTest(this, permissions));
		}

		public virtual bool hasPermission(int permissions, String typeName)
		{
			// Same exact-name check as getContainerLevelACL before delegating to the one-argument
			// overload.
			if (StringImpl.compareTo(getName(), typeName) == 0)
			{
				return hasPermission(permissions);
			}
			else
			{
				throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_CONTAINER_TYPE_FMT,
					new object[] {typeName}));
			}
		}



		/// <summary>
		/// Everything built lazily starts as null or false here, so its first use builds or fetches
		/// it.
		/// </summary>
		[JavaFlags(0x8002)] 
		[EditorBrowsable(EditorBrowsableState.Never)] 
		private void initializeFields()
		{
			// ***** FOR INTERNAL USE ***** //
			m_server = null;
			m_catalog = null;
			m_componentInfo = null;

			// ***** FOR COMMON USE ***** //
			this.m_name = null;
			this.m_bFilterClassIDRetrieved = false;
			this.m_bQueryClassIDRetrieved = false;
			this.m_filters = null;
			this.m_queries = null;
			this.m_properties = new Hashtable();
			this.m_propertiesUpperCase = new Hashtable();
			this.m_pids = new Hashtable();
			this.m_filterEventMarshaler = null;
			this.m_queryEventMarshaler = null;
		}
	}

}
