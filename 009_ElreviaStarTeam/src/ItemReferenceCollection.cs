/*
 * Presents an SDK array of item references as a typed, editable list built on ArrayAdapter. Until
 * it is edited, reads come from the SDK array, and each element is wrapped on request. Once the
 * collection is marked Modified, converting it back to an SDK array rebuilds that array from the
 * current elements and clears the flag. Typed members such as the indexer, Add and Remove forward
 * to the untyped IList and ICollection members, and the operations return the collection itself so
 * calls can be chained.
 */
namespace Elrevia.StarTeam
{
	using System;
	using System.Collections;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	public class ItemReferenceCollection : ArrayAdapter, IWrapper
	{
		/// <summary>
		/// One zero-length array is shared by every instance that has no SDK array; having no
		/// elements, it cannot be changed through any of them.
		/// </summary>
		static private com.quavavio.starteam.ItemReference[] EMPTY = new com.quavavio.starteam.ItemReference[]{ };

		private com.quavavio.starteam.ItemReference[] m_impl = EMPTY;

		public ItemReferenceCollection()
		{
		}

		public ItemReferenceCollection(com.quavavio.starteam.ItemReference[] impl)
		{
			if (impl != null)
				this.m_impl = impl;
		}

		/// <summary>
		/// Elements are handed to the ArrayAdapter base while m_impl stays EMPTY.
		/// </summary>
		public ItemReferenceCollection(ItemReferenceCollection collection) : base(collection)
		{
		}

		public ItemReferenceCollection(ItemReference[] array) : base(array)
		{
		}

		static public ItemReferenceCollection Wrap(com.quavavio.starteam.ItemReference[] impl)
		{
			return (impl != null) ? new ItemReferenceCollection(impl) : null;
		}

		protected override int _GetImplElementCount()
		{
			return this.m_impl.Length;
		}

		protected override Object _GetImplElementAt(int i)
		{
			return ItemReference.Wrap((com.quavavio.starteam.ItemReference) this.m_impl[i]);
		}

		/// <summary>
		/// A non-ItemReference argument fails the cast with InvalidCastException, while null passes
		/// through as null.
		/// </summary>
		protected override Object _GetValidElement(Object obj)
		{
			return (ItemReference) obj;
		}


		Object IWrapper.Unwrap()
		{
			return (com.quavavio.starteam.ItemReference[]) this;
		}

		static public implicit operator com.quavavio.starteam.ItemReference[](ItemReferenceCollection arg)
		{
			// When unmodified, the SDK array is returned as is; otherwise each element is
			// unwrapped through ItemReference's conversion, so a null element becomes a null slot.
			if (arg.Modified) {
				arg.m_impl = new com.quavavio.starteam.ItemReference[(int)(uint) arg.Count];
				for (int i = 0; i < arg.Count; ++i)
					arg.m_impl[i] = (com.quavavio.starteam.ItemReference) (ItemReference) arg[i];
				arg.Modified = false;
			}
			return arg.m_impl;
		}

		static public implicit operator ItemReference[](ItemReferenceCollection arg)
		{
			ItemReference[] array =  new ItemReference[(int)(uint) arg.Count];
			arg.CopyTo(array, 0);
			return array;
		}

        #region Array-like Access
        public void CopyTo(ItemReference[] array, int index)
		{
			((ICollection) this).CopyTo((Array) array, index);
		}

        public ItemReference this[int index]
        {
           get {return (ItemReference) this.GetAt(index);}
           set {this.SetAt(index, value);}
        }

        public int Add(ItemReference value)
        {
           return ((IList) this).Add((Object) value);
        }

        public bool Contains(ItemReference value)
        {
           return ((IList) this).Contains((Object) value);
        }

        public int IndexOf(ItemReference value)
        {
           return ((IList) this).IndexOf((Object) value);
        }

        public void Insert(int index, ItemReference value)
        {
           ((IList) this).Insert(index, (Object) value);
        }

        public void Remove(ItemReference value)
        {
            ((IList) this).Remove((Object) value);
        }
        #endregion

        #region Operations

		public ItemReferenceCollection Append(ItemReferenceCollection collection)
		{
			base.Append(collection);
			return this;
		}

		public ItemReferenceCollection Append(ItemReference[] array)
		{
			base.Append(array);
			return this;
		}

		public ItemReferenceCollection Sort(IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		public ItemReferenceCollection Reverse()
		{
			base.Reverse();
			return this;
		}

		/// <summary>
		/// Linear scan that returns the first element whose ID matches; it returns null when the
		/// collection is empty or nothing matches.
		/// </summary>
		public ItemReference FindByID(int id)
		{
			foreach (ItemReference elem in this)
			{
				if (elem.ID == id)
					return elem;
			}
			return null;
		}

		public ItemReferenceCollection SortByID()
		{
			Sort(new CompareByID());
			return this;
		}


		private class CompareByID : IComparer
		{
			public int Compare(Object x, Object y)
			{
				int xID = ((ItemReference)x).ID;
				int yID = ((ItemReference)y).ID;
				return xID - yID;
			}
		}


        #endregion
	}
}
