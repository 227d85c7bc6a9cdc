namespace Elrevia.StarTeam
{
	using System;
	using System.Collections;
	using com.quavavio.starteam;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	/// <summary>
	/// A collection of enumerated values.
	/// </summary>
	public class EnumeratedValueCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// Shared zero-length array so that an empty collection never has a null backing array.
		/// </summary>
		private static readonly com.quavavio.starteam.EnumeratedValue[] EMPTY = new com.quavavio.starteam.EnumeratedValue[0];

		/// <summary>
		/// Read lazily through the element hooks; replaced only when a changed collection is
		/// converted.
		/// </summary>
		private com.quavavio.starteam.EnumeratedValue[] m_impl = EMPTY;
		
		public EnumeratedValueCollection() : base()
		{			
		}

		/// <summary>
		/// A null argument keeps the empty array, giving zero elements.
		/// </summary>
		public EnumeratedValueCollection(com.quavavio.starteam.EnumeratedValue[] impl)
		{
			if (impl != null)
				m_impl = impl;
		}

		public EnumeratedValueCollection(EnumeratedValueCollection collection) : base(collection)
		{
		}

		public EnumeratedValueCollection(EnumeratedValue[] array) : base(array)
		{
		}

		/// <exclude/>
		public static new EnumeratedValueCollection Wrap(com.quavavio.starteam.EnumeratedValue[] impl)
		{
			// Null in gives null out, unlike the constructor.
			if (impl != null)
				return new EnumeratedValueCollection(impl);
			else
				return null;
		}

		protected override int _GetImplElementCount()
		{
			return m_impl.Length;
		}

		protected override object _GetImplElementAt(int i)
		{
			// Wraps on each read; a null Java entry gives null.
			return EnumeratedValue.Wrap(m_impl[i]);
		}

		protected override object _GetValidElement(object obj)
		{
			// Anything stored through IList must be EnumeratedValue, or the cast throws.
			return (EnumeratedValue)obj;
		}

		object IWrapper.Unwrap()
		{
			// Converts so that edits made on the .NET side reach the Java caller.
			return (com.quavavio.starteam.EnumeratedValue[])this;
		}

#pragma warning disable 1591
        /// <exclude/>
        public static implicit operator com.quavavio.starteam.EnumeratedValue[](EnumeratedValueCollection arg)
		{
			// Without changes the wrapped Java array is handed back and shared; otherwise it is
			// rebuilt from the current items.
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.EnumeratedValue[arg.Count];
				for (int i = 0; i < arg.Count; i++)
					arg.m_impl[i] = (com.quavavio.starteam.EnumeratedValue)arg[i];
				// Cleared after the copy, so an interrupted rebuild happens again next time.
				arg.Modified = false;
			}

			return arg.m_impl;
		}

		/// <exclude/>
		public static implicit operator EnumeratedValue[](EnumeratedValueCollection arg)
		{
			// A new copy on every call; writes to it do not affect the collection.
			EnumeratedValue[] array = new EnumeratedValue[arg.Count];
			arg.CopyTo(array, 0);
			return array;
		}
#pragma warning restore 1591

		/// <summary>Copies the contents of this collection to the specified array.</summary>
		/// <param name="array">Array to copy elements into.</param>
		/// <param name="index">Index at which to start storing elements.</param>
		public void CopyTo(EnumeratedValue[] array, int index)
		{
			((ICollection)this).CopyTo((Array)array, index);
		}

		/// <summary>Gets or sets the value at the specified zero-based index.</summary>
		public EnumeratedValue this[int index] 
		{
			get { return (EnumeratedValue)this.GetAt(index); }
			set { this.SetAt(index, value); }
		}

		/// <summary>Adds the specified value to this collection.</summary>
		/// <param name="value">The value to add to this collection.</param>
		/// <returns>The zero-based index at which the value was added.</returns>
		public int Add(EnumeratedValue value)
		{
			return ((IList)this).Add(value);
		}

		/// <summary>Determines whether this collection contains the specified value,
		/// according to the value's Equals method if any.</summary>
		/// <param name="value">The value to locate in this collection.</param>
		/// <returns>true if the collection contains the value; otherwise, false.</returns>
		public bool Contains(EnumeratedValue value)
		{
			return ((IList)this).Contains(value);
		}

		/// <summary>Returns the zero-based index of the first occurrence of the specified
		/// value within this collection, according to the value's Equals method if any.</summary>
		/// <param name="value">The value to locate in the collection.</param>
		/// <returns>The zero-based index of the first occurrence of the value within the
		/// collection, or -1 if not found.</returns>
		public int IndexOf(EnumeratedValue value)
		{
			return ((IList)this).IndexOf(value);
		}

		/// <summary>Inserts the specified value into this collection at the specified
		/// zero-based index.</summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">The value to insert into the collection.</param>
		public void Insert(int index, EnumeratedValue value)
		{
			((IList)this).Insert(index, value);
		}

		/// <summary>Removes the specified value from this collection, according to the
		/// value's Equals method if any, if the value is contained in this collection.</summary>
		/// <param name="value">The value to remove from the collection.</param>
		public void Remove(EnumeratedValue value)
		{
			((IList)this).Remove(value);
		}
		
		/// <summary>Appends all of the elements of the specified collection to
		/// the end of this collection.</summary>
		public EnumeratedValueCollection Append(EnumeratedValueCollection collection)
		{
			base.Append(collection);
			return this;
		}

		/// <summary>Appends all of the elements of the specified array to the end
		/// of this collection.</summary>
		public EnumeratedValueCollection Append(EnumeratedValue[] array)
		{
			base.Append(array);
			return this;
		}

		/// <summary>Sorts all elements of this collection using the specified comparer.</summary>
		public EnumeratedValueCollection Sort(IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		/// <summary>Reverses all elements of this collection.</summary>
		public EnumeratedValueCollection Reverse()
		{
			base.Reverse();
			return this;
		}
	}
}
