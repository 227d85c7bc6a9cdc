/*
 * Wraps one query object from the underlying SDK, held in m_impl, and gives it a .NET-style
 * surface. Every method and property forwards to m_impl. Any java.lang.Throwable that escapes is
 * passed to Wrapper.Wrap, and the result is thrown. Results that are SDK objects come back in new
 * wrappers, such as ACL, Type or QueryNode. Arguments go the other way through implicit
 * conversions, so a Query or QueryNode can be passed straight to an SDK call. Wrap and the
 * implicit operator keep null as null in both directions, so a wrapper never stands for a missing
 * SDK object.
 */
using System;
using ss = com.quavavio.starteam;

using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class Query : ISecurable
	{
		/// <summary>
		/// The SDK object that every member forwards to. It is null only if the public constructor
		/// is given null, and then each member throws NullReferenceException on first use.
		/// </summary>
		private ss.QueryInfo m_impl = null;

		public Query( ss.QueryInfo impl )
		{
			this.m_impl = impl;
		}

		/// <summary>
		/// Returns null for a null SDK result instead of a wrapper around null. Copy and
		/// QueryEventArgs.Query rely on this.
		/// </summary>
		public static Query Wrap( ss.QueryInfo impl )
		{
			if ( impl != null )
				return new Query( impl );
			else
				return null;
		}

		/// <summary>
		/// Lets a Query be passed wherever the SDK expects its query type, as in IsEqualTo. A null
		/// Query converts to null.
		/// </summary>
		public static implicit operator ss.QueryInfo( Query arg )
		{
			return  (arg != null) ? arg.m_impl : null;
		}


		/// <summary>
		/// The node argument goes through QueryNode's implicit operator, so a null node reaches the
		/// SDK constructor as null.
		/// </summary>
		public Query( Type type, bool bPublic, System.String name, QueryNode node )
		{
			this.m_impl = new ss.QueryInfo( type, bPublic, name, node );
		}
		/// <summary>
		/// Unlike Copy, the clone comes back typed as object and goes through the general
		/// Wrapper.Wrap rather than Query.Wrap.
		/// </summary>
		public virtual System.Object Clone()
		{
			try
			{
				return  Wrapper.Wrap(((System.ICloneable)m_impl).Clone()) ;
			}
			catch (java.lang.Throwable except)
			{
				// Every member uses this pattern: a Java throwable from the SDK is turned into
				// whatever Wrapper.Wrap returns, and that is thrown in place of the raw Java
				// exception.
				throw Wrapper.Wrap(except);
			}
		}
		public virtual bool HasPermission( System.Int32 permissions )
		{
			try
			{
				return  m_impl.hasPermission(permissions) ;
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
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
		public virtual void  Delete()
		{
			try
			{
				m_impl.delete();
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		}

		public virtual void Update()
		{
			try
			{
				m_impl.update();
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		
		}

		public virtual void MakePublic()
		{
			try
			{
				m_impl.makePublic();
			}
			catch (java.lang.Throwable except)
			{
				throw Wrapper.Wrap(except);
			}
		
		}

	    /// <summary>
	    /// The argument is converted to the SDK type by the operator above, so a null query reaches
	    /// isEqualTo as null.
	    /// </summary>
	    public virtual bool IsEqualTo( Query query )
	    {
	        try
	        {
	            return m_impl.isEqualTo(query);
	        }
	        catch ( java.lang.Throwable e )
	        {
	            throw Wrapper.Wrap(e);
	        }
	    }

	    /// <summary>
	    /// Copy wraps the SDK copy in a new Query. A null copy from the SDK gives null.
	    /// </summary>
	    public virtual Query Copy()
		{
			try
			{
				return Wrap(m_impl.copy());
			}
			catch (java.lang.Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		public System.Int32[] PropertyIDs
		{
			get
			{
				try
				{
					return  m_impl.getPropertyIDs();
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public ISecurableContainer ParentContainer
		{
			get
			{
				try
				{
					// A new adapter is built on every read, so two reads return different adapter
					// objects around the same SDK container.
					return  new ISecurableContainerAdapter( m_impl.getParentContainer()) ;

				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}

		public Elrevia.StarTeam.ACL ACL
		{
			get
			{
				try
				{
					return  Elrevia.StarTeam.ACL.Wrap(m_impl.getACL()) ;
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
					m_impl.setACL( value );
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public System.String Name
		{
			get
			{
				try
				{
					return  m_impl.getName() ;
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
					m_impl.setName( value );
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public System.Int32 ID
		{
			get
			{
				try
				{
					return  m_impl.getID() ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public System.Int32 UserID
		{
			get
			{
				try
				{
					return  m_impl.getUserID() ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public bool IsDirty
		{
			get
			{
				try
				{
					return  m_impl.isDirty() ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public Elrevia.StarTeam.Type Type
		{
			get
			{
				try
				{
					return  Elrevia.StarTeam.Type.Wrap(m_impl.getType()) ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public bool IsPublic
		{
			get
			{
				try
				{
					return  m_impl.isPublic() ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}

		public bool IsNew
		{
			get
			{
				try
				{
					return  m_impl.isNew() ;
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}

		
		/// <summary>
		/// Each read returns a new QueryNode wrapper. QueryNode.Equals compares the SDK nodes, so
		/// wrappers from two reads still compare equal.
		/// </summary>
		public QueryNode QueryNode
		{
			get
			{
				try
				{
					return  Elrevia.StarTeam.QueryNode.Wrap(m_impl.getQueryNode()) ;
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
					// The value is converted by QueryNode's implicit operator, so assigning null
					// hands null to setQueryNode.
					m_impl.setQueryNode( value );
				}
				catch (java.lang.Throwable except)
				{
					throw Wrapper.Wrap(except);
				}
			}
		}
		
		public bool IsDeleted
		{
			get
			{
				try
				{
					return  m_impl.isDeleted() ;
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
	} // Query class
}
