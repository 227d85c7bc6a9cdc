using System;
using System.Collections;
using System.Collections.Generic;

namespace Eco.ModelLayer
{
	/// <summary>
	/// A typed view of a many-valued association end of a model-layer object: the live list of
	/// the end in the space, so that adding or removing through it links or unlinks both ends.
	/// </summary>
	public class ModelLayerList<T> : IList<T>, ICollection where T : class
	{
		private readonly IList list;

		public ModelLayerList(IList list)
		{
			if (list == null)
				throw new ArgumentNullException("list");
			this.list = list;
		}

		public T this[int index]
		{
			get { return (T)list[index]; }
			set { list[index] = value; }
		}

		public int Count { get { return list.Count; } }
		public bool IsReadOnly { get { return list.IsReadOnly; } }
		public void Add(T item) { list.Add(item); }
		public void Insert(int index, T item) { list.Insert(index, item); }
		public void RemoveAt(int index) { list.RemoveAt(index); }
		public void Clear() { list.Clear(); }
		public bool Contains(T item) { return list.Contains(item); }
		public int IndexOf(T item) { return list.IndexOf(item); }

		public bool Remove(T item)
		{
			if (!list.Contains(item))
				return false;
			list.Remove(item);
			return true;
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			for (int i = 0; i < list.Count; i++)
				array[arrayIndex + i] = (T)list[i];
		}

		public IEnumerator<T> GetEnumerator()
		{
			// A copy, so that the loop body may change the end.
			T[] items = new T[list.Count];
			CopyTo(items, 0);
			return ((IEnumerable<T>)items).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		void ICollection.CopyTo(Array array, int index) { list.CopyTo(array, index); }
		object ICollection.SyncRoot { get { return list.SyncRoot; } }
		bool ICollection.IsSynchronized { get { return false; } }
	}
}
