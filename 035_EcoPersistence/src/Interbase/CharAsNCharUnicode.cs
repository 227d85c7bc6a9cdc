using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.Default;

namespace Eco.Persistence.Interbase
{
	/// <summary>
	/// A char in a Unicode CHAR(1) column.
	/// </summary>
	public sealed class CharAsNCharUnicode : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{
			return "CHAR(1) CHARACTER SET UNICODE_FSS";
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(Char));
			parameter.DbType = DbType.StringFixedLength;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = new string((char)value, 1);
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToChar(value), parameter);
		}

		/// <summary>DBNull gives null; the provider's own type of the column is converted to the attribute type.</summary>
		public override object ColumnToValue(object columnValue)
		{
			if (columnValue == null || DBNull.Value.Equals(columnValue))
				return null;
			string text = (string)columnValue;
			return text.Length == 0 ? ' ' : text[0];
		}
	}
}
