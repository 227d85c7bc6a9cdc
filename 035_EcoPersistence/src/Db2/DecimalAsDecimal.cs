using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.Db2
{
	/// <summary>
	/// A decimal in a DECIMAL column of the modeled precision (18 when none) and 4 decimals.
	/// </summary>
	public sealed class DecimalAsDecimal : AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{
			return string.Format(CultureInfo.InvariantCulture, "DECIMAL({0:d},4)", length == 0 ? 18 : length);
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(Decimal));
			parameter.DbType = DbType.Decimal;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToDecimal(value), parameter);
		}

		/// <summary>DBNull gives null; the provider's own type of the column is converted to the attribute type.</summary>
		public override object ColumnToValue(object columnValue)
		{
			if (columnValue == null || DBNull.Value.Equals(columnValue))
				return null;
			return Convert.ToDecimal(columnValue, CultureInfo.InvariantCulture);
		}
	}
}
