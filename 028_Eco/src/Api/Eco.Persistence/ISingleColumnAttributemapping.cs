using System.Data;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;

namespace Eco.Persistence
{
	/// <summary>
	/// How one attribute type is kept in one column: the column's SQL type, its default value, how a
	/// value (or its string form) goes into a parameter and how a column value comes back.
	/// </summary>
	public interface ISingleColumnAttributemapping
	{
		/// <summary>The SQL type of the column; length is the modeled length (0 when none).</summary>
		string ColumnType(int length);

		/// <summary>The SQL literal of a modeled default value.</summary>
		string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig);

		/// <summary>Puts value (null for SQL NULL) into the parameter, setting its type.</summary>
		void ValueToParameter(object value, IDataParameter parameter);

		/// <summary>Puts the value that the string stands for into the parameter.</summary>
		void StringToParameter(string value, IDataParameter parameter);

		/// <summary>The attribute value of a column value (DBNull gives null).</summary>
		object ColumnToValue(object columnValue);

		/// <summary>Whether the attribute value and the column value are the same (optimistic locking).</summary>
		bool IsEqual(object value, object columnValue);
	}

	/// <summary>A mapping of booleans to a non-boolean column; TrueString is the column value of true.</summary>
	public interface INonBooleanBooleanMapping
	{
		string TrueString { get; }
	}

	/// <summary>A mapping whose column the database numbers itself.</summary>
	public interface IAutoIncAttributemapping
	{
		/// <summary>Makes the column of the table number itself (where the column type alone does not).</summary>
		void MakeColumnAutoInc(string tableName, string columnName, IDatabase database);
	}
}
