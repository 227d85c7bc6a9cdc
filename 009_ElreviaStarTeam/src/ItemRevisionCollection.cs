/*
 * Gives an SDK array of item revisions a typed, editable list interface on top of ArrayAdapter.
 * The base class reads the SDK array through the count and element overrides, wrapping each
 * revision when asked. Converting back to the SDK array reuses it unless the collection is
 * Modified, in which case a new array is first built from the current elements. Array-like members
 * cast to and from the untyped IList and ICollection members, and the operations return this to
 * allow chaining.
 */
namespace Elrevia.StarTeam
{
	using System;
	using System.Collections;
	using Elrevia.StarTeam.Util;
	using Elrevia.StarTeam.Util.JSharp;

	public class ItemRevisionCollection : ArrayAdapter, IWrapper
	{
		static private com.quavavio.starteam.ItemRevision[] EMPTY = new com.quavavio.starteam.ItemRevision[]{ };

		private com.quavavio.starteam.ItemRevision[] m_impl = EMPTY;

		public ItemRevisionCollection()
		{
		}

		public ItemRevisionCollection(com.quavavio.starteam.ItemRevision[] impl)
		{
			// A null SDK array leaves the shared EMPTY array in place, so the count override
			// reports zero rather than failing.
			if (impl != null)
				this.m_impl = impl;
		}

		public ItemRevisionCollection(ItemRevisionCollection collection) : base(collection)
		{
		}

		public ItemRevisionCollection(ItemRevision[] array) : base(array)
		{
		}

		static public ItemRevisionCollection Wrap(com.quavavio.starteam.ItemRevision[] impl)
		{
			return (impl != null) ? new ItemRevisionCollection(impl) : null;
		}

		protected override int _GetImplElementCount()
		{
			return this.m_impl.Length;
		}

		/// <summary>
		/// A new ItemRevision wrapper is made on each call, and a null slot comes back as null.
		/// </summary>
		protected override Object _GetImplElementAt(int i)
		{
			return ItemRevision.Wrap((com.quavavio.starteam.ItemRevision) this.m_impl[i]);
		}

        protected override Object _GetValidElement(Object obj)
        {
            return (ItemRevision)obj;
        }

		Object IWrapper.Unwrap()
		{
			return (com.quavavio.starteam.ItemRevision[]) this;
		}

		static public implicit operator com.quavavio.starteam.ItemRevision[](ItemRevisionCollection arg)
		{
			// The rebuild also replaces m_impl, so later conversions and Unwrap return that same
			// array until Modified is set again.
			if (arg.Modified) {
				arg.m_impl = new com.quavavio.starteam.ItemRevision[(int)(uint) arg.Count];
				for (int i = 0; i < arg.Count; ++i)
					arg.m_impl[i] = (com.quavavio.starteam.ItemRevision) (ItemRevision) arg[i];
				arg.Modified = false;
			}
			return arg.m_impl;
		}

		/// <summary>
		/// Unlike the SDK conversion, this always allocates a new array and copies the wrapped
		/// elements into it.
		/// </summary>
		static public implicit operator ItemRevision[](ItemRevisionCollection arg)
		{
			ItemRevision[] array =  new ItemRevision[(int)(uint) arg.Count];
			arg.CopyTo(array, 0);
			return array;
		}

		#region Array-like Access
		public void CopyTo(ItemRevision[] array, int index)
		{
			((ICollection) this).CopyTo((Array) array, index);
		}

		public ItemRevision this[int index]
		{
			get {return (ItemRevision) this.GetAt(index);}
			set {this.SetAt(index, value);}
		}

		public int Add(ItemRevision value)
		{
			return ((IList) this).Add((Object) value);
		}

		public bool Contains(ItemRevision value)
		{
			return ((IList) this).Contains((Object) value);
		}

		public int IndexOf(ItemRevision value)
		{
			return ((IList) this).IndexOf((Object) value);
		}

		public void Insert(int index, ItemRevision value)
		{
			((IList) this).Insert(index, (Object) value);
		}

		public void Remove(ItemRevision value)
		{
			((IList) this).Remove((Object) value);
		}
		#endregion

		#region Operations

		public ItemRevisionCollection Append(ItemRevisionCollection collection)
		{
			base.Append(collection);
			return this;
		}

		public ItemRevisionCollection Append(ItemRevision[] array)
		{
			base.Append(array);
			return this;
		}

		public ItemRevisionCollection Sort(IComparer comparer)
		{
			base.Sort(comparer);
			return this;
		}

		public ItemRevisionCollection Reverse()
		{
			base.Reverse();
			return this;
		}

		public ItemRevision FindByID(int id)
		{
			foreach (ItemRevision elem in this)
			{
				if (elem.ID == id)
					return elem;
			}
			return null;
		}

		/// <summary>
		/// Orders by ascending ID using CompareByID and returns the same collection.
		/// </summary>
		public ItemRevisionCollection SortByID()
		{
			Sort(new CompareByID());
			return this;
		}


		private class CompareByID : IComparer
		{
			public int Compare(Object x, Object y)
			{
				int xID = ((ItemRevision)x).ID;
				int yID = ((ItemRevision)y).ID;
				return xID - yID;
			}
		}


		#endregion
	}
}
