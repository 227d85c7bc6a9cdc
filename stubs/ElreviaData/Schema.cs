// Stands in for the Elrevia Data Provider's (BDP) metadata interface (Elrevia.Data.Schema); answered from MariaDB's information_schema.
using System;
using System.Data;
using Elrevia.Data.Provider;
using MySqlConnector;

namespace Elrevia.Data.Schema
{
	public enum TableType
	{
		Table = 1,
		View = 2,
		SystemTable = 4,
		User = 16
	}

	public enum IndexType
	{
		NonUnique = 1,
		Unique = 2,
		PrimaryKey = 4,
		Relation = 8
	}

	/// <summary>What a database tells of its tables and indices.</summary>
	public interface ISQLMetaData
	{
		/// <summary>Columns: Recno, CatalogName, SchemaName, TableName, TableType; tableName "" (or a LIKE pattern) for all.</summary>
		DataTable GetTables(string tableName, TableType tableType);

		/// <summary>Columns: Recno, CatalogName, SchemaName, TableName, IndexName, ColumnName, ColumnPosition, PKeyName, IndexType, SortOrder, Filter.</summary>
		DataTable GetIndices(string tableName, IndexType indexType);
	}

	/// <summary>The metadata of a MariaDB/MySQL database, read from information_schema of the connection's database.</summary>
	internal sealed class MySqlMetaData : ISQLMetaData
	{
		private readonly BdpConnection m_Connection;

		public MySqlMetaData(BdpConnection connection)
		{
			m_Connection = connection;
		}

		private DataTable Read(string sql, string tableName)
		{
			m_Connection.Open();
			using (MySqlCommand command = m_Connection.ServedConnection.CreateCommand())
			{
				command.CommandText = sql;
				command.Parameters.AddWithValue("@table", string.IsNullOrEmpty(tableName) ? "%" : tableName);
				DataTable table = new DataTable();
				using (MySqlDataReader reader = command.ExecuteReader())
					table.Load(reader);
				return table;
			}
		}

		public DataTable GetTables(string tableName, TableType tableType)
		{
			string kinds;
			if ((tableType & TableType.SystemTable) != 0)
				kinds = "'SYSTEM VIEW'";
			else if ((tableType & TableType.View) != 0)
				kinds = "'VIEW'";
			else
				kinds = "'BASE TABLE'";
			return Read(
				"SELECT 0 AS Recno, TABLE_CATALOG AS CatalogName, TABLE_SCHEMA AS SchemaName, TABLE_NAME AS TableName, TABLE_TYPE AS TableType " +
				"FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME LIKE @table AND TABLE_TYPE IN (" + kinds + ") ORDER BY TABLE_NAME",
				tableName);
		}

		public DataTable GetIndices(string tableName, IndexType indexType)
		{
			string filter;
			if (indexType == IndexType.PrimaryKey)
				filter = " AND INDEX_NAME = 'PRIMARY'";
			else if (indexType == IndexType.Unique)
				filter = " AND NON_UNIQUE = 0";
			else if (indexType == IndexType.NonUnique)
				filter = " AND NON_UNIQUE = 1";
			else
				filter = string.Empty;
			return Read(
				"SELECT 0 AS Recno, TABLE_CATALOG AS CatalogName, TABLE_SCHEMA AS SchemaName, TABLE_NAME AS TableName, INDEX_NAME AS IndexName, " +
				"COLUMN_NAME AS ColumnName, SEQ_IN_INDEX AS ColumnPosition, CASE WHEN INDEX_NAME = 'PRIMARY' THEN INDEX_NAME ELSE '' END AS PKeyName, " +
				"CASE WHEN INDEX_NAME = 'PRIMARY' THEN 4 WHEN NON_UNIQUE = 0 THEN 2 ELSE 1 END AS IndexType, COLLATION AS SortOrder, '' AS Filter " +
				"FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME LIKE @table" + filter + " ORDER BY INDEX_NAME, SEQ_IN_INDEX",
				tableName);
		}
	}
}
