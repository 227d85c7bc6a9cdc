using System;

namespace Eco.DataRepresentation
{
	/// <summary>
	/// The stored state of one object: its id, whether it exists, its timestamp (-1 if none) and
	/// the values of its members by member index. A member not assigned is not part of the
	/// contents (not fetched, or not to be written); assigned members may hold null.
	/// </summary>
	[Serializable]
	public sealed class ObjectContents
	{
		private static readonly object Unassigned = new UnassignedMarker();

		private ObjectId m_ObjectId;
		private ExistenceState m_ExistenceState = ExistenceState.Existing;
		private int m_Timestamp = -1;
		private bool m_IsReadOnly;
		private object[] m_Members = new object[0];

		public ObjectContents(ObjectId objectId)
		{
			if (objectId == null)
				throw new ArgumentNullException("objectId");
			m_ObjectId = objectId;
		}

		public ObjectId ObjectId
		{
			get { return m_ObjectId; }
		}

		public ExistenceState ExistenceState
		{
			get { return m_ExistenceState; }
			set { m_ExistenceState = value; }
		}

		public int Timestamp
		{
			get { return m_Timestamp; }
			set { m_Timestamp = value; }
		}

		public bool IsReadOnly
		{
			get { return m_IsReadOnly; }
			set { m_IsReadOnly = value; }
		}

		/// <summary>One more than the highest member index assigned.</summary>
		public int MemberCount
		{
			get
			{
				int count = m_Members.Length;
				while (count > 0 && IsUnassigned(m_Members[count - 1]))
					count--;
				return count;
			}
		}

		public bool IsMemberAssigned(int index)
		{
			return index >= 0 && index < m_Members.Length && !IsUnassigned(m_Members[index]);
		}

		/// <summary>The value of member <paramref name="index"/>; null if it is not assigned.</summary>
		public object GetMember(int index)
		{
			return IsMemberAssigned(index) ? m_Members[index] : null;
		}

		public void SetMember(int index, object value)
		{
			if (index < 0)
				throw new ArgumentOutOfRangeException("index");
			if (index >= m_Members.Length)
			{
				object[] members = new object[index + 1];
				Array.Copy(m_Members, members, m_Members.Length);
				for (int i = m_Members.Length; i < members.Length; i++)
					members[i] = Unassigned;
				m_Members = members;
			}
			m_Members[index] = value;
		}

		public void UnassignMember(int index)
		{
			if (index >= 0 && index < m_Members.Length)
				m_Members[index] = Unassigned;
		}

		/// <summary>Translates the object's own id, its timestamp and the ids its links hold.</summary>
		public void ApplyTranslationList(IdTranslationList translationList)
		{
			if (translationList == null)
				return;
			int timestamp = translationList.TranslateToNewTimestamp(m_ObjectId);
			if (timestamp != -1)
				m_Timestamp = timestamp;
			m_ObjectId = translationList.TranslateToNewId(m_ObjectId);
			foreach (object member in m_Members)
			{
				AssociationEnd end = member as AssociationEnd;
				if (end != null)
					end.ApplyTranslationList(translationList);
			}
		}

		/// <summary>Drops the unassigned slots at the end of the member storage.</summary>
		internal void Strip()
		{
			int count = MemberCount;
			if (count != m_Members.Length)
			{
				object[] members = new object[count];
				Array.Copy(m_Members, members, count);
				m_Members = members;
			}
		}

		private static bool IsUnassigned(object value)
		{
			return value is UnassignedMarker;
		}

		/// <summary>Marks a slot not assigned; compared by type so that it survives serialization.</summary>
		[Serializable]
		private sealed class UnassignedMarker
		{
		}
	}
}
