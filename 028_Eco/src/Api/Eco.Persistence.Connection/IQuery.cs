using System.Data;

namespace Eco.Persistence.Connection
{
	/// <summary>The SQL text of a query; parameters are written ":name".</summary>
	public interface IQueryBase
	{
		void AssignSqlText(string sql);

		string SqlText { get; }
	}

	/// <summary>The parameters of a query, found (or made) by name.</summary>
	public interface IParameterized
	{
		void ClearParams();

		/// <summary>The parameter of that name, made when the query has none yet.</summary>
		IDataParameter ParamByName(string value);
	}

	/// <summary>
	/// The rows a query returns, read forwards: Open runs the query and stands on the first row
	/// (Eof when there is none), Next moves on, Close ends the reading.
	/// </summary>
	public interface IDataSet
	{
		void Open();

		void Close();

		void Next();

		/// <summary>Moves up to distance rows on; the result is the number of rows moved.</summary>
		int MoveBy(int distance);

		bool Eof { get; }

		int FieldCount { get; }

		IField this[int index] { get; }

		IField FieldByName(string fieldName);
	}

	/// <summary>A statement that returns no rows (insert, update, delete, DDL).</summary>
	public interface IExecQuery : IQueryBase, IParameterized
	{
		void ExecSql();

		/// <summary>The rows the last ExecSql changed.</summary>
		int RowsAffected { get; }

		/// <summary>Statements between StartSqlBatch and EndSqlBatch may be sent together; FailSqlBatch drops the batch.</summary>
		void StartSqlBatch();

		void EndSqlBatch();

		void FailSqlBatch();
	}

	/// <summary>A query that returns rows.</summary>
	public interface IQuery : IQueryBase, IParameterized, IDataSet
	{
	}

	/// <summary>One column of the row a data set stands on.</summary>
	public interface IField
	{
		bool IsNull { get; }

		object Value { get; }

		short AsInt16 { get; }

		int AsInt32 { get; }
	}
}
