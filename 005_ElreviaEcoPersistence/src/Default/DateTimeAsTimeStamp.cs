using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.Default
{
	/// <summary>
	/// A date and time in a TIMESTAMP column.
	/// </summary>
	public sealed class DateTimeAsTimeStamp : AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{
			return "TIMESTAMP";
		}

		/// <summary>A modeled date is written in the database's date format; an empty one gives NULL.</summary>
		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			if (modeledValue == null || modeledValue.Length == 0)
				return "NULL";
			DateTime value = DateTime.Parse(modeledValue, CultureInfo.InvariantCulture);
			return value.ToString(sqlDatabaseConfig.DateTimeFormat, CultureInfo.InvariantCulture);
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(DateTime));
			parameter.DbType = DbType.DateTime;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToDateTime(value), parameter);
		}

		/// <summary>DBNull gives null; the provider's own type of the column is converted to the attribute type.</summary>
		public override object ColumnToValue(object columnValue)
		{
			if (columnValue == null || DBNull.Value.Equals(columnValue))
				return null;
			return Convert.ToDateTime(columnValue, CultureInfo.InvariantCulture);
		}

		/// <summary>Equal within the 2 seconds a column may round to.</summary>
		public override bool IsEqual(object value, object columnValue)
		{
			return MappingUtils.DateTimeIsEqual(value, ColumnToValue(columnValue));
		}
	}
}
