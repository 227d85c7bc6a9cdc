/*
 * Holds the state of a saved query: its ID, name, owner user ID and root query node. The value -1
 * means new for the ID and public for the user ID. readGuts and writeGuts serialize the fields in
 * the same order: ID, name, user ID, then the node tree. Any change to one must therefore be
 * mirrored in the other. copy() also copies the node tree, so copies can be edited separately.
 */
using System;

namespace com.quavavio.starteam
{
	internal partial class QueryInfo_Data:NamedCacheable
	{
		internal QueryInfo_Data(System.String name, QueryNode node, int userID)
		{
			InitBlock();
			if (name == null)
			{
				com.quavavio.util.Assert.nullArgument("String");
			}
			if (node == null)
			{
				com.quavavio.util.Assert.nullArgument("QueryNode");
			}
			m_name = name;
			m_node = node;
			m_userID = userID;
		}
		internal override Object copy()
		{
			QueryInfo_Data copy = (QueryInfo_Data) base.copy();
			// A shallow base copy would share the node tree, so the tree is copied here.
			copy.m_node = m_node.copyQueryNode();
			return copy;
		}
		public virtual bool isPublic()
		{
			return (m_userID == - 1);
		}
		internal override int getID()
		{
			return m_id;
		}
		public virtual int getUserID()
		{
			return m_userID;
		}
		public override System.String getName()
		{
			return m_name;
		}
		public virtual void  setName(System.String name)
		{
			m_name = name;
		}
		public virtual QueryNode getQueryNode()
		{
			return m_node;
		}
		public virtual void  setQueryNode(QueryNode node)
		{
			if (node == null)
			{
				com.quavavio.util.Assert.nullArgument("QueryNode");
			}
			m_node = node;
		}
		public virtual bool isNew()
		{
			return (m_id == - 1);
		}
		public override System.String ToString()
		{
			return m_name;
		}
		public virtual System.String toDebugString()
		{
			System.Text.StringBuilder buff = new System.Text.StringBuilder();
			System.String ls = java.lang.System.getProperty("line.separator");
			buff.Append(base.ToString() + ls);
			buff.Append("Name   : " + m_name + ls);
			buff.Append(" ID     : " + m_id + ls);
			buff.Append(" UserID : " + m_userID + ls);
			buff.Append(" QueryNode:" + ls);
			buff.Append(m_node.toDebugString());
			buff.Append(ls);
			return buff.ToString();
		}
		internal virtual void  setID(int id)
		{
			m_id = id;
		}
		public virtual void  makePublic()
		{
			// Setting the owner to -1 is what makes isPublic return true.
			m_userID = - 1;
		}
		private QueryInfo_Data()
		{
			InitBlock();
		}
		/// <summary>
		/// The private constructor sets defaults, and readGuts then overwrites every field from the
		/// command stream.
		/// </summary>
		internal static QueryInfo_Data read(com.quavavio.starteam.vts.comm.Command cmd)
		{
			QueryInfo_Data data = new QueryInfo_Data();
			data.readGuts(cmd);
			return data;
		}
		private void  readGuts(com.quavavio.starteam.vts.comm.Command cmd)
		{
			m_id = cmd.readInt();
			m_name = cmd.readString();
			m_userID = cmd.readInt();
			m_node = QueryNode.read(cmd);
		}
		internal virtual void  writeGuts(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeInt(m_id);
			cmd.writeString(m_name);
			cmd.writeInt(m_userID);
			m_node.writeGuts(cmd);
		}
		public override bool isEqualTo(Cacheable object_Renamed)
		{
			if (object_Renamed != null && object_Renamed is QueryInfo_Data)
			{
				QueryInfo_Data otherInfo = (QueryInfo_Data) object_Renamed;
				// isPublic follows from the user ID, so it is repeated here only as a check; node
				// trees are compared with QueryNode.isEqualTo.
				return (getID() == otherInfo.getID() && getName().Equals(otherInfo.getName()) && getUserID() == otherInfo.getUserID() && isPublic() == otherInfo.isPublic() && getQueryNode().isEqualTo(otherInfo.getQueryNode()));
			}
			return false;
		}
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_id = - 1;
			// m_node starts null here; the public constructor and readGuts both supply a node, and
			// copy and toDebugString rely on one being present.
			m_name = "";
			m_userID = - 1;
			m_node = null;
		}
	}
}
