// Stand-in for the J# runtime's java.util.Vector (vjslib), on a synchronized System.Collections.Generic.List.
using System.Collections.Generic;

namespace java.util
{
	public class Vector
	{
		private readonly List<object> elements;

		public Vector() : this(10, 0)
		{
		}

		/// <summary>The capacity increment is accepted; the list grows by its own rule.</summary>
		public Vector(int initialCapacity, int capacityIncrement)
		{
			if (initialCapacity < 0)
				throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
			elements = new List<object>(initialCapacity);
		}

		public virtual void addElement(object obj)
		{
			lock (elements) elements.Add(obj);
		}

		public virtual object elementAt(int index)
		{
			lock (elements)
			{
				if (index < 0 || index >= elements.Count)
					throw new java.lang.ArrayIndexOutOfBoundsException(index < 0 ? index.ToString() : index + " >= " + elements.Count);
				return elements[index];
			}
		}

		public virtual int size()
		{
			lock (elements) return elements.Count;
		}
	}
}
