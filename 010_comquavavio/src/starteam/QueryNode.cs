using System;
using System.ComponentModel;

using java.io;
using java.lang;

using com.ms.vjsharp;
using com.ms.vjsharp.lang;

using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	/// <summary>
	/// A query node is a node in a tree of Boolean operations.  The tree
	/// consists of query objects related to one another by Boolean 
	/// operators. 
	///
	/// <para>
	/// There are exactly three kinds of query nodes:
	/// <list type="bullet">
	/// <item>
	/// <description>
	/// OP_AND - match items that match all of the contained query objects
	/// </description>
	/// </item>
	/// <item>
	/// <description>
	/// OP_OR - match items that match any of the contained query objects 
	/// </description>
	/// </item>
	/// <item>
	/// <description>
	/// OP_NOT - match items that match none of the contained query objects 
	/// </description>
	/// </item>
	/// </list>
	/// </para>
	///
	/// <para>An OP_AND or an OP_OR node must contain at least two objects.
	/// The objects can be either query nodes or query parts, but it must
	/// contain at least two.</para>
	///
	/// <para>
	/// Query nodes are initially empty.  The owner must configure them as
	/// query parts are created and added.  The constructor defines the
	/// Boolean operator.
	/// </para>
	/// </summary>
	public class QueryNode
	{
		/// <summary>
		/// <code>AND</code> == 0.  To create an AND query node, give the 
		/// constructor
		/// the value of the constant <code>OP_AND</code>.
		/// </summary>
		public const int OP_AND = 0;


		/// <summary>
		/// <code>OR</code> == 1.  To create an OR query node, give the constructor
		/// the value of the constant <code>OP_OR</code>.
		/// </summary>
		public const int OP_OR = 1;

		/// <summary>
		/// <code>NOT</code> == 2.  To create an NOT query node, give the 
		/// constructor
		/// the value of the constant <code>OP_NOT</code>.
		/// </summary>
		public const int OP_NOT = 2;

		/// <summary>
		/// Identifies the Boolean operator used between the query objects
		/// in this tree of query nodes.  
		/// See <see cref="OP_AND">OP_AND</see>, 
		/// <see cref="OP_OR">OP_OR</see>, and 
		/// <see cref="OP_NOT">OP_NOT</see>.
		/// </summary>
		private int m_operator;

		/// <summary>
		/// The query parts contained by this node.
		/// 
		/// Make sure that m_parts is never null.  Since the
		/// meaning is an empty list, an empty list is good.
		/// </summary>
		private QueryPart[] m_parts;

		/// <summary>
		/// The query nodes contained by this node.
		/// 
		/// Make sure that m_nodes is never null.  Since the
		/// meaning is an empty list, an empty list is good.
		/// </summary>
		private QueryNode[] m_nodes;

		/// <summary>
		/// Construct a query node.  The caller can then configure the node with
		/// zero or more query parts and/or query nodes.
		/// </summary>
		/// <param name="anOperator"><p>
		/// Values identifying the Boolean operator to use to combine
		/// the sub-nodes and/or sub-parts of this node.
		/// </p><p>
		/// Usable values:
		/// <list type="bullet">
		/// <item>
		/// <description>
		/// QueryNode.OP_AND - match
		/// items that match all of the contained query objects
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// QueryNode.OP_OR - match
		/// items that match any of the contained query objects 
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// QueryNode.OP_NOT - match 
		/// items that match none of the contained query objects 
		/// </description>
		/// </item>
		/// </list>
		/// <note>
		/// Using this constructor requires the
		/// the programmer to use the above constants in this class, 
		/// but using this constructor makes the intent clear at the point of use.
		/// </note>
		/// </p>
		/// </param>
		public QueryNode(int anOperator)
		{
			// The arrays are set up before the operator is checked, so the object is complete up
			// to the point where a bad operator throws.
			_initFieldsEarly();
			verifyOperator(anOperator);
			m_operator = anOperator;
		}

		/// <summary>
		/// Copy this tree of QueryNodes.  Copying is current operation because
		/// the legacy meaning of query objects is that they can be reused freely,
		/// but 5.2 enforces a node - parent relationship.  The only way to
		/// reuse a query object now is to copy it.
		/// </summary>
		public virtual QueryNode copyQueryNode()
		{
			// This uses the private constructor, which skips operator checking; the operator is
			// copied straight from this node.
			QueryNode result = new QueryNode();
			result.m_operator = m_operator;

			QueryPart[] parts = new QueryPart[m_parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				// A null entry in m_parts would throw here; copying needs every entry to be
				// non-null.
				parts[i] = m_parts[i].copyQueryPart();
			}
			result.m_parts = parts;

			QueryNode[] nodes = new QueryNode[m_nodes.Length];
			for (int i = 0; i < nodes.Length; i++)
			{
				nodes[i] = m_nodes[i].copyQueryNode();
			}
			result.m_nodes = nodes;

			return result;
		}

		/// <summary>
		/// Gets the Boolean operator for this QueryNode.  See the constructor.
		/// </summary>
		public virtual int getOperator()
		{
			return m_operator;
		}

		/// <summary>
		/// Sets the Boolean operator to use while evaluating this
		/// QueryNode.  Set this at construction.  See the constructor.
		/// </summary>
		public virtual void setOperator(int anOperator)
		{
			// An operator outside OP_AND, OP_OR and OP_NOT throws IllegalArgumentException and
			// leaves the current value unchanged.
			verifyOperator(anOperator);
			m_operator = anOperator;
		}

		/// <summary>
		/// Returns all of the query parts contained by this node.
		/// <p>
		/// The list returned by this method can contain <b>null</b> entries.
		/// The caller must ensure that the list does not contain any
		/// <b>null</b> entries before making use of it.
		/// </p>
		/// </summary>
		/// <returns>
		/// The array returned may have a length of zero, but will not be
		/// <b>null</b>.
		/// </returns>
		public virtual QueryPart[] getQueryParts()
		{
			return m_parts;
		}

		/// <summary>
		/// Sets all of the query parts contained by this node.
		/// The caller is resposible for ensuring that none of
		/// the entries are <b>null</b>.
		/// </summary>
		/// <param name="parts">
		/// The array given will not be
		/// <b>null</b>.
		/// </param>
		public virtual void setQueryParts(QueryPart[] parts)
		{
			if (parts == null)
				Assert.nullArgument("QueryPart[]");
			// The array is kept by reference, not copied, so the caller's later changes show up in
			// this node.
			m_parts = parts;
		}

		/// <summary>
		/// Appends the argument query part to the list of other query parts
		/// contained in this node.
		/// </summary>
		/// <param name="part">
		/// The caller is expected to ensure that the query part
		/// is not <b>null</b>.
		/// </param>
		public virtual void appendQueryPart(QueryPart part)
		{
			int len = m_parts.Length;
			// Each append allocates a new array one slot larger, so building n parts costs O(n²)
			// copying.
			QueryPart[] newParts = new QueryPart[len + 1];
			for (int i = 0; i < len; i++)
			{
				newParts[i] = m_parts[i];
			}
			newParts[len] = part;
			m_parts = newParts;
		}

		/// <summary>
		/// Removes all of the query parts in this node.
		/// </summary>
		public virtual void clearQueryParts()
		{
			m_parts = new QueryPart[0];
		}

		/// <summary>
		/// Returns all of the query nodes contained by this node.
		/// <p>
		/// The list returned by this method can contain <b>null</b> entries.
		/// The caller must ensure that the list does not contain any
		/// <b>null</b> entries before making use of it.
		/// </p>
		/// </summary>
		/// <returns>
		/// The array returned may have a length of zero, but will not be
		/// <b>null</b>.
		/// </returns>
		public virtual QueryNode[] getQueryNodes()
		{
			return m_nodes;
		}

		/// <summary>
		/// Sets all of the query nodes contained by this node.
		/// The caller is resposible for ensuring that none of
		/// the entries are <b>null</b>.
		/// </summary>
		/// <param name="nodes">
		/// The array given will not be
		/// <b>null</b>.
		/// </param>
		public virtual void setQueryNodes(QueryNode[] nodes)
		{
			if (nodes == null)
				Assert.nullArgument("QueryNode[]");

			m_nodes = nodes;
		}

		/// <summary>
		/// Appends the argument query node to the list of query nodes
		/// contained in this node.
		/// </summary>
		/// <param name="node">
		/// The caller is expected to ensure that the query node
		/// is not <b>null</b>.
		/// </param>
		public virtual void appendQueryNode(QueryNode node)
		{
			int len = m_nodes.Length;
			QueryNode[] newNodes = new QueryNode[len + 1];
			for (int i = 0; i < len; i++)
			{
				newNodes[i] = m_nodes[i];
			}
			newNodes[len] = node;
			m_nodes = newNodes;
		}

		/// <summary>
		/// Removes all query nodes in this node.
		/// </summary>
		public virtual void clearQueryNodes()
		{
			m_nodes = new QueryNode[0];
		}

		public override string ToString()
		{
			return toDebugString();
		}

		/// <summary>
		/// Returns a multi-line string containing the entire Query Node tree.
		/// Each line is terminated with the value of the
		/// System property for line separation.
		/// </summary>
		public virtual string toDebugString()
		{
			return toDebugStringDepth(0);
		}

		/// <summary>
		/// Returns a multi-line string containing the entire Query Node tree.
		/// Each line is terminated with the value of the
		/// System property for line separation.
		/// </summary>
		/// <param name="depth">
		/// Stylishly indents, two spaces for each depth.
		/// </param>
		public virtual string toDebugStringDepth(int depth)
		{
			StringBuffer sb = new StringBuffer();
			string eol = java.lang.System.getProperty("line.separator");
			string indentString = indent(depth);
			sb.append(indentString + "(");
			switch (m_operator)
			{
				case OP_AND:
					sb.append("AND");
					break;
				case OP_OR:
					sb.append("OR");
					break;
				case OP_NOT:
					sb.append("NOT");
					break;
				default:
					// An unknown operator can only come from readGuts, which does no checking; it
					// is shown here and not thrown.
					sb.append("?op=" + m_operator);
					break;
			}
			sb.append(eol);

			for (int i = 0; i < m_parts.Length; i++)
			{
				sb.append(indent(depth + 1) + m_parts[i].toDebugString() + eol);
			}

			for (int i = 0; i < m_nodes.Length; i++)
			{
				sb.append(m_nodes[i].toDebugStringDepth(depth + 1));
				sb.append(eol);
			}

			sb.append(indentString + ")");
			return sb.ToString();
		}

		/// <summary>
		/// Internal function to evaluate the boolean logic contained in the Query object.
		/// A value of true indicates that the input match the criteria.
		/// </summary>
		/// <param name="item"> item used in evaluation.</param>
		/// <returns>true if the query matches.</returns>
		public virtual bool evaluate(Item item)
		{
			// An OP_AND node with no children evaluates to true and an OP_OR node with none to
			// false, which are the identities of AND and OR.
			bool result = true;

			if (m_operator == OP_NOT)
			{
				// NOT is unary here: it negates a single part, or failing that a single node. With
				// anything else, such as two parts or no children, it returns false.
				if (m_parts.Length == 1)
				{
					return !(m_parts[0].evaluate(item));
				}
				else if (m_nodes.Length == 1)
				{
					return !(m_nodes[0].evaluate(item));
				}
				return false;
			}

			// Any operator other than AND, including an unchecked value from readGuts, is
			// evaluated as OR.
			bool evaluateAnd = (m_operator == OP_AND);

			// All parts are checked before any sub-node, and evaluation stops at the first result
			// that settles the outcome, so later children may never be evaluated.
			for (int i = 0; i < m_parts.Length; i++)
			{
				bool currentResult = m_parts[i].evaluate(item);
				if (evaluateAnd)
				{ // AND
					if (currentResult == false)
						return false;
				}
				else
				{ // OR
					if (currentResult == true)
						return true;
				}
			}

			for (int j = 0; j < m_nodes.Length; j++)
			{
				bool currentResult = m_nodes[j].evaluate(item);
				if (evaluateAnd)
				{ // AND
					if (currentResult == false)
						return false;
				}
				else
				{ // OR
					if (currentResult == true)
						return true;
				}
			}

			if (evaluateAnd)
				return true;
			else
				return false;
		}

		private string indent(int depth)
		{
			StringBuffer result = new StringBuffer();
			for (int i = 0; i < depth; i++)
			{
				result.append("  ");
			}
			return result.ToString();
		}

		private void verifyOperator(int val)
		{
			if (val != OP_AND && val != OP_OR && val != OP_NOT)
			{
				// This builds the list of allowed operator names for the message by joining them
				// pairwise, first OP_AND with OP_OR and then that result with OP_NOT.
				string name = Res.formatKey(ResIDs.LIST_FMT, new object[] { "OP_AND", "OP_OR" });
				name = Res.formatKey(ResIDs.LIST_FMT, new object[] { name, "OP_NOT" });
				throw new IllegalArgumentException(
					Res.formatKey(
					ResIDs.INVALID_QUERY_OPERATOR_FMT, new object[] { new Integer(val), name })
					);
			}
		}

		/// <summary>
		/// Hide the default constructor.  Callers
		/// are expected to construct query nodes using the
		/// values listed in constructor of the class
		/// <see cref="QueryNode.QueryNode(int)"/>.  Wrong values 
		/// eventually show
		/// up as erroneous behavior, and the expected exception 
		/// stack trace does not associate the error to the programmer's
		/// fault.
		/// By hiding the default constructor, the programmer has
		/// no choice but to use the constructor that requires
		/// an argument.
		/// </summary>
		private QueryNode()
		{
			_initFieldsEarly();
		}

		/// <summary>
		/// Make sure that m_parts and m_nodes are never null.  Since the
		/// meaning is an empty list, an empty list is good.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void _initFieldsEarly()
		{
			m_parts = new QueryPart[0];
			m_nodes = new QueryNode[0];
		}

		/// <summary>
		/// Internal function used to read a query tree off the command stream.
		/// </summary>
		/// <param name="cmd"> command stream with the tree.</param>
		/// <returns>the new query tree</returns>
		internal static QueryNode read(Command cmd)
		{
			// This uses the private constructor because the operator comes off the stream, and
			// readGuts stores it without checking.
			QueryNode result = new QueryNode();
			result.readGuts(cmd);
			return result;
		}
		
		/// <summary>
		/// Internal function used to read a query node off the command stream.
		/// </summary>
		/// <param name="cmd">command stream with the node.</param>
		private void readGuts(Command cmd)
		{
			// The field order must match writeGuts: the operator, then the part count and parts,
			// then the node count and nodes.
			m_operator = cmd.readInt();

			int partLen = cmd.readInt();
			// A negative count is an internal error; Assert is relied on to stop before the loop
			// uses it.
			if (partLen < 0)
				Assert.internalError("QueryNode.readGuts(), " +
									 "partLen < 0");
			java.util.Vector parts = new java.util.Vector();
			for (int i = 0; i < partLen; i++)
			{
				parts.addElement(QueryPart.read(cmd));
			}
			QueryPart[] partArray = new QueryPart[parts.size()];
			parts.copyInto(partArray);
			m_parts = partArray;

			partLen = cmd.readInt();
			if (partLen < 0)
				Assert.internalError("QueryNode.readGuts(), " +
									 "nodeLen < 0");
			java.util.Vector nodes = new java.util.Vector();
			for (int i = 0; i < partLen; i++)
			{
				// Sub-nodes are read by recursion, so nesting depth is limited only by the stack.
				nodes.addElement(read(cmd));
			}
			QueryNode[] nodeArray = new QueryNode[nodes.size()];
			nodes.copyInto(nodeArray);
			m_nodes = nodeArray;
		}

		/// <summary>
		/// Internal function to write a query node on the command stream.
		/// </summary>
		/// <param name="cmd">output stream.</param>
		internal virtual void writeGuts(Command cmd)
		{
			// Keep this order in step with readGuts; the stream carries no field tags.
			cmd.writeInt(m_operator);

			int partLen = m_parts.Length;
			cmd.writeInt(partLen);
			for (int i = 0; i < partLen; i++)
			{
				m_parts[i].writeGuts(cmd);
			}

			partLen = m_nodes.Length;
			cmd.writeInt(partLen);
			for (int i = 0; i < partLen; i++)
			{
				m_nodes[i].writeGuts(cmd);
			}
		}

		/// <summary>
		/// Internal function to determine if a query node (including all of its parts and sub-nodes) is equal to another query node
		/// </summary>
		/// <param name="other">query node used to compare.</param>
		/// <returns>true if the queries are equal</returns>
		protected internal virtual bool isEqualTo(QueryNode other)
		{
			if (other != null)
			{
				if (getOperator() == other.getOperator())
				{
					QueryNode[] myNodes = getQueryNodes();
					QueryNode[] otherNodes = other.getQueryNodes();

					// Children are compared by position, so the same children in a different order
					// count as not equal even for AND or OR.
					if (myNodes.Length != otherNodes.Length)
					{
						return false;
					}

					QueryPart[] myParts = getQueryParts();
					QueryPart[] otherParts = other.getQueryParts();

					if (myParts.Length != otherParts.Length)
					{
						return false;
					}

					int nNodes = myNodes.Length;
					for (int i = 0; i < nNodes; i++)
					{
						if (myNodes[i].isEqualTo(otherNodes[i]) == false)
						{
							return false;
						}
					}

					nNodes = myParts.Length;
					for (int i = 0; i < nNodes; i++)
					{
						if (myParts[i].isEqualTo(otherParts[i]) == false)
						{
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}
	}
}
