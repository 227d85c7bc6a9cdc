// Stand-in for the `vjslib` runtime's java.util.Vector: a synchronized growable array.
using System.Text;

namespace java.util
{
	public class Vector : List, java.lang.Cloneable
	{
		protected object[] elementData;
		protected int elementCount;
		protected int capacityIncrement;

		public Vector() : this(10, 0)
		{
		}

		public Vector(int initialCapacity) : this(initialCapacity, 0)
		{
		}

		/// <summary>With a capacity increment of 0 or less the array doubles when it grows.</summary>
		public Vector(int initialCapacity, int capacityIncrement)
		{
			if (initialCapacity < 0)
				throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
			elementData = new object[initialCapacity];
			this.capacityIncrement = capacityIncrement;
		}

		private void grow(int minCapacity)
		{
			int oldCapacity = elementData.Length;
			if (minCapacity <= oldCapacity)
				return;
			int newCapacity = capacityIncrement > 0 ? oldCapacity + capacityIncrement : oldCapacity * 2;
			if (newCapacity < minCapacity)
				newCapacity = minCapacity;
			object[] data = new object[newCapacity];
			global::System.Array.Copy(elementData, data, elementCount);
			elementData = data;
		}

		private java.lang.ArrayIndexOutOfBoundsException outOfBounds(int index)
		{
			return new java.lang.ArrayIndexOutOfBoundsException(index < 0 ? index.ToString() : index + " >= " + elementCount);
		}

		public virtual void copyInto(object[] anArray)
		{
			lock (this)
			{
				if (anArray.Length < elementCount)
					throw new java.lang.ArrayIndexOutOfBoundsException(elementCount.ToString());
				global::System.Array.Copy(elementData, anArray, elementCount);
			}
		}

		/// <summary>Grows with nulls or cuts off the tail.</summary>
		public virtual void setSize(int newSize)
		{
			lock (this)
			{
				if (newSize < 0)
					throw new java.lang.ArrayIndexOutOfBoundsException(newSize.ToString());
				if (newSize > elementCount)
					grow(newSize);
				else
					global::System.Array.Clear(elementData, newSize, elementCount - newSize);
				elementCount = newSize;
			}
		}

		public virtual int size()
		{
			lock (this) return elementCount;
		}

		public virtual bool isEmpty()
		{
			lock (this) return elementCount == 0;
		}

		/// <summary>A walk over the elements as they are when it is made.</summary>
		public virtual Enumeration elements()
		{
			lock (this)
			{
				object[] copy = new object[elementCount];
				global::System.Array.Copy(elementData, copy, elementCount);
				return new ArrayEnumeration(copy, copy.Length);
			}
		}

		public virtual bool contains(object elem)
		{
			return indexOf(elem, 0) >= 0;
		}

		public virtual int indexOf(object elem)
		{
			return indexOf(elem, 0);
		}

		/// <summary>The first index at or after index whose element equals elem (by Equals; null finds null), or -1.</summary>
		public virtual int indexOf(object elem, int index)
		{
			lock (this)
			{
				for (int i = index; i < elementCount; i++)
					if (elem == null ? elementData[i] == null : elem.Equals(elementData[i]))
						return i;
				return -1;
			}
		}

		public virtual object elementAt(int index)
		{
			lock (this)
			{
				if (index < 0 || index >= elementCount)
					throw outOfBounds(index);
				return elementData[index];
			}
		}

		public virtual object firstElement()
		{
			lock (this)
			{
				if (elementCount == 0)
					throw new NoSuchElementException();
				return elementData[0];
			}
		}

		public virtual void setElementAt(object obj, int index)
		{
			lock (this)
			{
				if (index < 0 || index >= elementCount)
					throw outOfBounds(index);
				elementData[index] = obj;
			}
		}

		public virtual void removeElementAt(int index)
		{
			lock (this)
			{
				if (index < 0 || index >= elementCount)
					throw outOfBounds(index);
				int moved = elementCount - index - 1;
				if (moved > 0)
					global::System.Array.Copy(elementData, index + 1, elementData, index, moved);
				elementData[--elementCount] = null;
			}
		}

		public virtual void insertElementAt(object obj, int index)
		{
			lock (this)
			{
				if (index < 0 || index > elementCount)
					throw new java.lang.ArrayIndexOutOfBoundsException(index + " > " + elementCount);
				grow(elementCount + 1);
				global::System.Array.Copy(elementData, index, elementData, index + 1, elementCount - index);
				elementData[index] = obj;
				elementCount++;
			}
		}

		public virtual void addElement(object obj)
		{
			lock (this)
			{
				grow(elementCount + 1);
				elementData[elementCount++] = obj;
			}
		}

		/// <summary>Removes the first element equal to obj; whether there was one.</summary>
		public virtual bool removeElement(object obj)
		{
			lock (this)
			{
				int i = indexOf(obj, 0);
				if (i < 0)
					return false;
				removeElementAt(i);
				return true;
			}
		}

		public virtual void removeAllElements()
		{
			lock (this)
			{
				global::System.Array.Clear(elementData, 0, elementCount);
				elementCount = 0;
			}
		}

		// The later collection-style names, over the same array.

		public virtual object get(int index)
		{
			return elementAt(index);
		}

		/// <summary>Replaces the element at index; the one that was there.</summary>
		public virtual object set(int index, object element)
		{
			lock (this)
			{
				object old = elementAt(index);
				elementData[index] = element;
				return old;
			}
		}

		public virtual bool add(object o)
		{
			addElement(o);
			return true;
		}

		public virtual void add(int index, object element)
		{
			insertElementAt(element, index);
		}

		/// <summary>A walk over the elements as they are when it is made; its remove takes the element out of the vector.</summary>
		public virtual Iterator iterator()
		{
			return new Itr(this, toArray());
		}

		private sealed class Itr : Iterator
		{
			private readonly Vector owner;
			private readonly object[] items;
			private int cursor;
			private int lastRet = -1;

			internal Itr(Vector owner, object[] items)
			{
				this.owner = owner;
				this.items = items;
			}

			public bool hasNext()
			{
				return cursor < items.Length;
			}

			public object next()
			{
				if (cursor >= items.Length)
					throw new NoSuchElementException();
				lastRet = cursor;
				return items[cursor++];
			}
		}

		public virtual object[] toArray()
		{
			lock (this)
			{
				object[] result = new object[elementCount];
				global::System.Array.Copy(elementData, result, elementCount);
				return result;
			}
		}

		/// <summary>Fills a (if big enough, with a null after the last element) or a new array of a's element type.</summary>
		public virtual object[] toArray(object[] a)
		{
			lock (this)
			{
				if (a.Length < elementCount)
					a = (object[])global::System.Array.CreateInstance(a.GetType().GetElementType(), elementCount);
				global::System.Array.Copy(elementData, a, elementCount);
				if (a.Length > elementCount)
					a[elementCount] = null;
				return a;
			}
		}

		/// <summary>A new vector holding the same elements (not copies of them).</summary>
		public virtual object clone()
		{
			lock (this)
			{
				Vector v = (Vector)base.MemberwiseClone();
				v.elementData = (object[])elementData.Clone();
				return v;
			}
		}

		/// <summary>What code that copies a vector through MemberwiseClone gets: clone().</summary>
		public new object MemberwiseClone()
		{
			return clone();
		}

		public override bool Equals(object o)
		{
			if (o == this)
				return true;
			Vector other = o as Vector;
			if (other == null)
				return false;
			object[] mine = toArray(), theirs = other.toArray();
			if (mine.Length != theirs.Length)
				return false;
			for (int i = 0; i < mine.Length; i++)
				if (mine[i] == null ? theirs[i] != null : !mine[i].Equals(theirs[i]))
					return false;
			return true;
		}

		public override int GetHashCode()
		{
			int h = 1;
			foreach (object e in toArray())
				h = unchecked(31 * h + (e == null ? 0 : e.GetHashCode()));
			return h;
		}

		/// <summary>"[a, b, c]".</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("[");
			object[] items = toArray();
			for (int i = 0; i < items.Length; i++)
			{
				if (i > 0)
					sb.Append(", ");
				sb.Append(items[i] == this ? "(this Collection)" : (items[i] == null ? "null" : items[i].ToString()));
			}
			return sb.Append(']').ToString();
		}
	}
}
