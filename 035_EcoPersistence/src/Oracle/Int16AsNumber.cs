using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.Oracle
{
	/// <summary>
	/// A short in a NUMBER(5) column.
	/// </summary>
	public sealed class Int16AsNumber : AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{
			return "NUMBER(5)";
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(Int16));
			parameter.DbType = DbType.Int16;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToInt16(value), parameter);
		}

		/// <summary>DBNull gives null; the provider's own type of the column is converted to the attribute type.</summary>
		public override object ColumnToValue(object columnValue)
		{
			if (columnValue == null || DBNull.Value.Equals(columnValue))
				return null;
			return Convert.ToInt16(columnValue, CultureInfo.InvariantCulture);
		}
	}
}
