using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.Default
{
	/// <summary>
	/// A time span in a TIMESTAMP column, kept as the time that far after MappingUtils.TimeSpanBaseDate.
	/// </summary>
	public sealed class TimeSpanAsTimeStamp : AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{
			return "TIMESTAMP";
		}

		/// <summary>A modeled time span is written as its time after the base date; an empty one gives NULL.</summary>
		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			if (modeledValue == null || modeledValue.Length == 0)
				return "NULL";
			TimeSpan value = TimeSpan.Parse(modeledValue, CultureInfo.InvariantCulture);
			return MappingUtils.TimeSpanBaseDate.Add(value).ToString(sqlDatabaseConfig.DateTimeFormat, CultureInfo.InvariantCulture);
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(TimeSpan));
			parameter.DbType = DbType.DateTime;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = MappingUtils.TimeSpanBaseDate.Add((TimeSpan)value);
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToTimespan(value), parameter);
		}

		/// <summary>DBNull gives null; the provider's own type of the column is converted to the attribute type.</summary>
		public override object ColumnToValue(object columnValue)
		{
			if (columnValue == null || DBNull.Value.Equals(columnValue))
				return null;
			return ((DateTime)columnValue).Subtract(MappingUtils.TimeSpanBaseDate);
		}

		/// <summary>Equal within the 2 seconds a column may round to.</summary>
		public override bool IsEqual(object value, object columnValue)
		{
			return MappingUtils.TimeSpanIsEqual(value, ColumnToValue(columnValue));
		}
	}
}
