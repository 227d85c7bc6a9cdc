using System;
using System.Data;

namespace Eco.Persistence
{
	/// <summary>How one attribute type is kept in several columns.</summary>
	public interface IAttributemapping
	{
		/// <summary>The SQL types of the columns; length is the modeled length (0 when none).</summary>
		string[] ColumnTypes(int length);

		/// <summary>Puts the value (null for SQL NULL) into the parameters of its columns.</summary>
		void ValueToParameters(object value, IDataParameter[] parameters);

		/// <summary>The attribute value of the column values (in column order).</summary>
		object ColumnsToValue(object[] columnValues);

		/// <summary>Whether the attribute value and the column values are the same (optimistic locking).</summary>
		bool IsEqual(object value, object[] columnValues);
	}

	/// <summary>A single-column mapping that serves several attribute types: it is told the type to read.</summary>
	public interface IGenericSingleColumnAttributemapping : ISingleColumnAttributemapping
	{
		object ColumnToValue(object columnValue, Type targetType);
	}
}
