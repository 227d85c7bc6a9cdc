using com.quavavio.starteam;
using System;
using Type = com.quavavio.starteam.Type;

namespace com.elrevia.starteam.gui.model
{
public partial class ItemsManager
{
	/// <summary>
	/// Starts with no context and no groups; the item collection is empty rather than null, so
	/// getItems never returns null before setContext runs.
	/// </summary>
	public ItemsManager()
	{
		m_context = null;
		m_groupNodes = null;
		m_items = new ItemCollection();
	} //ctor

	/**
	**/
	public virtual GroupNode[] getGroupNodes()
	{
		return m_groupNodes;
	}

	/**
	**/
	public virtual com.quavavio.starteam.Items getItems()
	{
		return m_items;
	}

	/**
	**/
	public virtual void setContext(ItemsManagerContext context)
	{
		// A null context, folder or type clears the view instead of failing; the context itself is
		// still cached as given below.
		if(context == null || context.getFolder() == null ||
		   context.getType() == null)
		{
			// Clear state.
			m_groupNodes = null;
			m_items = new ItemCollection();
		}
		else
		{
			// Initialize fields
			Folder folder = context.getFolder();
			bool fullScope = context.getFullScope();
			QueryInfo query = null;
			Type type = context.getType();
			Filter filter = context.getFilter();

			// Locate the query at least.
			query = getQueryInfo(type, filter);

			// Extract the sort items.
			GroupSortInfo[] sortOrder = (filter != null) ?
				filter.getGroupSortInfo() : null;

			// Extract the populate tool properties. This will include
			// all columns from the filter, if defined. Otherwise just
			// use the basic minimal columns defined for the type.
			string[] props = getPopulateProps(filter, query, type,
				context.isTreeView());

			// Refresh the type for anticipating changes.
			folder.refreshItems(type.getName(), props, (fullScope) ?
				-1 : 0);

			// Now gather all the Items into the collection.
			ItemCollection target = new ItemCollection();
			// Gather runs after refreshItems so it reads the refreshed items; with fullScope it
			// also walks every subfolder.
			gather(folder, fullScope, type.getName(), filter, query,
				target, props);

			// Before Grouping, we need to charge the catalog of data.
			// This may be an expensive operation on large objects.
			chargeCatalog(target, props, type);

			// Now sort and create grouping if necessary
			com.elrevia.starteam.gui.model.sort.ItemListSortCollection sorter =
				new com.elrevia.starteam.gui.model.sort.
					     ItemListSortCollection(target);
			// Groups stay null when the filter defines no group/sort order; callers then read the
			// flat item list.
			GroupNode[] nodes = null;
			if(sortOrder != null)
				nodes = sorter.createGrouping(sortOrder);
				
			// No exceptions raised? Great!
			m_groupNodes = nodes;
			// Fields are only replaced after gather, chargeCatalog and grouping all return, so an
			// exception leaves the previous items and groups in place.
			m_items = target;
		}

		// Done... cache
		m_context = (context != null) ? new ItemsManagerContext(context) : null;

	} //setContext


	/**
	**/
	private QueryInfo getQueryInfo(Type type, Filter filter)
	{
		// Returns null when there is no filter, no type, or no query on the type whose ID matches
		// the filter's query ID.
		QueryInfo query = null;
		if(filter != null && type != null)
		{
			int qid = filter.getQueryID();
			QueryInfo[] qs = type.getQueries();
			if(qs != null)
			{
				for(int i=0; i<qs.Length; i++)
				{
					if(qs[i].getID() == qid)
					{
						query = qs[i];
						break;
					}
				}
			}
		}

		// Done
		return query;
	} //getQueryInfo


	/**
	**/
	private static void gather(Folder f, bool recurse, string type,
		Filter filter, QueryInfo query, ItemCollection result,
		string[] props)
	{
		// Folders the user cannot see are skipped together with all their subfolders, since
		// recursion happens below this return.
		if(!f.resolveUserVisible())
			return;

		// First interrogate children.
		com.quavavio.starteam.Item[] items = f.getItems(type);
		for(int i=0; i<items.Length; i++)
		{
			// With a local-only filter no server items are added, but local files and subfolders
			// are still visited.
			if(showServer(filter))
			{
				Item item = items[i];
				// Items missing any of the populated properties are left out of the result.
				if(item.hasValues(props))
				{
					if(query == null || query.evaluate(item))
						result.add(item);
				}
			}
		}

		// Next, if necessary, interrogate the file system.
		if(showLocal(filter) &&
		   type.Equals(f.getServer().getTypeNames().FILE))
		{
			// Local files are only merged in for the file type and when the filter context asks
			// for local activity.
			addLocalFiles(f, result, query);
		}

		// Recurse?
		if(recurse)
		{
			Folder[] subs = f.getSubFolders();
			for(int i=0; i<subs.Length; i++)
			{
				gather(subs[i], recurse, type, filter, query, result,
				       props);
			}
		}

	} //gather


	/**
	 * Returns true if local activity should be shown.
	**/
	private static bool showLocal(Filter filter)
	{
		if(filter == null)
			return true;

    	// A context of both or local shows local files; any other value, including server-only,
    	// hides them.
    	int context = filter.getContext();
    	return	(context == LOCAL_CONTEXT_BOTH ||
    			 context == LOCAL_CONTEXT_LOCAL);
	}


	/**
	 * Returns true of server activity aware.
	**/
	private static bool showServer(Filter filter)
	{
		if(filter == null)
			return true;

    	// Only the local-only context hides server items; every other value shows them.
    	return filter.getContext() != LOCAL_CONTEXT_LOCAL;
	}



	/**
	**/
	private static string[] getPopulateProps(Filter filter,
		QueryInfo query, Type type, bool tree)
	{
		// Keyed by property name, so properties named by several sources (tree, query, columns,
		// sort) are kept once.
		java.util.Hashtable cache = new java.util.Hashtable();

		// Cache the required props
		PropertyNames pn = type.getServer().getPropertyNames();
		// Tree views need the ID, parent ID and number properties that ItemTreeModel uses to link
		// children to parents.
		if(tree)
		{
			// Treeview is a mess
			if(SDKTypeUtils.isTopic(type))
			{
				cacheProp(cache, type, pn.OBJECT_ID);
				cacheProp(cache, type, pn.OBJECT_ID);
				cacheProp(cache, type, pn.READ_STATUS);
				cacheProp(cache, type, pn.TOPIC_TITLE);
				cacheProp(cache, type, pn.TOPIC_NUMBER);
				cacheProp(cache, type, pn.TOPIC_PARENT);
				cacheProp(cache, type, pn.CREATED_USER_ID);
				cacheProp(cache, type, pn.CREATED_TIME);
			}
			else if(SDKTypeUtils.isTask(type))
			{
				cacheProp(cache, type, pn.OBJECT_ID);
				cacheProp(cache, type, pn.READ_STATUS);
				cacheProp(cache, type, pn.TASK_NAME);
				cacheProp(cache, type, pn.TASK_NUMBER);
				cacheProp(cache, type, pn.TASK_PARENT_ID);
				cacheProp(cache, type, pn.TASK_ORIGIN);
				cacheProp(cache, type, pn.CREATED_USER_ID);
				cacheProp(cache, type, pn.CREATED_TIME);
			}
			else if(SDKTypeUtils.isRequirement(type))
			{
				cacheProp(cache, type, pn.OBJECT_ID);
				cacheProp(cache, type, pn.READ_STATUS);
				// Requirements are looked up by literal property names; ItemTreeModel uses the
				// same "ParentRequirementID" to find parents.
				cacheProp(cache, type, "ParentRequirementID");
				cacheProp(cache, type, "Name");
				cacheProp(cache, type, "RequirementNumber");
				cacheProp(cache, type, pn.CREATED_USER_ID);
				cacheProp(cache, type, pn.CREATED_TIME);
			}
		}

		// Cache the base properties needed for the grid if defining
		// the Item type itself.
		if(type.hasPropertyForName(pn.READ_STATUS))
		{
			Property p = type.propertyForName(pn.READ_STATUS);
			// Read status is added whenever the type defines it, independent of view mode.
			cache.put(p.getName(), p);
		}

		// File type is weird such that its name is the same as its
		// type. The combination seems to signify that its file-type
		// based. Plea making it easier to figure out from the metadata.
		if(type.getName().Equals(type.getServer().getTypeNames().FILE))
		{
			cacheProp(cache, type, pn.FILE_ENCODING);
			cacheProp(cache, type, pn.ROOT_OBJECT_ID);
			cacheProp(cache, type, pn.FILE_CONTENT_REVISION);
			cacheProp(cache, type, pn.OBJECT_ID);
			cacheProp(cache, type, pn.REVISION_NUMBER);
			cacheProp(cache, type, pn.DOTNOTATION);
			cacheProp(cache, type, pn.FILE_NAME);
			cacheProp(cache, type, FILE_TYPE);
			cacheProp(cache, type, pn.FILE_MD5_CHECKSUM);
		}

		// Process props from query.
		if(query != null)
		{
			// Retrieve the props from the query itself.
			int[] pids = query.getPropertyIDs();
			for(int i=0; i<pids.Length; i++)
			{
				// Every query property ID must resolve on the type; the returned property is
				// dereferenced without a null check.
				Property p = type.propertyForPID(pids[i]);
				cache.put(p.getName(), p);
			}
		}

		// Process props from grid
		if(filter != null)
		{
			// Run the props from the view
			ColumnInfo[] cols = filter.getColumnInfo();
			if(cols != null)
			{
				for(int i=0; i<cols.Length; i++)
				{
					Property p = type.propertyForPID(cols[i].getPropertyID());
					cache.put(p.getName(), p);
				}
			}

			// Run the props from the sort.
			GroupSortInfo[] sorting = filter.getGroupSortInfo();
			if(sorting != null)
			{
				for(int i=0; i<sorting.Length; i++)
				{
					Property p = type.propertyForPID(
						sorting[i].getPropertyID());
					cache.put(p.getName(), p);
				}
			}
		}

		// Gather all the properties from the map and resolve all
		// dependencies.
		com.quavavio.starteam.Property[] props =
			new com.quavavio.starteam.Property[cache.size()];
		{
			int i = 0;

            java.util.Enumeration e = cache.elements();
            while(e.hasMoreElements())
            	props[i++] = (Property)e.nextElement();
		}

		// Dependencies are resolved after merging all sources so dependent properties are fetched
		// as well.
		com.quavavio.starteam.Property[] resolvedProps =
			Property.resolveAllDependencies(props);

		java.util.Vector nonCalcedProps = new java.util.Vector();
		for(int i=0; i<resolvedProps.Length; i++)
		{
			Property p = resolvedProps[i];
			// Client-calculated properties are dropped since they are not loaded from the server.
			if(p.isClientCalculated() == false)
				nonCalcedProps.addElement(p.getName());
		}

		// Done
		string[] result = new string[nonCalcedProps.size()];
		nonCalcedProps.copyInto(result);
		return result;
	} //getPopulateProps


	/**
	**/
	private static void cacheProp(java.util.Hashtable table, Type type,
		string pname)
	{
		Property prop = type.propertyForName(pname);
		table.put(prop.getName(), prop);
	}


	/**
	**/
	private static void chargeCatalog(Items items, string[] propNames,
		Type type)
	{
		// Gather all the props we are interested in.
		java.util.Vector p = new java.util.Vector();
		for(int i=0; i<propNames.Length; i++)
		{
			// Each name must resolve on the type; names come from getPopulateProps, which only
			// returns names from this type.
			Property prop = type.propertyForName(propNames[i]);
			if(prop.isClientCalculated())
				continue;
			p.addElement(prop);
		}
		Property[] props = new com.quavavio.starteam.Property[p.size()];
		p.copyInto(props);

		// Now categorize all the IDs in the map. Because of the use
		// of the int type, we need to use a vector to store them
		// along with the types.
		java.util.Hashtable map = new java.util.Hashtable();
		// Builds a map from referenced type to its distinct non-negative IDs, so each type is
		// refreshed with one batched call.
		int sz = items.size();
		for(int i=0; i<sz; i++)
		{
			Item item = items.getAt(i);
			for(int j=0; j<props.Length; j++)
			{
				gatherCatalogItem(map, item, props[j]);
			}
		}

		// Load each of the types ids using the typical load.
		java.util.Enumeration e = map.keys();
		while(e.hasMoreElements())
		{
			Type itype = (Type)e.nextElement();
			p = (java.util.Vector)map.get(itype);
			int[] ids = new int[p.size()];
			for(int i=0; i<ids.Length; i++)
				ids[i] = ((java.lang.Integer)p.elementAt(i)).intValue();
			// Loads the referenced user, view and object records into each type's catalog in one
			// request per type.
			itype.getCatalog().refreshIDs(ids);
		}

	} //chargeCatalog


	/**
	**/
	private static void gatherCatalogItem(java.util.Hashtable typeMap,
		Item item, Property prop)
	{
		Server server = item.getServer();
		TypeNames tn = server.getTypeNames();
		int id = prop.getTypeCode();
		Type t = null;
		// Only object, user and view reference properties point at other records; all other type
		// codes are skipped.
		switch(id)
		{
			case TYPE_OBJECT_ID_REF:
				t = server.typeForClassID(prop.getClassIDOfValue());
				break;
			case TYPE_USER_ID_REF:
				t = server.typeForName(tn.USER);
				break;
			case TYPE_VIEW_ID_REF:
				t = server.typeForName(tn.VIEW);
				break;
			default:
				// Ignore
				break;
		}

		if(t != null)
		{
			int valueID = item.getInt(prop.getName());
			cache(typeMap, t, valueID);
		}

	} //gatherCatalogItem


	/**
	**/
	private static void cache(java.util.Hashtable table, Type type, int id)
	{
		// Negative IDs mean no reference and are not loaded; duplicates are dropped by the
		// contains check.
		if(id >= 0)
		{
			java.util.Vector v = (java.util.Vector)table.get(type);
			if(v == null)
			{
				v = new java.util.Vector();
				table.put(type, v);
			}

			java.lang.Integer value =
				new java.lang.Integer(id);
			if(!v.contains(value))
				v.addElement(value);
		}

	} //cache


	/**
	**/
	public virtual void refreshProperties(Items items)
	{
		// Null or empty input is a no-op; the type is taken from the first item, so all items are
		// assumed to share it.
		if(items == null || items.size() == 0)
			return;

		// Create temp itemlist to refresh the values and the repopulate rows.
		// This could be VERY time-consuming if people do not drill down into
		// the view.
		ItemList il = new ItemList();
		Type type = items.getAt(0).getType();
		int sz = items.size();
		for(int i=0; i<sz; i++)
		{
			// Must detach the items for multithreading reasons.
			Item item = items.getAt(i);

			// Is it a new item?
			if(item.isNew())
				continue;

			// Discard the item and add it to the ItemList for refresh
			il.addItem(item);
			// Each item is discarded before populateNow so its values are reloaded rather than
			// served from cache; new items have nothing on the server and are skipped.
			item.discard();
		}

		if(il.size() > 0)
		{
			// Extract the populate tool properties. This will include
			// all columns from the filter, if defined. Otherwise just
			// use the basic minimal columns defined for the type.
			Filter filter = m_context.getFilter();
			// Requires setContext to have been called with a non-null context, since m_context is
			// dereferenced here.
			QueryInfo query = getQueryInfo(m_context.getType(), filter);
			string[] props = getPopulateProps(filter, query, type,
				m_context.isTreeView());

			// Refresh the values.
			il.populateNow(props);
		}

	} //refreshProperties


	private com.elrevia.starteam.gui.model.ItemsManagerContext m_context;

	private com.elrevia.starteam.gui.model.GroupNode[] m_groupNodes;
	private com.quavavio.starteam.Items m_items;

	private static string FILE_TYPE = "Type";

	private const int LOCAL_CONTEXT_LOCAL = 2;
	private const int LOCAL_CONTEXT_BOTH = 3;

	private const int TYPE_USER_ID_REF = 3;
	private const int TYPE_OBJECT_ID_REF = 4;
	private const int TYPE_VIEW_ID_REF = 10;
} // class ItemsManager


} // namespace 

/** END OF FILE **/
