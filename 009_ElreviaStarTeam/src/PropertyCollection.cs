/*
 * Keeps a list of Property wrappers that can be built from an implementation array or from
 * wrappers and converted back to either array form. Over an implementation array, the ArrayAdapter
 * hooks count m_impl and wrap each element when read. After a change marks the list Modified, the
 * conversion to the implementation array rebuilds and caches m_impl, then clears the flag. On top
 * of this sit typed list operations, lookups and sorts by ID or name, and chaining versions of
 * Append, Sort and Reverse.
 */
using System;
namespace Elrevia.StarTeam
{
	public class PropertyCollection : Elrevia.StarTeam.Util.ArrayAdapter , Elrevia.StarTeam.Util.JSharp.IWrapper {
		/// <summary>
		/// Begins as the static EMPTY array, initialised before any instance, so counting never
		/// meets null.
		/// </summary>
		private com.quavavio.starteam.Property[] m_impl = EMPTY;
		public
		PropertyCollection()
		{}
		public
		PropertyCollection(com.quavavio.starteam.Property[] impl)
		{
			// Null leaves the list empty instead of being stored.
			if (impl != null) { 
				m_impl = impl;
			}
		}
		public
		PropertyCollection(PropertyCollection collection)
			: base (collection) {}
		public
		PropertyCollection(Property[] array)
			: base (array) {}
		
		public static PropertyCollection Wrap (com.quavavio.starteam.Property[] impl)
		{ return ((impl != null) ?
				new PropertyCollection (impl) :
				null);
		}

		protected override int
		_GetImplElementCount ()
		{ return m_impl.Length; }
		/// <summary>
		/// A fresh Property wrapper is made for the element on every read.
		/// </summary>
		protected override object
		_GetImplElementAt (int i)
		{ return Property.Wrap(m_impl[i]); }

		/// <summary>
		/// Non-Property values fail this cast with InvalidCastException; null passes through.
		/// </summary>
		protected override object
		_GetValidElement (object obj)
		{ return (Property) obj; }

		object
		Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap ()
		{ return ((com.quavavio.starteam.Property[]) this); }

		public static implicit operator com.quavavio.starteam.Property[] (PropertyCollection arg)
		{
			// For 2 current elements, a new 2-element array is filled by unwrapping each Property,
			// and Modified is cleared so the next call with no changes returns the same array.
			if (arg.Modified) {
				arg.m_impl = new com.quavavio.starteam.Property[arg.Count];
				for (int i = 0; i < arg.Count; i++) { 
					arg.m_impl[i] = ((com.quavavio.starteam.Property) arg[i]);
				}
				arg.Modified = false;
			}
			return
				arg.m_impl;
		}

		/// <summary>
		/// Allocates and fills a new wrapper array each call, independent of the list.
		/// </summary>
		public static implicit operator Property[] (PropertyCollection arg)
		{
			Property[] instance = new Property[arg.Count];
			arg.CopyTo (instance, 0);
			return instance;
		}

		public void
		CopyTo (Property[] array, int index)
		{ ((System.Collections.ICollection) this).CopyTo (array, index); }

		public new Property this[int index] {
			get { return (Property) GetAt (index); }
			set { SetAt (index, value); }
		}

		public int
		Add (Property value)
		{ return ((System.Collections.IList) this).Add (value); }

		public bool
		Contains (Property value)
		{ return ((System.Collections.IList) this).Contains (value); }

		public int
		IndexOf (Property value)
		{ return ((System.Collections.IList) this).IndexOf (value); }

		public void
		Insert (int index, Property value)
		{ ((System.Collections.IList) this).Insert (index, value); }

		public void
		Remove (Property value)
		{ ((System.Collections.IList) this).Remove (value); }

		// -----------------------------------------------
		// These overrides return the exact type.
		new public PropertyCollection
		Append (PropertyCollection collection)
		{
			// Returns this so a sort or further append can follow in one expression.
			base.Append (collection);
			return this;
		}

		new public PropertyCollection
		Append (Property[] array)
		{
			base.Append (array);
			return this;
		}

		new public PropertyCollection
		Sort (System.Collections.IComparer comparer)
		{
			base.Sort (comparer);
			return this;
		}

		new public PropertyCollection
		Reverse ()
		{
			base.Reverse();
			return this;
		}

		// -----------------------------------------------
		public Property
		FindByID (int id)
		{
			// Linear scan; returns the first Property with this ID, or null.
			foreach (Property item in this) {
				if (item.ID == id) {
					return item;
				}
			}
			return null;
		}

		private class CompareByID :
			System.Collections.IComparer {
			public int
			Compare (Object x, Object y)
			{
				int lhs = ((Property) x).ID;
				int rhs = ((Property) y).ID;
				// The sign of the difference orders IDs: 2 and 9 give -7, so 2 comes first.
				return lhs-rhs;
			}
		}

		public PropertyCollection
		SortByID ()
		{
			Sort (new CompareByID());
			return this;
		}

		// -----------------------------------------------
		public Property
		FindByName (string name, bool bIgnoreCase)
		{
			foreach (Property item in this) {
				// Match uses string.Compare with the caller's case flag; the string indexer always
				// requests a case-sensitive match.
				if (string.Compare (item.Name, name, bIgnoreCase) == 0) {
					return item;
				}
			}
			return null;
		}

		public Property
		this[string name] {
			get { return FindByName (name, false); }
		}

		private class CompareByName :
			System.Collections.IComparer {
			private bool m_bIgnoreCase = false;
			public
			CompareByName (bool bIgnoreCase)
			{ m_bIgnoreCase = bIgnoreCase; }

			public int
			Compare (Object x, Object y)
			{
				string lhs = ((Property) x).Name;
				string rhs = ((Property) y).Name;
				// string.Compare places null names before non-null ones and applies the case flag
				// set at construction.
				return string.Compare (lhs, rhs, m_bIgnoreCase);
			}
		}

		public PropertyCollection
		SortByName (bool bIgnoreCase)
		{
			Sort (new CompareByName(bIgnoreCase));
			return this;
		}
		private static com.quavavio.starteam.Property[] EMPTY = new com.quavavio.starteam.Property[0];
	}
}
