using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using static Elrevia.Vcl.Units.ADODB;
using static Elrevia.Vcl.Units.ADOInt;
using static Elrevia.Vcl.Units.ADOConst;
using static Elrevia.Vcl.Units.Db;

namespace Elrevia.Vcl
{
	// The frames of the dataset's nested routines, its record header and the helpers its
	// methods call.
	public partial class TCustomADODataSet
	{
		/// <summary>The bookmark flag of a row that has no bookmark (one past the last flag).</summary>
		internal const TBookmarkFlag bfNA = (TBookmarkFlag)4;

		internal TADOCommand FCommand;

		/// <summary>
		/// The header at the start of every record buffer: the row's ADO bookmark, its bookmark
		/// flag (offset 16), its ADO record status (offset 17) and its record number (offset 21).
		/// The field slots follow it.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Size = 25)]
		internal struct TADORecInfo
		{
			[FieldOffset(0)]
			public TOleVarData Bookmark;

			[FieldOffset(16)]
			private byte FBookmarkFlag;

			[FieldOffset(17)]
			public int RecordStatus;

			[FieldOffset(21)]
			public int RecordNumber;

			public TBookmarkFlag BookmarkFlag
			{
				get { return (TBookmarkFlag)FBookmarkFlag; }
				set { FBookmarkFlag = (byte)value; }
			}
		}

		/// <summary>OpenCursor: what the recordset is opened from and on.</summary>
		internal struct OpenCursorFrame
		{
			public object Source;

			public object ActiveConnection;
		}

		/// <summary>PSSetParams: the parameters given.</summary>
		internal struct PSSetParamsFrame
		{
			public TParams AParams;
		}

		/// <summary>DefineProperties: the filer.</summary>
		internal struct DefinePropertiesFrame
		{
			public TFiler Filer;
		}

		/// <summary>InternalInitFieldDefs: whether the provider reports auto-increment columns.</summary>
		internal struct InternalInitFieldDefsFrame
		{
			public bool HasAutoIncProp;
		}

		/// <summary>SetFieldData: the field and the value's buffer.</summary>
		internal struct SetFieldDataFrame
		{
			public TField Field;

			public IntPtr Buffer;

			public bool NativeFormat;
		}

		/// <summary>GetFieldData: the field, the caller's buffer and the field's variant slot.</summary>
		internal struct GetFieldDataFrame
		{
			public TField Field;

			public IntPtr Buffer;

			public bool NativeFormat;

			public IntPtr DataPtr;

			public TOleVarData LData;
		}

		/// <summary>Names of provider properties.</summary>
		internal static class InternalInitFieldDefsConsts
		{
			internal const string SIsAutoInc = "ISAUTOINCREMENT";
		}

		/// <summary>
		/// CompareBookmarks' result by [Bookmark1 is null, Bookmark2 is null]: two bookmarks (2)
		/// are compared by the recordset; a null one sorts first; two nulls are equal.
		/// </summary>
		internal static class CompareBookmarksConsts
		{
			internal static readonly int[,] RetCodes = { { 2, 1 }, { -1, 0 } };
		}

		// ADO field attributes read when field defs are built.
		private const int adFldFixed = 0x10;
		private const int adFldIsNullable = 0x20;
		private const int adFldMayBeNull = 0x40;
		private const int adFldLong = 0x80;

		/// <summary>The filter group the recordset is filtered by, fgUnassigned for a text filter.</summary>
		internal TFilterGroup GetFilterGroup()
		{
			if (Recordset != null && Filtered)
			{
				object filter = Recordset.Filter;
				if (filter is int)
				{
					return (TFilterGroup)OleEnumToOrd(FilterGroupValues, (uint)(int)filter);
				}
			}
			return FFilterGroup;
		}

		/// <summary>
		/// A condition of the recordset's filter syntax comparing Field with Value: IS NULL for a
		/// null value, quoted text (LIKE with a trailing * when Partial), #date# for times and
		/// invariant numbers otherwise. For example "[Name] LIKE 'Sm*'".
		/// </summary>
		internal static string GetFilterStr(TField Field, object Value, bool Partial)
		{
			string name = "[" + Field.FieldName + "]";
			if (Value == null || Value is DBNull)
			{
				return name + " IS NULL";
			}
			switch (Field.DataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
				case TFieldType.ftWideString:
				case TFieldType.ftMemo:
				case TFieldType.ftFmtMemo:
				case TFieldType.ftGuid:
				{
					string text = Convert.ToString(Value, CultureInfo.InvariantCulture).Replace("'", "''");
					if (Partial)
					{
						return name + " LIKE '" + text + "*'";
					}
					return name + " = '" + text + "'";
				}
				case TFieldType.ftDate:
				case TFieldType.ftTime:
				case TFieldType.ftDateTime:
				{
					DateTime time = Value is double ? DateTime.FromOADate((double)Value) : Convert.ToDateTime(Value, CultureInfo.InvariantCulture);
					return name + " = #" + time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
				}
				case TFieldType.ftBoolean:
					return name + " = " + (Convert.ToBoolean(Value, CultureInfo.InvariantCulture) ? "TRUE" : "FALSE");
				default:
					return name + " = " + Convert.ToString(Value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Filters the recordset to the rows of the current master record: each detail link field
		/// must equal its master field. The result tells whether the recordset's filter changed.
		/// </summary>
		protected internal bool SetDetailFilter()
		{
			TObjectList masterFields = new TObjectList(false);
			TObjectList detailFields = new TObjectList(false);
			string filter = "";
			GetDetailLinkFields(masterFields, detailFields);
			int count = Math.Min(masterFields.Count, detailFields.Count);
			for (int I = 0; I < count; I++)
			{
				string condition = GetFilterStr((TField)detailFields[I], ((TField)masterFields[I]).Value, false);
				filter = filter.Length == 0 ? condition : filter + " AND " + condition;
			}
			if (filter.Length == 0 && string.IsNullOrEmpty(FDetailFilter))
			{
				return false;
			}
			FDetailFilter = filter;
			ActivateTextFilter(filter);
			return true;
		}

		/// <summary>Adds the field def of one recordset column.</summary>
		private static void AddFieldDef(ref InternalInitFieldDefsFrame Frame, [In] TCustomADODataSet Self, Field F, TFieldDefs FieldDefs)
		{
			TFieldType dataType = ADOTypeToFieldType(F.Type_, Self.EnableBCD);
			int attributes = F.Attributes;
			if (dataType == TFieldType.ftUnknown)
			{
				// A column of a type the dataset cannot show gets no field def.
				return;
			}
			if ((attributes & adFldLong) != 0)
			{
				switch (dataType)
				{
					case TFieldType.ftString:
					case TFieldType.ftFixedChar:
					case TFieldType.ftWideString:
						dataType = TFieldType.ftMemo;
						break;
					case TFieldType.ftBytes:
					case TFieldType.ftVarBytes:
						dataType = TFieldType.ftBlob;
						break;
				}
			}
			TFieldDef def = FieldDefs.AddFieldDef();
			def.Name = F.Name;
			switch (dataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
				case TFieldType.ftWideString:
				case TFieldType.ftBytes:
				case TFieldType.ftVarBytes:
					def.Size = F.DefinedSize;
					break;
				case TFieldType.ftGuid:
					def.Size = 38;
					break;
				case TFieldType.ftBCD:
				case TFieldType.ftFMTBcd:
					def.Size = F.NumericScale;
					def.Precision = F.Precision;
					break;
			}
			if (dataType == TFieldType.ftInteger && Frame.HasAutoIncProp)
			{
				Property_ autoInc = F.Properties[(object)InternalInitFieldDefsConsts.SIsAutoInc];
				if (autoInc != null && autoInc.Value is bool && (bool)autoInc.Value)
				{
					dataType = TFieldType.ftAutoInc;
				}
			}
			def.DataType = dataType;
			TFieldAttributes fieldAttributes = 0;
			if ((attributes & (adFldUpdatable | adFldUnknownUpdatable)) == 0)
			{
				fieldAttributes |= TFieldAttributes.faReadonly;
			}
			if ((attributes & (adFldIsNullable | adFldMayBeNull)) == 0 && dataType != TFieldType.ftAutoInc)
			{
				fieldAttributes |= TFieldAttributes.faRequired;
			}
			if ((attributes & adFldFixed) != 0 && (dataType == TFieldType.ftString || dataType == TFieldType.ftWideString))
			{
				fieldAttributes |= TFieldAttributes.faFixed;
			}
			def.Attributes = fieldAttributes;
		}

		/// <summary>
		/// Turns a value written by a field (in the field's data or native format) into the
		/// variant stored in the field's slot: the reverse of CopyFieldValue.
		/// </summary>
		private static void BufferToVarData([In] TCustomADODataSet Self, ref SetFieldDataFrame FieldInfo, ref TOleVarData TempData)
		{
			IntPtr buffer = FieldInfo.Buffer;
			TField field = FieldInfo.Field;
			TempData = default(TOleVarData);
			switch (field.DataType)
			{
				case TFieldType.ftString:
				case TFieldType.ftFixedChar:
				case TFieldType.ftGuid:
					TempData = VariantToOleVarData(Marshal.PtrToStringAnsi(buffer));
					break;
				case TFieldType.ftWideString:
					TempData = VariantToOleVarData(Marshal.PtrToStringUni(buffer));
					break;
				case TFieldType.ftSmallint:
					TempData.VT = VT_I2;
					TempData.iVal = Marshal.ReadInt16(buffer);
					break;
				case TFieldType.ftWord:
					TempData.VT = 18;
					TempData.uiVal = (ushort)Marshal.ReadInt16(buffer);
					break;
				case TFieldType.ftInteger:
				case TFieldType.ftAutoInc:
					TempData.VT = VT_I4;
					TempData.lVal = Marshal.ReadInt32(buffer);
					break;
				case TFieldType.ftFloat:
				case TFieldType.ftCurrency:
					TempData.VT = VT_R8;
					TempData.dblVal = Marshal.ReadInt64(buffer);
					break;
				case TFieldType.ftBCD:
					TempData.VT = VT_CY;
					TempData.cyVal = ReadConverted(Self, field, buffer, FieldInfo.NativeFormat);
					break;
				case TFieldType.ftBoolean:
					TempData.VT = VT_BOOL;
					TempData.vBool = Marshal.ReadInt16(buffer) != 0 ? (ushort)0xFFFF : (ushort)0;
					break;
				case TFieldType.ftDate:
				case TFieldType.ftTime:
				case TFieldType.ftDateTime:
					TempData.VT = VT_DATE;
					TempData.vDate = ReadConverted(Self, field, buffer, FieldInfo.NativeFormat);
					break;
				case TFieldType.ftBytes:
				case TFieldType.ftVarBytes:
				{
					byte[] data = new byte[field.DataSize];
					Marshal.Copy(buffer, data, 0, data.Length);
					TempData = VariantToOleVarData(data);
					break;
				}
				case TFieldType.ftLargeint:
					TempData.VT = 20;
					TempData.int64Val = Marshal.ReadInt64(buffer);
					break;
				case TFieldType.ftBlob:
				case TFieldType.ftMemo:
				case TFieldType.ftGraphic:
				case TFieldType.ftFmtMemo:
				case TFieldType.ftParadoxOle:
				case TFieldType.ftDBaseOle:
				case TFieldType.ftTypedBinary:
				case TFieldType.ftVariant:
					// These fields hand over the whole variant, as CopyFieldValue gives it to them.
					TempData = (TOleVarData)Marshal.PtrToStructure(buffer, typeof(TOleVarData));
					break;
				default:
					DatabaseErrorFmt(SUsupportedFieldType, new object[] { field.DataType.ToString(), field.DisplayName }, null);
					break;
			}
		}

		// Reads the eight-byte value of a field, first turning the native format into the
		// field's data format when NativeFormat is set.
		private static long ReadConverted(TCustomADODataSet Self, TField Field, IntPtr Buffer, bool NativeFormat)
		{
			if (!NativeFormat)
			{
				return Marshal.ReadInt64(Buffer);
			}
			IntPtr temp = Marshal.AllocHGlobal(8);
			try
			{
				Self.DataConvert(Field, Buffer, temp, false);
				return Marshal.ReadInt64(temp);
			}
			finally
			{
				Marshal.FreeHGlobal(temp);
			}
		}
	}

	public partial class TADODataSet
	{
		/// <summary>The class reference of TADODataSet (nested datasets are created as this class).</summary>
		internal static class ClassRef
		{
			internal static DelphiClassRef Value
			{
				get { return DelphiClassRef.Of(typeof(TADODataSet)); }
			}
		}
	}
}
