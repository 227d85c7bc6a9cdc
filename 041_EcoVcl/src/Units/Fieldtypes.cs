/*
 * Translates between .NET types, including System.Data.SqlTypes and the library's own value types,
 * and the TFieldType codes in both directions. SystemTypeToFieldType first classifies a type by
 * its TypeCode. Types that fall under TypeCode.Object are then matched against a fixed list of
 * exact types. FieldTypeToSystemType is a plain switch. The two maps do not form a round trip: for
 * example UInt32 maps to ftBCD, which maps back to Decimal, and Single maps to ftFloat, which maps
 * back to Double.
 */
using System;
using System.Data.SqlTypes;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Eco.Vcl.Units
{
	public sealed class Fieldtypes 
	{
		/// <summary>
		/// Primitive types are resolved by TypeCode alone, and enums take their underlying
		/// integer's TypeCode. Any type with no match ends as ftUnknown, or as ftVariant if its
		/// TypeCode is Object.
		/// </summary>
		public static TFieldType SystemTypeToFieldType(Type SystemType)
		{
			TFieldType result;

			// A null type gives TypeCode.Empty, which reaches the default case and returns
			// ftUnknown without SystemType being dereferenced.
			switch (System.Type.GetTypeCode(SystemType))
			{
				case TypeCode.Boolean :
					result = TFieldType.ftBoolean;
					break;

				case TypeCode.Char :
					result = TFieldType.ftWideString;
					break;

				case TypeCode.DateTime :
					result = TFieldType.ftDateTime;
					break;

				case TypeCode.Decimal :
					result = TFieldType.ftBCD;
					break;

				case TypeCode.Double :
				case TypeCode.Single :
					result = TFieldType.ftFloat;
					break;

				// SByte and Byte share the smallint code with Int16, so the reverse map gives
				// Int16 for all three.
				case TypeCode.SByte :
				case TypeCode.Byte :
				case TypeCode.Int16 :
					result = TFieldType.ftSmallint;
					break;

				case TypeCode.UInt16 :
					result = TFieldType.ftWord;
					break;

				case TypeCode.Int32 :
					result = TFieldType.ftInteger;
					break;

				// UInt32 can exceed Int32's range, so it is sent to ftBCD, while UInt64 shares
				// ftLargeint with Int64.
				case TypeCode.UInt32 :
					result = TFieldType.ftBCD;
					break;

				case TypeCode.Int64 :
				case TypeCode.UInt64 :
					result = TFieldType.ftLargeint;
					break;

				case TypeCode.String :
					result = TFieldType.ftWideString;
					break;

				case TypeCode.Object :
					result = TFieldType.ftVariant;
					break;

				default :
					result = TFieldType.ftUnknown;
					break;
			}

			// Byte arrays, Guid and the SqlTypes structs all have TypeCode.Object, so they are
			// identified here by exact type equality. Subclasses and any type not listed stay
			// ftVariant.
			if (result == TFieldType.ftVariant)
			{
				if (SystemType.Equals(typeof(System.Byte[])) || SystemType.Equals(typeof(SqlBinary)))
					result = TFieldType.ftBytes;
				else if (SystemType.Equals(typeof(Guid)) || SystemType.Equals(typeof(SqlGuid)))
					result = TFieldType.ftGuid;
				else if (SystemType.Equals(typeof(SqlBoolean)))
					result = TFieldType.ftBoolean;
				else if (SystemType.Equals(typeof(SqlDateTime)))
					result = TFieldType.ftDateTime;
				else if (SystemType.Equals(typeof(SqlDecimal)))
					result = TFieldType.ftBCD;
				else if (SystemType.Equals(typeof(SqlDouble)) || SystemType.Equals(typeof(SqlSingle)))
					result = TFieldType.ftFloat;
				else if (SystemType.Equals(typeof(SqlInt16)) || SystemType.Equals(typeof(SqlByte)))
					result = TFieldType.ftSmallint;
				else if (SystemType.Equals(typeof(SqlInt32)))
					result = TFieldType.ftInteger;
				else if (SystemType.Equals(typeof(SqlInt64)))
					result = TFieldType.ftLargeint;
				else if (SystemType.Equals(typeof(SqlMoney)))
					result = TFieldType.ftCurrency;
				else if (SystemType.Equals(typeof(SqlString)))
					result = TFieldType.ftWideString;
				else if (SystemType.Equals(typeof(TSQLTimeStamp)))
					result = TFieldType.ftTimeStamp;
				else if (SystemType.Equals(typeof(TBcd)))
					result = TFieldType.ftFMTBcd;
				else if (SystemType.Equals(typeof(AnsiString)))
					result = TFieldType.ftString;

			}
      
			return result;
		}

		/// <summary>
		/// ftUnknown maps to DBNull, which is the reverse of the default case above. The variant,
		/// blob, graphic, OLE and typed-binary codes, and any code not listed, give Object.
		/// </summary>
		public static Type FieldTypeToSystemType(TFieldType FieldType)
		{
			Type result;

			switch (FieldType)
			{
				case TFieldType.ftUnknown :
					result = typeof(System.DBNull);
					break;

				case TFieldType.ftString :
				case TFieldType.ftWideString :
					result = typeof(System.String);
					break;

				case TFieldType.ftSmallint :
					result = typeof(System.Int16);
					break;

				case TFieldType.ftInteger :
				case TFieldType.ftAutoInc :
					result = typeof(System.Int32);
					break;

				case TFieldType.ftWord :
					result = typeof(System.UInt16);
					break;

				case TFieldType.ftBoolean :
					result = typeof(System.Boolean);
					break;

				case TFieldType.ftFloat :
					result = typeof(System.Double);
					break;

				case TFieldType.ftCurrency :
				case TFieldType.ftBCD :
					result = typeof(System.Decimal);
					break;

				case TFieldType.ftDate :
					result = typeof(System.DateTime);
					break;

				case TFieldType.ftTime :
					result = typeof(System.DateTime);
					break;

				case TFieldType.ftDateTime :
					result = typeof(System.DateTime);
					break;

				case TFieldType.ftBytes :
					result = typeof(System.Byte[]);
					break;

				case TFieldType.ftVarBytes :
					result = typeof(System.Byte[]);
					break;

				case TFieldType.ftBlob :
					result = typeof(System.Object);
					break;

				case TFieldType.ftMemo :
					result = typeof(System.String);
					break;

				case TFieldType.ftGraphic :
				case TFieldType.ftFmtMemo :
				case TFieldType.ftParadoxOle :
				case TFieldType.ftDBaseOle :
				case TFieldType.ftTypedBinary :
				case TFieldType.ftVariant :
					result = typeof(System.Object);
					break;

				// Fixed-width character fields map to char arrays, not to string as the
				// variable-length string codes do.
				case TFieldType.ftFixedChar :
				case TFieldType.ftFixedWideChar :
					result = typeof(System.Char[]);
					break;

				case TFieldType.ftLargeint :
					result = typeof(System.Int64);
					break;

				case TFieldType.ftGuid :
					result = typeof(System.Guid);
					break;

				// Timestamp and FMTBcd fields come back as plain DateTime and Decimal, not as
				// TSQLTimeStamp or TBcd.
				case TFieldType.ftTimeStamp :
					result = typeof(System.DateTime);
					break;

				case TFieldType.ftFMTBcd :
					result = typeof(System.Decimal);
					break;

				default :
					result = typeof(System.Object);
					break;


			}

			return result;
		}
	}


}
