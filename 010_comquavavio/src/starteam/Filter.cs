/*
 * Wraps a named filter of one item Type, reading its fields from cached Filter_Data and keeping
 * edits on a private copy until they are sent. Each setter calls getNewData, which copies the
 * cached data once, and getData then returns that copy, so reads see pending edits. Setters mark
 * the filter dirty and flag every registered ItemListManager with a per-area code: 0 for
 * group/sort, 1 for context, 2 for query and 3 for columns. update sends the current data as an
 * add when the ID is -1 and as a modify otherwise. delete sends a delete and marks the instance
 * deleted, so later updates throw.
 */
namespace com.quavavio.starteam
{
	using com.quavavio.starteam.vts.comm;
	using com.quavavio.util;
	using System;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;
	using System.ComponentModel;
	using System.Collections;

	public partial class Filter : com.quavavio.starteam.NamedCacheRef, System.ICloneable, com.quavavio.starteam.ISecurable
	{
		/// <summary>
		/// Pending edits win over the cached object: once getNewData has made a copy, every read
		/// through this method sees that copy until clearNewData drops it.
		/// </summary>
		private com.quavavio.starteam.Filter_Data getData()
		{
			return ((this.m_newData != null) ? this.m_newData : ((com.quavavio.starteam.Filter_Data)this.getCachedObject()));
		}
		
		[JavaFlags(4)]
		protected internal virtual void clearNewData()
		{
			// Discards only when a copy exists; with no pending copy the dirty flag is left as it
			// is.
			if (m_newData != null)
			{
				m_newData = null;
				m_bDirty = false;
			}
		}
		
		private com.quavavio.starteam.Filter_Cache getCache()
		{
			// The lookup below goes through m_type to reach the type's filter cache, so a missing
			// type is reported first.
			if (m_type == null)
			{
				com.quavavio.util.Assert.internalError("Filter.getCache(), type=null");
			}
			return m_type.getFilterCache();
		}
		
		private com.quavavio.starteam.Filter_Data getNewData()
		{
			// Copy-on-write: the first edit copies the cached data, so later edits change only
			// this Filter and not the object returned by getCachedObject. Further calls reuse the
			// same copy.
			if (m_newData == null)
			{
				m_newData = ((com.quavavio.starteam.Filter_Data)getData().copy());
			}
			return m_newData;
		}
		
		[JavaFlags(4)]
		protected internal override string getRefName()
		{
			return getName();
		}
		
		/// <summary>
		/// A public filter is stored with user ID -1, the value Filter_Data.isPublic tests for. A
		/// private one takes the ID of the user logged in to the type's server. An invalid context
		/// throws IllegalArgumentException before the type is stored.
		/// </summary>
		public Filter(com.quavavio.starteam.Type type, string name, int context, bool publicFilter) : base(new com.quavavio.starteam.Filter_Data(name, context, ((!publicFilter) ? (type.getServer().getLoggedInUserID()) : (- 1))))
		{
			initFields();
			verifyContext(context);
			if (name == null)
			{
				com.quavavio.util.Assert.nullArgument("String");
			}
			m_type = type;
		}
		
		[JavaFlags(0)]
		internal Filter(com.quavavio.starteam.Type type, Filter_Data filterData) : base(filterData)
		{
			// Wraps existing data without checking its name or context.
			initFields();
			m_type = type;
		}
		
		public virtual com.quavavio.starteam.Filter copy()
		{
			// The copy starts from the same cached object but gets its own copy of any pending
			// edits, so editing one Filter does not change the other. Its list-manager table
			// starts empty because initFields makes a new one.
			com.quavavio.starteam.Filter filter = new com.quavavio.starteam.Filter(m_type, ((com.quavavio.starteam.Filter_Data)this.getCachedObject()));
			if (m_newData != null)
			{
				filter.m_newData = ((com.quavavio.starteam.Filter_Data)m_newData.copy());
			}
			else
			{
				filter.m_newData = null;
			}
			filter.m_deleted = m_deleted;
			filter.m_bDirty = m_bDirty;
			return filter;
		}
		
		public virtual bool isEqualTo(com.quavavio.starteam.Filter filter)
		{
			if (filter == null)
			{
				return false;
			}
			// Two filters are equal only when their types share a class ID, they agree on deleted
			// and dirty state, and their current data, pending edits included, compares equal.
			return ((((filter.m_type.getClassID() == m_type.getClassID()) && (filter.isDeleted() == this.isDeleted())) && (filter.isDirty() == this.isDirty())) && getData().isEqualTo(filter.getData()));
		}
		
		
		/// Return true if object is dirty (changes not sent
		/// to the server).
		/// 
		/// @return true if object is dirty (changes not sent to the server).
		public virtual bool isDirty()
		{
			return m_bDirty;
		}
		
		public virtual bool isPublic()
		{
			return getData().isPublic();
		}
		
		public virtual com.quavavio.starteam.Type getType()
		{
			return m_type;
		}
		
		public virtual com.quavavio.starteam.Property[] getProperties()
		{
			// Collects properties in three passes: group/sort first, then the query's properties,
			// then columns. Each pass skips a property already present, so a property used both in
			// a sort and in a column appears once, at its first position.
			java.util.Vector properties = new java.util.Vector();
			getGroupSortInfoProperties(properties);
			getQueryInfoProperties(properties);
			getColumnInfoProperties(properties);
			com.quavavio.starteam.Property[] arr = new com.quavavio.starteam.Property[properties.size()];
			properties.copyInto(arr);
			return com.quavavio.starteam.Property.resolveAllDependencies(arr);
		}
		
		public override int getID()
		{
			return getData().getID();
		}
		
		public virtual int getUserID()
		{
			return getData().getUserID();
		}
		
		public virtual void makePublic()
		{
			// Only a private filter changes; on a public filter the dirty flag is left untouched.
			if (!isPublic())
			{
				getNewData().makePublic();
				m_bDirty = true;
			}
		}
		
		public override string getName()
		{
			return getData().getName();
		}
		
		public virtual void setName(string name)
		{
			if (name == null)
			{
				com.quavavio.util.Assert.nullArgument("String");
			}
			// Setting the same name again makes no copy and does not mark the filter dirty.
			if (!StringImpl.equals(getName(), name))
			{
				getNewData().setName(name);
				m_bDirty = true;
			}
		}
		
		public virtual int getQueryID()
		{
			return getData().getQueryID();
		}
		
		public virtual void setQueryID(int queryID)
		{
			// An unchanged value makes no copy and flags nothing.
			if (getQueryID() != queryID)
			{
				getNewData().setQueryID(queryID);
				setIlmsDirty(2);
				m_bDirty = true;
			}
		}
		
		public virtual int getContext()
		{
			return getData().getContext();
		}
		
		public virtual void setContext(int context)
		{
			// The context is checked before the comparison, so a value outside 1 to 3 throws even
			// when nothing would change.
			verifyContext(context);
			if (getContext() != context)
			{
				getNewData().setContext(context);
				setIlmsDirty(1);
				m_bDirty = true;
			}
		}
		
		public virtual com.quavavio.starteam.GroupSortInfo[] getGroupSortInfo()
		{
			// Forces the pending copy first, so the returned array belongs to this Filter's copy
			// and not to the cached object. This does not set the dirty flag.
			getNewData();
			return getData().getGroupSortInfo();
		}
		
		public virtual void setGroupSortInfo(com.quavavio.starteam.GroupSortInfo[] info)
		{
			// Validation runs before the copy is made, so a rejected array leaves the filter
			// unchanged. The array itself is stored, so later changes by the caller reach the
			// pending data.
			verifyGroupSortInfo(info);
			getNewData().setGroupSortInfo(info);
			setIlmsDirty(0);
			m_bDirty = true;
		}
		
		public virtual int getGroupingDepth()
		{
			// Counts the leading group entries: for group, group, sort, sort the result is 2, and
			// an array that starts with a sort gives 0.
			int groupingDepth = 0;
			com.quavavio.starteam.GroupSortInfo[] groupingInfo = getGroupSortInfo();
			for (int i = 0; i < groupingInfo.Length; i++)
			{
				if (groupingInfo[i].isGroup() == false)
				{
					break;
				}
				groupingDepth++;
			}
			return groupingDepth;
		}
		
		public virtual com.quavavio.starteam.ColumnInfo[] getColumnInfo()
		{
			// As in getGroupSortInfo, the array returned belongs to the pending copy.
			getNewData();
			return getData().getColumnInfo();
		}
		
		public virtual void setColumnInfo(com.quavavio.starteam.ColumnInfo[] info)
		{
			if (info == null)
			{
				com.quavavio.util.Assert.nullArgument("ColumnInfo[]");
			}
			getNewData().setColumnInfo(info);
			setIlmsDirty(3);
			m_bDirty = true;
		}
		
		public virtual void appendColumn(string propertyName, int pixelWidth)
		{
			// Builds an array one longer than the current columns, so existing entries keep their
			// order and the new column goes last. With no columns the result holds only this one.
			com.quavavio.starteam.Property prop = m_type.propertyForName(propertyName);
			com.quavavio.starteam.ColumnInfo newCI = new com.quavavio.starteam.ColumnInfo(prop.getID(), pixelWidth);
			com.quavavio.starteam.ColumnInfo[] oldinfo = getColumnInfo();
			int len = oldinfo.Length;
			com.quavavio.starteam.ColumnInfo[] newinfo = new com.quavavio.starteam.ColumnInfo[len + 1];
			for (int i = 0; i < len; i++)
			{
				newinfo[i] = oldinfo[i];
			}
			newinfo[len] = newCI;
			setColumnInfo(newinfo);
			setIlmsDirty(3);
			m_bDirty = true;
		}
		
		public virtual void clearColumns()
		{
			getNewData().clearColumns();
			setIlmsDirty(3);
			m_bDirty = true;
		}
		
		public virtual void clearGroupSortInfo()
		{
			getNewData().clearGroupSortInfo();
			setIlmsDirty(0);
			m_bDirty = true;
		}
		
		public virtual void appendGroupSortInfo(bool group, string propertyName, bool ascending)
		{
			// The new entry is appended and the whole array is checked. Appending a group after a
			// sort, or adding a fifth entry, throws IllegalArgumentException before anything is
			// stored.
			com.quavavio.starteam.Property prop = m_type.propertyForName(propertyName);
			com.quavavio.starteam.GroupSortInfo newInfo = new com.quavavio.starteam.GroupSortInfo(group, prop.getID(), ascending);
			com.quavavio.starteam.GroupSortInfo[] oldinfo = getGroupSortInfo();
			int len = oldinfo.Length;
			com.quavavio.starteam.GroupSortInfo[] newinfo = new com.quavavio.starteam.GroupSortInfo[len + 1];
			for (int i = 0; i < len; i++)
			{
				newinfo[i] = oldinfo[i];
			}
			newinfo[len] = newInfo;
			verifyGroupSortInfo(newinfo);
			setGroupSortInfo(newinfo);
			setIlmsDirty(0);
			m_bDirty = true;
		}
		
		public virtual bool isNew()
		{
			return getData().isNew();
		}
		
		public virtual bool isDeleted()
		{
			return m_deleted;
		}
		
		public virtual void update()
		{
			// A deleted filter cannot be sent again.
			if (isDeleted())
			{
				throw new java.lang.IllegalStateException(com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.FILTER_HAS_BEEN_DELETED));
			}
			// An ID of -1 takes the add path, and the cache is told its ID set changed. Otherwise
			// only this filter's cache entry is marked dirty and a modify is sent.
			if (isNew())
			{
				getCache().setIDsModified();
				com.quavavio.starteam.CmdFilterAdd cmd = new com.quavavio.starteam.CmdFilterAdd(m_type.getServer(), m_type.getClassID(), getData());
				cmd.execute();
			}
			else
			{
				getCache().setObjectDirty(getID());
				com.quavavio.starteam.CmdFilterModify cmd = new com.quavavio.starteam.CmdFilterModify(m_type.getServer(), m_type.getClassID(), getData());
				cmd.execute();
			}
			// Dirty is cleared only after the command returns. The pending copy is kept, so reads
			// keep showing the sent values.
			m_bDirty = false;
		}
		
		public virtual void delete()
		{
			// A second delete does nothing. Both the cache entry and the ID set are flagged. The
			// instance is marked deleted only after execute returns, so a throwing command leaves
			// it undeleted.
			if (!isDeleted())
			{
				getCache().setObjectDirty(getID());
				getCache().setIDsModified();
				com.quavavio.starteam.CmdFilterDelete cmd = new com.quavavio.starteam.CmdFilterDelete(m_type.getServer(), m_type.getClassID(), getData());
				cmd.execute();
				markDeleted();
			}
		}
		
		public virtual com.quavavio.starteam.AclEntry[] getACL()
		{
			// The ACL read, the ACL write and the permission test all address the filter by its
			// type, the type's filter class ID and this filter's ID.
			return SecurityAccess.getComponentObjectACL(m_type, m_type.getFilterClassID(), getID());
		}
		
		
		/// Sets the ACL from the given AclEntries.
		/// 
		/// @param acl the new ACL.
		/// 
		/// @see #getACL()
		/// 
		/// 
		/// @precondition none
		/// 
		/// @postcondition none
		public virtual void setACL(com.quavavio.starteam.AclEntry[] acl)
		{
			SecurityAccess.setComponentObjectACL(m_type, m_type.getFilterClassID(), getID(), true, acl);
		}
		
		public virtual bool hasPermission(int permissions)
		{
			return SecurityAccess.componentObjectAccessTest(m_type, m_type.getFilterClassID(), getID(), permissions);
		}
		
		
		/// Return a string representation of this object.
		/// 
		/// @return a string representation of this object.
		/// 
		/// @precondition None
		/// 
		/// @postcondition Returns a non-null value
		public override string ToString()
		{
			return getName();
		}
		
		
		/// Return a detailed description of the current state of this object
		/// for debugging purposes.
		/// 
		/// @return a debug-oriented description of this object.
		/// 
		/// @precondition None
		/// 
		/// @postcondition Returns a non-null value
		public virtual string toDebugString()
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			string lineSep = java.lang.System.getProperty("line.separator");
			buffer.append("ItemType: " + m_type.getName() + lineSep);
			buffer.append("Deleted: " + (m_deleted ? "true" : "false") + lineSep);
			buffer.append("CachedData: " + getData().toDebugString() + lineSep);
			buffer.append(lineSep);
			return buffer.ToString();
		}
		
		[JavaFlags(0)]
		internal virtual void markDeleted()
		{
			m_deleted = true;
		}
		
		[JavaFlags(0)]
		internal virtual void setID(int id)
		{
			// The ID goes into the pending copy without setting the dirty flag.
			getNewData().setID(id);
		}
		
		private void verifyGroupSortInfo(com.quavavio.starteam.GroupSortInfo[] info)
		{
			if (info == null)
			{
				com.quavavio.util.Assert.nullArgument("GroupSortInfo[]");
			}
			// At most four group/sort entries are allowed.
			if (info.Length > 4)
			{
				throw new java.lang.IllegalArgumentException(com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.ONLY_FOUR_LEVELS_GROUPING_SORTING_SUPPORTED));
			}
			// Once a sort is seen, any later entry that is not a sort throws, so groups must come
			// before sorts. Group, sort, group fails at the third entry; group, group, sort, sort
			// passes.
			bool inSortRange = false;
			for (int i = 0; i < info.Length; i++)
			{
				if (info[i].isSort())
				{
					inSortRange = true;
				}
				else
				{
					if (inSortRange)
					{
						throw new java.lang.IllegalArgumentException(com.quavavio.starteam.Res.getString(com.quavavio.starteam.ResIDs.A_GROUP_CANNOT_FOLLOW_A_SORT));
					}
				}
			}
		}
		
		private void getQueryInfoProperties(java.util.Vector v)
		{
			int queryId = getQueryID();
			// The default query ID is -1. The query is consulted only when the type has one for
			// this ID; otherwise this pass adds nothing.
			if (m_type.hasQueryForID(queryId))
			{
				int[] propIds = m_type.getQueryForID(queryId).getPropertyIDs();
				for (int i = 0; i < propIds.Length; i++)
				{
					com.quavavio.starteam.Property propX = m_type.propertyForPID(propIds[i]);
					if (!v.contains(propX))
					{
						v.addElement(propX);
					}
				}
			}
		}
		
		private void getGroupSortInfoProperties(java.util.Vector v)
		{
			com.quavavio.starteam.GroupSortInfo[] groupSortInfo = getGroupSortInfo();
			for (int i = 0; i < groupSortInfo.Length; i++)
			{
				com.quavavio.starteam.Property propX = m_type.propertyForPID(groupSortInfo[i].getPropertyID());
				if (!v.contains(propX))
				{
					v.addElement(propX);
				}
			}
		}
		
		private void getColumnInfoProperties(java.util.Vector v)
		{
			com.quavavio.starteam.ColumnInfo[] ci = getColumnInfo();
			for (int i = 0; i < ci.Length; i++)
			{
				com.quavavio.starteam.Property propX = m_type.propertyForPID(ci[i].getPropertyID());
				if (!v.contains(propX))
				{
					v.addElement(propX);
				}
			}
		}
		
		[JavaFlags(0)]
		internal virtual void registerIlm(com.quavavio.starteam.ItemListManager ilm)
		{
			// The manager is both key and value, so registering it twice keeps one entry.
			m_ilms.put(ilm, ilm);
		}
		
		private void verifyContext(int ctx)
		{
			// Only contexts 1, 2 and 3 are accepted. Filter_Data.toDebugString names them server
			// items only, local items only, and server and local items.
			if ((ctx != 3) && (ctx != 2) && (ctx != 1))
			{
				string msg = com.quavavio.starteam.ResIDs.INVALID_FILTER_DATA_CONTEXT_FMT;
				object[] args = new object[1];
				args[0] = new java.lang.Integer(ctx);
				throw new java.lang.IllegalArgumentException(com.quavavio.starteam.Res.formatKey(msg, args));
			}
		}
		
		private void setIlmsDirty(int nFlag)
		{
			// Every registered manager gets the same flag set to true; with none registered this
			// does nothing.
			java.util.Enumeration e = m_ilms.elements();
			while (e.hasMoreElements())
			{
				com.quavavio.starteam.ItemListManager ilm = ((com.quavavio.starteam.ItemListManager)e.nextElement());
				ilm.setDirtyFlag(nFlag, true);
			}
		}

		public virtual com.quavavio.starteam.ISecurableContainer getParentContainer ()
		{
			// The owning Type serves as the securable container.
			return getType();
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32768+2)]
		private void initFields()
		{
			// Runs first in each constructor and gives each instance its own manager table.
			this.m_type = null;
			this.m_deleted = false;
			this.m_bDirty = false;
			this.m_newData = null;
			this.m_ilms = new java.util.Hashtable();
		}
}
}
