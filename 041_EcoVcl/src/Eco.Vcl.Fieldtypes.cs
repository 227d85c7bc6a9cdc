/*
 * Field classes for integer, binary, GUID and untyped object values, each translating between the
 * base field's typed accessors and the raw value kept through GetData and SetData. The integer,
 * binary and GUID getters substitute a neutral result (0, an empty string, an empty array,
 * Guid.Empty) when GetData reports no data, while the object field converts whatever GetAsVariant
 * yields. Setters funnel into SetData, the integer field only after range checks. The integer
 * field's DataType, chosen through SetFieldType, decides byte widths, data sizes and storage
 * limits; the binary and GUID fields also accept byte arrays on input.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;

namespace Eco.Vcl
{
	[TUnitName(@"Eco.Vcl.Fieldtypes")]
	[ToolboxItem(false)]
	public class TADONETIntegerField : TADONETNumericField
	{
		/// <summary>
		/// FMinRange and FMaxRange are the limits of the storage type set by SetFieldType;
		/// FMinValue and FMaxValue are optional user limits that must lie inside them.
		/// </summary>
		internal Int64 FMinRange = 0;
		internal Int64 FMaxRange = 0;
		internal Int64 FMinValue = 0;
		internal Int64 FMaxValue = 0;

		internal void CheckRange(Int64 Value, Int64 Min, Int64 Max)
		{
			if ((Value < Min) || (Value > Max))
				RangeError(((double)(Value)), ((double)(Min)), ((double)(Max)));
		}

		internal void SetMaxValue(Int64 Value)
		{
			// Checked against the storage limits, which stay 0 until SetFieldType runs, so a
			// nonzero MaxValue set before it raises the range error.
			CheckRange(Value, FMinRange, FMaxRange);
			FMaxValue = Value;
		}

		internal void SetMinValue(Int64 Value)
		{
			// The same storage-limit check as SetMaxValue applies here.
			CheckRange(Value, FMinRange, FMaxRange);
			FMinValue = Value;
		}

		[Browsable(false)]
		public Int64 AsLargeInt {get{ return GetAsLargeint(); } set{ SetAsLargeint(value); }}
		[Browsable(false)]
		public Int64 Value {get{ return GetAsLargeint(); } set{ SetAsLargeint(value); }}
		[Browsable(true)]
		[DefaultValue(0L)]
		public Int64 MaxValue {get{ return FMaxValue; } set{ SetMaxValue(value); }}
		[Browsable(true)]
		[DefaultValue(0L)]
		public Int64 MinValue {get{ return FMinValue; } set{ SetMinValue(value); }}
		protected internal override byte[] GetAsByteArray()
		{
			byte[] Result = default(byte[]);

			// The byte count follows DataType: ftSmallint and ftWord give 2 bytes, ftLargeint 8,
			// and every other type the 4 bytes of an Int32.
			switch (DataType)
			{
				case TFieldType.ftSmallint: Result = BitConverter.GetBytes(((Int16)(GetAsInteger()))); break;
				case TFieldType.ftWord: Result = BitConverter.GetBytes(((UInt16)(GetAsInteger()))); break;
				case TFieldType.ftLargeint: Result = BitConverter.GetBytes(GetAsLargeint()); break;
				default: Result = BitConverter.GetBytes(GetAsInteger()); break;
			}

			return Result;
		}

		protected internal override double GetAsFloat()
		{
			double Result = 0;

			Result = ((double)(GetAsLargeint()));
			return Result;
		}

		protected internal override Int32 GetAsInteger()
		{
			Int32 Result = 0;
			Int64 LocalValue = 0;

			// A missing value reads as 0 rather than failing.
			if (GetValue(ref LocalValue))
				Result = ((Int32)(LocalValue));
			else
				Result = 0;

			return Result;
		}

		protected internal Int64 GetAsLargeint()
		{
			Int64 Result = 0;
			if (! GetValue(ref Result))
				Result = 0L;

			return Result;
		}

		protected internal override string GetAsString()
		{
			string Result = default(string);
			Int64 LocalValue = 0;

			if (GetValue(ref LocalValue))
				Result = SysUtils.IntToStr(LocalValue);
			else
				Result = "";

			return Result;
		}

		protected internal override Int32 GetDataSize()
		{
			Int32 Result = 0;

			switch (DataType)
			{
				case TFieldType.ftSmallint:
				case TFieldType.ftWord: Result = 2; break;
				case TFieldType.ftInteger:
				case TFieldType.ftAutoInc: Result = 4; break;
				case TFieldType.ftLargeint: Result = 8; break;
				default: Result = Size; break;
			}

			return Result;
		}

		protected internal override Int32 GetDefaultWidth()
		{
			Int32 Result = 0;

			if (DataType == TFieldType.ftLargeint)
				Result = 15;
			else
				Result = base.GetDefaultWidth();

			return Result;
		}

		protected internal override void GetText(ref string Text, bool DisplayText)
		{
			Int64 V = 0;
			string fmt = default(string);
			if (GetValue(ref V))
			{
				// Display text always uses DisplayFormat; edit text uses EditFormat and falls back
				// to DisplayFormat when EditFormat is empty. With no format at all the plain
				// integer string is produced; otherwise the value is formatted as a double.
				if (DisplayText || (FEditFormat == ""))
					fmt = FDisplayFormat;
				else
					fmt = FEditFormat;
				if (fmt == "")
					Text = SysUtils.IntToStr(V);
				else
					Text = SysUtils.FormatFloat(fmt, ((double)(V)));
			}
			else
				Text = "";
		}

		/// <summary>
		/// Returns whether GetData found a value and writes Value only in that case; the callers
		/// supply 0 or an empty string themselves on false.
		/// </summary>
		protected internal bool GetValue(ref Int64 Value)
		{
			bool Result = false;
			object V = null;
			object Data = null;

			Result = GetData(ref V);
			if (Result)
			{

				Data = V;
				Value = ((Int64)(VariantHelper.op_Implicit(Data)));
			}

			return Result;
		}

		protected internal override void SetAsByteArray([In] byte[] Value)
		{
			Int64 V = 0;

			// The array length selects the interpretation: 1 byte is unsigned, 2 bytes are
			// unsigned for ftWord and signed otherwise, and 4 and 8 bytes are signed. For example
			// {0xFF, 0xFF} gives 65535 on an ftWord field and -1 on others. Null, empty and other
			// lengths go to DatabaseErrorFmt.
			switch ((Value != null) ? Value.Length : 0)
			{
				case 1: V = ((Int64)(Value[0])); break;
				case 2: V = (DataType == TFieldType.ftWord) ? ((Int64)(BitConverter.ToUInt16(Value, 0))) : BitConverter.ToInt16(Value, 0); break;
				case 4: V = BitConverter.ToInt32(Value, 0); break;
				case 8: V = BitConverter.ToInt64(Value, 0); break;
				default: Db.DatabaseErrorFmt(DBConsts.SInvalidVarByteArray, new object[] {DisplayName}, ((Component)(null))); break;
			}

			SetData(((object)(V)));
		}

		protected internal override void SetAsFloat(double Value)
		{
			// Math.Round uses banker's rounding, so 2.5 stores 2 and 3.5 stores 4; the checked
			// cast throws OverflowException for values outside Int64.
			SetAsLargeint(checked((Int64)(System.Math.Round(Value))));
		}

		protected internal override void SetAsInteger(Int32 Value)
		{
			SetAsLargeint(Value);
		}

		protected internal void SetAsLargeint(Int64 Value)
		{
			// User limits apply only when MinValue or MaxValue is nonzero; with MinValue 10 and
			// MaxValue 20, storing 25 raises the range error.
			if ((FMinValue != 0L) || (FMaxValue != 0L))
				CheckRange(Value, FMinValue, FMaxValue);
			SetData(((object)(Value)));
		}

		protected internal override void SetVarValue([In][Variant] object Value)
		{
			SetAsLargeint(VariantHelper.op_Implicit(Value));
		}

		public override void SetFieldType(TFieldType Value)
		{
			// Each accepted type sets DataType and the storage limits together; any other type is
			// ignored, leaving both unchanged.
			switch (Value)
			{
				case TFieldType.ftInteger:
				case TFieldType.ftAutoInc:
					SetDataType(Value);
					FMinRange = -2147483648L;
					FMaxRange = 2147483647L;
					break;

				case TFieldType.ftLargeint:
					SetDataType(TFieldType.ftLargeint);
					FMinRange = System.Int64.MinValue;
					FMaxRange = System.Int64.MaxValue;
					break;

				case TFieldType.ftSmallint:
					SetDataType(TFieldType.ftSmallint);
					FMinRange = -32768L;
					FMaxRange = 32767L;
					break;

				case TFieldType.ftWord:
					SetDataType(TFieldType.ftWord);
					FMinRange = 0L;
					FMaxRange = 65535L;
					break;
	        }
		}
	}

	[TUnitName(@"Eco.Vcl.Fieldtypes")]
	[ToolboxItem(false)]
	public class TADONETBinaryField : TADONETField
	{
		protected internal override byte[] GetAsByteArray()
		{
			byte[] Result = default(byte[]);
			object V = null;
			// No data yields an empty array rather than null. A stored byte array is returned as
			// the same instance, and any other stored value goes through
			// WinUtils.StructureToBytes.
			if (! GetData(ref V))
		    	Result = new byte[0];
		    else
		    	if (V.GetType().Equals(typeof(byte[])))
		    		Result = V as byte[];
		    	else
		    		Result = WinUtils.StructureToBytes(V);

			return Result;
		}

		protected internal override string GetAsString()
		{
			string Result = default(string);
			byte[] LocalValue = null;

			LocalValue = GetAsByteArray();
			if (((LocalValue != null) ? LocalValue.Length : 0) == 0)
				Result = "";
			else
				Result = Elrevia.Delphi.Units.System.StringOf(LocalValue);

			return Result;
		}

		protected internal override void GetText(ref string Text, bool DisplayText)
		{
			// Uses the base class's GetAsString, not this class's override.
			Text = base.GetAsString();
		}

		[return: Variant]
		protected internal override object GetAsVariant()
		{
			object Result = null;

			Result = (object)(VariantHelper.op_Implicit(GetAsByteArray()));
			return Result;
		}

		protected internal override Int32 GetDataSize()
		{
			Int32 Result = 0;

			// An unset Size defaults to 256 bytes and ftVarBytes adds 2, so Size 0 with ftVarBytes
			// gives 258.
			if (Size > 0)
				Result = Size;
			else
				Result = 256;

			if (DataType == TFieldType.ftVarBytes)
				Result = ((Int32)((Result+2)));

			return Result;
		}

		protected internal override void SetAsByteArray([In] byte[] Value)
		{
			SetData(Value);
		}

		protected internal override void SetAsString([In] string Value)
		{
			// An empty string clears the field instead of storing an empty array.
			if (Value == "")
				Clear();
			else
				SetAsByteArray(Elrevia.Delphi.Units.System.BytesOf(Value));
		}

		protected internal override void SetText([In] string Value)
		{
			// Text cannot be written on a binary field; AccessError supplies the exception.
			throw AccessError("Text");
		}

		protected internal override void SetVarValue([In][Variant] object Value)
		{
			// Only byte arrays are stored; any other value type goes to DatabaseErrorFmt instead.
			if (((object)(Value)).GetType().Equals(typeof(byte[])))
				SetAsByteArray(Value as byte[]);
			else
				Db.DatabaseErrorFmt(DBConsts.SInvalidVarByteArray, new object[] {DisplayName}, ((Component)(null)));
		}

		public TADONETBinaryField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftBytes);
		}

		public override void SetFieldType(TFieldType Value)
		{
			// Types outside the ftBytes to ftVarBytes span of the enumeration are ignored
			// silently.
			if ((Value < TFieldType.ftBytes) || (Value > TFieldType.ftVarBytes))
				return ;

			SetDataType(Value);
		}
	}

	[ToolboxItem(false)]
	[TUnitName(@"Eco.Vcl.Fieldtypes")]
	public class TADONETGuidField : TADONETField
	{
		[Browsable(false)]
		public Guid Value {get{ return GetAsGuid(); } [param: In]set{ SetAsGuid(value); }}
		[Browsable(false)]
		public Guid AsGuid {get{ return GetAsGuid(); } [param: In]set{ SetAsGuid(value); }}
		protected internal override byte[] GetAsByteArray()
		{
			byte[] Result = default(byte[]);

			Result = GetAsGuid().ToByteArray();
			return Result;
		}

		protected internal Guid GetAsGuid()
		{
			Guid Result = new Guid();
			object V = null;

			// Accepts a stored Guid as is. A byte array goes to the Guid constructor, which
			// requires exactly 16 bytes, and any other value is parsed from its string form with
			// StringToGUID. No data gives Guid.Empty.
			if (GetData(ref V))
				if (V is Guid)
					Result = ((Guid)(V));
				else if (V.GetType().Equals(typeof(byte[])))
					Result = new Guid(V as byte[]);
				else
					Result = SysUtils.StringToGUID(V.ToString());
			else
				Result = Guid.Empty;

			return Result;
		}

		protected internal override string GetAsString()
		{
			string Result = default(string);
			Guid G = new Guid();

			G = GetAsGuid();
			// A stored Guid.Empty and a missing value both show as an empty string.
			if (G == Guid.Empty)
				Result = "";
			else
				Result = SysUtils.GUIDToString(G);

			return Result;
		}

		protected internal override Int32 GetDataSize()
		{
			Int32 Result = 0;

			Result = 39;
			return Result;
		}

		protected internal override void SetAsByteArray([In] byte[] Value)
		{
			SetData(((object)(new Guid(Value))));
		}

		protected internal void SetAsGuid([In] Guid Value)
		{
			SetData(((object)(Value)));
		}

		protected internal override void SetAsString([In] string Value)
		{
			SetAsGuid(SysUtils.StringToGUID(Value));
		}

		protected internal override void SetVarValue([In][Variant] object Value)
		{
			// Byte arrays are turned into a Guid before storing; other values reach SetData
			// unchanged.
			if (((object)(Value)).GetType().Equals(typeof(byte[])))
				SetAsByteArray(Value as byte[]);
			else
				SetData(Value);
		}

		public TADONETGuidField(Component AOwner) : base(AOwner)
		{
			SetDataType(TFieldType.ftGuid);
		}
	}

	[TUnitName(@"Eco.Vcl.Fieldtypes")]
	[ToolboxItem(false)]
	public class TADONETObjectField : TADONETField
	{
		/// <summary>
		/// The typed getters convert the variant from GetAsVariant through implicit conversions, so
		/// their results depend on the type of value that was stored.
		/// </summary>
		protected internal override TBcd GetAsBCD()
		{
			TBcd Result = default(TBcd);

			Result = TBcd.op_Implicit(GetAsVariant());
			return Result;
		}

		protected internal override bool GetAsBoolean()
		{
			bool Result = false;

			Result = VariantHelper.op_Implicit(GetAsVariant());
			return Result;
		}

		protected internal override Currency GetAsCurrency()
		{
			Currency Result = 0;

			Result = VariantHelper.op_Implicit(GetAsVariant());
			return Result;
		}

		protected internal override TDateTime GetAsDateTime()
		{
			TDateTime Result = new TDateTime();
			Result = VariantHelper.op_Implicit(GetAsVariant());
			return Result;
		}

		protected internal override double GetAsFloat()
		{
			double Result = 0;

			Result = VariantHelper.op_Implicit(GetAsVariant());
			return Result;
		}

		protected internal override Int32 GetAsInteger()
		{
			Int32 Result = 0;

			Result = VariantHelper.op_Implicit(GetAsVariant());
			return Result;
		}

		protected internal override Elrevia.Vcl.TSQLTimeStamp GetAsSqlTimeStamp()
		{
			Elrevia.Vcl.TSQLTimeStamp Result = new Elrevia.Vcl.TSQLTimeStamp();
			Result = Elrevia.Vcl.TSQLTimeStamp.op_Implicit(GetAsVariant());
			return Result;
		}

		protected internal override string GetAsString()
		{
			string Result = default(string);
			object V = null;

			Eco.ObjectRepresentation.IObject IObj = null;
			if (GetData(ref V))
			{
				// Stored model objects, given directly or through an IObjectProvider, show their
				// DefaultStringRepresentation; other values fall back to the variant's string
				// form.
				if (V is Eco.ObjectRepresentation.IObjectProvider)
					IObj = ((Eco.ObjectRepresentation.IObjectProvider)(V)).AsIObject();
				else
					if (V is Eco.ObjectRepresentation.IObject)
						IObj = ((Eco.ObjectRepresentation.IObject)(V));
			}
			
			if (IObj != null)
				Result = IObj.DefaultStringRepresentation;
			else
				Result = Variants.VarToStr(GetAsVariant());

			return Result;
		}

		protected internal override void SetAsBCD([In] TBcd Value)
		{
			// BCD and SQL timestamp values are stored as strings through SetAsString, while the
			// other setters store the value itself. Currency becomes a decimal and TDateTime a
			// DateTime through FromOADate.
			SetAsString(Value.ToString());
		}

		protected internal override void SetAsBoolean(bool Value)
		{
			SetData(((object)(Value)));
		}

		protected internal override void SetAsCurrency(Currency Value)
		{
			SetData(((object)((decimal)(Value))));
		}

		protected internal override void SetAsDateTime(TDateTime Value)
		{
			SetData(((object)(DateTime.FromOADate((double)(Value)))));
		}

		protected internal override void SetAsFloat(double Value)
		{
			SetData(((object)(Value)));
		}

		protected internal override void SetAsInteger(Int32 Value)
		{
			SetData(((object)(Value)));
		}

		protected internal override void SetAsSQLTimeStamp([In] Elrevia.Vcl.TSQLTimeStamp Value)
		{
			string TimestampStr = default(string);
			TimestampStr = Value.ToString("");
			SetAsString(TimestampStr);
		}

		protected internal override void SetAsString([In] string Value)
		{
			SetData(((object)(Value)));
		}

		protected internal override void SetVarValue([In][Variant] object Value)
		{
			SetData(((object)(Value)));
		}

		public TADONETObjectField(Component AOwner) : base(AOwner)
		{
			// The field is typed ftVariant, matching the untyped values the setters store.
			SetDataType(TFieldType.ftVariant);
		}
	}
}
