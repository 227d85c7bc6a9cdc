// Stand-in for the `Elrevia.Vcl` runtime's Variants unit and variant helpers (Elrevia.Vcl.Units.Variants, Elrevia.Vcl.VariantHelper): a Variant is a plain object, Null is DBNull.
using System;
using System.Globalization;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>A variant value with the conversions Delphi applies when a Variant is assigned to a typed variable.</summary>
	public struct VariantHelper
	{
		private readonly object value;

		public VariantHelper(object value) { this.value = value; }

		public object Value { get { return value; } }

		public static VariantHelper op_Implicit(object value) { return new VariantHelper(value is VariantHelper ? ((VariantHelper)value).value : value); }

		private static bool IsNull(object v) { return v == null || v is DBNull; }

		/// <summary>
		/// Null (DBNull) and Unassigned (null) both give an empty string, zero, false or OLE date 0
		/// here, while Delphi by default raises EVariantTypeCastError when a Null is converted.
		/// </summary>
		public static implicit operator string(VariantHelper v) { return IsNull(v.value) ? "" : Convert.ToString(v.value, CultureInfo.CurrentCulture); }
		public static implicit operator int(VariantHelper v) { return IsNull(v.value) ? 0 : Convert.ToInt32(v.value, CultureInfo.CurrentCulture); }
		public static implicit operator long(VariantHelper v) { return IsNull(v.value) ? 0 : Convert.ToInt64(v.value, CultureInfo.CurrentCulture); }
		public static implicit operator double(VariantHelper v) { return IsNull(v.value) ? 0 : Convert.ToDouble(v.value, CultureInfo.CurrentCulture); }
		public static implicit operator decimal(VariantHelper v) { return IsNull(v.value) ? 0 : Convert.ToDecimal(v.value, CultureInfo.CurrentCulture); }
		public static implicit operator bool(VariantHelper v) { return !IsNull(v.value) && Convert.ToBoolean(v.value, CultureInfo.CurrentCulture); }
		public static implicit operator DateTime(VariantHelper v) { return IsNull(v.value) ? DateTime.FromOADate(0) : v.value is double ? DateTime.FromOADate((double)v.value) : Convert.ToDateTime(v.value, CultureInfo.CurrentCulture); }
		public static implicit operator TDateTime(VariantHelper v) { return (DateTime)v; }
		public static implicit operator Currency(VariantHelper v) { return v.value is Currency ? (Currency)v.value : (Currency)(decimal)v; }
		public static implicit operator byte[](VariantHelper v) { return v.value as byte[]; }

		public static object get_Items(object array, int[] indices) { return ((Array)array).GetValue(indices); }
		public static void set_Items(object array, int[] indices, object value) { ((Array)array).SetValue(value, indices); }

		public static bool IsError(object value, out int errorCode)
		{
			errorCode = 0;
			if (value is System.Runtime.InteropServices.ErrorWrapper)
			{
				errorCode = ((System.Runtime.InteropServices.ErrorWrapper)value).ErrorCode;
				return true;
			}
			return false;
		}

		public static int VarType(object value) { return Units.Variants.VarType(value); }

		public override string ToString() { return (string)this; }
	}

	/// <summary>A variant array's data as it crosses an IDispatch call.</summary>
	public struct TVarArrayData
	{
		public object Value;
	}

	/// <summary>An OleVariant value: the same conversions as VariantHelper.</summary>
	public struct OleVariantHelper
	{
		private readonly object value;

		public OleVariantHelper(object value) { this.value = value; }

		public static OleVariantHelper op_Implicit(object value) { return new OleVariantHelper(value); }

		public static implicit operator string(OleVariantHelper v) { return new VariantHelper(v.value); }
		public static implicit operator int(OleVariantHelper v) { return new VariantHelper(v.value); }
		public static implicit operator long(OleVariantHelper v) { return new VariantHelper(v.value); }
		public static implicit operator double(OleVariantHelper v) { return new VariantHelper(v.value); }
		public static implicit operator bool(OleVariantHelper v) { return new VariantHelper(v.value); }
		public static implicit operator byte[](OleVariantHelper v) { return v.value as byte[]; }
		public static explicit operator OleVariantHelper(byte[] v) { return new OleVariantHelper(v); }
		public static implicit operator OleVariantHelper(string v) { return new OleVariantHelper(v); }
		public static implicit operator OleVariantHelper(int v) { return new OleVariantHelper(v); }

		public static object get_Items(object array, int[] indices) { return ((Array)array).GetValue(indices); }
		public static void set_Items(object array, int[] indices, object value) { ((Array)array).SetValue(value, indices); }

		public object Value { get { return value; } }
	}
}

namespace Elrevia.Vcl.Units
{
	public static class Variants
	{
		public const int varEmpty = 0, varNull = 1, varSmallint = 2, varInteger = 3, varSingle = 4, varDouble = 5, varCurrency = 6,
			varDate = 7, varOleStr = 8, varDispatch = 9, varBoolean = 11, varVariant = 12, varUnknown = 13,
			varDecimal = 14, varShortInt = 16, varByte = 17, varWord = 18, varLongWord = 19, varInt64 = 20, varArray = 0x2000;

		public static object Null() { return DBNull.Value; }
		public static object Unassigned() { return null; }

		public static bool VarIsNull(object v) { return v is DBNull; }
		public static bool VarIsClear(object v) { return v == null; }
		public static bool VarIsArray(object v) { return v is Array && !(v is byte[]); }

		public static string VarToStr(object v) { return v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.CurrentCulture); }

		/// <summary>
		/// Only the first bound pair is used and the result is always a zero-based object[], so [1,
		/// 3] gives bounds 0..2 where Delphi keeps 1..3, the other dimensions and varType.
		/// </summary>
		public static object VarArrayCreate(int[] bounds, int varType)
		{
			int len = bounds.Length >= 2 ? bounds[1] - bounds[0] + 1 : bounds[0];
			return new object[Math.Max(0, len)];
		}

		/// <summary>
		/// Hands back the params array itself, so it is shared with the caller, while Delphi copies
		/// the values into a new variant array.
		/// </summary>
		public static object VarArrayOf(params object[] values) { return values; }

		public static int VarArrayDimCount(object v) { return v is Array && !(v is byte[]) ? ((Array)v).Rank : 0; }

		public static int VarArrayHighBound(object v, int dim) { return ((Array)v).GetUpperBound(dim - 1); }
		public static int VarArrayLowBound(object v, int dim) { return ((Array)v).GetLowerBound(dim - 1); }

		public static int VarType(object v)
		{
			if (v == null) return varEmpty;
			if (v is DBNull) return varNull;
			switch (Type.GetTypeCode(v.GetType()))
			{
				case TypeCode.Int16: return varSmallint;
				case TypeCode.Int32: return varInteger;
				case TypeCode.Single: return varSingle;
				case TypeCode.Double: return varDouble;
				case TypeCode.Decimal: return varDecimal;
				case TypeCode.DateTime: return varDate;
				case TypeCode.String: return varOleStr;
				case TypeCode.Boolean: return varBoolean;
				case TypeCode.SByte: return varShortInt;
				case TypeCode.Byte: return varByte;
				case TypeCode.UInt16: return varWord;
				case TypeCode.UInt32: return varLongWord;
				case TypeCode.Int64: return varInt64;
			}
			if (v is Currency) return varCurrency;
			if (v is Array) return varArray | varVariant;
			return varUnknown;
		}
	}

	public static class StrUtils
	{
		/// <summary>1-based position of Substr in S at or after Offset; 0 when absent.</summary>
		public static int PosEx(string substr, string s, int offset = 1)
		{
			if (string.IsNullOrEmpty(substr) || string.IsNullOrEmpty(s) || offset < 1 || offset > s.Length)
				return 0;
			return s.IndexOf(substr, offset - 1, StringComparison.Ordinal) + 1;
		}

		/// <summary>1-based position of the first character of S that is one of Delimiters; 0 when none.</summary>
		public static int FindDelimiter(string delimiters, string s, int startIdx = 1)
		{
			if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(delimiters))
				return 0;
			for (int i = Math.Max(1, startIdx); i <= s.Length; i++)
				if (delimiters.IndexOf(s[i - 1]) >= 0)
					return i;
			return 0;
		}
	}

	public static class MaskUtils
	{
		/// <summary>Decimal places of the current currency settings (Money) or of the general number format.</summary>
		public static int GetDecimalPlaces(bool money)
		{
			return money ? SysUtils.FormatSettings.CurrencyDecimals : CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;
		}
	}
}
