/*
 * Two BDP mappings for Interbase-style columns: byte arrays go to BLOB and strings go to a text
 * BLOB. Both tag parameters as BDP String with a Blob or Clob subtype, write null as DBNull and
 * read DBNull back as null. Both check value types through the base EnsureType before converting.
 */
using System;
using System.Data;
using Elrevia.Data.Common;
using Eco.Persistence;
using Eco.Persistence.Configuration;
using Eco.Persistence.Default;
namespace Eco.Persistence.Interbase
{
	public sealed class ByteArrayAsBdpBlob : AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public Type ValueType()
		{
			return typeof(byte[]);
		}
		public string ColumnType(int length)
		{
			return "BLOB";
		}
		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			base.EnsureType(value, typeof(byte[]));
			parameter.DbType = System.Data.DbType.Binary;
			((BdpParameter)parameter).BdpType = BdpType.String;
			((BdpParameter)parameter).BdpSubType = BdpType.Blob;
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
			// A byte array attribute has no string form, so every call throws.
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
			// The column value is converted first, so a DBNull column compares as null against the
			// model value.
			return Eco.Persistence.Default.MappingUtils.ByteArraysAreEqual(value, this.ColumnToValue(columnValue));
		}
	}
	public sealed class StringAsBdpBlob : AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public Type ValueType()
		{
			return typeof(string);
		}
		public string ColumnType(int length)
		{
			// The length is ignored; every string attribute gets the same text BLOB column
			// whatever its modeled length.
			return "BLOB SUB_TYPE TEXT";
		}
		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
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
				// Strings go to the provider as char arrays, which matches the char[] that
				// ColumnToValue expects back.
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
