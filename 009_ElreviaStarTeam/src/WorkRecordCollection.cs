using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// A collection of Work Records.
	/// </summary>
	public class WorkRecordCollection : Elrevia.StarTeam.Util.ArrayAdapter, IWrapper
	{
		/// <summary>
		/// Starts as the shared empty array, so an unfilled collection converts to a zero-length
		/// array, never null.
		/// </summary>
		private com.quavavio.starteam.WorkRecord[] m_impl = EMPTY;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WorkRecordCollection()
		{
		}

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="impl"></param>
		public WorkRecordCollection(com.quavavio.starteam.WorkRecord[] impl)
		{
			// A null array leaves the collection empty.
			if(impl != null)
			{
				m_impl = impl;
			}
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="collection">The WorkRecordCollection to copy from.</param>
		public WorkRecordCollection( WorkRecordCollection collection )
			: base( collection )
		{
		}

		/// <summary>
		/// Create a new collection from the specified array of elements.
		/// </summary>
		/// <param name="array">The array to create the collection from.</param>
		public WorkRecordCollection( WorkRecord[] array )
			: base( array )
		{
		}

		/// <summary>
		/// Wrap an existing collection.
		/// </summary>
		/// <param name="impl"></param>
		/// <returns></returns>
		public static WorkRecordCollection Wrap(com.quavavio.starteam.WorkRecord[] impl)
		{
			// A null array here gives null, whereas the constructor would give an empty
			// collection.
			if(impl != null)
			{
				return new WorkRecordCollection(impl);
			}
			return null;
		}

		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		protected override Object _GetImplElementAt( int i )
		{
			// A new wrapper is made on every read; equality rather than identity links repeated
			// reads.
			return WorkRecord.Wrap(m_impl[i]);
		}

		protected override object _GetValidElement( Object obj )
		{
			return (WorkRecord)obj;
		}

		Object IWrapper.Unwrap()
		{
			// Uses the implicit conversion, so pending edits are written back first.
			return (com.quavavio.starteam.WorkRecord[])this;
		}

		public static implicit operator com.quavavio.starteam.WorkRecord[](WorkRecordCollection arg)
		{
			// Rebuilt only when Modified is set; an unchanged collection returns the very array it
			// was built from, shared with the caller.
			if( arg.Modified ) {
				// Create m_impl once we're ready to use it.
				arg.m_impl = new com.quavavio.starteam.WorkRecord[arg.Count];
				for( int i=0; i<arg.Count; i++ ) {
					// Each wrapper is converted back to its impl record through WorkRecord's
					// implicit conversion.
					arg.m_impl[i] = (com.quavavio.starteam.WorkRecord)arg[i];
				}
				// All good now that m_impl is accurate.
				arg.Modified = false;
			}
			return arg.m_impl;
		}

		public static implicit operator WorkRecord[](WorkRecordCollection arg)
		{
			// A fresh array each time, separate from the collection.
			WorkRecord[] result = new WorkRecord[arg.Count];
			arg.CopyTo(result,0);
			return result;
		}

		private static com.quavavio.starteam.WorkRecord[] EMPTY = new com.quavavio.starteam.WorkRecord[0];

		/// <summary>
		/// Copy the contents of this collection into the specified array.
		/// </summary>
		/// <param name="array">The array to copy the elements of this collection into.</param>
		/// <param name="index">Offset into <c>array</c> to start writes.</param>
		public void CopyTo( WorkRecord[] array, int index )
		{
			((ICollection)this).CopyTo( array, index );
		}

		/// <summary>
		/// Get or set a particular element by index.
		/// </summary>
		public WorkRecord this[int index]
		{
			get { return (WorkRecord)GetAt(index); }
			set { SetAt(index,value); }
		}

		/// <summary>
		/// Add an element to this collection.
		/// </summary>
		/// <returns>The index at which the element was added.</returns>
		public int Add( WorkRecord value )
		{
			return ((IList)this).Add(value);
		}

		/// <summary>
		/// Indicates whether this collection contains a particular element.
		/// </summary>
		/// <param name="value">The element to check for.  If <c>value</c> is null, this method returns <c>false</c>.</param>
		/// <returns><c>true</c> if <c>value</c> appears in this collection, <c>false</c> otherwise.</returns>
		public bool Contains( WorkRecord value )
		{
			return ((IList)this).Contains(value);
		}

		/// <summary>
		/// Indicates where a specific element appears in this collection.
		/// </summary>
		/// <param name="value">The element to search for.  If <c>value</c> is null, this method returns -1.</param>
		/// <returns>The index of <c>value</c> in this collection if it exists, -1 otherwise.</returns>
		public int IndexOf( WorkRecord value )
		{
			return ((IList)this).IndexOf(value);
		}

		/// <summary>
		/// Insert a new element at a specific position in this collection.
		/// </summary>
		/// <param name="index">The index into this collection to insert the new item.</param>
		/// <param name="value">The element to insert.   If <c>value</c> is null, this method returns without modifying the collection.</param>
		public void Insert( int index, WorkRecord value )
		{
			((IList)this).Insert(index,value);
		}

		/// <summary>
		/// Remove all instances of a specific element from this collection.
		/// </summary>
		/// <param name="value">The element to remove.  If <c>value</c> is null, this method returns without modifying the collection.</param>
		public void Remove( WorkRecord value )
		{
			((IList)this).Remove(value);
		}

		/// <summary>
		/// Append, as in place, another collection to this collection.
		/// </summary>
		/// <param name="collection">The collection to append.</param>
		/// <returns>This collection.</returns>
		public WorkRecordCollection Append( WorkRecordCollection collection )
		{
			base.Append( collection );
			return this;
		}

		/// <summary>
		/// Append, as in place, an array to this collection.
		/// </summary>
		/// <param name="array">The array to append.</param>
		/// <returns>This collection.</returns>
		public WorkRecordCollection Append( WorkRecord[] array )
		{
			base.Append( array );
			return this;
		}

		/// <summary>
		/// Sort in place using a given IComparer.
		/// </summary>
		/// <param name="comparer">The IComparer to use when sorting.  If <c>comparer</c> is null, this method returns without modifying this collection.</param>
		/// <returns>This collection.</returns>
		public WorkRecordCollection Sort( System.Collections.IComparer comparer )
		{
			base.Sort( comparer );
			return this;
		}

		/// <summary>
		/// Reverse in place the order of the elements in this collection.
		/// </summary>
		/// <returns>This collection.</returns>
		public WorkRecordCollection Reverse()
		{
			base.Reverse();
			return this;
		}

		/// <summary>
		/// Find, if one exists, an element in this collection by ID field.
		/// </summary>
		/// <param name="id">The value of the ID field in the element to find.</param>
		/// <returns>The element with the specified ID value, or <c>null</c> if no such element was found.</returns>
		public WorkRecord FindByID( int id )
		{
			// Linear scan; returns the first matching record, or null when there is none.
			foreach( WorkRecord t in this )
			{
				if( t.ID == id )
				{
					return t;
				}
			}

			return null;
		}

		private class CompareByID : System.Collections.IComparer
		{
			public int Compare( Object x, Object y )
			{
				int xval = ((WorkRecord)x).ID;
				int yval = ((WorkRecord)y).ID;
				// The difference may overflow for IDs of opposite sign and large size, reversing
				// the order.
				return xval-yval;
			}
		}

		/// <summary>
		/// Sort in place by ID field.
		/// </summary>
		/// <returns>This collection.</returns>
		public WorkRecordCollection SortByID()
		{
			Sort( new CompareByID() );
			return this;
		}
	}
}
