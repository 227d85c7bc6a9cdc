/*
 * Holds a list of Query wrappers on top of ArrayAdapter, with an array of SDK query objects as its
 * starting contents. Until the list is changed, elements are read from m_impl through the
 * _GetImplElement hooks and wrapped one at a time. The conversion to the SDK array rebuilds m_impl
 * from the current elements only when the base's Modified flag is set, then clears the flag. Typed
 * Add, Insert and similar methods forward to the base IList implementation. FindByID, FindByName
 * and the two sort helpers scan or order the list in its current order.
 */
using System;
using System.Collections;
using ss = com.quavavio.starteam;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	public class QueryCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// A shared zero-length array keeps m_impl non-null, so a collection built with no array or
		/// with null reports a count of 0.
		/// </summary>
		private static readonly ss.QueryInfo[] EMPTY = new ss.QueryInfo[ 0 ];
		private ss.QueryInfo[] m_impl = EMPTY;

		public QueryCollection() {}

		public QueryCollection( ss.QueryInfo[] impl )
		{
			if ( impl != null )
				m_impl = impl;
		}

		public QueryCollection( QueryCollection collection ) : base( collection )
		{
		}

		public QueryCollection( Query[] array ) : base( array ) 
		{
		}


		/// <summary>
		/// Unlike the constructor, which falls back to an empty collection, Wrap maps a null array
		/// to null.
		/// </summary>
		public static QueryCollection Wrap( ss.QueryInfo[] impl )
		{
			if ( impl != null )
				return new QueryCollection( impl );
			else
				return null;
		}

		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		/// <summary>
		/// A new Query wrapper is made on every call, so repeated reads of one slot give distinct
		/// objects.
		/// </summary>
		protected override Object _GetImplElementAt(int i)
		{
			return Query.Wrap( (m_impl[i]) );
		}

		/// <summary>
		/// The cast throws InvalidCastException for any object that is not a Query. A null value
		/// passes the cast.
		/// </summary>
		protected override Object _GetValidElement(Object obj)
		{	
			return (Query) obj;
		}

		/// <summary>
		/// Goes through the implicit conversion below, so unwrapping a changed collection also
		/// rebuilds m_impl.
		/// </summary>
		Object IWrapper.Unwrap()
		{
			return (ss.QueryInfo[]) this;
		}
		/// <summary>
		/// For example, after one Add to a 2-element wrapped array, Modified is set and Count is 3.
		/// A new 3-element array is filled by converting each Query through its implicit operator,
		/// and Modified is cleared so later conversions reuse it. The returned array is the
		/// collection's own field, not a copy.
		/// </summary>
		public static implicit operator ss.QueryInfo[] ( QueryCollection arg )
		{
			if ( arg.Modified )
			{
				arg.m_impl = new ss.QueryInfo[arg.Count];
				for (int i=0; i<arg.Count;i++)
					arg.m_impl[i] = (ss.QueryInfo)((Query)arg[i]);
				arg.Modified = false;
			}
			return arg.m_impl;
		}
		/// <summary>
		/// Unlike the SDK conversion, this always makes a fresh array of Count elements, so the
		/// caller's array is independent of the collection.
		/// </summary>
		public static implicit operator Query[] ( QueryCollection arg )
		{
			Query[] nativeArray = new Query[arg.Count];
			arg.CopyTo(nativeArray, 0);
			return nativeArray;
		}

		public void CopyTo(Query[] array, int index)
		{
			ICollection ic = (ICollection) this;
			ic.CopyTo(array, index);
		}

		public Query this[int index]
		{
			get
			{
				return (Query)GetAt(index);
			}
			set
			{
				SetAt(index, value);
			}
		}

		public Int32 Add(Query value)
		{
			IList il = (IList) this;
			return il.Add(value);
		}

		public bool Contains(Query value)
		{
			IList il = (IList) this;
			return il.Contains(value);
		}

		public Int32 IndexOf(Query value)
		{
			IList il = (IList) this;
			return il.IndexOf(value);
		}

		public void Insert(Int32 index, Query value)
		{
			IList il = (IList) this;
			il.Insert(index, value);
		}

		public void Remove(Query value)
		{
			IList il = (IList) this;
			il.Remove(value);
		}

		public QueryCollection Append( QueryCollection collection )
		{
			base.Append( collection );
			return this;
		}

		public QueryCollection Append( Query[] array )
		{
			base.Append( array );
			return this;
		}

		public QueryCollection Sort( IComparer comparer )
		{
			base.Sort( comparer );
			return this;
		}

		public QueryCollection Reverse()
		{
			base.Reverse();
			return this;
		}

		/// <summary>
		/// A linear scan in current order. It returns the first match, or null when no ID matches.
		/// </summary>
		public Query FindByID(int id)
		{
			foreach (Query q in this)
				if (q.ID == id)
					return q;
			return null;
		}

		public QueryCollection SortByID()
		{
			Sort(new CompareByID());
			return this;
		}

		/// <summary>
		/// String.Compare with the ignore-case flag decides each match. The first match in current
		/// order wins, and null is returned when none matches.
		/// </summary>
		public Query FindByName( string name, bool bIgnoreCase )
		{
			foreach (Query q in this)
				if (String.Compare(q.Name, name, bIgnoreCase) == 0)
					return q;
			return null;
		}

		/// <summary>
		/// The indexer always matches names case-sensitively.
		/// </summary>
		public Query this[string name]
		{
			get
			{
				return FindByName(name, false);
			}
		}

		public QueryCollection SortByName( bool bIgnoreCase )
		{
			Sort(new CompareByName(bIgnoreCase));
			return this;
		}

		private class CompareByID : IComparer
		{
			public int Compare(object x, object y)
			{
				// Returns the difference of the IDs, so IDs 3 and 7 give -4 and x sorts first.
				return ((Query) x).ID - ((Query) y).ID;
			}
		}

		private class CompareByName : IComparer
		{
			private bool m_bIgnoreCase = false;

			public CompareByName( bool bIgnoreCase )
			{
				m_bIgnoreCase = bIgnoreCase;
			}

			public int Compare(object x, object y)
			{
				String sx = ((Query) x).Name;
				String sy = ((Query) y).Name;
				return String.Compare(sx, sy, m_bIgnoreCase);
			}
		}
	}
}
