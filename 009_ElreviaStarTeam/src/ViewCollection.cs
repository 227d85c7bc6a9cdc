using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// A collection of Views.
	/// </summary>
	public class ViewCollection : Elrevia.StarTeam.Util.ArrayAdapter, IWrapper
	{
		/// <summary>
		/// Starts as the shared empty array, so the count is zero and the conversion to an impl
		/// array returns a zero-length array rather than null.
		/// </summary>
		private com.quavavio.starteam.View[] m_impl = EMPTY;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ViewCollection()
		{
		}

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="impl"></param>
		public ViewCollection(com.quavavio.starteam.View[] impl)
		{
			// A null array leaves the collection empty instead of failing on later Length reads.
			if(impl != null)
			{
				m_impl = impl;
			}
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="collection">The ViewCollection to copy from.</param>
		public ViewCollection( ViewCollection collection )
			: base( collection )
		{
		}

		/// <summary>
		/// Create a new collection from the specified array of elements.
		/// </summary>
		/// <param name="array">The array to create the collection from.</param>
		public ViewCollection( View[] array )
			: base( array )
		{
		}

		/// <summary>
		/// Wrap an existing collection.
		/// </summary>
		/// <param name="impl"></param>
		/// <returns></returns>
		public static ViewCollection Wrap(com.quavavio.starteam.View[] impl)
		{
			// Unlike the constructor, a null array yields a null collection, not an empty one.
			if(impl != null)
			{
				return new ViewCollection(impl);
			}
			return null;
		}

		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		protected override Object _GetImplElementAt( int i )
		{
			// Each read wraps the impl element anew, so two reads of one index give distinct
			// wrapper objects that compare equal through Equals.
			return View.Wrap(m_impl[i]);
		}

		protected override object _GetValidElement( Object obj )
		{
			return (View)obj;
		}

		Object IWrapper.Unwrap()
		{
			// Goes through the implicit conversion below, so pending edits are first written back
			// into the impl array.
			return (com.quavavio.starteam.View[])this;
		}

		public static implicit operator com.quavavio.starteam.View[](ViewCollection arg)
		{
			// The impl array is rebuilt only after the collection has been changed; otherwise the
			// array held since construction is returned as is, and callers share it.
			if( arg.Modified ) {
				// Create m_impl once we're ready to use it.
				arg.m_impl = new com.quavavio.starteam.View[arg.Count];
				// Each element is converted back to its impl object through View's own conversion.
				for( int i=0; i<arg.Count; i++ ) {
					arg.m_impl[i] = (com.quavavio.starteam.View)arg[i];
				}
				// All good now that m_impl is accurate.
				arg.Modified = false;
			}
			return arg.m_impl;
		}

		public static implicit operator View[](ViewCollection arg)
		{
			// Always a fresh array of wrappers, so changing it does not touch this collection.
			View[] result = new View[arg.Count];
			arg.CopyTo(result,0);
			return result;
		}

		private static com.quavavio.starteam.View[] EMPTY = new com.quavavio.starteam.View[0];

		/// <summary>
		/// Copy the contents of this collection into the specified array.
		/// </summary>
		/// <param name="array">The array to copy the elements of this collection into.</param>
		/// <param name="index">Offset into <c>array</c> to start writes.</param>
		public void CopyTo( View[] array, int index )
		{
			((ICollection)this).CopyTo( array, index );
		}

		/// <summary>
		/// Get or set a particular element by index.
		/// </summary>
		public View this[int index]
		{
			get { return (View)GetAt(index); }
			set { SetAt(index,value); }
		}

		/// <summary>
		/// Add an element to this collection.
		/// </summary>
		/// <returns>The index at which the element was added.</returns>
		public int Add( View value )
		{
			return ((IList)this).Add(value);
		}

		/// <summary>
		/// Indicates whether this collection contains a particular element.
		/// </summary>
		/// <param name="value">The element to check for.  If <c>value</c> is null, this method returns <c>false</c>.</param>
		/// <returns><c>true</c> if <c>value</c> appears in this collection, <c>false</c> otherwise.</returns>
		public bool Contains( View value )
		{
			return ((IList)this).Contains(value);
		}

		/// <summary>
		/// Indicates where a specific element appears in this collection.
		/// </summary>
		/// <param name="value">The element to search for.  If <c>value</c> is null, this method returns -1.</param>
		/// <returns>The index of <c>value</c> in this collection if it exists, -1 otherwise.</returns>
		public int IndexOf( View value )
		{
			return ((IList)this).IndexOf(value);
		}

		/// <summary>
		/// Insert a new element at a specific position in this collection.
		/// </summary>
		/// <param name="index">The index into this collection to insert the new item.</param>
		/// <param name="value">The element to insert.   If <c>value</c> is null, this method returns without modifying the collection.</param>
		public void Insert( int index, View value )
		{
			((IList)this).Insert(index,value);
		}

		/// <summary>
		/// Remove all instances of a specific element from this collection.
		/// </summary>
		/// <param name="value">The element to remove.  If <c>value</c> is null, this method returns without modifying the collection.</param>
		public void Remove( View value )
		{
			((IList)this).Remove(value);
		}

		/// <summary>
		/// Append, as in place, another collection to this collection.
		/// </summary>
		/// <param name="collection">The collection to append.</param>
		/// <returns>This collection.</returns>
		public ViewCollection Append( ViewCollection collection )
		{
			base.Append( collection );
			return this;
		}

		/// <summary>
		/// Append, as in place, an array to this collection.
		/// </summary>
		/// <param name="array">The array to append.</param>
		/// <returns>This collection.</returns>
		public ViewCollection Append( View[] array )
		{
			base.Append( array );
			return this;
		}

		/// <summary>
		/// Sort in place using a given IComparer.
		/// </summary>
		/// <param name="comparer">The IComparer to use when sorting.  If <c>comparer</c> is null, this method returns without modifying this collection.</param>
		/// <returns>This collection.</returns>
		public ViewCollection Sort( System.Collections.IComparer comparer )
		{
			base.Sort( comparer );
			return this;
		}

		/// <summary>
		/// Reverse in place the order of the elements in this collection.
		/// </summary>
		/// <returns>This collection.</returns>
		public ViewCollection Reverse()
		{
			base.Reverse();
			return this;
		}

		/// <summary>
		/// Find, if one exists, an element in this collection by ID field.
		/// </summary>
		/// <param name="id">The value of the ID field in the element to find.</param>
		/// <returns>The element with the specified ID value, or <c>null</c> if no such element was found.</returns>
		public View FindByID( int id )
		{
			// Linear scan; the first match wins if IDs repeat, and null is returned on an empty
			// collection.
			foreach( View t in this )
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
				int xval = ((View)x).ID;
				int yval = ((View)y).ID;
				// Subtraction can overflow and flip the sign when IDs lie far apart, for example a
				// large positive against a large negative value.
				return xval-yval;
			}
		}

		/// <summary>
		/// Sort in place by ID field.
		/// </summary>
		/// <returns>This collection.</returns>
		public ViewCollection SortByID()
		{
			Sort( new CompareByID() );
			return this;
		}

		/// <summary>
		/// Find, if one exists, an element in this collection by name field.
		/// </summary>
		/// <param name="name">The value of the name field in the element to find.</param>
		/// <param name="bIgnoreCase">Whether to ignore case when searching for a matching name.</param>
		/// <returns>The element with the specified name value, or <c>null</c> if no such element was found.</returns>
		public View FindByName( String name, bool bIgnoreCase )
		{
			foreach( View t in this )
			{
				// Ordinal or culture rules follow String.Compare's default for the current
				// culture; the first matching name is returned.
				if( String.Compare(t.Name, name, bIgnoreCase) == 0 )
				{
					return t;
				}
			}

			return null;
		}


		/// <summary>
		/// Find, if one exists, an element in this collection by name field.
		/// </summary>
		/// <param name="name">The value of the name field in the element to find.</param>
		/// <returns>The element with the specified name value, or <c>null</c> if no such element was found.</returns>
		public View this[String name]
		{
			get
			{
				// Case-sensitive lookup; FindByName gives the case-insensitive form.
				return FindByName( name, false );
			}
		}

		private class CompareByName : System.Collections.IComparer
		{
			bool m_bIgnoreCase = false;
			public CompareByName( bool bIgnoreCase )
			{
				m_bIgnoreCase = bIgnoreCase;
			}

			public int Compare( Object x, Object y )
			{
				String xname = ((View)x).Name;
				String yname = ((View)y).Name;
				return String.Compare(xname,yname,m_bIgnoreCase);
			}
		}

		/// <summary>
		/// Sort in place by name field.
		/// </summary>
		/// <param name="bIgnoreCase">Whether to ignore case when sorting by name field.</param>
		/// <returns>This collection.</returns>
		public ViewCollection SortByName( bool bIgnoreCase )
		{
			Sort( new CompareByName(bIgnoreCase) );
			return this;
		}

	}
}
