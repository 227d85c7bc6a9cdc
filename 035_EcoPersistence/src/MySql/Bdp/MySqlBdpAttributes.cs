/*
 * MySQL mappings over BDP: byte arrays go to BLOB and strings to LONGTEXT, with the same column
 * type whatever the modeled length. Writes tag the parameter as BDP String with a Blob or Clob
 * subtype and turn null into DBNull. Reads turn DBNull into null and turn char arrays back into
 * strings.
 */
using System;
using System.Data;
using Elrevia.Data.Common;
namespace Eco.Persistence.MySql.Bdp
{
	public sealed class ByteArrayAsBdpBlob : Eco.Persistence.Default.AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public Type ValueType()
		{
			return typeof(byte[]);
		}
		public string ColumnType(int length)
		{
			return "BLOB";
		}
		public string DefaultDbValue(string modeledValue, Eco.Persistence.Configuration.SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			base.EnsureType(value, typeof(byte[]));
			parameter.DbType = System.Data.DbType.Binary;
			// A single cast serves both type assignments; a parameter that is not a BdpParameter
			// makes it throw InvalidCastException.
			BdpParameter bdpParameter = (BdpParameter)parameter;
			bdpParameter.BdpType = BdpType.String;
			bdpParameter.BdpSubType = BdpType.Blob;
			if (value == null)
			{
				parameter.Value = DBNull.Value;
			}
			else
			{
				parameter.Value = value;
			}
		}
		public void StringToParameter(string value, IDataParameter parameter)
		{
			// A byte array attribute has no string form, so this always throws.
			throw new InvalidOperationException(PersistenceStringRes.sCannotConvertStringToByteArray);
		}
		public override object ColumnToValue(object columnValue)
		{
			base.EnsureType(columnValue, typeof(byte[]));
			if (DBNull.Value.Equals(columnValue))
			{
				return null;
			}
			return columnValue;
		}
		public override bool IsEqual(object value, object columnValue)
		{
			// ColumnToValue runs first so that DBNull compares as null;
			// MappingUtils.ByteArraysAreEqual then compares the arrays.
			return Eco.Persistence.Default.MappingUtils.ByteArraysAreEqual(value, this.ColumnToValue(columnValue));
		}
	}
	public sealed class StringAsLongText : Eco.Persistence.Default.AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public Type ValueType()
		{
			return typeof(string);
		}
		public string ColumnType(int length)
		{
			return "LONGTEXT";
		}
		public string DefaultDbValue(string modeledValue, Eco.Persistence.Configuration.SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			base.EnsureType(value, typeof(string));
			if (value == null)
			{
				parameter.Value = DBNull.Value;
			}
			else
			{
				// The value is sent as a char array with the Clob subtype even though the column
				// is LONGTEXT, and ColumnToValue expects a char array back.
				parameter.Value = ((string)value).ToCharArray();
			}
			((BdpParameter)parameter).BdpType = BdpType.String;
			((BdpParameter)parameter).BdpSubType = BdpType.Clob;
		}
		public void StringToParameter(string value, IDataParameter parameter)
		{
			this.ValueToParameter(value, parameter);
		}
		public override object ColumnToValue(object columnValue)
		{
			base.EnsureType(columnValue, typeof(char[]));
			if (DBNull.Value.Equals(columnValue))
			{
				return null;
			}
			return new string((char[])columnValue);
		}
	}
}
