/*
 * Wraps a BDP connection as the persistence layer's database object. It reads the provider name
 * from the connection string once, lists user tables and indices through the connection's
 * metadata, and builds commands bound to the current explicit or implicit transaction. Parameter
 * markers are rewritten to question marks, and for the Interbase provider any surplus trailing
 * parameters are dropped so that their count matches the markers.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Globalization;
using Elrevia.Data.Provider;
using Elrevia.Data.Schema;
using Elrevia.Data.Common;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.Connection
{
	public sealed class BdpIDatabaseImpl : AbstractIDatabaseImpl
	{
		private readonly BdpConnection m_Connection;
		private readonly string m_provider;
		public override IDbConnection DbConnection
		{
			get
			{
				return m_Connection;
			}
		}
		public BdpIDatabaseImpl(BdpConnection connection, SqlDatabaseConfig config) : base(config)
		{
			this.m_Connection = connection;
			// The provider name is parsed once here and kept, so HandleCommandParameters always
			// uses the value from construction time.
			BdpConnectionString bdpConnectionString = new BdpConnectionString(string.Empty, connection.ConnectionString);
			this.m_provider = bdpConnectionString.Provider;
		}
		public override DataTable GetIndexDefsForTable(string tableName)
		{
			return this.m_Connection.GetMetaData().GetIndices(tableName, IndexType.Relation);
		}
		public override StringCollection AllTableNames(string pattern)
		{
			base.EnsureConnected();
			StringCollection stringCollection = new StringCollection();
			ISQLMetaData sQLMetaData = this.m_Connection.GetMetaData();
			foreach (DataRow dataRow in sQLMetaData.GetTables(string.Empty, TableType.User).Rows)
			{
				string tableName = dataRow[3].ToString().Trim();
				// An empty pattern returns every user table; otherwise the whole name is compared
				// without regard to case, not matched as a wildcard, so "ORDERS" selects "Orders".
				if (pattern.Length == 0 || string.Compare(tableName, pattern, true, CultureInfo.InvariantCulture) == 0)
				{
					stringCollection.Add(tableName);
				}
			}
			return stringCollection;
		}
		protected override AbstractIQueryImpl CreateCommand()
		{
			base.EnsureConnected();
			BdpCommand bdpCommand = new BdpCommand();
			bdpCommand.Connection = this.m_Connection;
			// An explicit transaction takes precedence over an implicit one; with neither, the
			// command has no transaction.
			if (this.InTransaction)
			{
				bdpCommand.Transaction = base.CurrentTransaction;
			}
			else if (this.InImplicitTransaction)
			{
				bdpCommand.Transaction = base.ImplicitTransaction;
			}
			return new BdpIQueryImpl(bdpCommand, this);
		}
		protected override string HandleCommandParameters(string commandText, IDataParameterCollection parameters)
		{
			string text = AbstractIDatabaseImpl.ConvertParametersToQuestionMarks(commandText, parameters);
			// The comparison is exact and case-sensitive, so only the provider name "Interbase"
			// triggers the trimming.
			if (this.m_provider == "Interbase")
			{
				int markCount = 0;
				int markIndex = -1;
				do
				{
					// Counts every question mark in the converted text; for "a = ? AND b = ?" with
					// three parameters, markCount ends at 2 and the loop below removes the last
					// parameter.
					markIndex = text.IndexOf("?", markIndex + 1);
					if (markIndex != -1)
					{
						markCount++;
					}
				}
				while (markIndex != -1);
				while (markCount < parameters.Count)
				{
					parameters.RemoveAt(parameters.Count - 1);
				}
			}
			return text;
		}
		public override bool AlwaysReadInTransactions
		{
			get
			{
				return true;
			}
		}
	}
}
