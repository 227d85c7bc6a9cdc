using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.Oracle
{
	/// <summary>
	/// A boolean in a NUMBER(1) column: 1 for true, 0 for false.
	/// </summary>
	public sealed class BooleanAsInteger : AbstractSingleColumnAttribute, ISingleColumnAttributemapping, INonBooleanBooleanMapping
	{
		public string ColumnType(int length)
		{
			return "NUMBER(1)";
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
			parameter.DbType = DbType.Int16;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = (short)((bool)value ? 1 : 0);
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
			return Convert.ToInt32(columnValue, CultureInfo.InvariantCulture) != 0;
		}

		public string TrueString
		{
			get { return "1"; }
		}
	}
}
