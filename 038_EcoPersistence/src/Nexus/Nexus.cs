/*
 * Maps model value types to NexusDB column types and ADO parameters, and supplies the NexusDB
 * database access layer. Most mapping classes pair a column type name for DDL with
 * ValueToParameter for writing, where null becomes DBNull, and ColumnToValue for reading, where
 * DBNull becomes null. StringToParameter parses text and then calls ValueToParameter, so both
 * write paths share the same DbType and null handling. The abstract classes hold shared members,
 * and their public methods implement ISingleColumnAttributemapping for the sealed subclasses that
 * declare it. NxIDatabaseImpl reads table and index metadata from the connection's schema
 * collections and rewrites named command parameters before execution.
 */
using System;
using System.Data;
using System.Data.Common;
using Eco.Persistence.Default;
using Eco.Persistence.Connection;
using Eco.Persistence.Configuration;
using System.Collections.Specialized;

namespace Eco.Persistence.Nexus
{
	#region fields

	/// <summary>
	/// Base for binary BLOB mappings. It fixes the column type and the read path, and leaves
	/// ValueToParameter to the subclass; its public members satisfy ISingleColumnAttributemapping
	/// only through a subclass that declares it.
	/// </summary>
	public abstract class AbstractByteArrayAsNexusDBBlob : AbstractSingleColumnAttribute
	{
		/// <summary>
		/// The length argument is ignored: every byte array gets an unsized BLOB column.
		/// </summary>
		public string ColumnType(int length)
		{
			return "BLOB";
		}
        
		/// <summary>
		/// Passes the modeled default through unchanged, with no quoting or conversion.
		/// </summary>
		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}
        
		public void StringToParameter(string value, IDataParameter parameter)
		{
			// Text cannot be turned into a byte array here, so any caller that writes a default or
			// a literal from text fails at once.
			throw new System.InvalidOperationException("AbstractByteArrayAsNexusDBBlob.StringToParameter: Cannot Convert String To ByteArray");
		}

		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(byte[]));
			// Both DBNull and a plain null come back as null. Any other value is returned as the
			// same array instance.
			return (!DBNull.Value.Equals(columnValue)) && (columnValue != null)? columnValue: null;
		}

		public System.Type ValueType()
		{
			return typeof(byte[]);
		}
	}

	public abstract class AbstractStringAsNexusDBClob : AbstractSingleColumnAttribute
	{
		/// <summary>
		/// Large text column. The declared length does not limit it.
		/// </summary>
		public string ColumnType(int length)
		{
			return "CLOB";
		}

		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}

		public abstract void ValueToParameter(object value, IDataParameter parameter);
	
		/// <summary>
		/// Text needs no conversion, so it goes through the subclass's ValueToParameter unchanged.
		/// </summary>
		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(value, parameter);
		}

		public System.Type ValueType()
		{
			return typeof(string);
		}
	}

	/// <summary>
	/// Same shape as the CLOB base, but uses a Unicode column type, and reading is handled here
	/// rather than in the subclass.
	/// </summary>
	public abstract class AbstractStringAsNexusDBNClob : AbstractSingleColumnAttribute
	{
		public string ColumnType(int length)
		{
			return "NCLOB";
		}

		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			return modeledValue;
		}

		public abstract void ValueToParameter(object value, IDataParameter parameter);
	
		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(value, parameter);
		}

		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(string));
			return (!DBNull.Value.Equals(columnValue)) && (columnValue != null)? columnValue: null;
		}

		public System.Type ValueType()
		{
			return typeof(string);
		}
	}

	/// <summary>
	/// Base for mappings whose column value the database generates. Writing through the normal
	/// parameter path is refused.
	/// </summary>
	public abstract class AbstractAutoInc: AbstractNumericSingleColumnAttribute
	{
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			throw new System.Exception("Dont Call Int32AsAutoInc.ValueToParameter");
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			throw new System.Exception("Dont Call Int32AsAutoInc.StringToParameter");
		}

		/// <summary>
		/// Does nothing, so the column becomes auto-incrementing only through the AUTOINC type name
		/// returned by ColumnType.
		/// </summary>
		public void MakeColumnAutoInc(string tableName, string columnName, IDatabase database)
		{
		}
	}
	
	public sealed class DoubleAsDouble: AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(double));
			if (DBNull.Value.Equals(columnValue))
			{
				return null;
			}
			return columnValue;
		}

		/// <summary>
		/// Fixed-size column. The length is ignored.
		/// </summary>
		public string ColumnType(int length)
		{
			return "DOUBLE PRECISION";
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			// Parses the text first, so a value that cannot be parsed fails before the parameter
			// is touched.
			ValueToParameter(MappingUtils.ConvertStringToDouble(value), parameter);
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			this.EnsureType(value, typeof(double));
			parameter.DbType = DbType.Double;
			if (value == null)
			{
				parameter.Value = DBNull.Value;
			}
			else
			{
				parameter.Value = value;
			}
		}		

		public System.Type ValueType()
		{
			return typeof(double);
		}
	}


	/// <summary>
	/// NexusDB Mapping for persisting Floats
	/// </summary>
	public sealed class SingleAsFloat: AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{ 
			return "FLOAT";
		}

		public void ValueToParameter(object value, System.Data.IDataParameter parameter)
		{
			this.EnsureType(value, typeof(float));
			parameter.DbType = DbType.Double;
			if (value == null) parameter.Value = DBNull.Value;
				else parameter.Value = value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToSingle(value), parameter);
		}	

		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(float));
			if (DBNull.Value.Equals(columnValue)) return null;
				else return (float)columnValue;
		}

		public System.Type ValueType()
		{
			return typeof(float);
		}
	}

	/// <summary>
	/// NexusDB Mapping for persisting Decimals
	/// </summary>
	public sealed class DecimalAsDecimal: AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{ 
			// The length becomes the precision and the scale is always 2. For example, length 10
			// gives "DECIMAL(10,2)", which holds values up to 99999999.99.
			return string.Format("DECIMAL({0:d},2)", length);
		}

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			this.EnsureType(value, typeof(decimal));
			parameter.DbType = DbType.Decimal;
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
			ValueToParameter(MappingUtils.ConvertStringToDecimal(value), parameter);
		}	

		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(decimal));
			if (DBNull.Value.Equals(columnValue))
			{
				return null;
			}
			return columnValue;
		}

		public System.Type ValueType()
		{
			return typeof(decimal);
		}
	}

	/// <summary>
	/// NexusDB Mapping for persisting Int64s
	/// </summary>
	public sealed class Int64AsBigInt: AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public string ColumnType(int length)
		{
			return "BIGINT";
		}

		public void ValueToParameter(object value, System.Data.IDataParameter parameter)
		{
			this.EnsureType(value, typeof(long));
			parameter.DbType = DbType.Int64;
			if (value == null) parameter.Value = DBNull.Value;
				else parameter.Value = value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(MappingUtils.ConvertStringToInt64(value), parameter);
		}
		
		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(long));
			if (DBNull.Value.Equals(columnValue)) return null;
				else return columnValue;
		}

		public System.Type ValueType()
		{
			return typeof(long);
		}				
	}

	/// <summary>
	/// NexusDB Mapping for persisting AutoIncs
	/// </summary>
	public sealed class Int32AsAutoInc : AbstractAutoInc, IAutoIncAttributemapping, ISingleColumnAttributemapping
	{		
		public string ColumnType(int length)
		{
			return "AUTOINC";
		}

		public override object ColumnToValue(object columnValue)
		{
			// Convert.ToInt32 accepts any convertible numeric column value, for example a long 42
			// becomes int 42. A value outside the int range throws OverflowException.
			if (DBNull.Value.Equals(columnValue)) return null;
				else return Convert.ToInt32(columnValue);
		}

		public System.Type ValueType()
		{
			return typeof(int);
		}
	}

	/// <summary>
	/// NexusDB Mapping for persisting ByteArrays
	/// </summary>
	public sealed class ByteArrayAsNexusDBBlob: AbstractByteArrayAsNexusDBBlob, ISingleColumnAttributemapping
	{
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			this.EnsureType(value, typeof(byte[]));
			parameter.DbType = DbType.Binary;
			if (value == null) parameter.Value = DBNull.Value;
				else parameter.Value = value;
		}		
	}

	/// <summary>
	/// NexusDB Mapping for persisting Strings
	/// </summary>
	public sealed class StringAsNexusDBClob: AbstractStringAsNexusDBClob, ISingleColumnAttributemapping
	{
		/// <summary>
		/// Provider-specific type code applied to every parameter this mapping fills.
		/// </summary>
		private const NexusDB.ADOProvider.NxDataTypes NexusMemoType = (NexusDB.ADOProvider.NxDataTypes)129;

		public override void ValueToParameter(object value, IDataParameter parameter)
		{
			this.EnsureType(value, typeof(string));
			parameter.DbType = DbType.String;
			((NexusDB.ADOProvider.NxParameter)parameter).NXType = NexusMemoType;
			if (value == null) parameter.Value = DBNull.Value;
				else parameter.Value = value;
		}
		
		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(string));
			if (DBNull.Value.Equals(columnValue)) return null;
				else return columnValue;
		}
	}

	/// <summary>
	/// NexusDB Mapping for persisting Unicode strings
	/// </summary>
	public sealed class StringAsNexusDBNClob: AbstractStringAsNexusDBNClob, ISingleColumnAttributemapping
	{
		public override void ValueToParameter(object value, IDataParameter parameter)
		{
			this.EnsureType(value, typeof(string));
			parameter.DbType = DbType.String;
			if (value == null) parameter.Value = DBNull.Value;
				else parameter.Value = value;
		}

		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(string));
			if (DBNull.Value.Equals(columnValue)) return null;
				else return columnValue;
		}
	}

	/// <summary>
	/// NexusDB Mapping for persisting Booleans
	/// </summary>
	public sealed class BooleanAsBool: AbstractSingleColumnAttribute, ISingleColumnAttributemapping, INonBooleanBooleanMapping
	{
		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(bool));
			// Reference comparison works here because DBNull.Value is a singleton.
			if (columnValue == DBNull.Value)
			{
				return null;
			}
			return (bool)columnValue;
		}

		public string ColumnType(int length)
		{
			return "BOOL";
		}

		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			// A null or empty modeled default falls back to "false", so the column always gets a
			// default.
			if ((modeledValue != null) && (modeledValue.Length != 0))
			{
				return modeledValue;
			}
			return "false";
		}

		/// <summary>
		/// Text that stands for true in this mapping.
		/// </summary>
		public string TrueString
		{
			get
			{
				return "1";
			}
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			// The comparison ignores case, so "TRUE" and "True" give true; any other text, such as
			// "1" or "yes", gives false.
			if (value.ToLower() == "true")
				ValueToParameter(true, parameter);
			else
				ValueToParameter(false, parameter);
		}	

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			this.EnsureType(value, typeof(bool));
			parameter.DbType = DbType.Boolean;
			if (value == null)
			{
				parameter.Value = DBNull.Value;
			}
			else
			{
				parameter.Value = value;
			}
		}

		public System.Type ValueType()
		{
			return typeof(bool);
		}
	}

	/// <summary>
	/// NexusDB Mapping for persisting Uuids
	/// </summary>
	public sealed class GuidAsGuid: AbstractSingleColumnAttribute, ISingleColumnAttributemapping
	{
		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(Guid));
			if (DBNull.Value.Equals(columnValue))
			{
				return null;
			}
			return columnValue;
		}

		public string DefaultDbValue(string modeledValue, SqlDatabaseConfig sqlDatabaseConfig)
		{
			// Returns null for every modeled value, so Guid columns never get a database default
			// from the model.
			return null;
		}

		public string ColumnType(int length)
		{
			return "GUID";
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			// new Guid throws FormatException on malformed text and ArgumentNullException on null.
			ValueToParameter(new Guid(value), parameter);
		}	

		public void ValueToParameter(object value, IDataParameter parameter)
		{
			this.EnsureType(value, typeof(Guid));
			parameter.DbType = DbType.Guid;
			if (value == null)
			{
				parameter.Value = DBNull.Value;
			}
			else
			{
				// Unboxing to Guid makes any other boxed type throw InvalidCastException before
				// the parameter value is set.
				Guid v = (Guid) value;
				parameter.Value = v;
			}			
		}
		
		public System.Type ValueType()
		{
			return typeof(Guid);
		}
	}

	/// <summary>
	/// NexusDB Mapping for persisting Strings as VARCHAR 
	/// </summary>
	public sealed class StringAsVarChar: AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping
	{
		/// <summary>
		/// Value to Mark Empty Values For Key Columns
		/// </summary>
		public static string EmptyStringMarker = "<<EMPTY_STRING>>";

		public System.Type ValueType()
		{
			return typeof(string);
		}

		public string ColumnType(int length)
		{
			// A positive length gives a sized type, for example 50 gives "VARCHAR(50)". Zero or a
			// negative length gives unsized "VARCHAR". InvariantCulture keeps the digits
			// culture-neutral.
			if (length > 0)
			{
				return string.Format(System.Globalization.CultureInfo.InvariantCulture, "VARCHAR({0:d})", length);
			}
			return "VARCHAR";
		}
		
		public void ValueToParameter(object value, System.Data.IDataParameter parameter)
		{
			if (parameter == null)
				throw new System.ArgumentNullException("parameter");

			this.EnsureType(value, typeof(string));
			parameter.DbType = DbType.String;
			// Null always becomes DBNull. An empty string becomes the marker only when the
			// parameter is not nullable. For example, "" on a nullable parameter is written as "",
			// and on a non-nullable one as the marker text.
			if (value == null) parameter.Value = DBNull.Value;
			else if (((string)value).Length == 0 && parameter.IsNullable == false)
				parameter.Value = EmptyStringMarker;
			else parameter.Value = value;
		}

		public void StringToParameter(string value, IDataParameter parameter)
		{
			ValueToParameter(value, parameter);
		}

		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(string));
			// Read order matters: DBNull is tested first, then the marker, so only an exact,
			// case-sensitive match on the marker becomes string.Empty.
			if (DBNull.Value.Equals(columnValue)) return null;
			else if (columnValue.Equals(EmptyStringMarker)) return string.Empty;
			else return columnValue;
		}
	}

	#endregion fields

	/// <summary> 
	/// IDatabase Impl To support the NEXUS database.
	/// </summary>
	public sealed class NxIDatabaseImpl: Ado2IDatabaseImpl 
	{
		public NxIDatabaseImpl(DbConnection connection, SqlDatabaseConfig config)
		: base(connection, config)
		{
		}

		/// <summary>
		/// Builds the common index-definition table from the provider's INDEXCOLUMNS schema. The
		/// third restriction filters by table name, and each returned row adds one
		/// ColumnName/IndexName pair, so an index on two columns yields two rows with the same
		/// IndexName.
		/// </summary>
		public override DataTable GetIndexDefsForTable(string tableName)
		{
			DataTable table = Ado2IDatabaseImpl.CreateIndexDefsTable();
			DataRow indexColRow;
			
			DataTable indexColTable = this.Connection.GetSchema(
				"INDEXCOLUMNS", 
				new string[] {null, null, tableName} );
			foreach (DataRow dr in indexColTable.Rows)
			{
				indexColRow = table.NewRow();
				indexColRow["ColumnName"] = dr["COLUMN_NAME"];
				indexColRow["IndexName"] = dr["CONSTRAINT_NAME"];
				table.Rows.Add(indexColRow);
			}
			return table;
		}

		/// <summary>
		/// Reads a schema column and turns DBNull into "", so the callers' string comparisons never
		/// see DBNull.
		/// </summary>
		private string GetString(DataRow dr, string key)
		{
			object val = dr[key];
			if (val == DBNull.Value) return "";
			return val.ToString();
		}

		public override System.Collections.Specialized.StringCollection AllTableNames(string pattern)
		{
			// Connection.GetSchema needs an open connection, so the connection is made ready
			// first.
			EnsureConnected();
		
			StringCollection retval = new StringCollection();

			// All three restrictions start as null, meaning no filter. An empty pattern leaves the
			// table name unrestricted, and any other pattern goes in the table-name position.
			string[] filter = new string[3];
			if (pattern != "")
				filter[2] = pattern;
			
			DataTable tables = Connection.GetSchema("TABLES", filter);
			foreach (DataRow dr in tables.Rows)
			{
				string tableName = GetString(dr, "TABLE_NAME");
				string tableType = GetString(dr, "TABLE_TYPE");
				// Rows whose type is SYSTEM_TABLE are dropped, so only user tables reach the
				// caller. Rows with no type read as "" and are kept.
				if (tableType != "SYSTEM_TABLE") retval.Add(tableName);
			}
			return retval; 
		}

		protected override string HandleCommandParameters(string commandText, IDataParameterCollection parameters)
		{
			// Removal runs before conversion, so the conversion to question-mark placeholders
			// works on the parameter set left after removal.
			RemoveUnusedVariables(commandText, parameters);
			return ConvertParametersToQuestionMarks(commandText, parameters);
		}
		
		//SQL Features
		public override bool AlwaysReadInTransactions { get { return true; } }
	}
}
