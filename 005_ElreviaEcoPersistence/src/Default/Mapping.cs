/*
 * Converts single attribute values between .NET objects and database columns. Each mapper class
 * supplies a column type, writes a value into an IDataParameter (null becomes DBNull), and reads a
 * column value back (DBNull becomes null). Both directions first go through EnsureType, which
 * throws InvalidFieldTypeException when the runtime type is not exactly the expected one.
 * StringToParameter turns a text form into a value with a MappingUtils converter and passes it on
 * to ValueToParameter. The base classes supply the quoted default literals used for new columns,
 * and MappingUtils also provides equality checks that allow a small tolerance.
 */
using System;
using System.Data;
using System.Globalization;

using Eco.Globalization;
using Eco.Persistence.Configuration;

namespace Eco.Persistence.Default
{
	/// <summary>
	/// Exception class thrown when column is used with invalid datatype.
	/// </summary>
	public class InvalidFieldTypeException : Exception {
		/// <summary>
		/// Initializes new instance of the elecment
		/// </summary>
		/// <param name="message">Exception message</param>
		public InvalidFieldTypeException(String message) : base(message) {
		}
	}

	/// <summary>
	/// A static-only helper. Every string converter maps null or "" to null and otherwise parses
	/// with the invariant culture, so a bad or out-of-range text throws from the Parse call.
	/// </summary>
	public sealed class MappingUtils {
		private MappingUtils() {
		}

		public static Object ConvertStringToInt64(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			return Int64.Parse(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Only the exact strings "0" and "False" give false. Every other string, including null
		/// and "", gives true.
		/// </summary>
		public static Object ConvertStringToBoolean(String value) {
			if (value == "0" || value == false.ToString(CultureInfo.InvariantCulture)) {
				return false;
			} else {
				return true;
			}
		}

		public static Object ConvertStringToInt32(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			return Int32.Parse(value, CultureInfo.InvariantCulture);
		}

		public static Object ConvertStringToInt16(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			return Int16.Parse(value, CultureInfo.InvariantCulture);
		}

		public static Object ConvertStringToByte(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			return Byte.Parse(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Keeps only the first character, so "abc" gives 'a'.
		/// </summary>
		public static Object ConvertStringToChar(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			char c=value[0];
			return c; 
		}

		public static Object ConvertStringToDouble(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			return Double.Parse(value, CultureInfo.InvariantCulture);
		}

		public static Object ConvertStringToSingle(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			return Single.Parse(value, CultureInfo.InvariantCulture);
		}

		public static Object ConvertStringToDecimal(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			return Decimal.Parse(value, CultureInfo.InvariantCulture);
		}

		public static Object ConvertStringToDateTime(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			return DateTime.Parse(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Unlike the other converters, this one passes no format provider. For example, "01:30:00"
		/// gives one hour and thirty minutes.
		/// </summary>
		public static Object ConvertStringToTimespan(String value) {
			if (value == null || value.Length == 0) {
				return null;
			} 
			return TimeSpan.Parse(value);
		}

		/// <summary>
		/// Two DateTimes count as equal when they differ by less than two seconds in either
		/// direction. For example, 10:00:00.0 against 10:00:01.9 is equal, while exactly 2.0
		/// seconds is not, because the comparison is strict. Both null are equal; one null is not.
		/// </summary>
		public static Boolean DateTimeIsEqual(Object value, Object columnValue) {
			if (value == null) {
				return columnValue == null;
			}
			if (columnValue == null) {
				return false;
			}
			TimeSpan ts = ((DateTime)columnValue).Subtract((DateTime)value);
			if (ts.Ticks < 0) {
				ts = ts.Negate();
			}
			return ts < new TimeSpan(0, 0, 2);
		}

		/// <summary>
		/// The date that time spans kept in date/time columns count from (a column holds the time
		/// that far after it).
		/// </summary>
		public static readonly DateTime TimeSpanBaseDate = new DateTime(1900, 1, 1);

		/// <summary>
		/// Two byte arrays are equal when both are null or both hold the same bytes; a value of
		/// another type is never equal.
		/// </summary>
		public static Boolean ByteArraysAreEqual(Object value, Object columnValue) {
			byte[] a = value as byte[];
			byte[] b = columnValue as byte[];
			if (a == null || b == null)
				return value == null && columnValue == null;
			// Arrays of different lengths are unequal without any byte being compared. Equal
			// lengths are then compared byte by byte.
			if (a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
				if (a[i] != b[i])
					return false;
			return true;
		}

		/// <summary>
		/// Uses the same two-second tolerance as DateTimeIsEqual, applied to the difference between
		/// two TimeSpans.
		/// </summary>
		public static Boolean TimeSpanIsEqual(Object value, Object columnValue) {
			if (value == null) {
				return columnValue == null;
			}
			if (columnValue == null) {
				return false;
			}
			TimeSpan ts = ((TimeSpan)columnValue).Subtract((TimeSpan)value);
			if (ts.Ticks < 0) {
				ts = ts.Negate();
			}
			return ts < new TimeSpan(0, 0, 2);
		}
	}

	/// <summary>
	/// The base for every single-column mapper: subclasses give ColumnToValue, and IsEqual is built
	/// on it.
	/// </summary>
	public abstract class AbstractSingleColumnAttribute {
		public abstract Object ColumnToValue(Object columnValue);

		/// <summary>
		/// Returns the given name unchanged; no prefix or quoting is added.
		/// </summary>
		public String ColumnName(String name) {
			return name;
		}

		/// <summary>
		/// null and DBNull always pass. Any other value must have exactly type t, so a subclass or
		/// a different numeric width (an Int64 where Int32 is expected) throws. The message fills
		/// the "sInvalidType" resource with the mapper type, the expected type, the value and its
		/// actual type.
		/// </summary>
		protected void EnsureType(Object value, Type t) {
			if (value != DBNull.Value && value != null && value.GetType() != t) {
				string msg = ResManager.GetString(typeof(AbstractSingleColumnAttribute), "sInvalidType");
				throw new InvalidFieldTypeException(String.Format(msg, this.GetType().ToString(), t.ToString(), value.ToString(), value.GetType().ToString()));
			}
		}
		
		/// <summary>
		/// Default equality check. Note that for DateTime we can only expect equality for value checks really. 
		/// </summary>
		public virtual bool IsEqual(Object value, Object columnValue) {
			// Converts the column value first and then compares with Object.Equals. For example, a
			// boxed 5 equals a column value of 5, but DateTimes must match to the tick.
			return Object.Equals(value, ColumnToValue(columnValue));
		}
	}

	/// <summary>
	/// An empty or null modeled default becomes "0"; anything else is passed through unchanged as
	/// SQL text.
	/// </summary>
	public abstract class AbstractNumericSingleColumnAttribute : AbstractSingleColumnAttribute {
		public virtual String DefaultDbValue(String modeledValue, SqlDatabaseConfig sqlDatabaseConfig) { 
			if (modeledValue == null || modeledValue.Length == 0) {
				return "0";
			} else {
				return modeledValue;
			} 
		}
	}

	// Default stuff. We start simple by avoiding keeping track of BDP/sqlclient at the mapping cs level
	// for generic types of columns.
	// To take into account database specific types of data mapping in a simple way (to be used for advanced techniques only),
	// then create variations of these classes for each database, e.g. ColumnAsInteger for BDP and ColumnAsInteger for sqlClient.

	public abstract class AbstractStringSingleColumnAttribute : AbstractSingleColumnAttribute {
		/// <summary>
		/// Produces a SQL string literal. "" gives '' and abc gives 'abc', while a value that
		/// already starts with ' or " is passed through unchanged.
		/// </summary>
		public String DefaultDbValue(String modeledValue, SqlDatabaseConfig sqlDatabaseConfig) { 
			if (modeledValue == null || modeledValue.Length == 0) {
				return "''";
			} else if (modeledValue[0] != '\'' && modeledValue[0] != '\"') {
				return "'" + modeledValue + "'";
			} else {
				return modeledValue;
			} 
		}
	}

	/// <summary>
	/// Stores one char in a CHAR(1) column, passed as a one-character string.
	/// </summary>
	public sealed class CharAsChar : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { 
			return "CHAR(1)"; 
		}

		public void ValueToParameter(Object value, IDataParameter parameter) {
				EnsureType(value, typeof(char));
				parameter.DbType = DbType.StringFixedLength;
				if (value == null) {
					parameter.Value = DBNull.Value;
				} else {
					parameter.Value = new string((char)value,1);
				}
		}
		public void StringToParameter(String value, IDataParameter parameter) {
				ValueToParameter(MappingUtils.ConvertStringToChar(value), parameter);
		}

		/// <summary>
		/// An empty column string is read back as a space, not null. Only DBNull gives null.
		/// </summary>
		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(String));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				if (((String)columnValue).Length == 0) {
					return ' ';
				}
				else {
					char c=((String)columnValue)[0];
					return c; 
				}
			}
		}
	}

	/// <summary>
	/// The same as CharAsChar but for NCHAR(1). Reading takes the first character with no
	/// empty-string case.
	/// </summary>
	public sealed class CharAsNChar : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { 
			return "NCHAR(1)"; 
		}
		
		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(char));
			parameter.DbType = DbType.StringFixedLength;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				parameter.Value = new string((char)value,1);
			}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(MappingUtils.ConvertStringToChar(value), parameter);
		}

		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(String));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				char c=((String)columnValue)[0];
				return c; 
			}
		}
	}

	/// <summary>
	/// length becomes the fixed width, so 20 gives CHAR(20). Values are passed through with no
	/// trimming or padding.
	/// </summary>
	public sealed class StringAsChar : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { return string.Format("CHAR({0:d})", length); }

		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(String));
				parameter.DbType = DbType.StringFixedLength;
				if (value == null) {
					parameter.Value = DBNull.Value;
				} else {
					parameter.Value = value;
				}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(value, parameter);
		}

		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(String));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				return columnValue;
			}
		}
	}

	public sealed class StringAsNChar : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { return string.Format("NCHAR({0:d})", length); }

		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(String));
			parameter.DbType = DbType.StringFixedLength;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				parameter.Value = value;
			}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(value, parameter);
		}

		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(String));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				return columnValue;
			}
		}
	}

	public sealed class StringAsVarChar : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { return string.Format("VARCHAR({0:d})", length); }

		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(String));
			parameter.DbType = DbType.String;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				parameter.Value = value;
			}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(value, parameter);
		}
		
		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(String));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				return columnValue;
			}
		}
	}

	/// <summary>
	/// ToString("N") writes the 32 hex digits without hyphens, which is exactly what VARCHAR(32)
	/// holds.
	/// </summary>
	public sealed class GuidAsVarChar32 : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { return "VARCHAR(32)"; }

		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(Guid));
			parameter.DbType = DbType.String;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				parameter.Value = ((Guid)value).ToString("N");
			}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			// Unlike the other mappers, the text goes straight to the Guid constructor, so null or
			// "" is not turned into a null value.
			ValueToParameter(new Guid(value), parameter);
		}
		
		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(String));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				return new Guid((String)columnValue);
			}
		}
	}
	
	public sealed class StringAsNVarChar : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { return string.Format("NVARCHAR({0:d})", length); }
		
		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(String));
			parameter.DbType = DbType.String;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				parameter.Value = value;
			}
		}
		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(value, parameter);
		}
		
		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(String));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				return columnValue;
			}
		}
	}

	/// <summary>
	/// Reading requires a boxed Int32. A provider that returns another integer type makes
	/// EnsureType throw.
	/// </summary>
	public sealed class Int32AsInteger : AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { return "INTEGER"; }

		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(Int32));
			parameter.DbType = DbType.Int32;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				parameter.Value = value;
			}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(MappingUtils.ConvertStringToInt32(value), parameter);
		}

		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(Int32));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				return columnValue;
			}
		}
	}

	/// <summary>
	/// length is the precision and the scale is always 2, so 10 gives DECIMAL(10,2).
	/// </summary>
	public sealed class DecimalAsDecimal : AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { return string.Format("DECIMAL({0:d},2)", length); }

		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(Decimal));
			parameter.DbType = DbType.Decimal;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				parameter.Value = value;
			}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(MappingUtils.ConvertStringToDecimal(value), parameter);
		}

		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(Decimal));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				return columnValue;
			}
		}
	}

	/// <summary>
	/// The column type is NUMERIC(18,0) whatever length is given.
	/// </summary>
	public sealed class Int64AsLongInteger :  AbstractNumericSingleColumnAttribute, ISingleColumnAttributemapping {
		public String ColumnType(int length) { return "NUMERIC(18,0)"; }

		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(Int64));
			parameter.DbType = DbType.Int64;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				parameter.Value = value;
			}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(MappingUtils.ConvertStringToInt64(value), parameter);
		}

		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(Int64));
			if (DBNull.Value.Equals(columnValue)) {
				return null;
			} else {
				return columnValue;
			}
		}
	}

	/// <summary>
	/// true is written as 1 and false as 0. On reading, 0 gives false and any other integer gives
	/// true. TrueString gives the literal "1" for the true value.
	/// </summary>
	public sealed class BooleanAsInteger : AbstractSingleColumnAttribute, ISingleColumnAttributemapping, INonBooleanBooleanMapping {
		public string ColumnType(int length) { return "INTEGER"; }

		public string DefaultDbValue(String modeledValue, SqlDatabaseConfig sqlDatabaseConfig) { 
			if (modeledValue == null || modeledValue.Length == 0) {
				return "0";
			} else {
				return modeledValue;
			}
		}

		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(Boolean));
			parameter.DbType = DbType.Int32;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				if ((Boolean)value) {
					parameter.Value = 1;
				} else {
					parameter.Value = 0;
				}
			}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(MappingUtils.ConvertStringToBoolean(value), parameter);
		}

		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(Int32));
			if (columnValue == DBNull.Value) {
				return null;
			} else {
				if ((Int32)columnValue == 0) {
					return false;
				} else {
					return true;
				}
			}
		}

		public String TrueString {
			get { return "1"; }
		}
	}

	/// <summary>
	/// true is written as "y" and false as "n". Reading upper-cases the text, so only "n" or "N"
	/// give false, and "Y", "" or any other text gives true.
	/// </summary>
	public sealed class BooleanAsYNChar : AbstractSingleColumnAttribute, ISingleColumnAttributemapping, INonBooleanBooleanMapping {
		public String ColumnType(int length) { return "CHAR(1)"; }

		public String DefaultDbValue(String modeledValue, SqlDatabaseConfig sqlDatabaseConfig) { 
			if (modeledValue == null || modeledValue.Length == 0) {
				return "'n'";
			} else {
				return modeledValue;
			}
		}

		public void ValueToParameter(Object value, IDataParameter parameter) {
			EnsureType(value, typeof(Boolean));
			parameter.DbType = DbType.AnsiString;
			if (value == null) {
				parameter.Value = DBNull.Value;
			} else {
				if ((Boolean)value) {
					parameter.Value = "y";
				} else {
					parameter.Value = "n";
				}
			}
		}

		public void StringToParameter(String value, IDataParameter parameter) {
			ValueToParameter(MappingUtils.ConvertStringToBoolean(value), parameter);
		}

		public override Object ColumnToValue(Object columnValue) {
			EnsureType(columnValue, typeof(String));
			if (columnValue == DBNull.Value) {
				return null;
			} else {
				if (((String)columnValue).ToUpper() == "N") {
					return false;
				} else {
					return true;
				}
			}
		}

		public String TrueString {
			get { return "y"; }
		}
	}
}
