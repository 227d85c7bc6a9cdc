using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.SqlServer
{
	/// <summary>
	/// An int in an IDENTITY column: the database numbers the rows.
	/// </summary>
	public sealed class Int32AsAutoInc : AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping, IAutoIncAttributemapping
	{
		public string ColumnType(int length)
		{
			return "INTEGER IDENTITY(1,1)";
		}

		/// <summary>The database gives the values, so none is written through a parameter.</summary>
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			throw new InvalidOperationException("Int32AsAutoInc values are given by the database");
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			throw new InvalidOperationException("Int32AsAutoInc values are given by the database");
		}

		/// <summary>Nothing to do: the IDENTITY column type numbers the rows already.</summary>
		public void MakeColumnAutoInc(string tableName, string columnName, IDatabase database)
		{
		}

		/// <summary>DBNull gives null; the provider's own type of the column is converted to the attribute type.</summary>
		public override object ColumnToValue(object columnValue)
		{
			if (columnValue == null || DBNull.Value.Equals(columnValue))
				return null;
			return Convert.ToInt32(columnValue, CultureInfo.InvariantCulture);
		}
	}
}
