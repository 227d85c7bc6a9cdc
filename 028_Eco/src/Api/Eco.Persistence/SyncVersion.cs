using System;

namespace Eco.Persistence
{
	/// <summary>
	/// A point in the list of writes a synchronising store keeps: the number of the write and the
	/// identity of the list (a store that lost its list starts a new one, with a new Guid).
	/// </summary>
	[Serializable]
	public sealed class SyncVersion
	{
		public static readonly SyncVersion None = new SyncVersion(-1, Guid.Empty);
		public static readonly SyncVersion none = None;

		private readonly int m_Version;
		private readonly Guid m_Guid;

		public SyncVersion(int version, Guid guid)
		{
			m_Version = version;
			m_Guid = guid;
		}

		public int Version
		{
			get { return m_Version; }
		}

		public Guid Guid
		{
			get { return m_Guid; }
		}

		public override bool Equals(object obj)
		{
			SyncVersion other = obj as SyncVersion;
			return other != null && other.m_Version == m_Version && other.m_Guid.Equals(m_Guid);
		}

		public override int GetHashCode()
		{
			return m_Version ^ m_Guid.GetHashCode();
		}

		public override string ToString()
		{
			return m_Version.ToString() + "@" + m_Guid.ToString();
		}
	}
}
