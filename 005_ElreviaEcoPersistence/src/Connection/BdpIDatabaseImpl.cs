/*
 * Adapts a BdpConnection to the persistence layer's abstract database interface. Metadata
 * questions such as primary-key columns, unique indexes and table names are answered through the
 * connection's metadata reader. CreateCommand binds each new command to the shared connection and
 * to whichever transaction is active. Parameter handling in command text is delegated to
 * ConvertParametersToQuestionMarks.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using Elrevia.Data;
using Elrevia.Data.Schema;
using Elrevia.Data.Provider;



namespace Elrevia.Eco.Persistence.Connection
{
	public sealed class BdpIDatabaseImpl : AbstractIDatabaseImpl
	{
		/// <summary>
		/// The single connection that every member reads, set once by the constructor.
		/// </summary>
		private BdpConnection _connection;

		public BdpIDatabaseImpl(BdpConnection connection)
		{
			this._connection = connection;
		}

		public override IDbConnection DbConnection
		{
			get
			{
				return this._connection;
			}
		}

		public override bool SupportsDefaultColumnValues
		{
			get
			{
				return true;
			}
		}

		public override string GetPrimaryIndexColumnsForTable(string tableName)
		{
			DataTable dataTable = this._connection.GetMetaData().GetIndices(tableName, IndexType.PrimaryKey);
			if (dataTable.Rows.Count > 0)
			{
				// Every row of the primary-key index is read, so a composite key yields all of
				// its columns, separated by semicolons.
				string columns = "";
				foreach (DataRow dataRow in dataTable.Rows)
				{
					if (columns.Length > 0)
					{
						columns += ";";
					}
					columns += dataRow["ColumnName"].ToString();
				}
				return columns;
			}
			// A table without a primary-key index yields an empty string rather than null.
			return "";
		}

		public override DataTable GetIndexDefsForTable(string tableName)
		{
			return this._connection.GetMetaData().GetIndices(tableName, IndexType.Unique);
		}

		public override StringCollection AllTableNames(string pattern, bool systemTables)
		{
			this.EnsureConnected();
			StringCollection stringCollection = new StringCollection();
			if (pattern == "*")
			{
				pattern = "";
			}
			ISQLMetaData mDGetter = this._connection.GetMetaData();

			DataTable dataTable = mDGetter.GetTables(pattern, TableType.Table);
			foreach (DataRow dataRow in dataTable.Rows)
			{
				stringCollection.Add(dataRow[3].ToString().Trim());
			}
			// System tables are appended after the user tables, so user tables always come first,
			// and names in both results are not de-duplicated.
			if (systemTables)
			{
				dataTable = mDGetter.GetTables(pattern, TableType.SystemTable);
				foreach (DataRow dataRow in dataTable.Rows)
				{
					stringCollection.Add(dataRow[3].ToString().Trim());
				}
			}
			return stringCollection;
		}

		public override bool AlwaysReadInTransactions
		{
			get
			{
				return true;
			}
		}

		protected override AbstractIQueryImpl CreateCommand()
		{
			this.EnsureConnected();
			BdpCommand command = new BdpCommand();
			command.Connection = this._connection;
			// An explicit transaction takes precedence over an implicit one; with neither, the
			// command has no transaction.
			if (this.InTransaction)
			{
				command.Transaction = this.CurrentTransaction;
			}
			else
			{
				if (this.InImplicitTransaction)
				{
					command.Transaction = this.ImplicitTransaction;
				}
			}
			return new BdpIQueryImpl(command, this);
		}

		internal override string HandleCommandParameters(string commandText, IDataParameterCollection parameters)
		{
			return ConvertParametersToQuestionMarks(commandText, parameters);
		}
	}
}
