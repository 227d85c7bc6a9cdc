/*
 * Runs SQL through one IDbCommand, both as a forward-only data set and as a non-query statement.
 * SQL text is stored by AssignSqlText and rewritten by the owning adapter's HandleParameters only
 * when Open or ExecSql runs, so parameters can be added through ParamByName in between. Open
 * executes a reader and moves to the first row; Next and Eof walk the rows; Close closes the
 * reader, empties the command and commits any implicit read transaction. The adapter's counters
 * are updated here, and ReleaseCommand, called by the adapter's release methods, closes any open
 * reader and disposes the command, after which the object cannot be used.
 */
namespace Eco.Persistence.Connection {
	using System;
	using System.Data;
	using Eco.Globalization;

	public abstract class AbstractIQueryImpl : IQuery, IDataSet, IExecQuery, IQueryBase, IParameterized {
		int rowsAffected;
		bool _Eof;
		private IDbCommand _command = null;
		private IDataReader dataReader;
		private IDataRecord record;
		private readonly AbstractIDatabaseImpl cadapter;
		private string _sqltext;

		protected AbstractIQueryImpl() {
		}

		public AbstractIQueryImpl(IDbCommand dbCommand, AbstractIDatabaseImpl connectionAdapter) {
			_command = dbCommand;
			cadapter = connectionAdapter;
		}

		/// <summary>
		/// Reflects the adapter's state, not whether this query started the transaction.
		/// </summary>
		bool ImplicitTransactionStarted {
			get {
				return (cadapter != null) && (cadapter.InImplicitTransaction);
			}
		}

		/// <summary>
		/// Resolves the ordinal on every call. The returned field reads from the live reader, so
		/// its value follows later Next calls.
		/// </summary>
		IField IDataSet.FieldByName(string fieldName) {
			return new DataRecordAdapter(record.GetOrdinal(fieldName), record);
		}

		/// <summary>
		/// The closed count is bumped even when InternalClose throws, and the finally block still
		/// commits the implicit transaction.
		/// </summary>
		public virtual void Close() {
			cadapter.closedQueriesCount++;
			try {
				InternalClose();
			} finally {
				if (ImplicitTransactionStarted)
					EndImplicitTransaction();
			}
		}

		/// <summary>Ends the reading: the reader is closed and the command emptied for its next use.</summary>
		protected virtual void InternalClose() {
			dataReader.Close();
			ReleaseReader();
			// Emptying the text and parameters lets the same command be reused for another
			// statement.
			_command.CommandText = "";
			_command.Parameters.Clear();
		}

		/// <summary>The type of a parameter as error messages show it.</summary>
		protected virtual string GetParameterTypeDescription(IDataParameter p) {
			return p.DbType.ToString();
		}

		public void Next() {
			// Eof becomes true once Read fails; after that, the record must not be read.
			_Eof = !dataReader.Read();
		}

		void IDataSet.Open() {
			// The implicit transaction is attached to the command before the reader is created, so
			// the read runs inside it.
			if (!(cadapter.InTransaction) && !(cadapter.InImplicitTransaction) && cadapter.AlwaysReadInTransactions) {
				_command.Transaction = cadapter.StartImplicitTransaction();
			}
			try {
				CreateReader();
				((IDataSet)this).Next();
				// Counted only after a successful read start; on failure the implicit transaction
				// is committed and the error rethrown.
				cadapter.openQueriesCount++;
			} catch {
				if (ImplicitTransactionStarted)
					EndImplicitTransaction();
				throw;
			} 
		}

		/// <summary>
		/// Returns the number of Next calls made, stopping when Eof becomes true; the step that
		/// reaches Eof is counted. For example, with one row after the current one, MoveBy(3)
		/// returns 2.
		/// </summary>
		int IDataSet.MoveBy(int distance) {
			if (distance < 0)
				throw new ArgumentException();
			int movedBy = 0;
			for (int i = 0; (i < distance) && !((IDataSet)this).Eof; i++) {
				((IDataSet)this).Next();
				movedBy++;
			}
			return movedBy;
		}

		public bool Eof {
			get {
				return _Eof;
			}
		}

		int IDataSet.FieldCount {
			get {
				return DataRecord.FieldCount;
			}
		}

		IField IDataSet.this[int index] {
			get {
				return new DataRecordAdapter(index, DataRecord);
			}
		}

		abstract protected IDataParameter CreateParam(string paramName);

		void IParameterized.ClearParams() {
			DbCommand.Parameters.Clear();
		}

		IDataParameter IParameterized.ParamByName(string value) {
			// Looks up an existing parameter by name before creating one, so asking twice for a
			// name returns the same object.
			int index = DbCommand.Parameters.IndexOf(value);
			if (index != -1)
				return (IDataParameter)DbCommand.Parameters[value];
			// Providers whose CreateParam only makes the parameter get it added here.
			IDataParameter param = CreateParam(value);
			if (!DbCommand.Parameters.Contains(param))
				DbCommand.Parameters.Add(param);
			return param;
		}

		void IQueryBase.AssignSqlText(string sql) {
			_sqltext = sql;
		}

		string IQueryBase.SqlText {
			get {
				return _sqltext;
			}
		}

		public virtual void StartSqlBatch() {
		}

		public virtual void EndSqlBatch() {
		}

		public virtual void FailSqlBatch() {
		}

		public virtual void ExecSql() {
			try {
				// The rewritten text replaces the command text on every run; _sqltext keeps the
				// original ":name" form.
				_command.CommandText = cadapter.HandleParameters(_sqltext, DbCommand.Parameters);
				rowsAffected = _command.ExecuteNonQuery();
				// Cleared only after success; on failure the text and parameters stay on the
				// command, which is what lets the error message list them.
				DbCommand.CommandText = "";
				DbCommand.Parameters.Clear();
			} catch (Exception exc) {
				IDataParameterCollection parameters = DbCommand.Parameters;
				// The message shows the rewritten command text, then one line per parameter with
				// its name, value (or "null") and type description, and finally the provider's
				// message.
				string exceptionMessage = ResManager.GetString(this,"sExecSQLError", DbCommand.CommandText, parameters.Count);
				foreach (IDataParameter param in parameters) {
					exceptionMessage += String.Format("\r\n {0}=", param.ParameterName);
					if (param.Value != null)
						exceptionMessage += param.Value.ToString();
					else
						exceptionMessage += "null";
					exceptionMessage += " " + GetParameterTypeDescription(param);
				}
				exceptionMessage += "\r\n" + exc.Message;
				throw new DatabaseOperationFailedException(exceptionMessage, exc);
			}
			// Counted only when execution succeeded.
			cadapter.numCommandsExecuted++;
		}

		int IExecQuery.RowsAffected {
			get {
				return rowsAffected;
			}
		}

		private bool HasDataReader() {
			return dataReader != null;
		}

		protected IDbCommand DbCommand {
			get {
				return _command;
			}
		}

		protected IDataRecord DataRecord {
			get {
				return record;
			}
		}

		protected IDataReader DataReader {
			get {
				return dataReader;
			}
		}

		protected void EndImplicitTransaction() {
			cadapter.EndImplicitTransaction();
		}

		internal void ReleaseCommand() {
			if (HasDataReader())
				((IDataSet)this).Close();
			_command.Dispose();
			_command = null;
		}

		private class DataRecordAdapter : IField {
			private readonly int fieldIndex;
			private readonly IDataRecord record;

			public DataRecordAdapter(int fieldIndex, IDataRecord dataRecord) {
				record = dataRecord;
				this.fieldIndex = fieldIndex;
			}

			bool IField.IsNull {
				get {
					return record.IsDBNull(fieldIndex);
				}
			}

			object IField.Value {
				get {
					return record.GetValue(fieldIndex);
				}
			}

			Int16 IField.AsInt16 {
				get {
					// Decimal columns are narrowed with Decimal.ToInt16, which throws
					// OverflowException when the value is out of range; other types are read
					// directly.
					if (record.GetFieldType(fieldIndex) == typeof(Decimal))
						return Decimal.ToInt16(record.GetDecimal(fieldIndex));
					return record.GetInt16(fieldIndex);
				}
			}

			Int32 IField.AsInt32 {
				get {
					if (record.GetFieldType(fieldIndex) == typeof(Decimal))
						return Decimal.ToInt32(record.GetDecimal(fieldIndex));
					return record.GetInt32(fieldIndex);
				}
			}
		}

		/// <summary>
		/// Rewriting and executing are wrapped separately, so the error says whether the SQL text
		/// could not be prepared or could not be run.
		/// </summary>
		protected virtual void CreateReader() {
			try {
				DbCommand.CommandText = cadapter.HandleParameters(_sqltext, DbCommand.Parameters);
			} catch (Exception exc) {
				string exceptionMessage = ResManager.GetString(this, "sErrorHandlingSQL", _sqltext);
				exceptionMessage += "\r\n" + exc.Message;
				throw new DatabaseOperationFailedException(exceptionMessage, exc);
			}
			try {
				dataReader = DbCommand.ExecuteReader();
				// The reader doubles as the record, so field access always reads the reader's
				// current row.
				record = dataReader;
			} catch (Exception exc) {
				string exceptionMessage = ResManager.GetString(this, "sErrorExecutingSQL", DbCommand.CommandText);
				exceptionMessage += "\r\n" + exc.Message;
				throw new DatabaseOperationFailedException(exceptionMessage, exc);
			}
		}

		protected void ReleaseReader() {
			dataReader = null;
			record = null;
		}
	}
}
