using System;
using System.Data;
using System.Globalization;
using Eco.Persistence.Configuration;
using Eco.Persistence.Default;

namespace Eco.Persistence
{
	/// <summary>
	/// A byte array in a VARBINARY column of the modeled length (255 when none). Provider-specific
	/// mappers derive from it and hide ValueToParameter to set their own parameter type.
	/// </summary>
	public class GenericByteArrayAsVarBinary : AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public Type ValueType()
		{
			return typeof(byte[]);
		}

		public string ColumnType(int length)
		{
			return string.Format(CultureInfo.InvariantCulture, "VARBINARY({0:d})", length > 0 ? length : 255);
		}

		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			EnsureType(value, typeof(byte[]));
			parameter.DbType = DbType.Binary;
			if (value == null)
				parameter.Value = DBNull.Value;
			else
				parameter.Value = value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			throw new InvalidOperationException(PersistenceStringRes.sCannotConvertStringToByteArray);
		}

		public override object ColumnToValue(object columnValue)
		{
			EnsureType(columnValue, typeof(byte[]));
			if (DBNull.Value.Equals(columnValue))
				return null;
			return columnValue;
		}

		/// <summary>Compares contents: a byte array read back is another instance.</summary>
		public override bool IsEqual(object value, object columnValue)
		{
			return MappingUtils.ByteArraysAreEqual(value, ColumnToValue(columnValue));
		}
	}
}
