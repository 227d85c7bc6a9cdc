/*
 * Implements the connection and query classes for SqlClient. The adapter wraps a given
 * SqlConnection, lists table names from sysobjects, and rewrites ":name" parameters into "@name"
 * for SqlCommand. Each new command is bound to the connection and to whichever transaction is
 * open. This adapter is built without a SqlDatabaseConfig, so Config is null.
 */
namespace Eco.Persistence.Connection {
	using System;
	using System.Data;
	using System.Data.SqlClient;

	public sealed class SqlIDatabaseImpl : AbstractIDatabaseImpl {
		SqlConnection _connection;

		public SqlIDatabaseImpl(SqlConnection connection) {
			this._connection = connection;
		}

		public override IDbConnection DbConnection {
			get {
				return _connection;
			}
		}

		public override bool SupportsDefaultColumnValues {
			get {
				return true;
			}
		}

		public override string GetPrimaryIndexColumnsForTable(string tableName) {
			throw new NotImplementedException();
		}

		public override DataTable GetIndexDefsForTable(string tableName) {
			throw new NotImplementedException();
		}

		/// <summary>
		/// The pattern is matched as a case-sensitive substring, and "*" or "" selects every name.
		/// For example, "Ord" keeps both "Orders" and "PurchaseOrders". Without systemTables, only
		/// rows of type 'U' are read. The query is closed and released in the finally block, so the
		/// allocation counters stay balanced.
		/// </summary>
		public override System.Collections.Specialized.StringCollection AllTableNames(string pattern, bool systemTables) {
			EnsureConnected();
			System.Collections.Specialized.StringCollection results = new System.Collections.Specialized.StringCollection();
			if (pattern == "*")
				pattern = "";
			IQuery q = GetQuery();
			try {
				string sql = "SELECT name AS TableName FROM sysobjects";
				if (systemTables == false)
					sql += " WHERE type = 'U'" ;
				q.AssignSqlText(sql);
				q.Open();
				while (!q.Eof) {
					string tableName = (string)q[0].Value;
					if ((pattern.Length == 0) || (tableName.IndexOf(pattern) != -1))
						results.Add(tableName);
					q.Next();
				}
			}
			finally {
				q.Close();
				ReleaseQuery(q);
			}
			return results;
		}

		protected override AbstractIQueryImpl CreateCommand() {
			EnsureConnected();
			SqlCommand command = new SqlCommand();
			command.Connection = _connection;
			// The explicit transaction is checked first; the two never coexist, because each start
			// method refuses while the other is open.
			if (InTransaction)
				((IDbCommand)command).Transaction  = CurrentTransaction;
			else if (InImplicitTransaction)
				((IDbCommand)command).Transaction  = ImplicitTransaction;
			return new SqlIQueryImpl(command, this);
		}

		protected override string HandleCommandParameters(string commandText, IDataParameterCollection parameters) {
			return base.ConvertParametersToAtPrefix(commandText, parameters);
		}
	}

	// ------------------------------------------------------------
	// SqlIQueryImpl
	// The SqlClient implementation of AbstractIQueryImpl.
	// ------------------------------------------------------------
	sealed internal class SqlIQueryImpl : AbstractIQueryImpl {
		SqlCommand _sqlcommand;
		SqlIDatabaseImpl cadapter;

		public SqlIQueryImpl(SqlCommand command, SqlIDatabaseImpl connectionAdapter) : base(command, connectionAdapter) {
			_sqlcommand = command;
			cadapter = connectionAdapter;
		}

		/// <summary>
		/// Adding here means ParamByName sees the parameter already present and does not add it
		/// twice.
		/// </summary>
		protected override IDataParameter CreateParam(string paramName) {
			SqlParameter p = new SqlParameter();
			p.ParameterName = paramName;
			_sqlcommand.Parameters.Add(p);
			return p;
		}
	}

}
