using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.Default
{
	/// <summary>
	/// A byte in a SMALLINT column.
	/// </summary>
	public sealed class ByteAsSmallInt : AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{
			return "SMALLINT";
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(Byte));
			parameter.DbType = DbType.Int16;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = (short)(byte)value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToByte(value), parameter);
		}

		/// <summary>DBNull gives null; the provider's own type of the column is converted to the attribute type.</summary>
		public override object ColumnToValue(object columnValue)
		{
			if (columnValue == null || DBNull.Value.Equals(columnValue))
				return null;
			return Convert.ToByte(columnValue, CultureInfo.InvariantCulture);
		}
	}
}
