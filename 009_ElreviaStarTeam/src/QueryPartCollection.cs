/*
 * Keeps a list of query parts that may be backed by an SDK array. The ArrayAdapter base reads the
 * elements through _GetImplElementCount and _GetImplElementAt, and each SDK element is wrapped
 * only when it is read. When the base's Modified flag is set, converting to the SDK array rebuilds
 * m_impl from the current managed elements and clears the flag, so the rebuild happens only after
 * a change. The typed members pass their calls to the base's non-generic IList and ICollection
 * implementations.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Util;
	using Util.JSharp;

	/// <summary>
	/// Description of QueryPartCollection.
	/// </summary>
	public class QueryPartCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// This shared zero-length array means a collection made without an SDK array reports a
		/// count of zero instead of holding null.
		/// </summary>
		private static com.quavavio.starteam.QueryPart[] EMPTY = new com.quavavio.starteam.QueryPart[0];
		private com.quavavio.starteam.QueryPart[] m_impl = EMPTY;

		public QueryPartCollection()
		{
		}

		public QueryPartCollection(com.quavavio.starteam.QueryPart[] impl)
		{
			// A null array leaves m_impl as EMPTY, so this constructor turns null into an empty
			// collection, while Wrap returns null.
			if (impl != null)
				m_impl = impl;
		}

		public QueryPartCollection(QueryPartCollection collection) : base(collection)
		{
		}

		public QueryPartCollection(QueryPart[] array) : base(array)
		{
		}

		public static QueryPartCollection Wrap(com.quavavio.starteam.QueryPart[] impl)
		{
			return (impl != null) ? new QueryPartCollection(impl) : null;
		}

		// Array
		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		protected override object _GetImplElementAt(int i)
		{
			// The element is wrapped on each read, and a null SDK element comes back as null.
			return QueryPart.Wrap(m_impl[i]);
		}

		protected override object _GetValidElement(object obj)
		{
			// The cast throws InvalidCastException for a value that is not a QueryPart, and lets
			// null through.
			return (QueryPart) obj;
		}

		/// <summary>
		/// Unwrapping goes through the conversion below, so it also brings the SDK array up to date
		/// after changes.
		/// </summary>
		object IWrapper.Unwrap() => (com.quavavio.starteam.QueryPart[]) this;

		public static implicit operator com.quavavio.starteam.QueryPart[](QueryPartCollection arg)
		{
			if (arg.Modified)
			{
				// For example, with Modified set and Count at 3, a new three-slot array is filled
				// with each part unwrapped by QueryPart's implicit conversion.
				arg.m_impl = new com.quavavio.starteam.QueryPart[checked((uint) arg.Count)];
				for (int i = 0; i < arg.Count; ++i)
					arg.m_impl[i] = (com.quavavio.starteam.QueryPart) arg[i];
				arg.Modified = false;
			}
			return arg.m_impl;
		}

		/// <summary>
		/// This method is slightly different than the implicit cast, casting it to a managed type.
		/// </summary>
		public static implicit operator QueryPart[](QueryPartCollection arg)
		{
			// Each call returns a fresh array, so writes to that array do not reach the
			// collection.
			QueryPart[] array = new QueryPart[checked((uint)arg.Count)];
			arg.CopyTo(array,0);
			return array;
		}

		public void CopyTo(QueryPart[] array, int index)
		{
			((System.Collections.ICollection)this).CopyTo(array, index);
		}

		public new QueryPart this[int index]
		{
			get { return (QueryPart) base.GetAt(index); }
			set { base.SetAt(index, value); }
		}

		public int Add(QueryPart value)
		{
			return ((System.Collections.IList) this).Add(value);
		}

		public bool Contains(QueryPart value)
		{
			return ((System.Collections.IList) this).Contains(value);
		}

		public int IndexOf(QueryPart value)
		{
			return ((System.Collections.IList) this).IndexOf(value);
		}

		public void Insert(int index, QueryPart value)
		{
			((System.Collections.IList) this).Insert(index, value);
		}

		public void Remove(QueryPart value)
		{
			((System.Collections.IList) this).Remove(value);
		}

		/// <summary>
		/// Returning this lets calls be chained.
		/// </summary>
		public QueryPartCollection Append(QueryPartCollection collection)
		{
			base.Append(collection);
			return this;
		}

		public QueryPartCollection Append(QueryPart[] array)
		{
			base.Append(array);
			return this;
		}

		public QueryPartCollection Sort(System.Collections.IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		public QueryPartCollection Reverse()
		{
			base.Reverse();
			return this;
		}
	}
}
