using System;
using System.Collections;
using Eco.DataRepresentation;

namespace Eco.Persistence
{
	/// <summary>
	/// What another space wrote to one object: created, deleted, changed in its embedded members
	/// (the whole object is fetched again), or changed in the members listed (MemberIds, -1 for the
	/// whole object).
	/// </summary>
	[Serializable]
	public sealed class DBChange
	{
		public enum ChangeKind
		{
			Changed,
			MemberChanged,
			Created,
			Deleted
		}

		private readonly ObjectId m_ObjectId;
		private bool m_Created;
		private bool m_Deleted;
		private bool m_EmbeddedMembersChanged;
		private ArrayList m_MemberIds;

		public DBChange(ObjectId objectId)
		{
			m_ObjectId = objectId;
		}

		public ObjectId ObjectId
		{
			get { return m_ObjectId; }
		}

		public void ObjectCreated()
		{
			m_Created = true;
		}

		public void ObjectDeleted()
		{
			m_Deleted = true;
		}

		public bool EmbeddedMembersChanged
		{
			get { return m_EmbeddedMembersChanged; }
			set { m_EmbeddedMembersChanged = value; }
		}

		public void AddChangedMember(int memberId)
		{
			if (m_MemberIds == null)
				m_MemberIds = new ArrayList();
			if (!m_MemberIds.Contains(memberId))
				m_MemberIds.Add(memberId);
		}

		/// <summary>A deletion outweighs a creation, which outweighs member changes.</summary>
		/// <summary>The member (index in the class's structural features) changed; the same as AddChangedMember.</summary>
		public void MemberChanged(int memberId)
		{
			AddChangedMember(memberId);
		}

		public ChangeKind Kind
		{
			get
			{
				if (m_Deleted)
					return ChangeKind.Deleted;
				if (m_Created)
					return ChangeKind.Created;
				if (m_EmbeddedMembersChanged)
					return ChangeKind.Changed;
				return ChangeKind.MemberChanged;
			}
		}

		public int[] MemberIds
		{
			get
			{
				if (m_MemberIds == null)
					return null;
				return (int[])m_MemberIds.ToArray(typeof(int));
			}
		}
	}

	/// <summary>
	/// The changes found, one per object, in the order first reported. All tells that the changes
	/// cannot be listed (the store lost track) and every loaded object must be taken as changed.
	/// </summary>
	[Serializable]
	public sealed class DBChangeCollection : IEnumerable
	{
		private readonly ArrayList m_List = new ArrayList();
		private readonly Hashtable m_ById = new Hashtable();
		private bool m_All;

		public bool All
		{
			get { return m_All; }
			set { m_All = value; }
		}

		public int Count
		{
			get { return m_List.Count; }
		}

		public DBChange this[int index]
		{
			get { return (DBChange)m_List[index]; }
		}

		/// <summary>The change of the object, made (empty) when there is none yet.</summary>
		public DBChange this[ObjectId objectId]
		{
			get
			{
				DBChange result = (DBChange)m_ById[objectId];
				if (result == null)
				{
					result = new DBChange(objectId);
					m_ById[objectId] = result;
					m_List.Add(result);
				}
				return result;
			}
		}

		public bool Contains(ObjectId objectId)
		{
			return m_ById.ContainsKey(objectId);
		}

		public IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}
	}
}
