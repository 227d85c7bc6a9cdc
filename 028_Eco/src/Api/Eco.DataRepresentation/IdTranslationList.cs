using System;
using System.Collections;

namespace Eco.DataRepresentation
{
	/// <summary>
	/// What a save changed in ids: each id of a new object with the id the database gave it,
	/// and the new timestamps of the objects saved.
	/// </summary>
	[Serializable]
	public class IdTranslationList
	{
		private readonly ObjectIdList m_OldIds = new ObjectIdList();
		private readonly ObjectIdList m_NewIds = new ObjectIdList();
		private readonly Hashtable m_NewIdByOldId = new Hashtable();
		private readonly Hashtable m_TimestampById = new Hashtable();

		public int Count
		{
			get { return m_OldIds.Count; }
		}

		public ObjectIdList OldIds
		{
			get { return m_OldIds; }
		}

		public ObjectIdList NewIds
		{
			get { return m_NewIds; }
		}

		/// <summary>Records that <paramref name="oldId"/> is now <paramref name="newId"/>; a later translation of the same id wins.</summary>
		public void AddTranslation(ObjectId oldId, ObjectId newId)
		{
			if (oldId == null)
				throw new ArgumentNullException("oldId");
			if (m_NewIdByOldId.ContainsKey(oldId))
				m_NewIds[m_OldIds.IndexOf(oldId)] = newId;
			else
			{
				m_OldIds.Add(oldId);
				m_NewIds.Add(newId);
			}
			m_NewIdByOldId[oldId] = newId;
		}

		/// <summary>Records the timestamp the object <paramref name="id"/> got when saved.</summary>
		public void AddTimestampTranslation(ObjectId id, int timestamp)
		{
			if (id == null)
				throw new ArgumentNullException("id");
			m_TimestampById[id] = timestamp;
		}

		/// <summary>The new id of <paramref name="id"/>, or the id itself if it was not translated.</summary>
		public ObjectId TranslateToNewId(ObjectId id)
		{
			if (id == null)
				return null;
			ObjectId result = (ObjectId)m_NewIdByOldId[id];
			return result == null ? id : result;
		}

		/// <summary>The new timestamp of the object <paramref name="id"/> (old or new id), or -1 if none was recorded.</summary>
		public int TranslateToNewTimestamp(ObjectId id)
		{
			if (id == null)
				return -1;
			object result = m_TimestampById[id];
			if (result == null)
			{
				ObjectId newId = TranslateToNewId(id);
				result = m_TimestampById[newId];
			}
			return result == null ? -1 : (int)result;
		}
	}
}
