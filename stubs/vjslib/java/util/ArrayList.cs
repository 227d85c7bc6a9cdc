// Stand-in for the `vjslib` runtime's java.util.ArrayList: an unsynchronized growable list on System.Collections.Generic.List.
using System.Collections.Generic;
using System.Text;

namespace java.util
{
	public class ArrayList : List, java.lang.Cloneable
	{
		private List<object> items;
		// Changes counted so that an iterator notices the list changing under it.
		private int modCount;

		public ArrayList()
		{
			items = new List<object>();
		}

		private void check(int index)
		{
			if (index < 0 || index >= items.Count)
				throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + items.Count);
		}

		public virtual int size() { return items.Count; }

		public virtual bool isEmpty() { return items.Count == 0; }

		public virtual bool contains(object o) { return indexOf(o) >= 0; }

		public virtual int indexOf(object o)
		{
			for (int i = 0; i < items.Count; i++)
				if (o == null ? items[i] == null : o.Equals(items[i]))
					return i;
			return -1;
		}

		public virtual object get(int index)
		{
			check(index);
			return items[index];
		}

		public virtual object set(int index, object element)
		{
			check(index);
			object old = items[index];
			items[index] = element;
			return old;
		}

		public virtual bool add(object o)
		{
			modCount++;
			items.Add(o);
			return true;
		}

		public virtual void add(int index, object element)
		{
			if (index < 0 || index > items.Count)
				throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + items.Count);
			modCount++;
			items.Insert(index, element);
		}

		public virtual object remove(int index)
		{
			check(index);
			modCount++;
			object old = items[index];
			items.RemoveAt(index);
			return old;
		}

		public virtual bool remove(object o)
		{
			int i = indexOf(o);
			if (i < 0)
				return false;
			remove(i);
			return true;
		}

		public virtual void clear()
		{
			modCount++;
			items.Clear();
		}

		public virtual object[] toArray()
		{
			return items.ToArray();
		}

		public virtual Iterator iterator()
		{
			return new Itr(this);
		}

		public override bool Equals(object o)
		{
			if (o == this)
				return true;
			List other = o as List;
			if (other == null || other.size() != items.Count)
				return false;
			for (int i = 0; i < items.Count; i++)
			{
				object x = items[i], y = other.get(i);
				if (x == null ? y != null : !x.Equals(y))
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int h = 1;
			foreach (object e in items)
				h = unchecked(31 * h + (e == null ? 0 : e.GetHashCode()));
			return h;
		}

		public override string ToString()
		{
			return CollectionText.of(items.ToArray(), this);
		}

		private sealed class Itr : Iterator
		{
			private readonly ArrayList list;
			private int cursor;
			private int lastRet = -1;
			private int expectedModCount;

			internal Itr(ArrayList list)
			{
				this.list = list;
				expectedModCount = list.modCount;
			}

			public bool hasNext()
			{
				return cursor < list.items.Count;
			}

			public object next()
			{
				if (list.modCount != expectedModCount)
					throw new ConcurrentModificationException();
				if (cursor >= list.items.Count)
					throw new NoSuchElementException();
				lastRet = cursor;
				return list.items[cursor++];
			}
		}
	}

	public class ConcurrentModificationException : java.lang.RuntimeException
	{
		public ConcurrentModificationException() { }
		public ConcurrentModificationException(string message) : base(message) { }
	}

	/// <summary>Java's text of a collection: "[a, b]".</summary>
	internal static class CollectionText
	{
		internal static string of(object[] items, object self)
		{
			StringBuilder sb = new StringBuilder("[");
			for (int i = 0; i < items.Length; i++)
			{
				if (i > 0)
					sb.Append(", ");
				sb.Append(items[i] == self ? "(this Collection)" : (items[i] == null ? "null" : items[i].ToString()));
			}
			return sb.Append(']').ToString();
		}
	}
}
