using System;

namespace Eco.DataRepresentation
{
	/// <summary>An id the database has given: an integer key.</summary>
	[Serializable]
	public sealed class DefaultId : ObjectId
	{
		private readonly int m_Key;

		public DefaultId(int key, int classId) : base(classId)
		{
			m_Key = key;
		}

		public DefaultId(int key, int classId, int timestamp) : base(classId, timestamp)
		{
			m_Key = key;
		}

		public override object Key
		{
			get { return m_Key; }
		}

		public override bool IsStorable
		{
			get { return true; }
		}

		public override ObjectId CloneWithClassId(int classId)
		{
			return new DefaultId(m_Key, classId, Timestamp);
		}

		/// <summary>The same id, naming the version of the object at <paramref name="timestamp"/>.</summary>
		public DefaultId CloneWithTimestamp(int timestamp)
		{
			return new DefaultId(m_Key, ClassId, timestamp);
		}
	}

	/// <summary>
	/// The id of an object created in the space and not yet saved: a number the space hands
	/// out, replaced by a database id when the object is first saved.
	/// </summary>
	[Serializable]
	public sealed class InternalObjectId : ObjectId
	{
		private readonly int m_InternalId;

		public InternalObjectId(int internalId, int classId) : base(classId)
		{
			m_InternalId = internalId;
		}

		public override object Key
		{
			get { return m_InternalId; }
		}

		public override bool IsStorable
		{
			get { return false; }
		}

		public override ObjectId CloneWithClassId(int classId)
		{
			return new InternalObjectId(m_InternalId, classId);
		}

		public override string ToString()
		{
			return ClassId + ":internal:" + m_InternalId;
		}
	}
}
