using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.SqlServer
{
	/// <summary>
	/// A boolean in a BIT column.
	/// </summary>
	public sealed class BooleanAsBit : AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{
			return "BIT";
		}

		/// <summary>"True" (any case) or "1" gives 1; anything else 0.</summary>
		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			if (modeledValue != null && (string.Compare(modeledValue, "True", true, CultureInfo.InvariantCulture) == 0 || modeledValue == "1"))
				return "1";
			return "0";
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(Boolean));
			parameter.DbType = DbType.Boolean;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToBoolean(value), parameter);
		}

		/// <summary>DBNull gives null; the provider's own type of the column is converted to the attribute type.</summary>
		public override object ColumnToValue(object columnValue)
		{
			if (columnValue == null || DBNull.Value.Equals(columnValue))
				return null;
			return Convert.ToBoolean(columnValue, CultureInfo.InvariantCulture);
		}
	}
}
