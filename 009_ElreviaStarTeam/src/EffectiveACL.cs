namespace Elrevia.StarTeam
{
	using System;
	using System.Collections;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	/// <summary>
	/// An array of effective ACEs pertaining to an item (a.k.a master
	/// ACL) and an array of computed effective ACEs pertaining to a
	/// user (a.k.a effective ACL).
	/// </summary>
	public class EffectiveACL : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// Shared zero-length array so an empty wrapper never holds a null backing array; it is
		/// never written to, because the conversion allocates a fresh array when it rebuilds.
		/// </summary>
		private static readonly com.quavavio.starteam.EffectiveACE[] EMPTY = new com.quavavio.starteam.EffectiveACE[0];

		/// <summary>
		/// Backing Java array. It is read lazily through the two element hooks and replaced only by
		/// the conversion to the Java array type.
		/// </summary>
		private com.quavavio.starteam.EffectiveACE[] m_impl = EMPTY;

		public EffectiveACL() : base()
		{			
		}

		/// <summary>
		/// A null argument leaves the shared empty array in place, so the count reads as zero
		/// instead of throwing.
		/// </summary>
		public EffectiveACL(com.quavavio.starteam.EffectiveACE[] impl)
		{
			if (impl != null)
				m_impl = impl;
		}

		public EffectiveACL(EffectiveACL collection) : base(collection)
		{
		}

		public EffectiveACL(EffectiveACE[] array) : base(array)
		{
		}

		/// <summary>
		/// Unlike the constructor, this maps null to null so that a null result from the SDK stays
		/// null in .NET.
		/// </summary>
		public static new EffectiveACL Wrap(com.quavavio.starteam.EffectiveACE[] impl)
		{
			if (impl != null)
				return new EffectiveACL(impl);
			else
				return null;
		}

		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		protected override object _GetImplElementAt(int i)
		{
			// Each read wraps the Java element again; elements that are null in the Java array
			// come back as null.
			return EffectiveACE.Wrap(m_impl[i]);
		}

		protected override object _GetValidElement(object obj)
		{
			// Every element stored through the list interface passes this cast, so anything that
			// is not an EffectiveACE throws InvalidCastException.
			return (EffectiveACE)obj;
		}

		object IWrapper.Unwrap()
		{
			// Goes through the implicit conversion so the Java caller sees any edits made on the
			// .NET side.
			return (com.quavavio.starteam.EffectiveACE[])this;
		}

#pragma warning disable 1591
		/// <exclude/>
		public static implicit operator com.quavavio.starteam.EffectiveACE[](EffectiveACL arg)
		{
			// The Java array is rebuilt only after a change; otherwise the same array that was
			// wrapped is returned, so the SDK and this collection share it.
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.EffectiveACE[arg.Count];
				// Each element is unwrapped through its implicit conversion, so a null entry
				// becomes a null Java reference.
				for (int i = 0; i < arg.Count; i++)
					arg.m_impl[i] = (com.quavavio.starteam.EffectiveACE)arg[i];
				// Cleared only after the rebuild is finished, so a failure inside the loop leaves
				// the next conversion to rebuild again.
				arg.Modified = false;
			}

			return arg.m_impl;
		}

		/// <exclude/>
		public static implicit operator EffectiveACE[](EffectiveACL arg)
		{
			// Returns a new array on every call, so writing into it never changes the collection.
			EffectiveACE[] array = new EffectiveACE[arg.Count];
			arg.CopyTo(array, 0);
			return array;
		}
#pragma warning restore 1591

		/// <summary>Copies the contents of this collection to the specified array.</summary>
		/// <param name="array">Array to copy elements into.</param>
		/// <param name="index">Index at which to start storing elements.</param>
		public void CopyTo(EffectiveACE[] array, int index)
		{
			((ICollection)this).CopyTo((Array)array, index);
		}

		/// <summary>Gets or sets the ACE at the specified zero-based index.</summary>
		public EffectiveACE this[int index]
        {
			get { return (EffectiveACE)this.GetAt(index); }
			set { this.SetAt(index, value); }
        }

		/// <summary>Adds the specified ACE to this collection.</summary>
		/// <param name="value">The ACE to add to this collection.</param>
		/// <returns>The zero-based index at which the ACE was added.</returns>
		public int Add(EffectiveACE value)
		{
            return ((IList)this).Add(value);
		}

		/// <summary>Determines whether this collection contains the specified ACE,
		/// according to the ACE's Equals method if any.</summary>
		/// <param name="value">The ACE to locate in this collection.</param>
		/// <returns>true if the collection contains the ACE; otherwise, false.</returns>
		public bool Contains(EffectiveACE value)
		{
            return ((IList)this).Contains(value);
		}

		/// <summary>Returns the zero-based index of the first occurrence of the specified
		/// ACE within this collection, according to the ACE's Equals method if any.</summary>
		/// <param name="value">The ACE to locate in the collection.</param>
		/// <returns>The zero-based index of the first occurrence of the ACE within the
		/// collection, or -1 if not found.</returns>
		public int IndexOf(EffectiveACE value)
		{
            return ((IList)this).IndexOf(value);
		}

		/// <summary>Inserts the specified ACE into this collection at the specified
		/// zero-based index.</summary>
		/// <param name="index">The zero-based index at which the ACE should be inserted.</param>
		/// <param name="value">The ACE to insert into the collection.</param>
		public void Insert(int index, EffectiveACE value)
		{
            ((IList)this).Insert(index, value);
		}

        /// <summary>Removes the specified ACE from this collection, according to the
        /// ACE's Equals method if any, if the ACE is contained in this collection.</summary>
		/// <param name="value">The ACE to remove from the collection.</param>
		public void Remove(EffectiveACE value)
		{
            ((IList)this).Remove(value);
		}

		/// <summary>Appends all of the elements of the specified collection to
		/// the end of this collection.</summary>
		public EffectiveACL Append(EffectiveACL collection)
		{
			base.Append(collection);
			return this;
		}

		/// <summary>Appends all of the elements of the specified array to the end
		/// of this collection.</summary>
		public EffectiveACL Append(EffectiveACE[] array)
		{
			base.Append(array);
			return this;
		}

		/// <summary>Sorts all elements of this collection using the specified comparer.</summary>
		public EffectiveACL Sort(IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		/// <summary>Reverses all elements of this collection.</summary>
		public EffectiveACL Reverse()
		{
			base.Reverse();
			return this;
		}

		/// <summary>
		/// Finds an ACE in this collection that has the specified ID.
		/// </summary>
		/// <param name="id">The ID of the ACE you want to find.</param>
		/// <returns>The ACE with the specified ID if found; otherwise, null.</returns>
		public EffectiveACE FindByID(int id)
		{
			// Linear scan that returns the first match, so with duplicate IDs the earliest one
			// wins.
			foreach (EffectiveACE ace in this)
			{
				if (ace.ID == id)
					return ace;
			}

			return null;
		}

		/// <summary>
		/// Sorts all the ACEs in this collection by their ID's in ascending order.
		/// </summary>
		public EffectiveACL SortByID()
		{
			Sort(new CompareByID());
			return this;
		}

		private class CompareByID : IComparer
		{
			#region IComparer Members

			/// <summary>
			/// The difference of the IDs gives the sign; with IDs of opposite sign near the int
			/// limits it overflows, for example int.MaxValue - (-1).
			/// </summary>
			public int Compare(object x, object y)
			{
				int xID = ((EffectiveACE)x).ID;
				int yID = ((EffectiveACE)y).ID;
				// Ascending order, for example IDs 7 and 3 give 4, so 3 sorts first.
				return xID - yID;
			}

			#endregion
		}
	}
}
