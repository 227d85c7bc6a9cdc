namespace Elrevia.StarTeam
{
	/// <summary>
	/// TypeCollection is an array of Type objects.
	/// </summary>
	public class TypeCollection
		: Elrevia.StarTeam.Util.ArrayAdapter,
		Elrevia.StarTeam.Util.JSharp.IWrapper
	{
		/// <summary>
		/// An empty JSharp array
		/// </summary>
		private static com.quavavio.starteam.Type[] EMPTY = new com.quavavio.starteam.Type[0];

		/// <summary>
		/// The underlying JSharp array.
		/// </summary>
		private com.quavavio.starteam.Type[] m_impl = EMPTY;

		/// <summary>
		/// Instantiate an empty collection.
		/// </summary>
		public TypeCollection()
		{
		}

		/// <summary>
		/// Wraps an JSharp array
		/// </summary>
		/// <param name="impl">the underlying JSharp array</param>
		public TypeCollection(com.quavavio.starteam.Type[] impl)
		{
			// A null array leaves the shared empty array in place, so the collection starts with
			// zero elements rather than failing later on Length.
			if (impl != null)
				this.m_impl = impl;
		}

		/// <summary>
		/// Make a shallow copy of this collection
		/// </summary>
		/// <param name="collection">
		/// The new instance will share all elements with this collection.
		/// Removal or addition of elements in either collection will not
		/// affect the other.
		/// </param>
		public TypeCollection(TypeCollection collection)
			: base(collection)
		{
		}

		/// <summary>
		/// Make a shallow copy of an array
		/// </summary>
		/// <param name="array">
		/// The new collection will share all elements with this collection.
		/// Removal or addition of elements in either collection will not
		/// affect the other.
		/// </param>
		public TypeCollection(Type[] array)
			: base(array)
		{
		}

		/// <summary>
		/// Wraps an JSharp array
		/// </summary>
		/// <param name="impl">the underlying JSharp array</param>
		public static TypeCollection Wrap(com.quavavio.starteam.Type[] impl)
		{
			// Unlike the constructor, Wrap passes null through, so callers can tell a missing
			// array from an empty one.
			if (impl != null)
				return new TypeCollection(impl);
			else
				return null;
		}

		#region ArrayAdapter Implementation

		/// <summary>Returns the length of the JSharp array</summary>
		protected override int _GetImplElementCount()
		{
			// This count describes the wrapped array only; after edits the adapter's own elements
			// may differ until the array is rebuilt by the conversion operator.
			return m_impl.Length;
		}

		/// <summary>Wraps the JSharp element at the specified index</summary>
		protected override object _GetImplElementAt(int i)
		{
			// Each call wraps the element again, so two reads of the same index may return
			// different wrapper instances.
			return Elrevia.StarTeam.Type.Wrap(m_impl[i]);
		}

		/// <summary>Casts the object to a Type</summary>
		protected override object _GetValidElement(object obj)
		{
			// Rejects any element that is not a Type with an InvalidCastException before it enters
			// the collection.
			return (Type)obj;
		}

		#endregion

		#region IWrapper Members

		/// <summary>Returns the underlying JSharp version of this TypeCollection</summary>
		object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap()
		{
			// Goes through the conversion operator so edits made since the last unwrap are written
			// back into the underlying array first.
			return (com.quavavio.starteam.Type[])this;
		}

		/// <summary>Unwraps the TypeCollection</summary>
		public static implicit operator com.quavavio.starteam.Type[](Elrevia.StarTeam.TypeCollection arg)
		{
			// The array is rebuilt only after additions, removals or assignments; otherwise the
			// same array is returned each time, shared with whoever held it before.
			if (arg.Modified)
			{
				// A new array replaces the old one, so an array handed out earlier keeps the old
				// contents.
				arg.m_impl = new com.quavavio.starteam.Type[arg.Count];
				// Each wrapper is converted back to its underlying element, which keeps order and
				// length equal to Count.
				for (int i = 0; i < arg.Count; i++)
					arg.m_impl[i] = (com.quavavio.starteam.Type)arg[i];
				// Clearing the flag lets later unwraps reuse this array until the next edit.
				arg.Modified = false;
			}
			// An empty collection with no edits returns the shared static empty array.
			return arg.m_impl;
		}

		/// <summary>Provides an C# array with copies of the elements of this TypeCollection</summary>
		public static implicit operator Elrevia.StarTeam.Type[](Elrevia.StarTeam.TypeCollection arg)
		{
			// The result is a fresh array; changing its slots does not change this collection.
			Elrevia.StarTeam.Type[] result = new Elrevia.StarTeam.Type[arg.Count];
			arg.CopyTo(result, 0);
			return result;
		}

		#endregion

		#region Collection Overrides

		/// <summary>Copies the elements to an array</summary>
		/// <param name="array">the array to copy the elements into</param>
		/// <param name="index">the index at which to start copying</param>
		public void CopyTo(
			Type[] array,
			int index
		)
		{
			((System.Collections.ICollection)this).CopyTo(array, index);
		}

		/// <summary>Gets and Sets the element at the specified index</summary>
		/// <param name="index">the element's index</param>
		public Type this[int index]
		{
			// Index checks are left to GetAt; an index outside 0 to Count - 1 fails there.
			get { return (Type)GetAt(index); }
			set { SetAt(index, value); }
		}

		/// <summary>Appends an element to this collection</summary>
		/// <param name="value">new element to add to this collection</param>
		public int Add(Type value)
		{
			// Goes through the untyped IList so the adapter validates the element and marks the
			// collection modified.
			return ((System.Collections.IList)this).Add(value);
		}

		/// <summary>Determines the availability of the specified element in this collection</summary>
		public bool Contains(Type value)
		{
			// Membership uses Equals on the wrappers.
			return ((System.Collections.IList)this).Contains(value);
		}

		/// <summary>Retrieves the index for the specified element if it is found in this collection</summary>
		public int IndexOf(Type value)
		{
			// Returns the first match, or -1 when the element is absent.
			return ((System.Collections.IList)this).IndexOf(value);
		}

		/// <summary>Inserts an element into this collection at the position determined by specified index</summary>
		/// <param name="index">position within this collection into which to insert the specified element</param>
		/// <param name="value">new element to insert into this collection</param>
		public void Insert(int index, Type value)
		{
			((System.Collections.IList)this).Insert(index, value);
		}

		///<summary>Removes a specific element from this collection</summary>
		///<param name="value">the element to remove</param>
		public void Remove(Type value)
		{
			((System.Collections.IList)this).Remove(value);
		}

		#endregion

		#region Extended Collection Methods

		/// <summary>Appends the contents of the specified TypeCollection to this collection.</summary>
		/// <param name="collection">the collection to concatenate</param>
		public Elrevia.StarTeam.TypeCollection Append(Elrevia.StarTeam.TypeCollection collection)
		{
			// Returns this collection so calls can be chained, for example
			// Append(a).SortByName(true).
			base.Append(collection);
			return this;
		}

		/// <summary>Appends the contents of the specified C# array to this collection.</summary>
		/// <param name="array">the array to concatenate</param>
		public Elrevia.StarTeam.TypeCollection Append(Elrevia.StarTeam.Type[] array)
		{
			base.Append(array);
			return this;
		}

		/// <summary>Sorts the element according to the specified comparer</summary>
		/// <param name="comparer">an IComparer which will compare two Types</param>
		public Elrevia.StarTeam.TypeCollection Sort(System.Collections.IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		/// <summary>Reverses the order of the elements in this collection</summary>
		public Elrevia.StarTeam.TypeCollection Reverse()
		{
			base.Reverse();
			return this;
		}

		#endregion

		#region Specialized Collection Methods

		/// <summary>
		///	Returns the Type object with the specified name.
		///	</summary>
		/// <param name="name">the name of the Type to locate within this collection.</param>
		/// <param name="bIgnoreCase">true if the name comparison should be case insensitive.</param>
		public Elrevia.StarTeam.Type FindByName(string name, bool bIgnoreCase)
		{
			// Scans in current order, so with duplicate names the first one wins; cost grows with
			// Count.
			foreach (Elrevia.StarTeam.Type type in this)
			{
				// A null name compares below any non-null name, so it matches only a Type whose
				// Name is also null.
				if (System.String.Compare(type.Name, name, bIgnoreCase) == 0)
				{
					return type;
				}
			}
			// Null means no match; no exception is thrown.
			return null;
		}

		/// <summary>
		///	Returns the Type object with the specified name.
		///	</summary>
		/// <param name="name">the name of the Type to locate within this collection.</param>
		public Elrevia.StarTeam.Type this[
			string name
		]
		{
			// Always case-sensitive; use FindByName with true for a case-insensitive lookup.
			get { return FindByName(name, false); }
		}

		/// <summary>
		/// Sorts the elements of this collection by Name.
		/// </summary>
		/// <param name="bIgnoreCase">True to perform case-insensitive sort</param>
		public Elrevia.StarTeam.TypeCollection SortByName(bool bIgnoreCase)
		{
			// The comparer casts to Type, which holds because _GetValidElement only admits Types.
			Sort(new CompareByName(bIgnoreCase));
			return this;
		}
		#endregion

		#region Comparers

		/// <summary>
		/// Compares two Types according to their Name property.
		/// </summary>
		private class CompareByName : System.Collections.IComparer
		{
			private bool m_bIgnoreCase = false;

			public CompareByName(bool bIgnoreCase)
			{
				m_bIgnoreCase = bIgnoreCase;
			}

			public int Compare(object x, object y)
			{
				// Null names sort before all others, as String.Compare defines.
				System.String sl = ((Elrevia.StarTeam.Type)x).Name;
				System.String sr = ((Elrevia.StarTeam.Type)y).Name;
				return System.String.Compare(sl, sr, m_bIgnoreCase);
			}
		}

		#endregion
	}
}
