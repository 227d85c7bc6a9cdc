using System;
using System.Collections;

namespace Eco.DataRepresentation
{
	/// <summary>
	/// The contents of a number of objects, one <see cref="ObjectContents"/> per id, in the order
	/// they were added: what a persistence mapper reads and writes. Enumerating gives the
	/// ObjectContents.
	/// </summary>
	[Serializable]
	public class Datablock : IEnumerable
	{
		private readonly ArrayList m_Contents = new ArrayList();
		private Hashtable m_ById = new Hashtable();

		public int Count
		{
			get { return m_Contents.Count; }
		}

		/// <summary>The contents of the object <paramref name="id"/>, or null if the block has none.</summary>
		public ObjectContents GetObjectContents(ObjectId id)
		{
			return id == null ? null : (ObjectContents)m_ById[id];
		}

		/// <summary>The contents of the object <paramref name="id"/>, added empty if the block has none.</summary>
		public ObjectContents GetEnsuredObjectContents(ObjectId id)
		{
			ObjectContents result = GetObjectContents(id);
			if (result == null)
			{
				result = new ObjectContents(id);
				m_Contents.Add(result);
				m_ById[id] = result;
			}
			return result;
		}

		public void Remove(ObjectId id)
		{
			ObjectContents contents = GetObjectContents(id);
			if (contents != null)
			{
				m_Contents.Remove(contents);
				m_ById.Remove(id);
			}
		}

		public void RemoveDeletedObjects()
		{
			for (int i = m_Contents.Count - 1; i >= 0; i--)
			{
				ObjectContents contents = (ObjectContents)m_Contents[i];
				if (contents.ExistenceState == ExistenceState.Deleted)
				{
					m_Contents.RemoveAt(i);
					m_ById.Remove(contents.ObjectId);
				}
			}
		}

		/// <summary>Translates the ids of all contents and of the links they hold.</summary>
		public void ApplyTranslationList(IdTranslationList translationList)
		{
			if (translationList == null)
				return;
			Hashtable byId = new Hashtable();
			foreach (ObjectContents contents in m_Contents)
			{
				contents.ApplyTranslationList(translationList);
				byId[contents.ObjectId] = contents;
			}
			m_ById = byId;
		}

		/// <summary>Trims the storage of every contents before the block is handed on (sent or written).</summary>
		public void Strip()
		{
			foreach (ObjectContents contents in m_Contents)
				contents.Strip();
		}

		public IEnumerator GetEnumerator()
		{
			return m_Contents.GetEnumerator();
		}
	}
}
