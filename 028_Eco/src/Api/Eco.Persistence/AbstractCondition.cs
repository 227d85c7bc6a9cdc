namespace Eco.Persistence
{
	/// <summary>
	/// Which objects of a class a persistence mapper is asked for: the class (its index among the
	/// type system's top-sorted classes) and the version to read (<see cref="CurrentVersion"/> for
	/// the current state).
	/// </summary>
	public abstract class AbstractCondition
	{
		public const int CurrentVersion = int.MaxValue;

		private readonly int m_ClassId;
		private readonly int m_Version;

		protected AbstractCondition(int classId) : this(classId, CurrentVersion)
		{
		}

		protected AbstractCondition(int classId, int version)
		{
			m_ClassId = classId;
			m_Version = version;
		}

		public int ClassId
		{
			get { return m_ClassId; }
		}

		public int Version
		{
			get { return m_Version; }
		}
	}

	/// <summary>Every object of the class (and of its subclasses) that exists in the version.</summary>
	public sealed class AllInstancesCondition : AbstractCondition
	{
		public AllInstancesCondition(int classId) : base(classId)
		{
		}

		public AllInstancesCondition(int classId, int version) : base(classId, version)
		{
		}
	}
}
