namespace Eco.Persistence.Connection {
	using System;
	using System.Collections.Specialized;
	using System.Data;
	using System.Data.Common;
	using Eco.Persistence.Configuration;

	/// <summary>
	/// Adapts one ADO.NET 2 DbConnection to the persistence layer. Tables and indices are read with
	/// GetSchema; engines whose schema collections differ override AllTableNames and
	/// GetIndexDefsForTable, and HandleCommandParameters for their parameter style.
	/// </summary>
	public class Ado2IDatabaseImpl : AbstractIDatabaseImpl {
		private readonly DbConnection connection;

		public Ado2IDatabaseImpl(DbConnection connection, SqlDatabaseConfig config) : base(config) {
			if (connection == null)
				throw new ArgumentNullException("connection");
			this.connection = connection;
		}

		protected DbConnection Connection {
			get {
				return connection;
			}
		}

		public override IDbConnection DbConnection {
			get {
				return connection;
			}
		}

		/// <summary>The empty table GetIndexDefsForTable fills: one row per index column, IndexName and ColumnName.</summary>
		public static DataTable CreateIndexDefsTable() {
			DataTable table = new DataTable("IndexDefs");
			table.Locale = System.Globalization.CultureInfo.InvariantCulture;
			table.Columns.Add("IndexName", typeof(string));
			table.Columns.Add("ColumnName", typeof(string));
			return table;
		}

		/// <summary>The user tables from the "Tables" schema collection, all or those named pattern.</summary>
		public override StringCollection AllTableNames(string pattern) {
			EnsureConnected();
			StringCollection result = new StringCollection();
			DataTable tables = connection.GetSchema("Tables");
			foreach (DataRow row in tables.Rows) {
				string name = row["TABLE_NAME"].ToString();
				if (tables.Columns.Contains("TABLE_TYPE")) {
					string type = row["TABLE_TYPE"].ToString();
					if (type.IndexOf("SYSTEM", StringComparison.OrdinalIgnoreCase) >= 0 || type.IndexOf("VIEW", StringComparison.OrdinalIgnoreCase) >= 0)
						continue;
				}
				if (tables.Columns.Contains("TABLE_SCHEMA") && connection.Database.Length > 0
					&& string.Compare(row["TABLE_SCHEMA"].ToString(), connection.Database, StringComparison.OrdinalIgnoreCase) != 0)
					continue;
				if (string.IsNullOrEmpty(pattern) || string.Compare(name, pattern, StringComparison.OrdinalIgnoreCase) == 0)
					result.Add(name);
			}
			return result;
		}

		/// <summary>The index columns of the table from the "IndexColumns" schema collection.</summary>
		public override DataTable GetIndexDefsForTable(string tableName) {
			EnsureConnected();
			DataTable result = CreateIndexDefsTable();
			DataTable columns = connection.GetSchema("IndexColumns", new string[] { null, connection.Database, tableName });
			foreach (DataRow row in columns.Rows) {
				DataRow indexColumn = result.NewRow();
				indexColumn["IndexName"] = row["INDEX_NAME"];
				indexColumn["ColumnName"] = row["COLUMN_NAME"];
				result.Rows.Add(indexColumn);
			}
			return result;
		}

		protected override AbstractIQueryImpl CreateCommand() {
			EnsureConnected();
			DbCommand command = connection.CreateCommand();
			// An explicit transaction wins over the implicit one.
			if (InTransaction)
				command.Transaction = (DbTransaction)CurrentTransaction;
			else if (InImplicitTransaction)
				command.Transaction = (DbTransaction)ImplicitTransaction;
			return new Ado2IQueryImpl(command, this);
		}

		/// <summary>Named parameters: ":name" becomes "@name".</summary>
		protected override string HandleCommandParameters(string commandText, IDataParameterCollection parameters) {
			RemoveUnusedVariables(commandText, parameters);
			return ConvertParametersToAtPrefix(commandText, parameters);
		}

		/// <summary>
		/// Drops the parameters whose ":name" the text does not hold, so that positional providers
		/// get exactly one parameter for each place.
		/// </summary>
		protected void RemoveUnusedVariables(string commandText, IDataParameterCollection parameters) {
			for (int i = parameters.Count - 1; i >= 0; i--) {
				string name = ((IDataParameter)parameters[i]).ParameterName;
				if (!ContainsParameter(commandText, name))
					parameters.RemoveAt(i);
			}
		}

		private static bool ContainsParameter(string commandText, string name) {
			string marker = ":" + name;
			int index = commandText.IndexOf(marker, StringComparison.Ordinal);
			while (index != -1) {
				int end = index + marker.Length;
				if (end == commandText.Length || !(char.IsLetterOrDigit(commandText[end]) || commandText[end] == '_'))
					return true;
				index = commandText.IndexOf(marker, end, StringComparison.Ordinal);
			}
			return false;
		}
	}

	/// <summary>A query on an ADO.NET 2 command; parameters are the provider's own (DbCommand.CreateParameter).</summary>
	internal sealed class Ado2IQueryImpl : AbstractIQueryImpl {
		private readonly DbCommand command;

		public Ado2IQueryImpl(DbCommand command, Ado2IDatabaseImpl connectionAdapter) : base(command, connectionAdapter) {
			this.command = command;
		}

		protected override IDataParameter CreateParam(string paramName) {
			DbParameter parameter = command.CreateParameter();
			parameter.ParameterName = paramName;
			return parameter;
		}
	}
}
