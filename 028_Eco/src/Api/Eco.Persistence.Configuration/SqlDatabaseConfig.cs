using System.Collections;
using System.Collections.Specialized;

namespace Eco.Persistence.Configuration
{
	/// <summary>
	/// How the framework talks to one SQL database: the limits of its names, its reserved words,
	/// how many objects are fetched in one query, whether objects carry time stamps, and the
	/// persistence mappers of its attribute types.
	/// </summary>
	public class SqlDatabaseConfig
	{
		private int m_MaxDbIdentifierLength = 30;
		private int m_FetchBlockSize = 250;
		private bool m_UseTimestamp;
		private bool m_UseClockLog;
		private readonly StringCollection m_ReservedWords = new StringCollection();
		private readonly ArrayList m_PersistenceMappers = new ArrayList();

		/// <summary>The longest table or column name the database takes; 0 or less for no limit.</summary>
		public int MaxDbIdentifierLength
		{
			get { return m_MaxDbIdentifierLength; }
			set { m_MaxDbIdentifierLength = value; }
		}

		/// <summary>How many objects one fetch asks the database for.</summary>
		public int FetchBlockSize
		{
			get { return m_FetchBlockSize; }
			set { m_FetchBlockSize = value; }
		}

		public bool UseTimestamp
		{
			get { return m_UseTimestamp; }
			set { m_UseTimestamp = value; }
		}

		public bool UseClockLog
		{
			get { return m_UseClockLog; }
			set { m_UseClockLog = value; }
		}

		/// <summary>Words the database does not take as names (compared without case).</summary>
		public StringCollection ReservedWords
		{
			get { return m_ReservedWords; }
		}

		/// <summary>The persistence mappers of the attribute types.</summary>
		public ArrayList PersistenceMappers
		{
			get { return m_PersistenceMappers; }
		}

		public bool IsReservedWord(string name)
		{
			foreach (string word in m_ReservedWords)
				if (string.Compare(word, name, System.StringComparison.OrdinalIgnoreCase) == 0)
					return true;
			return false;
		}
	}
}
