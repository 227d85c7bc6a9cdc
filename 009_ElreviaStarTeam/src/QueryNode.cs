/*
 * Wraps one SDK query node, a tree node that holds an operator, child nodes and query parts. Each
 * member forwards to m_impl and rethrows Java throwables through Wrapper.Wrap. The OP_ constants
 * are read from the SDK class on each access. Equals and GetHashCode compare and hash the SDK
 * node, so two wrappers around one node are equal and hash alike. The collection properties wrap
 * the SDK arrays on read. On write, they convert back through the collection's implicit operator,
 * which rebuilds the array if the collection was changed. Evaluate tests an item against the node,
 * and the debug members render it as text.
 */
using System;
using ss = com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class QueryNode : IWrapper
	{
		static QueryNode()
		{
			SDKWrapper.Init();
		}

		Object IWrapper.Unwrap()
		{
			return m_impl;
		}
        public override string ToString()
        {
			return m_impl.ToString();
        }
		/// <summary>
		/// The other wrapper is unwrapped with the implicit operator before comparing. Null or any
		/// object that is not a QueryNode gives false.
		/// </summary>
		public override bool Equals( object obj )
		{
			QueryNode other = obj as QueryNode;
			return other != null && (m_impl.Equals( (ss.QueryNode) other ));
		}
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}
		
		public static implicit operator ss.QueryNode( QueryNode arg )
		{
			// Lets a QueryNode be passed where the SDK expects its node type, as in Query's
			// constructor and AppendQueryNode. Null stays null.
			return (arg != null) ? arg.m_impl : null;
		}

		private ss.QueryNode m_impl = null;

		public QueryNode( ss.QueryNode impl )
		{
			this.m_impl = impl;
		}

		public static QueryNode Wrap( ss.QueryNode impl )
		{
			if ( impl != null )
				return new QueryNode( impl );
			else
				return null;
		}

		public static Int32 OP_AND
		{
			get
			{
				try
				{
					return  com.quavavio.starteam.QueryNode.OP_AND ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}

		public static Int32 OP_OR
		{
			get
			{
				try
				{
					return  com.quavavio.starteam.QueryNode.OP_OR ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}

		public static Int32 OP_NOT
		{
			get
			{
				try
				{
					return  com.quavavio.starteam.QueryNode.OP_NOT ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}

		/// <summary>
		/// The operator value goes to the SDK unchanged, and nothing here checks it against OP_AND,
		/// OP_OR or OP_NOT.
		/// </summary>
		public QueryNode( System.Int32 anOperator )
		{
			this.m_impl = new ss.QueryNode( anOperator );
		}

		public virtual bool Evaluate( Item item )
		{
			try
			{
				return  m_impl.evaluate(item) ;
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		}
		
		public virtual System.String ToDebugStringDepth( System.Int32 depth )
		{
			try
			{
				return  m_impl.toDebugStringDepth(depth) ;
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		}
		
		public virtual void  ClearQueryNodes()
		{
			try
			{
				m_impl.clearQueryNodes();
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		}
		
		public virtual void AppendQueryNode( QueryNode node )
		{
			try
			{
				// The child converts through the implicit operator above, so a null node reaches
				// appendQueryNode as null.
				m_impl.appendQueryNode(node);
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		}
		
		public virtual void ClearQueryParts()
		{
			try
			{
				m_impl.clearQueryParts();
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		}
		
		public virtual void AppendQueryPart( QueryPart part )
		{
			try
			{
				m_impl.appendQueryPart(part);
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		}
		
		/// <summary>
		/// A null copy from the SDK comes back as null, through Wrap.
		/// </summary>
		public virtual QueryNode CopyQueryNode()
		{
			try
			{
				return Wrap(m_impl.copyQueryNode());
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		}
		
		public QueryNodeCollection QueryNodes
		{
			get
			{
				try
				{
					// QueryNodeCollection.Wrap returns null when the SDK gives no array, rather
					// than an empty collection.
					return  QueryNodeCollection.Wrap(m_impl.getQueryNodes()) ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}

			set
			{
				try
				{
					// The conversion to the SDK array rebuilds it from the collection's current
					// nodes when the collection has been changed, so nodes added after a read
					// reach setQueryNodes.
					m_impl.setQueryNodes( value );
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public System.Int32 Operator
		{
			get
			{
				try
				{
					return  m_impl.getOperator() ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
			set
			{
				try
				{
					m_impl.setOperator( value );
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public QueryPartCollection QueryParts
		{
			get
			{
				try
				{
					return  QueryPartCollection.Wrap(m_impl.getQueryParts()) ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
			set
			{
				try
				{
					m_impl.setQueryParts( value );
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		

		public System.String DebugString
		{
			get
			{
				try
				{
					return  m_impl.toDebugString() ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}	
	} // QueryNode class
}
