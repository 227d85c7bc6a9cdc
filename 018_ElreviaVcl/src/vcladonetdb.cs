/*
 * Connects VCL datasets to ADO.NET. SystemTypeToFieldType and FieldTypeToSystemType translate
 * between CLR types and TFieldType, GenerateColumns uses the second to build DataTable columns
 * from a TFields list, and CoerceDataType reshapes a value for its column type.
 * ValidFieldNameForExpression brackets and escapes names for expressions, EndOfEscapedName finds
 * where such a name closes, SortToIndexFieldNames reduces sort text to a semicolon list, and
 * ExtractFieldName walks a list of that kind with a 1-based cursor. Each field and connector class
 * carries a nested _Class object whose parent link mirrors the class hierarchy.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl {
namespace Units {


public sealed class ADONETDb 
{
/// <summary>
/// Characters that make ValidFieldNameForExpression consider bracketing a name: tab, line feed,
/// carriage return and a set of punctuation. The array is turned into a single delimiter string, so
/// the order of its entries does not matter.
/// </summary>
internal static readonly char[] InvalidCharArray = {
	(char)(9), 	(char)(10), 	(char)(13), 	'~', 	'(', 	')', 
	'#', 	'\\', 	'/', 	'=', 	'>', 	'<', 	'+', 	'-', 	'*', 	'%', 
	'&', 	'|', 	'^', 	'\'', 	'"', 	'[', 	']', };

/// <summary>
/// Maps a CLR type in two passes. The switch handles primitive, String and DateTime type codes, and
/// every type whose code is Object starts as ftVariant and is then matched against byte arrays,
/// Guid, the SqlTypes structs, TSQLTimeStamp, TBcd and AnsiString. A null type yields
/// TypeCode.Empty and therefore ftUnknown.
/// </summary>
internal static TFieldType SystemTypeToFieldType([In] Type SystemType)
{
	TFieldType result;
	switch (Type.GetTypeCode(SystemType))
	{
		case TypeCode.Boolean: 
			result = TFieldType.ftBoolean;
			break;
		// Char becomes ftSmallint, so a char column is handled as a 16-bit number rather than as
		// text.
		case TypeCode.Char: 
			result = TFieldType.ftSmallint;
			break;
		case TypeCode.DateTime: 
			result = TFieldType.ftDateTime;
			break;
		case TypeCode.Decimal: 
			result = TFieldType.ftBCD;
			break;
		case TypeCode.Single: 
		case TypeCode.Double: 
			result = TFieldType.ftFloat;
			break;
		case TypeCode.SByte: 
		case TypeCode.Byte: 
		case TypeCode.Int16: 
			result = TFieldType.ftSmallint;
			break;
		case TypeCode.UInt16: 
			result = TFieldType.ftWord;
			break;
		case TypeCode.Int32: 
			result = TFieldType.ftInteger;
			break;
		// UInt32 goes to ftBCD, which FieldTypeToSystemType maps back to decimal rather than uint.
		case TypeCode.UInt32: 
			result = TFieldType.ftBCD;
			break;
		case TypeCode.Int64: 
		case TypeCode.UInt64: 
			result = TFieldType.ftLargeint;
			break;
		case TypeCode.String: 
			result = TFieldType.ftWideString;
			break;
		// Enums report the code of their underlying integer type and never reach this case; arrays
		// and all other classes and structs do, and are refined below.
		case TypeCode.Object: 
			result = TFieldType.ftVariant;
			break;
		default: 
			result = TFieldType.ftUnknown;
			break;
	}
	// Example: typeof(SqlMoney) has TypeCode.Object, so result starts as ftVariant and the chain
	// sets it to ftCurrency. A type that matches no test, such as a user class, stays ftVariant.
	if (result == TFieldType.ftVariant)
	{
		if (
			SystemType.Equals(typeof(byte[])) || 
			SystemType.Equals(typeof( System.Data.SqlTypes.SqlBinary)))
			result = TFieldType.ftBytes;
		else if (
			SystemType.Equals(typeof(Guid)) || 
			SystemType.Equals(typeof( System.Data.SqlTypes.SqlGuid)))
			result = TFieldType.ftGuid;
		else if (SystemType.Equals(typeof( System.Data.SqlTypes.SqlBoolean)))
			result = TFieldType.ftBoolean;
		else if (SystemType.Equals(typeof( System.Data.SqlTypes.SqlDateTime)))
			result = TFieldType.ftDateTime;
		else if (SystemType.Equals(typeof( System.Data.SqlTypes.SqlDecimal)))
			result = TFieldType.ftBCD;
		else if (
			SystemType.Equals(typeof( System.Data.SqlTypes.SqlDouble)) || 
			SystemType.Equals(typeof( System.Data.SqlTypes.SqlSingle)))
			result = TFieldType.ftFloat;
		else if (
			SystemType.Equals(typeof( System.Data.SqlTypes.SqlInt16)) || 
			SystemType.Equals(typeof( System.Data.SqlTypes.SqlByte)))
			result = TFieldType.ftSmallint;
		else if (SystemType.Equals(typeof( System.Data.SqlTypes.SqlInt32)))
			result = TFieldType.ftInteger;
		else if (SystemType.Equals(typeof( System.Data.SqlTypes.SqlInt64)))
			result = TFieldType.ftLargeint;
		else if (SystemType.Equals(typeof( System.Data.SqlTypes.SqlMoney)))
			result = TFieldType.ftCurrency;
		else if (SystemType.Equals(typeof( System.Data.SqlTypes.SqlString)))
			result = TFieldType.ftWideString;
		else if (SystemType.Equals(typeof(TSQLTimeStamp)))
			result = TFieldType.ftTimeStamp;
		else if (SystemType.Equals(typeof(TBcd)))
			result = TFieldType.ftFMTBcd;
		else if (SystemType.Equals(typeof( AnsiString)))
			result = TFieldType.ftString;
	}
	return result;
}

/// <summary>
/// Gives the CLR column type for a field type. This is not a round trip with SystemTypeToFieldType:
/// ftCurrency gives decimal, which comes back as ftBCD; ftDate and ftTime give DateTime, which
/// comes back as ftDateTime; and ftFixedChar gives char[], which comes back as ftVariant.
/// </summary>
internal static Type FieldTypeToSystemType([In] TFieldType FieldType)
{
	Type result;
	switch (FieldType)
	{
		case TFieldType.ftUnknown: 
			result = typeof(DBNull);
			break;
		case TFieldType.ftString: 
		case TFieldType.ftWideString: 
			result = typeof( string);
			break;
		case TFieldType.ftSmallint: 
			result = typeof(short);
			break;
		case TFieldType.ftInteger: 
		case TFieldType.ftAutoInc: 
			result = typeof(int);
			break;
		case TFieldType.ftWord: 
			result = typeof(ushort);
			break;
		case TFieldType.ftBoolean: 
			result = typeof(bool);
			break;
		case TFieldType.ftFloat: 
			result = typeof(double);
			break;
		case TFieldType.ftCurrency: 
		case TFieldType.ftBCD: 
			result = typeof(decimal);
			break;
		case TFieldType.ftDate: 
			result = typeof(DateTime);
			break;
		case TFieldType.ftTime: 
			result = typeof(DateTime);
			break;
		case TFieldType.ftDateTime: 
			result = typeof(DateTime);
			break;
		case TFieldType.ftBytes: 
			result = typeof(byte[]);
			break;
		case TFieldType.ftVarBytes: 
			result = typeof(byte[]);
			break;
		case TFieldType.ftMemo: 
			result = typeof( string);
			break;
		case TFieldType.ftBlob: 
		case TFieldType.ftGraphic: 
		case TFieldType.ftFmtMemo: 
		case TFieldType.ftParadoxOle: 
		case TFieldType.ftDBaseOle: 
		case TFieldType.ftTypedBinary: 
		case TFieldType.ftVariant: 
			result = typeof(object);
			break;
		case TFieldType.ftFixedChar: 
			result = typeof(char[]);
			break;
		case TFieldType.ftLargeint: 
			result = typeof(long);
			break;
		case TFieldType.ftGuid: 
			result = typeof(Guid);
			break;
		case TFieldType.ftTimeStamp: 
			result = typeof(DateTime);
			break;
		case TFieldType.ftFMTBcd: 
			result = typeof(decimal);
			break;
		default: 
			result = typeof(object);
			break;
	}
	return result;
}

/// <summary>
/// Returns the name that starts at the 1-based index Pos in a semicolon-separated list and moves
/// Pos past the next separator. Example with "A;B": Pos 1 returns "A" and sets Pos to 3; Pos 3
/// returns "B" and sets Pos to 4; Pos 4 is past length 3, so the result is empty. A null list
/// counts as length 0.
/// </summary>
internal static string ExtractFieldName([In] string Fields, ref int Pos)
{
	int i;
	int Len = Fields == null ? 0 : Fields.Length;

	i = Pos;
	// The scan stops on the next semicolon or one past the end, so i - Pos is the length of the
	// name.
	while (i <= Len && Fields[i - 1] != ';')
		i++;
	string result = Pos > Len ? "" : Fields.Substring(Pos - 1, i - Pos);
	if (i <= Len && Fields[i - 1] == ';')
		i++;
	Pos = i;
	return result;
}

/// <summary>
/// Makes a field name usable in an expression. When FindDelimiter, given the InvalidCharArray
/// characters, returns more than 1, the name is wrapped in square brackets and a backslash is put
/// before each ']' inside it; otherwise the name comes back unchanged.
/// </summary>
internal static string ValidFieldNameForExpression([In] string FieldName)
{
	int i, j;
	System.Text.StringBuilder RTEfield;
	if (StrUtils.FindDelimiter(new System.String(InvalidCharArray, 0, InvalidCharArray.Length), FieldName) > 1)
	{
		// Pos is 1-based, so subtracting one gives the builder index of the first ']', or -1 when
		// there is none.
		i = Elrevia.Delphi.Units.System.Pos("]", FieldName) - 1;
		if (i >= 0)
		{
			j = 0;
			RTEfield = new System.Text.StringBuilder(FieldName);
			// Searches run on the unchanged FieldName while the builder grows by one character per
			// pass, so j shifts each insert index. Example with "a]b]": the ']' at index 1 gives
			// "a\]b]", the one at index 3 is inserted at 4 to give "a\]b\]", and wrapping yields
			// "[a\]b\]]".
			do {
				RTEfield.Insert(i + j, '\\');
				j++;
				// PosEx takes a 1-based start, so i + 2 begins just after the ']' that was just
				// escaped.
				i = StrUtils.PosEx("]", FieldName, i + 2) - 1;
			} while (!(i < 0));
			RTEfield.Insert(0, '[');
			RTEfield.Append(']');
			return RTEfield.ToString();
		}
		else
			return SysUtils.Format("[%s]", new System.Object[]{FieldName});
	}
	else
		return FieldName;
}

/// <summary>
/// Null becomes the library's Null variant. A value whose runtime type already equals ColType
/// passes through, as does any field type outside ftString, the ftDate to ftDateTime range and the
/// ftTimeStamp to ftFMTBcd range. These range tests rely on the declared order of TFieldType.
/// </summary>
internal static object CoerceDataType(object Data, TFieldType FieldType, Type ColType)
{
	TBcd FieldValue = default(TBcd);
	FieldValue.__Initialize__();
	
	object result;
	if (Data == null)
		result = Variants.Null();
	else if (!Data.GetType().Equals(ColType) && 
	(FieldType == TFieldType.ftString || FieldType >= TFieldType.ftDate && 
	FieldType <= TFieldType.ftDateTime || 
	FieldType >= TFieldType.ftTimeStamp && 
	FieldType <= TFieldType.ftFMTBcd))
	{
		// convert BCD types to string value 
		// convert date/time types to DateTime 
		switch (FieldType)
		{
			// Text becomes an AnsiString when the column holds AnsiString and a plain string
			// otherwise; both are built with VarToStr.
			case TFieldType.ftString: 
			{
				if (Type.Equals(ColType, typeof(AnsiString)))
				{
					return new AnsiString(Variants.VarToStr(Data));
				}
				else
					return Variants.VarToStr(Data);
			}
			
			// Only a TDateTime is converted, through its DateTime cast; any other value is
			// returned as given.
			case TFieldType.ftDate: 
			case TFieldType.ftTime: 
			case TFieldType.ftDateTime: 
			{
				if (Data is TDateTime)
					return (DateTime)(TDateTime)Data;
				else
					return Data;
			}
			
			// A TSQLTimeStamp column gets Data unchanged. Otherwise a TSQLTimeStamp value is
			// rendered with the current ShortDateFormat, a space and LongTimeFormat, and any other
			// value goes through VarToStr.
			case TFieldType.ftTimeStamp: 
			{
				if (Type.Equals(ColType, typeof(TSQLTimeStamp)))
				{
					return Data;
				}
				else if (Data is TSQLTimeStamp)
				{
					TSQLTimeStamp V;
					V = (TSQLTimeStamp) Data;
					return V.ToString(SysUtils.FormatSettings.ShortDateFormat + " " + SysUtils.FormatSettings.LongTimeFormat);
				}
				else
					return Variants.VarToStr(Data);
			}
			
			// A TBcd column gets Data unchanged. Otherwise a TBcd value is set to the precision
			// that GetDecimalPlaces(false) reports and rendered as a string, and any other value
			// goes through VarToStr.
			case TFieldType.ftFMTBcd: 
			{
				if (Type.Equals(ColType, typeof(TBcd)))
				{
					return Data;
				}
				else if (Data is TBcd)
				{
					// Unboxing copies the struct, so RequiredPrecision changes only this local
					// copy and not the boxed value in Data.
					FieldValue = (TBcd) Data;
					FieldValue.RequiredPrecision(MaskUtils.GetDecimalPlaces(false));
					return FieldValue.ToString();
				}
				else
					return Variants.VarToStr(Data);
			}
			
			default: 
			{
				return Data;
			}
			
		}
	}
	else
		result = Data;
	return result;
}

/// <summary>
/// Passes the sender to the application-wide hook in Classes when one is assigned; with no hook it
/// does nothing.
/// </summary>
internal static void ApplicationHandleException(object Sender)
{
	if (Classes.ApplicationHandleException != null)
		Classes.ApplicationHandleException(Sender);
}

/// <summary>
/// Returns the 1-based position of the ']' that closes an escaped name, searching from StartAt and
/// skipping any ']' with a backslash before it. Example with "[a\]b]" and StartAt 2: the ']' at 4
/// follows a backslash, so the search resumes at 5 and returns 6. With no closing bracket it
/// returns Length + 1; a null string counts as length 0.
/// </summary>
internal static int EndOfEscapedName(string S, int StartAt)
{
	// Find the matching unescaped quote 
	int I;
	I = S == null ? 0 : S.Length;
	int TempP = StartAt;
	
	if (TempP <= I)
		do
		{
			TempP = StrUtils.PosEx("]", S, TempP);
			if (TempP <= 0)
			{
				break;
			}
			else if (TempP > StartAt && S[TempP - 1 - 1] == '\\')
			{
				// it was escaped so skip over it 
				TempP++;
			}
			else
				return TempP;
		} while (!(TempP > I));
	return I + 1;
}

// Not guaranteed to work off of a properly formatted index fields string 
// but is guaranteed to end up with a clean, semicolon delimited list of fields 
internal static string SortToIndexFieldNames(string Value)
{
	// Reduces ORDER BY style text to a semicolon list. " DESC" and " ASC" are removed first; then
	// a single scan turns commas outside brackets into semicolons, drops spaces outside brackets
	// and strips the brackets, keeping any ']' escaped with a backslash. Example: "[Last Name]
	// DESC, Id" becomes "[Last Name], Id" and then "Last Name;Id".
	int I;
	bool FieldNameSegment;
	System.Text.StringBuilder Result = new System.Text.StringBuilder(Value);
	// Note that after this function call, desc and asc keywords are removed.
	// Field names are delimited by a semicolon and field names are bracketed with [ ]
	Result.Replace(" DESC", "");	// Remove descending keyword 
	// StringBuilder.Replace is case-sensitive, so only the upper-case keywords with a leading
	// space are removed.
	Result.Replace(" ASC", "");	// Remove ascending keyword 
	FieldNameSegment = false;
	I = 0;
	while (I < Result.Length)
	{
		switch (Result[I])
		{
			case ',': 
			if (!FieldNameSegment)
				Result.Replace(',', ';', I, 1);
			else
				I++;
			break;
			
			case ' ': 
			if (!FieldNameSegment)
				Result.Remove(I, 1);
			else
				I++;
			break;
			
			// Outside a name, '[' opens one and is dropped; inside a name, commas, spaces and '['
			// are all kept as text.
			case '[': 
			if (!FieldNameSegment)
			{
				// Field name escape is starting 
				FieldNameSegment = true;
				Result.Remove(I, 1);
			}
			else
				I++;	// Assume it is part of the field name 
			break;
			
			// For "\]" the backslash is removed and I++ steps over the ']', so the ']' stays in
			// the name without closing it. A backslash with no ']' after it is kept.
			case '\\': 
			if (I + 1 < Result.Length && Result[I + 1] == ']')
				Result.Remove(I, 1);
			// Field name escape character is removed 
			I++;
			break;
			
			// Any ']' that the escape case did not skip closes the name and is removed, even when
			// no name was open.
			case ']': 
			FieldNameSegment = false;	// Field name escape is ending 
			Result.Remove(I, 1);
			break;
			
			default: 
			I++;
			break;
			
		}
	}
	return Result.ToString();
}

/// <summary>
/// Adds one DataColumn per field, in order, typed through FieldTypeToSystemType. Each column copies
/// the field's read-only flag, its required flag as the inverse of AllowDBNull, its display label,
/// its size and its default expression. A name the table already has makes Columns.Add throw
/// DuplicateNameException, and later fields are then not added.
/// </summary>
internal static void GenerateColumns(DataTable ADataTable, TFields FieldData)
{
	DataColumn AColumn;
	int Counter;
	TField FField;
	
	for (Counter = 0; Counter < FieldData.Count; Counter++)
	{
		FField = FieldData[Counter];
		AColumn = new DataColumn(FField.FieldName, FieldTypeToSystemType(FField.DataType));
		ADataTable.Columns.Add(AColumn);
		AColumn.ReadOnly = FField.ReadOnly;
		AColumn.AllowDBNull = !FField.Required;
		AColumn.Caption = FField.DisplayLabel;
		AColumn.ColumnName = FField.FieldName;
		// MaxLength is set only for string columns, which come from ftString, ftWideString and
		// ftMemo.
		if (AColumn.DataType == typeof(string))
			AColumn.MaxLength = FField.Size;
		
		// Autoincrement fields count from 1 in steps of 1 inside the DataTable; every other column
		// has AutoIncrement explicitly switched off.
		if (FField.DataType == TFieldType.ftAutoInc)
		{
			AColumn.AutoIncrement = true;
			AColumn.AutoIncrementSeed = 1;
			AColumn.AutoIncrementStep = 1;
		}
		else
			AColumn.AutoIncrement = false;
		if (FField.DefaultExpression != null)
			AColumn.DefaultValue = FField.DefaultExpression;
	}
}

} // ADONETDb

} // Units

/// <summary>
/// Handlers receive the dataset, the row and the kind of update, and return their choice through
/// the two ref parameters: the action to take and whether to clear the error.
/// </summary>
public delegate void TADONETUpdateErrorEvent(TDataSet DataSet, object Row, TUpdateKind UpdateKind, ref TBeforeUpdateAction UpdateAction, ref bool ClearError);

public enum TBeforeUpdateAction : byte /*unsigned*/
{
	buaAbort, buaRevert, buaAccept, buaApply, 
}

#region TADONETField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETField : TField
{
	#region TADONETField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TField.__n0a334d9a714ffb93c2afa89e
	{
		/// <summary>
		/// The class object records the runtime type it describes and links FClassParent to the
		/// class object of TField, so the chain follows the inheritance.
		/// </summary>
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETField).TypeHandle;
			FClassParent = TField.__n0a334d9a714ffb93c2afa89e.__nb235c1e93c71e7796b98d39c;
		}
		
		/// <summary>
		/// Creates the class object once and stores it in Instance, which the subclasses'
		/// constructors read as their parent link.
		/// </summary>
		static _Class()
		{
			Instance = new TADONETField._Class();
		}
		
		/// <summary>
		/// Empty override, so this field class accepts every size; TADONETStringField overrides it
		/// again.
		/// </summary>
		protected internal override void CheckTypeSize(int Value)
		{
		}

		
		/// <summary>
		/// Creates a TADONETField, passing AOwner to its constructor, and returns it as an object.
		/// </summary>
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETField._Class

} // TADONETField

#endregion TADONETField

#region TCustomConnector

[TUnitName("Elrevia.Vcl.ADONETDb")]
public abstract partial class TCustomConnector : TDataSet
{
	#region TCustomConnector._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TDataSet.__n43478d742292de702d139db6
	{
		/// <summary>
		/// The abstract connector follows the same pattern, taking its parent link from the
		/// dataset's class object.
		/// </summary>
		public _Class()
		{
			FInstanceTypeHandle = typeof(TCustomConnector).TypeHandle;
			FClassParent = TDataSet.__n43478d742292de702d139db6.__nb235c1e93c71e7796b98d39c;
		}
		
		static _Class()
		{
			Instance = new TCustomConnector._Class();
		}
		
		/// <summary>
		/// Uses Activator.CreateInstance on typeof(TCustomConnector), with AOwner as the only
		/// constructor argument.
		/// </summary>
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = Activator.CreateInstance(typeof(TCustomConnector), AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TCustomConnector._Class

} // TCustomConnector

#endregion TCustomConnector

#region TADONETBooleanField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETBooleanField : TADONETField
{
	#region TADONETBooleanField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TADONETField._Class
	{
		/// <summary>
		/// The boolean, date-time, string, binary, GUID and object field classes all use
		/// TADONETField._Class.Instance as their parent; each factory override creates its own
		/// field type.
		/// </summary>
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETBooleanField).TypeHandle;
			FClassParent = TADONETField._Class.Instance;
		}
		
		static _Class()
		{
			Instance = new TADONETBooleanField._Class();
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETBooleanField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETBooleanField._Class

} // TADONETBooleanField

#endregion TADONETBooleanField

#region TADONETDateTimeField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETDateTimeField : TADONETField
{
	#region TADONETDateTimeField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TADONETField._Class
	{
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETDateTimeField).TypeHandle;
			FClassParent = TADONETField._Class.Instance;
		}
		
		static _Class()
		{
			Instance = new TADONETDateTimeField._Class();
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETDateTimeField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETDateTimeField._Class

} // TADONETDateTimeField

#endregion TADONETDateTimeField

#region TADONETStringField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETStringField : TADONETField
{
	#region TADONETStringField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TADONETField._Class
	{
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETStringField).TypeHandle;
			FClassParent = TADONETField._Class.Instance;
		}
		
		static _Class()
		{
			Instance = new TADONETStringField._Class();
		}
		
		/// <summary>
		/// Rejects only negative sizes, raising a database error with the SInvalidFieldSize message
		/// from DBConsts; zero and positive sizes pass.
		/// </summary>
		protected internal override void CheckTypeSize(int Value)
		{
			if (Value < 0)
				Units.Db.DatabaseError(Elrevia.Delphi.Units.System.Ref(typeof(Units.DBConsts), "Elrevia.Vcl.DBConsts:SInvalidFieldSize"), null);
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETStringField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETStringField._Class

} // TADONETStringField

#endregion TADONETStringField

#region TADONETFloatField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETFloatField : TADONETNumericField
{
	#region TADONETFloatField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TADONETNumericField._Class
	{
		/// <summary>
		/// The float and integer classes sit one level lower, with
		/// TADONETNumericField._Class.Instance as their parent link, matching their base class.
		/// </summary>
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETFloatField).TypeHandle;
			FClassParent = TADONETNumericField._Class.Instance;
		}
		
		static _Class()
		{
			Instance = new TADONETFloatField._Class();
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETFloatField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETFloatField._Class

} // TADONETFloatField

#endregion TADONETFloatField

#region TADONETNumericField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETNumericField : TADONETField
{
	#region TADONETNumericField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TADONETField._Class
	{
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETNumericField).TypeHandle;
			FClassParent = TADONETField._Class.Instance;
		}
		
		static _Class()
		{
			Instance = new TADONETNumericField._Class();
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETNumericField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETNumericField._Class

} // TADONETNumericField

#endregion TADONETNumericField

#region TADONETIntegerField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETIntegerField : TADONETNumericField
{
	#region TADONETIntegerField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TADONETNumericField._Class
	{
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETIntegerField).TypeHandle;
			FClassParent = TADONETNumericField._Class.Instance;
		}
		
		static _Class()
		{
			Instance = new TADONETIntegerField._Class();
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETIntegerField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETIntegerField._Class

} // TADONETIntegerField

#endregion TADONETIntegerField

#region TADONETBinaryField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETBinaryField : TADONETField
{
	#region TADONETBinaryField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TADONETField._Class
	{
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETBinaryField).TypeHandle;
			FClassParent = TADONETField._Class.Instance;
		}
		
		static _Class()
		{
			Instance = new TADONETBinaryField._Class();
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETBinaryField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETBinaryField._Class

} // TADONETBinaryField

#endregion TADONETBinaryField

#region TADONETGuidField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETGuidField : TADONETField
{
	#region TADONETGuidField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TADONETField._Class
	{
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETGuidField).TypeHandle;
			FClassParent = TADONETField._Class.Instance;
		}
		
		static _Class()
		{
			Instance = new TADONETGuidField._Class();
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETGuidField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETGuidField._Class

} // TADONETGuidField

#endregion TADONETGuidField

#region TADONETObjectField

[TUnitName("Elrevia.Vcl.ADONETDb")]
public partial class TADONETObjectField : TADONETField
{
	#region TADONETObjectField._Class
#pragma warning disable 108
	[CLSCompliantAttribute(false)]
	[ComVisibleAttribute(false)]
	public new partial class _Class : TADONETField._Class
	{
		public _Class()
		{
			FInstanceTypeHandle = typeof(TADONETObjectField).TypeHandle;
			FClassParent = TADONETField._Class.Instance;
		}
		
		static _Class()
		{
			Instance = new TADONETObjectField._Class();
		}
		
		public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
		{
			object _result;
			_result = new TADONETObjectField(AOwner);
			return _result;
		}
	}
#pragma warning restore 108
	#endregion // TADONETObjectField._Class

} // TADONETObjectField

#endregion TADONETObjectField

} // Elrevia.Vcl
