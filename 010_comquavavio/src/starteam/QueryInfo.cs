/*
 * Client-side handle for a saved query tied to a Type. It uses copy-on-write. Reads go through
 * getData, which prefers the pending m_newData and otherwise falls back to the shared cached
 * QueryInfo_Data. The first edit copies the cached data into m_newData, and each setter marks the
 * handle dirty. update() sends the current data to the server as an add when the ID is still -1
 * and as a modify otherwise. Before either, it marks the type's query cache stale.
 */
using System;

namespace com.quavavio.starteam
{
	public partial class QueryInfo:NamedCacheRef, ISecurable
	{
		protected internal virtual void  clearNewData()
		{
			// Discarding pending edits also clears the dirty flag, but only when there were edits
			// to discard.
			if (m_newData != null)
			{
				m_newData = null;
				m_bDirty = false;
			}
		}
		private QueryInfo_Data getData()
		{
			return (m_newData != null)?m_newData:(QueryInfo_Data) getCachedObject();
		}
		private QueryInfo_Cache getCache()
		{
			if (m_type == null)
			{
				com.quavavio.util.Assert.internalError("QueryInfo.getCache(), type=null");
			}
			return m_type.getQueryInfoCache();
		}
		private QueryInfo_Data getNewData()
		{
			// Copy-on-write: the cached object is copied only once, so that edits never alter data
			// shared through the cache.
			if (m_newData == null)
			{
				m_newData = (QueryInfo_Data) getData().copy();
			}
			return m_newData;
		}
		protected internal override System.String getRefName()
		{
			return getName();
		}
		public QueryInfo(Type type, bool bPublic, System.String name, QueryNode node):base(null)
		{
			InitBlock();
			if (name == null)
			{
				com.quavavio.util.Assert.nullArgument("String", "name");
			}
			if (node == null)
			{
				com.quavavio.util.Assert.nullArgument("QueryNode");
			}
			if (type == null)
			{
				com.quavavio.util.Assert.nullArgument("Type");
			}
			// A public query stores user ID -1; a private one stores the logged-in user's ID from
			// the type's server.
			setCachedObject(new QueryInfo_Data(name, node, (bPublic?- 1:type.getServer().getLoggedInUserID())));
			m_type = type;
			// m_type is assigned first because verifyNOTOperator skips its check when the type is
			// null.
			verifyNOTOperator(node);
		}
		internal QueryInfo(Type type, QueryInfo_Data queryInfoData):base(queryInfoData)
		{
			InitBlock();
			m_type = type;
		}
		public virtual QueryInfo copy()
		{
			// The new handle shares the same cached object but gets its own copy of any pending
			// edits, so edits to either handle stay apart.
			QueryInfo queryInfo = new QueryInfo(m_type, (QueryInfo_Data) getCachedObject());
			if (m_newData != null)
			{
				queryInfo.m_newData = (QueryInfo_Data) m_newData.copy();
			}
			else
			{
				queryInfo.m_newData = null;
			}
			queryInfo.m_deleted = m_deleted;
			return queryInfo;
		}
		public virtual bool isEqualTo(QueryInfo query)
		{
			if (query == null)
				return false;
			// The comparison uses the effective data, meaning pending edits if present, together
			// with the deleted flag and the type's class ID.
			return (getData().isEqualTo((Cacheable) query.getData()) && isDeleted() == query.isDeleted() && m_type.getClassID() == query.m_type.getClassID());
		}
		public virtual bool isDirty()
		{
			return m_bDirty;
		}
		public virtual bool isPublic()
		{
			return getData().isPublic();
		}
		public override int getID()
		{
			return getData().getID();
		}
		public virtual int getUserID()
		{
			return getData().getUserID();
		}
		public virtual Type getType()
		{
			return m_type;
		}
		public virtual void  makePublic()
		{
			if (!isPublic())
			{
				getNewData().makePublic();
				m_bDirty = true;
			}
		}
		public override System.String getName()
		{
			return getData().getName();
		}
		public virtual void  setName(System.String name)
		{
			if (name == null)
			{
				com.quavavio.util.Assert.nullArgument("String", "name");
			}
			if (!getName().Equals(name))
			{
				getNewData().setName(name);
				m_bDirty = true;
			}
		}
		public virtual QueryNode getQueryNode()
		{
			// This forces a private copy first, so the returned node belongs to this handle and a
			// caller changing it does not touch the cached data. It does not set the dirty flag.
			getNewData();
			return getData().getQueryNode();
		}
		public virtual void  setQueryNode(QueryNode node)
		{
			if (node == null)
			{
				com.quavavio.util.Assert.nullArgument("QueryNode");
			}
			verifyNOTOperator(node);
			getNewData().setQueryNode(node);
			m_bDirty = true;
		}
		public virtual int[] getPropertyIDs()
		{
			int[] propertyIDs;
			// The Hashtable removes duplicates across the whole tree. The returned array's order
			// follows the table's keys, not the query.
			System.Collections.Hashtable ids = new System.Collections.Hashtable();
			collectPropIDs(getQueryNode(), ids);
			int count = ids.Count;
			propertyIDs = new int[count];
			System.Collections.IEnumerator e = (ids as System.Collections.IDictionary).Keys.GetEnumerator();
			int i = 0;
			while (e.MoveNext())
			{
				propertyIDs[i++] = ((System.Int32) e.Current);
			}
			return propertyIDs;
		}
		private void  collectPropIDs(QueryNode node, System.Collections.Hashtable ids)
		{
			QueryPart[] parts = node.getQueryParts();
			for (int i = 0; i < parts.Length; i++)
			{
				System.Int32 id = (System.Int32) parts[i].getPropertyID();
				ids[id] = id;
			}
			QueryNode[] children = node.getQueryNodes();
			for (int i = 0; i < children.Length; i++)
			{
				collectPropIDs(children[i], ids);
			}
		}
		public virtual bool isNew()
		{
			return getData().isNew();
		}
		public virtual bool isDeleted()
		{
			return m_deleted;
		}
		public virtual void  update()
		{
			if (isDeleted())
			{
				throw new java.lang.IllegalStateException(Res.getString(ResIDs.QUERY_HAS_BEEN_DELETED));
			}
			verifyNOTOperator(getData().getQueryNode());
			Server server = m_type.getServer();
			// The cache is marked before the command runs, so it is refreshed even when the
			// command fails.
			if (isNew())
			{
				((SecureResourceCache) getCache()).setIDsModified();
				CmdQueryAdd cmd = new CmdQueryAdd(server, m_type.getClassID(), getData());
				cmd.execute();
			}
			else
			{
				((Cache) getCache()).setObjectDirty(getID());
				CmdQueryModify cmd = new CmdQueryModify(server, m_type.getClassID(), getData());
				cmd.execute();
			}
			// Only the dirty flag is reset here; m_newData is kept, so later reads still see the
			// submitted data.
			m_bDirty = false;
		}
		public virtual void  delete()
		{
			// Repeated calls do nothing once deleted. The query is marked deleted only after the
			// command has executed, so a throwing command leaves it undeleted.
			if (!isDeleted())
			{
				((Cache) getCache()).setObjectDirty(getID());
				((SecureResourceCache) getCache()).setIDsModified();
				CmdQueryDelete cmd = new CmdQueryDelete(m_type.getServer(), m_type.getClassID(), getData());
				cmd.execute();
				markDeleted();
			}
		}
		public virtual AclEntry[] getACL()
		{
			// ACL calls use the type's query class ID together with this query's ID, so they need
			// the ID the server assigned.
			return SecurityAccess.getComponentObjectACL(m_type, m_type.getQueryClassID(), getID());
		}
		public virtual void  setACL(AclEntry[] acl)
		{
			SecurityAccess.setComponentObjectACL(m_type, m_type.getQueryClassID(), getID(), true, acl);
		}
		public virtual bool hasPermission(int permissions)
		{
			return SecurityAccess.componentObjectAccessTest(m_type, m_type.getQueryClassID(), getID(), permissions);
		}
		public override System.String ToString()
		{
			return getName();
		}
		public virtual System.String toDebugString()
		{
			QueryInfo queryInfo;
			System.Text.StringBuilder buff = new System.Text.StringBuilder();
			System.String ls = java.lang.System.getProperty("line.separator");
			buff.Append(base.ToString() + ls);
			buff.Append(" Type: " + m_type.getName() + ls);
			buff.Append(" Deleted: " + (m_deleted ? "true" : "false") + ls);
			queryInfo = this;
			buff.Append(" Data: " + queryInfo.getData().toDebugString() + ls);
			buff.Append(ls);
			return buff.ToString();
		}
		public virtual bool evaluate(Item item)
		{
			return getQueryNode().evaluate(item);
		}
		internal virtual void  markDeleted()
		{
			m_deleted = true;
		}
		internal virtual void  setID(int id)
		{
			getNewData().setID(id);
		}
		private void  verifyNOTOperator(QueryNode node)
		{
			if (m_type != null)
			{
				SupportedFeatures features = m_type.getServer().getSupportedFeatures();
				// The server's feature check is reached only when the server lacks the NOT
				// operator and the tree contains one.
				if (!features.hasNOTQueryOperator() && hasNOT(node))
				{
					features.verifyHasNOTQueryOperator();
				}
			}
		}
		private bool hasNOT(QueryNode node)
		{
			if (node == null)
			{
				return false;
			}
			// A node whose operator is 2 makes the whole tree count, and the search goes
			// depth-first through child nodes, which may be null.
			if (node.getOperator() == 2)
			{
				return true;
			}
			QueryNode[] children = node.getQueryNodes();
			if (children != null)
			{
				for (int i = 0; i < children.Length; i++)
				{
					if (hasNOT(children[i]))
					{
						return true;
					}
				}
			}
			return false;
		}
		public virtual ISecurableContainer getParentContainer()
		{
			return getType();
		}
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_deleted = false;
			m_bDirty = false;
			m_newData = null;
		}
	}
}
