using System;

namespace Eco.DataRepresentation
{
	/// <summary>
	/// The identity of an object outside the object space: a key, the index of its class (which
	/// may be refined once the exact class is known) and, for versioned objects, a timestamp
	/// (-1 for the current version). Two ids are equal when their keys and timestamps are; the
	/// class index is not part of the identity.
	/// </summary>
	[Serializable]
	public abstract class ObjectId : IComparable
	{
		private readonly int m_ClassId;
		private readonly int m_Timestamp;

		protected ObjectId(int classId) : this(classId, -1)
		{
		}

		protected ObjectId(int classId, int timestamp)
		{
			m_ClassId = classId;
			m_Timestamp = timestamp;
		}

		public abstract object Key { get; }

		/// <summary>False for ids of objects never saved, which the database must replace.</summary>
		public abstract bool IsStorable { get; }

		/// <summary>The same id, with a more exact class index.</summary>
		public abstract ObjectId CloneWithClassId(int classId);

		public int ClassId
		{
			get { return m_ClassId; }
		}

		public int Timestamp
		{
			get { return m_Timestamp; }
		}

		/// <summary>Orders by key (keys of one kind compared as such, else as text), then timestamp.</summary>
		public int Compare(ObjectId other)
		{
			if (other == null)
				return 1;
			int result;
			object key = Key;
			object otherKey = other.Key;
			if (key is IComparable && key.GetType() == (otherKey == null ? null : otherKey.GetType()))
				result = ((IComparable)key).CompareTo(otherKey);
			else
				result = string.CompareOrdinal(Convert.ToString(key), Convert.ToString(otherKey));
			if (result == 0)
				result = m_Timestamp.CompareTo(other.m_Timestamp);
			return result;
		}

		int IComparable.CompareTo(object obj)
		{
			return Compare(obj as ObjectId);
		}

		public override bool Equals(object obj)
		{
			ObjectId other = obj as ObjectId;
			return other != null && other.IsStorable == IsStorable && object.Equals(Key, other.Key) && other.m_Timestamp == m_Timestamp;
		}

		public override int GetHashCode()
		{
			object key = Key;
			return (key == null ? 0 : key.GetHashCode()) ^ m_Timestamp;
		}

		public override string ToString()
		{
			return m_ClassId + ":" + Key;
		}
	}
}
