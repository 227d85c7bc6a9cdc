using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;

namespace Eco.Persistence.Configuration
{
	/// <summary>How names that are not plain ASCII identifiers are treated when names are made from the model.</summary>
	public enum IdentifierCharacterMode
	{
		FilterNames,
		AllowUnicodeNames
	}

	/// <summary>
	/// How the framework talks to one SQL database: the limits of its names, its reserved words and
	/// how names are quoted, the SQL it takes for the statements that change the schema, how scripts
	/// are written, how many objects are fetched in one query, whether objects carry time stamps, and
	/// the persistence mappers of its attribute types and keys.
	/// </summary>
	public class SqlDatabaseConfig
	{
		private int m_MaxDbIdentifierLength;
		private int m_MaxIndexNameLength;
		private int m_FetchBlockSize;
		private bool m_UseTimestamp;
		private bool m_UseClockLog;
		private bool m_UseSQL92Joins;
		private bool m_AllowMetadataChangesInTransaction;
		private bool m_SupportsConstraintsInCreateTable;
		private string m_ReservedWords;
		private Hashtable m_ReservedWordsHash;
		private string m_QuoteLeftBracket;
		private string m_QuoteRightBracket;
		private bool m_QuoteNonStandardNames;
		private string m_SqlScriptSeparator;
		private string m_SqlScriptTerminator;
		private string m_SqlScriptStartTransaction;
		private string m_SqlScriptCommitTransaction;
		private string m_SqlScriptRollBackTransaction;
		private string m_SqlScriptCommentStart;
		private string m_SqlScriptCommentStop;
		private string m_DateTimeFormat;
		private DateTime m_DefaultDateTime;
		private int m_DefaultStringLength;
		private string m_DropColumnTemplate;
		private string m_DropIndexTemplate;
		private string m_DropTableTemplate;
		private string m_SQLforNotNull;
		private string m_SQLforNull;
		private string m_SystemTablePrefix;
		private string m_UpperCaseFunctionName;
		private string m_LengthFunctionName;
		private IdentifierCharacterMode m_IdentifierCharacterMode;
		private readonly PersistenceMapperDefinitionCollection m_PersistenceMappers = new PersistenceMapperDefinitionCollection();
		private readonly KeyMapperDefinitionCollection m_KeyMappers = new KeyMapperDefinitionCollection();

		public SqlDatabaseConfig()
		{
			SetInitialValuesForBasicProperties();
		}

		/// <summary>
		/// Puts every setting but the mappers back to the values that suit most databases (SQL-92
		/// names up to 30 characters, double-quoted names, ISO dates).
		/// </summary>
		public void SetInitialValuesForBasicProperties()
		{
			m_MaxDbIdentifierLength = 30;
			m_MaxIndexNameLength = 30;
			m_FetchBlockSize = 250;
			m_UseTimestamp = false;
			m_UseClockLog = false;
			m_UseSQL92Joins = false;
			m_AllowMetadataChangesInTransaction = true;
			m_SupportsConstraintsInCreateTable = true;
			ReservedWords = "";
			m_QuoteLeftBracket = "\"";
			m_QuoteRightBracket = "\"";
			m_QuoteNonStandardNames = false;
			m_SqlScriptSeparator = "";
			m_SqlScriptTerminator = ";";
			m_SqlScriptStartTransaction = "";
			m_SqlScriptCommitTransaction = "COMMIT";
			m_SqlScriptRollBackTransaction = "ROLLBACK";
			m_SqlScriptCommentStart = "/* ";
			m_SqlScriptCommentStop = " */";
			m_DateTimeFormat = "\"'\"yyyy-MM-dd HH:mm:ss\"'\"";
			m_DefaultDateTime = new DateTime(1900, 1, 1);
			m_DefaultStringLength = 255;
			m_DropColumnTemplate = "ALTER TABLE <TableName> DROP <ColumnName>";
			m_DropIndexTemplate = "DROP INDEX <IndexName>";
			m_DropTableTemplate = "DROP TABLE <TableName>";
			m_SQLforNotNull = "NOT NULL";
			m_SQLforNull = "";
			m_SystemTablePrefix = "ECO";
			m_UpperCaseFunctionName = "UPPER";
			m_LengthFunctionName = "LENGTH";
			m_IdentifierCharacterMode = IdentifierCharacterMode.FilterNames;
		}

		/// <summary>The longest table or column name the database takes; 0 or less for no limit.</summary>
		public int MaxDbIdentifierLength
		{
			get { return m_MaxDbIdentifierLength; }
			set { m_MaxDbIdentifierLength = value; }
		}

		/// <summary>The longest index name the database takes; 0 or less for no limit.</summary>
		public int MaxIndexNameLength
		{
			get { return m_MaxIndexNameLength; }
			set { m_MaxIndexNameLength = value; }
		}

		/// <summary>How many objects one fetch asks the database for.</summary>
		public int FetchBlockSize
		{
			get { return m_FetchBlockSize; }
			set { m_FetchBlockSize = value; }
		}

		/// <summary>Whether objects carry a time stamp column and the database a time stamp counter.</summary>
		public bool UseTimestamp
		{
			get { return m_UseTimestamp; }
			set { m_UseTimestamp = value; }
		}

		/// <summary>Whether the database keeps a log of which time stamp was given at which time.</summary>
		public bool UseClockLog
		{
			get { return m_UseClockLog; }
			set { m_UseClockLog = value; }
		}

		/// <summary>Whether the database has the time stamp counter table (time stamps or clock log in use).</summary>
		public bool UseTimestampTable
		{
			get { return m_UseTimestamp || m_UseClockLog; }
		}

		/// <summary>Whether each object's row has a time stamp column.</summary>
		public bool UseTimestampColumn
		{
			get { return m_UseTimestamp; }
		}

		/// <summary>Whether queries join with "INNER JOIN ... ON" rather than in the WHERE clause.</summary>
		public bool UseSQL92Joins
		{
			get { return m_UseSQL92Joins; }
			set { m_UseSQL92Joins = value; }
		}

		/// <summary>Whether schema changes may run inside a transaction.</summary>
		public bool AllowMetadataChangesInTransaction
		{
			get { return m_AllowMetadataChangesInTransaction; }
			set { m_AllowMetadataChangesInTransaction = value; }
		}

		/// <summary>Whether CREATE TABLE takes the primary key constraint itself.</summary>
		public bool SupportsConstraintsInCreateTable
		{
			get { return m_SupportsConstraintsInCreateTable; }
			set { m_SupportsConstraintsInCreateTable = value; }
		}

		/// <summary>Words the database does not take as names, separated by commas.</summary>
		public string ReservedWords
		{
			get { return m_ReservedWords; }
			set
			{
				m_ReservedWords = value ?? "";
				m_ReservedWordsHash = null;
			}
		}

		/// <summary>The reserved words in upper case, as keys.</summary>
		public Hashtable ReservedWordsHash
		{
			get
			{
				if (m_ReservedWordsHash == null)
				{
					Hashtable hash = new Hashtable();
					foreach (string word in m_ReservedWords.Split(',', ';', '\r', '\n', ' ', '\t'))
					{
						string w = word.Trim().ToUpperInvariant();
						if (w.Length > 0)
							hash[w] = w;
					}
					m_ReservedWordsHash = hash;
				}
				return m_ReservedWordsHash;
			}
		}

		public bool IsReservedWord(string name)
		{
			return name != null && ReservedWordsHash.ContainsKey(name.Trim().ToUpperInvariant());
		}

		/// <summary>What a quoted name starts with.</summary>
		public string QuoteLeftBracket
		{
			get { return m_QuoteLeftBracket; }
			set { m_QuoteLeftBracket = value ?? ""; }
		}

		/// <summary>What a quoted name ends with.</summary>
		public string QuoteRightBracket
		{
			get { return m_QuoteRightBracket; }
			set { m_QuoteRightBracket = value ?? ""; }
		}

		/// <summary>Whether names with characters other than letters, digits and underscores are quoted.</summary>
		public bool QuoteNonStandardNames
		{
			get { return m_QuoteNonStandardNames; }
			set { m_QuoteNonStandardNames = value; }
		}

		/// <summary>
		/// The name as SQL takes it: quoted when it is a reserved word, or (with
		/// QuoteNonStandardNames) when it holds characters other than letters, digits and
		/// underscores; otherwise as it is. A name already quoted is left alone.
		/// </summary>
		public string QuoteName(string name)
		{
			if (string.IsNullOrEmpty(name) || m_QuoteLeftBracket.Length == 0)
				return name;
			if (name.StartsWith(m_QuoteLeftBracket, StringComparison.Ordinal) && name.EndsWith(m_QuoteRightBracket, StringComparison.Ordinal) && name.Length > 1)
				return name;
			bool quote = IsReservedWord(name);
			if (!quote && m_QuoteNonStandardNames)
			{
				foreach (char c in name)
					if (!(c == '_' || (c < 128 && char.IsLetterOrDigit(c))))
					{
						quote = true;
						break;
					}
				quote = quote || char.IsDigit(name[0]);
			}
			return quote ? m_QuoteLeftBracket + name + m_QuoteRightBracket : name;
		}

		/// <summary>The line written between statements of a script (e.g. "GO"); empty for none.</summary>
		public string SqlScriptSeparator
		{
			get { return m_SqlScriptSeparator; }
			set { m_SqlScriptSeparator = value ?? ""; }
		}

		/// <summary>What ends a statement in a script.</summary>
		public string SqlScriptTerminator
		{
			get { return m_SqlScriptTerminator; }
			set { m_SqlScriptTerminator = value ?? ""; }
		}

		public string SqlScriptStartTransaction
		{
			get { return m_SqlScriptStartTransaction; }
			set { m_SqlScriptStartTransaction = value ?? ""; }
		}

		public string SqlScriptCommitTransaction
		{
			get { return m_SqlScriptCommitTransaction; }
			set { m_SqlScriptCommitTransaction = value ?? ""; }
		}

		public string SqlScriptRollBackTransaction
		{
			get { return m_SqlScriptRollBackTransaction; }
			set { m_SqlScriptRollBackTransaction = value ?? ""; }
		}

		public string SqlScriptCommentStart
		{
			get { return m_SqlScriptCommentStart; }
			set { m_SqlScriptCommentStart = value ?? ""; }
		}

		public string SqlScriptCommentStop
		{
			get { return m_SqlScriptCommentStop; }
			set { m_SqlScriptCommentStop = value ?? ""; }
		}

		/// <summary>The .NET format that writes a date as an SQL literal (quotes included).</summary>
		public string DateTimeFormat
		{
			get { return m_DateTimeFormat; }
			set { m_DateTimeFormat = value ?? ""; }
		}

		/// <summary>The date written where a date column needs a value and none is known.</summary>
		public DateTime DefaultDateTime
		{
			get { return m_DefaultDateTime; }
			set { m_DefaultDateTime = value; }
		}

		/// <summary>The length of a string column whose attribute gives none.</summary>
		public int DefaultStringLength
		{
			get { return m_DefaultStringLength; }
			set { m_DefaultStringLength = value; }
		}

		/// <summary>The statement that drops a column; &lt;TableName&gt; and &lt;ColumnName&gt; are replaced.</summary>
		public string DropColumnTemplate
		{
			get { return m_DropColumnTemplate; }
			set { m_DropColumnTemplate = value ?? ""; }
		}

		/// <summary>The statement that drops an index; &lt;TableName&gt; and &lt;IndexName&gt; are replaced.</summary>
		public string DropIndexTemplate
		{
			get { return m_DropIndexTemplate; }
			set { m_DropIndexTemplate = value ?? ""; }
		}

		/// <summary>The statement that drops a table; &lt;TableName&gt; is replaced.</summary>
		public string DropTableTemplate
		{
			get { return m_DropTableTemplate; }
			set { m_DropTableTemplate = value ?? ""; }
		}

		public string GetDropColumnQuery(string tableName, string columnName)
		{
			return m_DropColumnTemplate.Replace("<TableName>", tableName).Replace("<ColumnName>", columnName);
		}

		public string GetDropIndexQuery(string tableName, string indexName)
		{
			return m_DropIndexTemplate.Replace("<TableName>", tableName).Replace("<IndexName>", indexName);
		}

		public string GetDropTableQuery(string tableName)
		{
			return m_DropTableTemplate.Replace("<TableName>", tableName);
		}

		/// <summary>What follows the type of a column that takes no NULL.</summary>
		public string SQLforNotNull
		{
			get { return m_SQLforNotNull; }
			set { m_SQLforNotNull = value ?? ""; }
		}

		/// <summary>What follows the type of a column that takes NULL (empty for most databases).</summary>
		public string SQLforNull
		{
			get { return m_SQLforNull; }
			set { m_SQLforNull = value ?? ""; }
		}

		/// <summary>The start of the names of the framework's own tables.</summary>
		public string SystemTablePrefix
		{
			get { return m_SystemTablePrefix; }
			set { m_SystemTablePrefix = value ?? ""; }
		}

		public string UpperCaseFunctionName
		{
			get { return m_UpperCaseFunctionName; }
			set { m_UpperCaseFunctionName = value ?? ""; }
		}

		public string LengthFunctionName
		{
			get { return m_LengthFunctionName; }
			set { m_LengthFunctionName = value ?? ""; }
		}

		public IdentifierCharacterMode IdentifierCharacterMode
		{
			get { return m_IdentifierCharacterMode; }
			set { m_IdentifierCharacterMode = value; }
		}

		/// <summary>The persistence mappers of the attribute types (by type name or by a name the model uses).</summary>
		public PersistenceMapperDefinitionCollection PersistenceMappers
		{
			get { return m_PersistenceMappers; }
		}

		/// <summary>The key mappers, by name.</summary>
		public KeyMapperDefinitionCollection KeyMappers
		{
			get { return m_KeyMappers; }
		}

		public void SetPMapper(string name, Type mapper)
		{
			m_PersistenceMappers.Set(name, mapper);
		}

		public void SetKeyMapper(string name, Type mapper)
		{
			m_KeyMappers.Set(name, mapper);
		}

		/// <summary>Whether the configuration has been set up (it has attribute mappers).</summary>
		public bool ConfigValid
		{
			get { return m_PersistenceMappers.Count > 0; }
		}
	}
}
