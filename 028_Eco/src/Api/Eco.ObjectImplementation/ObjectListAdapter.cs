using System;
using System.Collections;
using System.Collections.Generic;

namespace Eco.ObjectImplementation
{
	/// <summary>
	/// The typed list a generated class hands out for an association end of many: the end's list
	/// in the object's content, seen as a list of the class at the other end.
	/// </summary>
	public class ObjectListAdapter<T> : IList<T>
	{
		private readonly IList adaptee;

		public ObjectListAdapter(IList source)
		{
			adaptee = source;
		}

		public T this[int index]
		{
			get { return (T)adaptee[index]; }
			set { adaptee[index] = value; }
		}

		public int Count { get { return adaptee.Count; } }
		public bool IsReadOnly { get { return adaptee.IsReadOnly; } }
		public void Add(T item) { adaptee.Add(item); }
		public void Clear() { adaptee.Clear(); }
		public bool Contains(T item) { return adaptee.Contains(item); }
		public int IndexOf(T item) { return adaptee.IndexOf(item); }
		public void Insert(int index, T item) { adaptee.Insert(index, item); }
		public bool Remove(T item)
		{
			int index = adaptee.IndexOf(item);
			if (index < 0)
				return false;
			adaptee.RemoveAt(index);
			return true;
		}
		public void RemoveAt(int index) { adaptee.RemoveAt(index); }

		public void CopyTo(T[] array, int arrayIndex)
		{
			for (int i = 0; i < adaptee.Count; i++)
				array[arrayIndex + i] = (T)adaptee[i];
		}

		public IEnumerator<T> GetEnumerator()
		{
			foreach (object item in adaptee)
				yield return (T)item;
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>
	/// The base of the typed list adapters that older generated code declares for each class
	/// (XListAdapter : ObjectListAdapter, IXList): the end's list in the object's content, which the
	/// subclass's typed members reach through Adaptee.
	/// </summary>
	public class ObjectListAdapter : IEnumerable
	{
		private readonly IList adaptee;

		public ObjectListAdapter(IList source)
		{
			adaptee = source;
		}

		protected IList Adaptee { get { return adaptee; } }
		public int Count { get { return adaptee.Count; } }
		public void Clear() { adaptee.Clear(); }
		public void RemoveAt(int index) { adaptee.RemoveAt(index); }
		public IEnumerator GetEnumerator() { return adaptee.GetEnumerator(); }
	}
}
