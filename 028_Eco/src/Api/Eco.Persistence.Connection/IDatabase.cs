using System;
using System.Collections.Specialized;
using System.Data;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.Connection
{
	/// <summary>
	/// One connection to a SQL database as the persistence layer uses it: open and close, at most
	/// one explicit transaction at a time, queries lent out and handed back, and what the database
	/// can tell of its tables. Statements name their parameters with a leading colon (":name");
	/// the connection rewrites them in the form its provider takes.
	/// </summary>
	public interface IDatabase
	{
		void Open();

		void Close();

		bool Connected { get; }

		/// <summary>When the connection was last opened.</summary>
		DateTime OpenSince { get; }

		void StartTransaction();

		void Commit();

		void RollBack();

		bool InTransaction { get; }

		/// <summary>A query for reading rows; hand it back with ReleaseQuery.</summary>
		IQuery GetQuery();

		void ReleaseQuery(IQuery Query);

		/// <summary>A query for statements that return no rows; hand it back with ReleaseExecQuery.</summary>
		IExecQuery GetExecQuery();

		void ReleaseExecQuery(IExecQuery Query);

		/// <summary>Drops the queries and other objects the connection keeps for reuse.</summary>
		void ReleaseCachedObjects();

		/// <summary>The names of the tables whose names match pattern (empty for all).</summary>
		StringCollection AllTableNames(string pattern, bool systemTables);

		bool TableExists(string tableName);

		/// <summary>Whether the database takes default values in column definitions.</summary>
		bool SupportsDefaultColumnValues { get; }

		/// <summary>How the framework talks to this database (names, reserved words, mappers).</summary>
		SqlDatabaseConfig Config { get; }

		/// <summary>The provider's connection the database runs on.</summary>
		IDbConnection DbConnection { get; }

		/// <summary>Closes (if open) and disposes the provider's connection; a second call does nothing.</summary>
		void DisposeConnection();

		/// <summary>The indices of the table: one row per index column, with (at least) the columns IndexName and ColumnName.</summary>
		DataTable GetIndexDefsForTable(string tableName);
	}
}
