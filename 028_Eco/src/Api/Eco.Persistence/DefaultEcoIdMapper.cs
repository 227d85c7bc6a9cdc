using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Text;
using Eco.DataRepresentation;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.ORMapping;

namespace Eco.Persistence
{
	/// <summary>
	/// The framework's own object ids: one integer key column, numbered from a counter that the
	/// database keeps in a table of its own (one row). New objects reserve ids first; the ids are
	/// then taken from the counter in one step per update.
	/// </summary>
	public class DefaultEcoIdMapper : IKeyMapper
	{
		/// <summary>The name the configurations register this mapper under.</summary>
		public const string DefaultKeyMapperName = "DefaultEcoIdMapper";

		/// <summary>The counter table (the prefix is the configuration's system table prefix) and its column.</summary>
		public const string IdTableName = "<Prefix>_ID";
		public const string IdColumnName = "ECO_ID";

		private SqlDatabaseConfig m_Config;
		private ISingleColumnAttributemapping m_KeyMapping;
		private int m_Reserved;
		private int m_NextId;
		/// <summary>
		/// Starting below m_NextId (0 &gt; -1) marks the range as used up, so the first id always
		/// raises the counter.
		/// </summary>
		private int m_LastId = -1;
		private readonly object m_Lock = new object();

		public void Initialize(SqlDatabaseConfig config, ArrayList attributemappings)
		{
			m_Config = config;
			// Only the first mapping is used, and only when it is single-column. Otherwise the
			// column is INTEGER and parameters are Int32.
			m_KeyMapping = attributemappings != null && attributemappings.Count > 0 ? attributemappings[0] as ISingleColumnAttributemapping : null;
		}

		private string TableName
		{
			// Without a config the prefix is "ECO", giving "ECO_ID".
			get { return IdTableName.Replace("<Prefix>", m_Config == null ? "ECO" : m_Config.SystemTablePrefix); }
		}

		private string QuotedTableName
		{
			get { return m_Config == null ? TableName : m_Config.QuoteName(TableName); }
		}

		private string QuotedColumnName
		{
			get { return m_Config == null ? IdColumnName : m_Config.QuoteName(IdColumnName); }
		}

		public void InitializePSDescriptions(DatabaseDefinition database)
		{
			TableDefinition table = database.EnsureTable(TableName);
			ColumnDefinition column = table.EnsureColumn(IdColumnName);
			column.SqlType = m_KeyMapping != null ? m_KeyMapping.ColumnType(0) : "INTEGER";
			column.AllowNull = false;
		}

		public void InitializeDatabase(IDatabase database)
		{
			IExecQuery query = database.GetExecQuery();
			try
			{
				// The single counter row starts at 0, so the first range begins at id 1.
				query.AssignSqlText(string.Format("INSERT INTO {0} ({1}) VALUES (:{2})", QuotedTableName, QuotedColumnName, "FIRSTID"));
				IDataParameter parameter = query.ParamByName("FIRSTID");
				parameter.DbType = DbType.Int32;
				parameter.Value = 0;
				query.ExecSql();
			}
			finally
			{
				database.ReleaseExecQuery(query);
			}
		}

		public void InitializeDatabaseScript(StringCollection script)
		{
			script.Add(string.Format("INSERT INTO {0} ({1}) VALUES (0){2}", QuotedTableName, QuotedColumnName, m_Config == null ? ";" : m_Config.SqlScriptTerminator));
		}

		public IdAllocationMode GetIdAllocationMode()
		{
			return IdAllocationMode.amReserved;
		}

		public void ReserveId()
		{
			// Shares m_Lock with NewIdPreUpdate, so counting and taking ids never interleave.
			lock (m_Lock)
				m_Reserved++;
		}

		/// <summary>
		/// The next id; when the ids taken from the counter are used up, the counter is raised by
		/// all ids reserved so far (at least one) and the new range is used.
		/// </summary>
		public ObjectId NewIdPreUpdate(IDatabase database, ObjectId oldId)
		{
			lock (m_Lock)
			{
				if (m_NextId > m_LastId)
				{
					// At least one, so an id is still made when nothing was reserved.
					int count = Math.Max(m_Reserved, 1);
					int last = RaiseCounter(database, count);
					// Example: the counter at 10, raised by 5, reads back 15, so this range is 11
					// to 15.
					m_NextId = last - count + 1;
					m_LastId = last;
					// The reservations made so far are covered by this range.
					m_Reserved = 0;
				}
				else if (m_Reserved > 0)
					m_Reserved--;
				return new DefaultId(m_NextId++, oldId.ClassId);
			}
		}

		private int RaiseCounter(IDatabase database, int count)
		{
			// Joins the caller's transaction if there is one. Otherwise the increment and the read
			// run in a transaction of their own, which is committed here.
			bool ownTransaction = !database.InTransaction;
			if (ownTransaction)
				database.StartTransaction();
			try
			{
				IExecQuery exec = database.GetExecQuery();
				try
				{
					exec.AssignSqlText(string.Format("UPDATE {0} SET {1} = {1} + :COUNT", QuotedTableName, QuotedColumnName));
					IDataParameter parameter = exec.ParamByName("COUNT");
					parameter.DbType = DbType.Int32;
					parameter.Value = count;
					exec.ExecSql();
				}
				finally
				{
					database.ReleaseExecQuery(exec);
				}
				int result;
				IQuery query = database.GetQuery();
				try
				{
					query.AssignSqlText(string.Format("SELECT {0} FROM {1}", QuotedColumnName, QuotedTableName));
					query.Open();
					// The value read back is the last id of the new range.
					result = query[0].AsInt32;
					query.Close();
				}
				finally
				{
					database.ReleaseQuery(query);
				}
				if (ownTransaction)
					database.Commit();
				return result;
			}
			catch
			{
				// Only a transaction started here is rolled back; the caller's is left to the
				// caller.
				if (ownTransaction && database.InTransaction)
					database.RollBack();
				throw;
			}
		}

		public ObjectId NewIdFromAttributes(ObjectContents contents, ArrayList memberIndexes, IdTranslationList translationList)
		{
			throw new NotSupportedException("The default id mapper does not make ids from attributes");
		}

		public ObjectId IdFromFields(IField[] fields, ArrayList attributemappings, int classId, int timeStamp)
		{
			int key = fields[0].AsInt32;
			// A negative or int.MaxValue timestamp gives an id without a timestamp.
			if (timeStamp < 0 || timeStamp == int.MaxValue)
				return new DefaultId(key, classId);
			return new DefaultId(key, classId, timeStamp);
		}

		private static object KeyOf(ObjectId id)
		{
			return Convert.ToInt32(id.Key);
		}

		private void SetParameter(IDataParameter parameter, object value)
		{
			if (m_KeyMapping != null)
				m_KeyMapping.ValueToParameter(value, parameter);
			else
			{
				parameter.DbType = DbType.Int32;
				// A null id is sent as DBNull.
				parameter.Value = value ?? DBNull.Value;
			}
		}

		public void IdToParameters(ObjectId id, IDataParameter[] parameters)
		{
			SetParameter(parameters[0], id == null ? null : KeyOf(id));
		}

		public string IdToWhereFragment(ObjectId id, IParameterized query, StringCollection columnNames)
		{
			string parameterName = "IDKEY";
			SetParameter(query.ParamByName(parameterName), KeyOf(id));
			return string.Format("{0} = :{1}", columnNames[0], parameterName);
		}

		public string IdListToWhereFragment(ObjectIdCollection ids, IParameterized query, StringCollection columnNames)
		{
			return IdListToWhereFragment(ids, query, columnNames, "IDKEY");
		}

		/// <summary>"COLUMN IN (:P0, :P1, ...)" with one parameter per id; an empty list gives a condition that never holds.</summary>
		public string IdListToWhereFragment(ObjectIdCollection ids, IParameterized query, StringCollection columnNames, string paramPrefix)
		{
			// "IN ()" is not valid SQL, so an empty list becomes a condition matching no rows.
			if (ids == null || ids.Count == 0)
				return "1 = 0";
			StringBuilder result = new StringBuilder();
			result.Append(columnNames[0]).Append(" IN (");
			int i = 0;
			foreach (ObjectId id in ids)
			{
				// Example: prefix IDKEY and two ids give "COL IN (:IDKEY0, :IDKEY1)".
				string parameterName = paramPrefix + i.ToString(System.Globalization.CultureInfo.InvariantCulture);
				SetParameter(query.ParamByName(parameterName), KeyOf(id));
				if (i > 0)
					result.Append(", ");
				result.Append(':').Append(parameterName);
				i++;
			}
			result.Append(')');
			return result.ToString();
		}
	}
}
