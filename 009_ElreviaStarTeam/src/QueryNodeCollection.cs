/*
 * Holds a list of QueryNode wrappers on top of ArrayAdapter, with an array of SDK nodes as its
 * starting contents. It follows the same scheme as QueryCollection. Elements are wrapped lazily
 * from m_impl until the list changes. Converting to the SDK array rebuilds m_impl from the current
 * elements only when Modified is set, then clears the flag. Typed list methods forward to the base
 * IList implementation.
 */
using System;
using System.Collections;
using ss = com.quavavio.starteam;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class QueryNodeCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// A shared empty array keeps m_impl non-null, so a default-built or null-built collection
		/// counts 0.
		/// </summary>
		private static readonly ss.QueryNode[] EMPTY = new ss.QueryNode[ 0 ];
		private ss.QueryNode[] m_impl = EMPTY;

		public QueryNodeCollection() {}

		public QueryNodeCollection( ss.QueryNode[] impl )
		{
			if ( impl != null )
				m_impl = impl;
		}

		public QueryNodeCollection( QueryNodeCollection collection ) : base( collection )
		{
		}

		public QueryNodeCollection( QueryNode[] array ) : base( array ) 
		{
		}


		/// <summary>
		/// Maps a null SDK array to null, while the constructor maps it to an empty collection.
		/// </summary>
		public static QueryNodeCollection Wrap( ss.QueryNode[] impl )
		{
			if ( impl != null )
				return new QueryNodeCollection( impl );
			else
				return null;
		}

		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		/// <summary>
		/// Each call wraps the SDK node in a new QueryNode. Equality still holds because
		/// QueryNode.Equals compares the SDK nodes.
		/// </summary>
		protected override Object _GetImplElementAt(int i)
		{
			return QueryNode.Wrap( (m_impl[i]) );
		}

		/// <summary>
		/// Any element that is not a QueryNode fails this cast with InvalidCastException. Null
		/// passes.
		/// </summary>
		protected override Object _GetValidElement(Object obj)
		{	
			return (QueryNode) obj;
		}

		Object IWrapper.Unwrap()
		{
			return (ss.QueryNode[]) this;
		}
		/// <summary>
		/// For example, after an Insert into a 1-element array, Modified is set, so a new 2-element
		/// array is filled through QueryNode's implicit operator and the flag is cleared. The
		/// collection's own array is returned, not a copy.
		/// </summary>
		public static implicit operator ss.QueryNode[] ( QueryNodeCollection arg )
		{
			if ( arg.Modified )
			{
				arg.m_impl = new ss.QueryNode[arg.Count];
				for (int i=0; i<arg.Count;i++)
					arg.m_impl[i] = (ss.QueryNode)((QueryNode)arg[i]);
				arg.Modified = false;
			}
			return arg.m_impl;
		}
		/// <summary>
		/// Copies into a fresh array sized to Count, so the result is independent of the
		/// collection.
		/// </summary>
		public static implicit operator QueryNode[] ( QueryNodeCollection arg )
		{
			QueryNode[] nativeArray = new QueryNode[arg.Count];
			arg.CopyTo(nativeArray, 0);
			return nativeArray;
		}

		public void CopyTo(QueryNode[] array, int index)
		{
			ICollection ic = (ICollection) this;
			ic.CopyTo(array, index);
		}

		public QueryNode this[int index]
		{
			get
			{
				return (QueryNode)GetAt(index);
			}
			set
			{
				SetAt(index, value);
			}
		}

		public Int32 Add(QueryNode value)
		{
			IList il = (IList) this;
			return il.Add(value);
		}

		public bool Contains(QueryNode value)
		{
			IList il = (IList) this;
			return il.Contains(value);
		}

		public Int32 IndexOf(QueryNode value)
		{
			IList il = (IList) this;
			return il.IndexOf(value);
		}

		public void Insert(Int32 index, QueryNode value)
		{
			IList il = (IList) this;
			il.Insert(index, value);
		}

		public void Remove(QueryNode value)
		{
			IList il = (IList) this;
			il.Remove(value);
		}

		public QueryNodeCollection Append( QueryNodeCollection collection )
		{
			base.Append( collection );
			return this;
		}

		public QueryNodeCollection Append( QueryNode[] array )
		{
			base.Append( array );
			return this;
		}

		public QueryNodeCollection Sort( IComparer comparer )
		{
			base.Sort( comparer );
			return this;
		}

		public QueryNodeCollection Reverse()
		{
			base.Reverse();
			return this;
		}
	}
}
