using System;
using System.Collections;

namespace Eco.DataRepresentation
{
	/// <summary>A set of object ids (each id at most once), in the order they were added.</summary>
	[Serializable]
	public class ObjectIdCollection : IEnumerable
	{
		private readonly ArrayList m_List;
		private readonly Hashtable m_Index;

		public ObjectIdCollection()
		{
			m_List = new ArrayList();
			m_Index = new Hashtable();
		}

		public ObjectIdCollection(IEnumerable ids) : this()
		{
			if (ids != null)
				foreach (ObjectId id in ids)
					Add(id);
		}

		public int Count
		{
			get { return m_List.Count; }
		}

		public bool IsEmpty
		{
			get { return m_List.Count == 0; }
		}

		/// <summary>Some id of the collection (the first added), or null if it is empty.</summary>
		public ObjectId Any
		{
			get { return m_List.Count == 0 ? null : (ObjectId)m_List[0]; }
		}

		/// <summary>Adds the id unless an equal one is there already.</summary>
		public void Add(ObjectId id)
		{
			if (id == null || m_Index.ContainsKey(id))
				return;
			m_Index[id] = id;
			m_List.Add(id);
		}

		/// <summary>Adds the ids of <paramref name="ids"/> that are not there yet.</summary>
		public void Add(ObjectIdCollection ids)
		{
			if (ids != null)
				foreach (ObjectId id in ids.m_List)
					Add(id);
		}

		public bool Contains(ObjectId id)
		{
			return id != null && m_Index.ContainsKey(id);
		}

		/// <summary>The id of the collection equal to <paramref name="id"/>, or null.</summary>
		public ObjectId IdById(ObjectId id)
		{
			return id == null ? null : (ObjectId)m_Index[id];
		}

		public void Remove(ObjectId id)
		{
			if (id == null || !m_Index.ContainsKey(id))
				return;
			m_List.Remove(m_Index[id]);
			m_Index.Remove(id);
		}

		/// <summary>Takes up to <paramref name="count"/> ids out of this collection and returns them.</summary>
		public ObjectIdCollection ExtractIds(int count)
		{
			ObjectIdCollection result = new ObjectIdCollection();
			int n = Math.Min(count, m_List.Count);
			for (int i = 0; i < n; i++)
				result.Add((ObjectId)m_List[i]);
			for (int i = 0; i < n; i++)
				m_Index.Remove(m_List[i]);
			m_List.RemoveRange(0, n);
			return result;
		}

		public ObjectIdCollection Clone()
		{
			return new ObjectIdCollection(m_List);
		}

		public IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}
	}
}
