/*
 * Oracle mappings over BDP: byte arrays go to BLOB and strings to CLOB or NCLOB. Writes tag
 * parameters as BDP String with a Blob or Clob subtype, and both string mappings use Clob and send
 * strings as char arrays. The string mappings differ in how they treat emptiness. StringAsClob
 * stores both null and "" as NULL and reads NULL back as "", while StringAsNClob stores them the
 * same way but reads NULL back as null.
 */
using System;
using System.Data;
using Elrevia.Data.Common;
namespace Eco.Persistence.Oracle
{
	public sealed class ByteArrayAsBlob : Eco.Persistence.Default.AbstractSingleColumnAttribute, ISingleColumnAttributemapping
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
			((Elrevia.Data.Common.BdpParameter)parameter).BdpType = Elrevia.Data.Common.BdpType.String;
			((Elrevia.Data.Common.BdpParameter)parameter).BdpSubType = Elrevia.Data.Common.BdpType.Blob;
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
			// Every call throws, because a byte array has no string form here.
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
			// The comparison happens after ColumnToValue, so a DBNull column counts as null.
			return Eco.Persistence.Default.MappingUtils.ByteArraysAreEqual(value, this.ColumnToValue(columnValue));
		}
	}
	public sealed class StringAsClob : Eco.Persistence.Default.AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public Type ValueType()
		{
			return typeof(byte[]);
		}
		public string ColumnType(int length)
		{
			return "CLOB";
		}
		public string DefaultDbValue(string modeledValue, Eco.Persistence.Configuration.SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			base.EnsureType(value, typeof(string));
			string text = (string)value;
			// The test is IsNullOrEmpty, not just a null check, so both null and "" become DBNull.
			if (string.IsNullOrEmpty(text))
			{
				parameter.Value = DBNull.Value;
			}
			else
			{
				parameter.Value = text.ToCharArray();
			}
			((Elrevia.Data.Common.BdpParameter)parameter).BdpType = Elrevia.Data.Common.BdpType.String;
			((Elrevia.Data.Common.BdpParameter)parameter).BdpSubType = Elrevia.Data.Common.BdpType.Clob;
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
				// Returns "" instead of null, so a value saved as null or "" reads back as "",
				// while "abc" round-trips through its char array as "abc".
				return string.Empty;
			}
			return new string((char[])columnValue);
		}
	}
	public sealed class StringAsNClob : Eco.Persistence.Default.AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public Type ValueType()
		{
			return typeof(byte[]);
		}
		public string ColumnType(int length)
		{
			return "NCLOB";
		}
		public string DefaultDbValue(string modeledValue, Eco.Persistence.Configuration.SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			base.EnsureType(value, typeof(string));
			string text = (string)value;
			if (string.IsNullOrEmpty(text))
			{
				parameter.Value = DBNull.Value;
			}
			else
			{
				parameter.Value = text.ToCharArray();
			}
			((Elrevia.Data.Common.BdpParameter)parameter).BdpType = Elrevia.Data.Common.BdpType.String;
			((Elrevia.Data.Common.BdpParameter)parameter).BdpSubType = Elrevia.Data.Common.BdpType.Clob;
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
				// Unlike StringAsClob, NULL reads back as null, so a saved "" comes back as null.
				return null;
			}
			return new string((char[])columnValue);
		}
	}
}
