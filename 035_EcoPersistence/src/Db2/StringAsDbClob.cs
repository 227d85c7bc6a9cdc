/*
 * Maps string attributes to a DB2 DBCLOB column. Strings are sent as char arrays with the BDP
 * String type and Clob subtype, char arrays read back become strings, and null and DBNull map to
 * each other in both directions.
 */
using System;
using System.Data;
using Elrevia.Data.Common;
using Eco.Persistence;
using Eco.Persistence.Configuration;
using Eco.Persistence.Default;
namespace Eco.Persistence.Db2
{
	public sealed class StringAsDbClob : AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public Type ValueType()
		{
			return typeof(string);
		}
		public string ColumnType(int length)
		{
			// The length argument is ignored, so every attribute gets the same DBCLOB type.
			return "DBCLOB";
		}
		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			if (value == null)
			{
				parameter.Value = DBNull.Value;
			}
			else
			{
				parameter.Value = ((string)value).ToCharArray();
			}
			((BdpParameter)parameter).BdpType = Elrevia.Data.Common.BdpType.String;
			((BdpParameter)parameter).BdpSubType = Elrevia.Data.Common.BdpType.Clob;
		}
		public void StringToParameter(string value, IDataParameter parameter)
		{
			this.ValueToParameter(value, parameter);
		}
		public override object ColumnToValue(object columnValue)
		{
			if (DBNull.Value.Equals(columnValue))
			{
				return null;
			}
			// Expects the provider to return the column as a char array; any other non-null type
			// fails this cast.
			return new string((char[])columnValue);
		}
	}
}
