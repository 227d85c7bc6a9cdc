using Eco.DataRepresentation;

namespace Eco.Persistence
{
	/// <summary>
	/// The versions of the objects that changed between two versions: for each object, an id (with
	/// its time stamp) of every version in which it changed.
	/// </summary>
	public sealed class ChangePointCondition : AbstractCondition
	{
		private readonly ObjectIdList m_ObjectIds;
		private readonly int m_StartVersion;
		private readonly int m_EndVersion;
		private readonly int[] m_MemberIds;

		public ChangePointCondition(ObjectIdList objectIds, int startVersion, int endVersion) : this(objectIds, startVersion, endVersion, null)
		{
		}

		/// <summary>memberIds: the members (by index) whose changes count as well; null for none.</summary>
		public ChangePointCondition(ObjectIdList objectIds, int startVersion, int endVersion, int[] memberIds) : base(-1)
		{
			m_ObjectIds = objectIds ?? new ObjectIdList();
			m_StartVersion = startVersion;
			m_EndVersion = endVersion;
			m_MemberIds = memberIds;
		}

		public int[] MemberIds
		{
			get { return m_MemberIds; }
		}

		public ObjectIdList ObjectIds
		{
			get { return m_ObjectIds; }
		}

		public int StartVersion
		{
			get { return m_StartVersion; }
		}

		public int EndVersion
		{
			get { return m_EndVersion; }
		}
	}

	/// <summary>Gives the current time (the clock that versions are logged with).</summary>
	public delegate System.DateTime GetDateTimeDelegate();
}
