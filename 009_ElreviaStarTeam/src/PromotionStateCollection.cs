/*
 * Holds a list of promotion states that can start from an implementation array or from wrapper
 * objects, and converts back to either array form. For an implementation-backed list, the
 * ArrayAdapter hooks read m_impl and wrap each element on demand. Once the list is marked
 * Modified, the conversion to the implementation array rebuilds m_impl from the current elements
 * and clears the flag, so later conversions reuse that array. Typed helpers add lookup and sorting
 * by ID or name, and the chaining overrides return the same instance.
 */
using System;
namespace Elrevia.StarTeam
{
	public class PromotionStateCollection : Elrevia.StarTeam.Util.ArrayAdapter , Elrevia.StarTeam.Util.JSharp.IWrapper {
		/// <summary>
		/// Starts as the shared empty array, so the count hook never sees null; EMPTY is static and
		/// so is initialised before any instance exists, even though it is declared last.
		/// </summary>
		private com.quavavio.starteam.PromotionState[] m_impl = EMPTY;
		public
		PromotionStateCollection()
		{}
		public
		PromotionStateCollection(com.quavavio.starteam.PromotionState[] impl)
		{
			// A null array leaves the list empty instead of storing null.
			if (impl != null) { 
				m_impl = impl;
			}
		}
		/// <summary>
		/// This constructor and the next hand their elements to the base class and leave m_impl as
		/// EMPTY.
		/// </summary>
		public
		PromotionStateCollection(PromotionStateCollection collection)
			: base (collection) {}
		public
		PromotionStateCollection(PromotionState[] array)
			: base (array) {}
		
		public static PromotionStateCollection Wrap (com.quavavio.starteam.PromotionState[] impl)
		{ return ((impl != null) ?
				new PromotionStateCollection (impl) :
				null);
		}

		protected override int
		_GetImplElementCount ()
		{ return m_impl.Length; }
		/// <summary>
		/// Each read creates a fresh wrapper around the stored element.
		/// </summary>
		protected override object
		_GetImplElementAt (int i)
		{ return PromotionState.Wrap(m_impl[i]); }

		/// <summary>
		/// Anything that is not a PromotionState fails this cast with InvalidCastException before
		/// entering the list; null passes through.
		/// </summary>
		protected override object
		_GetValidElement (object obj)
		{ return (PromotionState) obj; }

		object
		Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap ()
		{ return ((com.quavavio.starteam.PromotionState[]) this); }

		public static implicit operator com.quavavio.starteam.PromotionState[] (PromotionStateCollection arg)
		{
			// With, say, 3 current elements, a new 3-element array is filled by unwrapping each
			// element through PromotionState's conversion, a null element giving null; a later
			// call with no changes in between returns that same array object.
			if (arg.Modified) {
				arg.m_impl = new com.quavavio.starteam.PromotionState[arg.Count];
				for (int i = 0; i < arg.Count; i++) { 
					arg.m_impl[i] = ((com.quavavio.starteam.PromotionState) arg[i]);
				}
				arg.Modified = false;
			}
			return
				arg.m_impl;
		}

		/// <summary>
		/// Builds a new wrapper array on every call, so writing into it does not change the list.
		/// </summary>
		public static implicit operator PromotionState[] (PromotionStateCollection arg)
		{
			PromotionState[] instance = new PromotionState[arg.Count];
			arg.CopyTo (instance, 0);
			return instance;
		}

		public void
		CopyTo (PromotionState[] array, int index)
		{ ((System.Collections.ICollection) this).CopyTo (array, index); }

		public new PromotionState this[int index] {
			get { return (PromotionState) GetAt (index); }
			set { SetAt (index, value); }
		}

		public int
		Add (PromotionState value)
		{ return ((System.Collections.IList) this).Add (value); }

		public bool
		Contains (PromotionState value)
		{ return ((System.Collections.IList) this).Contains (value); }

		public int
		IndexOf (PromotionState value)
		{ return ((System.Collections.IList) this).IndexOf (value); }

		public void
		Insert (int index, PromotionState value)
		{ ((System.Collections.IList) this).Insert (index, value); }

		public void
		Remove (PromotionState value)
		{ ((System.Collections.IList) this).Remove (value); }

		// -----------------------------------------------
		// These overrides return the exact type.
		new public PromotionStateCollection
		Append (PromotionStateCollection collection)
		{
			// Returning this allows chaining, as in list.Append(other).SortByName(true).
			base.Append (collection);
			return this;
		}

		new public PromotionStateCollection
		Append (PromotionState[] array)
		{
			base.Append (array);
			return this;
		}

		new public PromotionStateCollection
		Sort (System.Collections.IComparer comparer)
		{
			base.Sort (comparer);
			return this;
		}

		new public PromotionStateCollection
		Reverse ()
		{
			base.Reverse();
			return this;
		}

		// -----------------------------------------------
		public PromotionState
		FindByID (int id)
		{
			// Linear scan in current order; the first match wins and null means none.
			foreach (PromotionState item in this) {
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
				int lhs = ((PromotionState) x).ID;
				int rhs = ((PromotionState) y).ID;
				// The difference supplies the sign the sort needs: IDs 7 and 3 give 4, so 7 sorts
				// after 3.
				return lhs-rhs;
			}
		}

		public PromotionStateCollection
		SortByID ()
		{
			Sort (new CompareByID());
			return this;
		}

		// -----------------------------------------------
		public PromotionState
		FindByName (string name, bool bIgnoreCase)
		{
			foreach (PromotionState item in this) {
				// The flag is passed to string.Compare; the string indexer below always passes
				// false, so lookup by indexer is case-sensitive.
				if (string.Compare (item.Name, name, bIgnoreCase) == 0) {
					return item;
				}
			}
			return null;
		}

		public PromotionState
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
				string lhs = ((PromotionState) x).Name;
				string rhs = ((PromotionState) y).Name;
				// string.Compare orders a null name before any non-null one.
				return string.Compare (lhs, rhs, m_bIgnoreCase);
			}
		}

		public PromotionStateCollection
		SortByName (bool bIgnoreCase)
		{
			Sort (new CompareByName(bIgnoreCase));
			return this;
		}
		private static com.quavavio.starteam.PromotionState[] EMPTY = new com.quavavio.starteam.PromotionState[0];
	}
}
