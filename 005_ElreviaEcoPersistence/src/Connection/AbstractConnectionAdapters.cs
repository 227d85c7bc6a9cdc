/*
 * Provides the connection side of a data provider: a base class that wraps an IDbConnection, hands
 * out query objects, tracks one explicit transaction and one implicit read transaction, and
 * rewrites ":name" parameters in SQL text. Subclasses supply the connection, the command factory
 * and the choice of parameter rewriting. Queries call back into HandleParameters,
 * StartImplicitTransaction and EndImplicitTransaction, and they update the shared counters that
 * Close checks. Open must come before GetQuery, GetExecQuery and the transaction calls, because
 * each of those calls EnsureConnected first; ReleaseQuery must balance each GetQuery so that Close
 * does not report the connection as leaking.
 */
namespace Eco.Persistence.Connection {
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Data;
	using Eco.Globalization;
	using Eco.Persistence.Configuration;

	/// <summary>
	/// Wraps provider errors from executing or preparing SQL; the message carries the SQL text and,
	/// for ExecSql, each parameter.
	/// </summary>
	[global::System.Serializable]
	public class DatabaseOperationFailedException : Exception {
		public DatabaseOperationFailedException(string message, Exception innerException) 
			: base(message, innerException) {}
	}

	/// <summary>
	/// The explicit transaction and the implicit read transaction never coexist: each start method
	/// refuses while either one is open. Commands pick up whichever is set through
	/// CurrentTransaction or ImplicitTransaction.
	/// </summary>
	public abstract class AbstractIDatabaseImpl : IDatabase {
		/// <summary>
		/// These counters are internal so that query objects can bump them on open, close and
		/// execute; Close compares them and resets them to zero.
		/// </summary>
		internal int openQueriesCount = 0;
		internal int closedQueriesCount = 0;
		internal int numCommandsExecuted = 0;
		/// <summary>
		/// Incremented by GetQuery/GetExecQuery and by the two release methods; a mismatch at Close
		/// is reported.
		/// </summary>
		private int allocatedQueries = 0, releasedQueries = 0;
		private IDbTransaction explicitTransaction = null;
		internal IDbTransaction _implicitTransaction = null;
		/// <summary>
		/// Counted but never read by the code here; Close does not reset them.
		/// </summary>
		private int _startCount = 0, _commitCount = 0, _rollbackCount = 0;
		/// <summary>
		/// Set only when Open actually opens the connection, so a second Open keeps the first time.
		/// </summary>
		private System.DateTime _opensince;

		/// <summary>
		/// Subclasses override one of the two forms: the user tables (and, when systemTables, the
		/// system tables) whose names match pattern, or only the user tables.
		/// </summary>
		public virtual StringCollection AllTableNames(string pattern, bool systemTables) {
			return AllTableNames(pattern);
		}
		public virtual StringCollection AllTableNames(string pattern) {
			return AllTableNames(pattern, false);
		}
		public virtual bool SupportsDefaultColumnValues { get { return true; } }
		/// <summary>
		/// The columns of the table's primary key, separated by semicolons, read from the index
		/// definitions (the rows with a PKeyName); empty when the table has none.
		/// </summary>
		public virtual string GetPrimaryIndexColumnsForTable(string tableName) {
			// A table with no "PKeyName" column, or a null result, yields the empty string. For
			// example, two rows with a key name for columns Id and Code give "Id;Code".
			DataTable indices = GetIndexDefsForTable(tableName);
			string columns = "";
			if (indices != null && indices.Columns.Contains("PKeyName"))
				foreach (DataRow row in indices.Rows)
					if (row["PKeyName"].ToString().Length > 0)
						columns += (columns.Length > 0 ? ";" : "") + row["ColumnName"].ToString();
			return columns;
		}
		public abstract DataTable GetIndexDefsForTable(string tableName);
		public abstract IDbConnection DbConnection {
			get;
		}
		protected abstract AbstractIQueryImpl CreateCommand();
		/// <summary>
		/// Implementations choose one of ConvertParametersToLiterals, ConvertParametersToAtPrefix
		/// or ConvertParametersToQuestionMarks, or rewrite the text in their own way.
		/// </summary>
		protected abstract string HandleCommandParameters(string commandText, IDataParameterCollection parameters);
		// The queries of this connection have the text rewritten for the provider through this.
		internal string HandleParameters(string commandText, IDataParameterCollection parameters) {
			return HandleCommandParameters(commandText, parameters);
		}
		private bool _disposed = false;

		private readonly SqlDatabaseConfig config;

		protected AbstractIDatabaseImpl() {
		}

		protected AbstractIDatabaseImpl(SqlDatabaseConfig config) {
			this.config = config;
		}

		/// <summary>How the framework talks to this database.</summary>
		public SqlDatabaseConfig Config {
			get {
				return config;
			}
		}

		/// <summary>
		/// Guards every operation that needs a live connection, including the release calls.
		/// </summary>
		protected void EnsureConnected() {
			if (!Connected)
				throw new InvalidOperationException(ResManager.GetString(this, "sNotConnected"));
		}

		void IDatabase.StartTransaction() {
			EnsureConnected();
			if (_implicitTransaction != null)
				throw new InvalidOperationException(ResManager.GetString(this, "sImplicitReadTransactionInProgress"));
			if (explicitTransaction != null)
				throw new InvalidOperationException(ResManager.GetString(this, "sTransactionInProgress"));
			// Commit and RollBack clear this field, which is what lets a new transaction start
			// afterwards.
			explicitTransaction = DbConnection.BeginTransaction();
			_startCount++;
		}

		void IDatabase.Commit() {
			EnsureConnected();
			if (explicitTransaction == null)
				throw new InvalidOperationException(ResManager.GetString(this, "sNoTransactionToCommit"));

			explicitTransaction.Commit();
			explicitTransaction = null;
			_commitCount++;
		}

		void IDatabase.RollBack() {
			EnsureConnected();
			if (explicitTransaction == null)
				throw new InvalidOperationException(ResManager.GetString(this, "sNoTransactionToRollback"));

			explicitTransaction.Rollback();
			explicitTransaction = null;
			_rollbackCount++;
		}

		void IDatabase.Open() {
			if (Connected)
				return;
			DbConnection.Open();
			_opensince = System.DateTime.Now;
		}

		System.DateTime IDatabase.OpenSince {
			get {
				return _opensince;
			}
		}

		/// <summary>
		/// The imbalances are collected first, then the connection is closed and all counters are
		/// reset, and only then is the exception thrown. The connection therefore ends up closed
		/// even when Close reports leaked queries or an uncommitted implicit transaction.
		/// </summary>
		public void Close() {
			if (!Connected)
				return;

			string s = "";
			if (allocatedQueries != releasedQueries)
				s += string.Format("Allocated queries: {0} returned: {1} ", allocatedQueries, releasedQueries);
			if (openQueriesCount != closedQueriesCount)
				s += string.Format("Opened queries: {0} Closed: {1}", openQueriesCount, closedQueriesCount);
			if (_implicitTransaction != null) {
				// A leftover implicit read transaction is committed, not rolled back, before the
				// connection closes.
				_implicitTransaction.Commit();
			    _implicitTransaction = null;
				s += "Uncommited implicit transactions active";
			}
			DbConnection.Close();
			// Any explicit transaction is dropped without a commit or rollback call; only the
			// reference is cleared.
			explicitTransaction = null;
			allocatedQueries = 0;
			releasedQueries = 0;
			openQueriesCount = 0;
			numCommandsExecuted = 0;
			closedQueriesCount = 0;
			if (s.Length > 0)
				throw new Exception(s);
		}

		public IQuery GetQuery() {
			EnsureConnected();
			allocatedQueries++;
			return CreateCommand();
		}

		public void ReleaseQuery(IQuery Query) {
			EnsureConnected();
			((AbstractIQueryImpl)Query).ReleaseCommand();
			releasedQueries++;
		}

		/// <summary>
		/// Repeated calls do nothing. Connected returns false once disposed, so later Close calls
		/// also return at once and do not touch the disposed connection.
		/// </summary>
		public void DisposeConnection() {
			if (_disposed)
				return;
			if (Connected)
				Close();
			this.DbConnection.Dispose();
			_disposed = true;
		}

		IExecQuery IDatabase.GetExecQuery() {
			EnsureConnected();
			allocatedQueries++;
			return CreateCommand();
		}

		void IDatabase.ReleaseExecQuery(IExecQuery Query) {
			EnsureConnected();
			((AbstractIQueryImpl)Query).ReleaseCommand();
			releasedQueries++;
		}

		void IDatabase.ReleaseCachedObjects() {
			throw new NotImplementedException();
		}

		bool IDatabase.TableExists(string tableName) {
			// The match is exact and case-sensitive, because StringCollection.Contains compares
			// whole strings; the empty pattern asks for every user table.
			return AllTableNames("", false).Contains(tableName);
		}

		public bool Connected {
			get {
				if (_disposed)
					return false;
				return DbConnection.State == ConnectionState.Open;
			}
		}

		bool IDatabase.InTransaction {
			get {
				return (explicitTransaction != null);
			}
		}

		/// <summary>
		/// Finds the first ':' and takes the letters, digits and underscores after it as the name.
		/// For example, "a = :x1 and b" gives pre "a = ", name "x1" and remainder " and b". The
		/// name is empty when the colon is followed by any other character.
		/// </summary>
		private static bool FindParameter(string commandText, out string pre, out string parameterName, out string remainder) {
			int index = commandText.IndexOf(':');
			if (index == -1) {
				pre = "";
				parameterName = "";
				remainder = commandText;
				return false;
			}
			int nameEnd = index + 1;
			int endIndex = commandText.Length;
			while (nameEnd < endIndex && ((char.IsLetterOrDigit(commandText[nameEnd])) || commandText[nameEnd] == '_'))
				nameEnd++;

			pre = commandText.Substring(0, index);
			parameterName = commandText.Substring(index + 1, nameEnd - index - 1);
			remainder = commandText.Substring(nameEnd);
			return true;
		}

		/// <summary>
		/// Strings and date/time values are quoted with embedded quotes doubled; null becomes NULL and
		/// every other type is inserted in invariant culture form. A parameter name missing from the
		/// collection fails on the cast result.
		/// </summary>
		protected string ConvertParametersToLiterals(string commandText, IDataParameterCollection parameters) {
			string s = commandText;
			string prefix, param;
			string res = "";
			// Each pass consumes one parameter, and s becomes the text after it, so the loop ends
			// when no colon remains; the tail is then appended.
			while (FindParameter(s, out prefix, out param, out s)) {
				string paramValue;
				IDataParameter p = (IDataParameter)parameters[param];
				if ((p.Value == null) || (p.Value is DBNull))
					paramValue = "NULL";
				else if ((p.DbType == DbType.AnsiString) || (p.DbType == DbType.String))
					paramValue = "'" + p.Value.ToString().Replace("'", "''") + "'";
				else if ((p.DbType == DbType.Time) || (p.DbType == DbType.Date) || (p.DbType == DbType.DateTime)) {
					object v = p.Value;
					if (v is DateTime)
						v = ((DateTime)v).ToString(p.DbType == DbType.Date ? "yyyy-MM-dd" : (p.DbType == DbType.Time ? "HH:mm:ss" : "yyyy-MM-dd HH:mm:ss"), System.Globalization.CultureInfo.InvariantCulture);
					paramValue = "'" + Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture).Replace("'", "''") + "'";
				}
				else
					paramValue = Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture);
				res += prefix + paramValue;
			}
			return res + s;
		}

		/// <summary>
		/// Renames each matched parameter in place; a parameter that already carries the "@" prefix
		/// is found under that name and left as it is.
		/// </summary>
		protected string ConvertParametersToAtPrefix(string commandText, IDataParameterCollection parameters) {
			string s = commandText;
			string prefix, param;
			string res = "";
			while (FindParameter(s, out prefix, out param, out s)) {
				// The parameter is looked up first under the bare name, then under "@" + name, so
				// both forms work in the collection.
				IDataParameter p = (IDataParameter)(parameters.Contains(param) ? parameters[param] : parameters["@" + param]);
				if (!p.ParameterName.StartsWith("@"))
					p.ParameterName = "@" + p.ParameterName;
				res += prefix + "@" + param;
			}
			return res + s;
		}

		/// <summary>
		/// Positional "?" markers require the collection to be in textual order, so each parameter
		/// is moved to the position of its first occurrence. For example, the text ":b, :a" with
		/// the collection [a, b] moves b to index 0, giving [b, a]; a is then already at index 1.
		/// Using the same name twice throws, because its index is already below the count placed so
		/// far.
		/// </summary>
		protected static string ConvertParametersToQuestionMarks(string commandText, IDataParameterCollection parameters) {
			string s = commandText;
			string prefix, param;
			string res = "";
			IList list = parameters;
			int additions = 0;
			while (FindParameter(s, out prefix, out param, out s)) {
				int index = parameters.IndexOf(param);
				if (index == -1)
					throw new Exception(String.Format("Unable to find parameter {0} in the paramlist", param));
				if (index != additions) {
					if (index < additions)
						throw new Exception(String.Format("Parameter reused {0}", param));
					IDataParameter temp = (IDataParameter)list[index];
					list.RemoveAt(index);
					parameters.Insert(additions, temp);
				}
				additions++;
				res += prefix + '?';
			}
			return res + s;
		}

		protected IDbTransaction CurrentTransaction {
			get {
				return explicitTransaction;
			}
		}

		protected IDbTransaction ImplicitTransaction {
			get {
				return _implicitTransaction;
			}
		}

		/// <summary>
		/// Starts an internal transaction to ensure atomic reads in the present of updates.
		/// Called from AbstractIQueryImpl.Open().
		/// </summary>
		internal IDbTransaction StartImplicitTransaction() {
			EnsureConnected();
			if (_implicitTransaction != null)
				throw new InvalidOperationException(ResManager.GetString(this, "sImplicitReadTransactionInProgress"));
			if (explicitTransaction != null)
				throw new InvalidOperationException(ResManager.GetString(this, "sTransactionInProgress"));
			_implicitTransaction = DbConnection.BeginTransaction();
			return _implicitTransaction;
		}

		/// <summary>
		/// Commits the internal transaction.
		/// Called from AbstractIQueryImpl.Close();
		/// </summary>
		internal void EndImplicitTransaction() {
			EnsureConnected();
			_implicitTransaction.Commit();
			_implicitTransaction = null;
		}


		public bool InTransaction {
			get {
				return (explicitTransaction != null);
			}
		}

		public bool InImplicitTransaction {
			get {
				return (_implicitTransaction != null);
			}
		}

		/// <summary>
		/// When a subclass returns true, IDataSet.Open wraps each read made outside any transaction
		/// in an implicit transaction.
		/// </summary>
		public virtual bool AlwaysReadInTransactions {
			get {
				return false;
			}
		}

	}
}
