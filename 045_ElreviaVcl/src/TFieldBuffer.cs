using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The native layout of a field value in a record buffer, and the conversions between it and
    /// the field's .NET value: strings are zero-terminated ANSI (wide strings UTF-16), Smallint,
    /// Word, Integer and Largeint are 2/2/4/8-byte integers, Boolean is a 2-byte WordBool, Float
    /// and Currency are doubles, Date is the day number counted from 1 January of year 1 plus one,
    /// Time the milliseconds since midnight, DateTime the milliseconds since 1 January of year 1
    /// as a double, BCD and FMTBcd are TBcd's 34 bytes, TimeStamp is TSQLTimeStamp, Bytes are
    /// Size bytes and VarBytes a 2-byte length followed by the bytes.
    /// </summary>
    internal static class TFieldBuffer
    {
        private const int BcdSize = 34;

        /// <summary>
        /// Bytes a value of DataType takes in a record buffer. String types add one byte for the
        /// zero terminator and wide strings a two-byte one, so Size 20 gives 21 for ftString and 42
        /// for ftWideString. Types not listed get 0 bytes.
        /// </summary>
        internal static int NativeSize(TFieldType DataType, int Size)
        {
            switch (DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                    return Size + 1;
                case TFieldType.ftWideString:
                    return (Size + 1) * 2;
                case TFieldType.ftSmallint:
                case TFieldType.ftWord:
                case TFieldType.ftBoolean:
                    return 2;
                case TFieldType.ftInteger:
                case TFieldType.ftAutoInc:
                case TFieldType.ftDate:
                case TFieldType.ftTime:
                    return 4;
                case TFieldType.ftLargeint:
                case TFieldType.ftFloat:
                case TFieldType.ftCurrency:
                case TFieldType.ftDateTime:
                    return 8;
                case TFieldType.ftBCD:
                case TFieldType.ftFMTBcd:
                    return BcdSize;
                case TFieldType.ftTimeStamp:
                    return Marshal.SizeOf(typeof(TSQLTimeStamp));
                case TFieldType.ftGuid:
                    // 38 characters of the braced "B" Guid text written by FromValue, plus the
                    // terminator.
                    return 39;
                case TFieldType.ftBytes:
                    return Size;
                case TFieldType.ftVarBytes:
                    // Two-byte length prefix ahead of up to Size data bytes.
                    return Size + 2;
                default:
                    return 0;
            }
        }

        internal static void Clear(IntPtr Buffer, int Size)
        {
            for (int i = 0; i < Size; i++)
            {
                Marshal.WriteByte(Buffer, i, 0);
            }
        }

        private static readonly DateTime Origin = new DateTime(1, 1, 1);

        internal static object ToValue(TField Field, IntPtr Buffer)
        {
            switch (Field.DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                case TFieldType.ftGuid:
                    {
                        string text = Marshal.PtrToStringAnsi(Buffer) ?? "";
                        // An empty buffer reads back as "" rather than a Guid, since an empty
                        // string cannot be parsed as one.
                        return Field.DataType == TFieldType.ftGuid && text.Length > 0 ? (object)new Guid(text) : text;
                    }
                case TFieldType.ftWideString:
                    return Marshal.PtrToStringUni(Buffer) ?? "";
                case TFieldType.ftSmallint:
                    return Marshal.ReadInt16(Buffer);
                case TFieldType.ftWord:
                    // Reinterprets the stored bits, so a stored -1 reads back as 65535.
                    return unchecked((ushort)Marshal.ReadInt16(Buffer));
                case TFieldType.ftBoolean:
                    // Any nonzero value counts as true, while FromValue always writes -1.
                    return Marshal.ReadInt16(Buffer) != 0;
                case TFieldType.ftInteger:
                case TFieldType.ftAutoInc:
                    return Marshal.ReadInt32(Buffer);
                case TFieldType.ftLargeint:
                    return Marshal.ReadInt64(Buffer);
                case TFieldType.ftFloat:
                    return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Buffer));
                case TFieldType.ftCurrency:
                    // Stored as a double. The cast to decimal throws for NaN, infinities and
                    // values outside decimal's range.
                    return (decimal)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Buffer));
                case TFieldType.ftDate:
                    // Day 1 is 1 January of year 1, so 1 gives 0001-01-01 and 366 gives
                    // 0002-01-01.
                    return Origin.AddDays(Marshal.ReadInt32(Buffer) - 1);
                case TFieldType.ftTime:
                    // Times carry the OLE date zero, 30 December 1899. For example, 3600000 gives
                    // 01:00 on that day.
                    return DateTime.FromOADate(0).AddMilliseconds(Marshal.ReadInt32(Buffer));
                case TFieldType.ftDateTime:
                    return Origin.AddMilliseconds(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Buffer)));
                case TFieldType.ftBCD:
                case TFieldType.ftFMTBcd:
                    {
                        byte[] bytes = new byte[BcdSize];
                        Marshal.Copy(Buffer, bytes, 0, BcdSize);
                        TBcd value = TBcd.FromBytes(bytes);
                        if (Field.DataType == TFieldType.ftBCD)
                        {
                            // ftBCD comes back as a decimal through invariant text, so the
                            // separator matches on both sides. ftFMTBcd keeps the TBcd.
                            return decimal.Parse(value.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        return value;
                    }
                case TFieldType.ftTimeStamp:
                    return (TSQLTimeStamp)Marshal.PtrToStructure(Buffer, typeof(TSQLTimeStamp));
                case TFieldType.ftBytes:
                    {
                        byte[] bytes = new byte[Field.Size];
                        Marshal.Copy(Buffer, bytes, 0, bytes.Length);
                        return bytes;
                    }
                case TFieldType.ftVarBytes:
                    {
                        // Clamped to Field.Size, so a stored length above Size never reads past
                        // the data bytes.
                        int length = Math.Min(unchecked((ushort)Marshal.ReadInt16(Buffer)), Field.Size);
                        byte[] bytes = new byte[length];
                        Marshal.Copy(Buffer + 2, bytes, 0, length);
                        return bytes;
                    }
                default:
                    return null;
            }
        }

        internal static void FromValue(TField Field, object Value, IntPtr Buffer)
        {
            // The field converts the value first, and the shared overload then writes it.
            FromValue(Field.DataType, Field.Size, Field.ConvertToFieldValue(Value), Buffer);
        }

        /// <summary>
        /// Writes a value of DataType in its native layout; Size is the declared size of the
        /// string and byte types (longer values are cut to it).
        /// </summary>
        internal static void FromValue(TFieldType DataType, int Size, object value, IntPtr Buffer)
        {
            switch (DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                case TFieldType.ftGuid:
                    {
                        // A Guid is written braced and upper-case, 38 characters.
                        string text = DataType == TFieldType.ftGuid && value is Guid ? ((Guid)value).ToString("B").ToUpperInvariant() : Convert.ToString(value);
                        byte[] bytes = Encoding.Default.GetBytes(text);
                        // The cut is counted in encoded bytes, not characters. With Size 10,
                        // "Hello world" keeps 10 bytes and gets the terminator at offset 10.
                        int length = Math.Min(bytes.Length, NativeSize(DataType, Size) - 1);
                        Marshal.Copy(bytes, 0, Buffer, length);
                        Marshal.WriteByte(Buffer, length, 0);
                        break;
                    }
                case TFieldType.ftWideString:
                    {
                        string text = Convert.ToString(value);
                        // The cut is counted in UTF-16 chars. With the added terminator, the text
                        // fills at most (Size + 1) * 2 bytes.
                        if (text.Length > Size)
                        {
                            text = text.Substring(0, Size);
                        }
                        char[] chars = (text + "\0").ToCharArray();
                        Marshal.Copy(chars, 0, Buffer, chars.Length);
                        break;
                    }
                case TFieldType.ftSmallint:
                    // Convert throws OverflowException for values outside the 16-bit range.
                    Marshal.WriteInt16(Buffer, Convert.ToInt16(value));
                    break;
                case TFieldType.ftWord:
                    Marshal.WriteInt16(Buffer, unchecked((short)Convert.ToUInt16(value)));
                    break;
                case TFieldType.ftBoolean:
                    // True is written as -1, with all bits set.
                    Marshal.WriteInt16(Buffer, (short)(Convert.ToBoolean(value) ? -1 : 0));
                    break;
                case TFieldType.ftInteger:
                case TFieldType.ftAutoInc:
                    Marshal.WriteInt32(Buffer, Convert.ToInt32(value));
                    break;
                case TFieldType.ftLargeint:
                    Marshal.WriteInt64(Buffer, Convert.ToInt64(value));
                    break;
                case TFieldType.ftFloat:
                case TFieldType.ftCurrency:
                    Marshal.WriteInt64(Buffer, BitConverter.DoubleToInt64Bits(Convert.ToDouble(value)));
                    break;
                case TFieldType.ftDate:
                    // The time of day is dropped. The +1 mirrors ToValue, so 0001-01-02 is stored
                    // as 2.
                    Marshal.WriteInt32(Buffer, (int)(Convert.ToDateTime(value).Date - Origin).TotalDays + 1);
                    break;
                case TFieldType.ftTime:
                    // The date is dropped and fractions of a millisecond are truncated, so 01:00
                    // is stored as 3600000.
                    Marshal.WriteInt32(Buffer, (int)Convert.ToDateTime(value).TimeOfDay.TotalMilliseconds);
                    break;
                case TFieldType.ftDateTime:
                    Marshal.WriteInt64(Buffer, BitConverter.DoubleToInt64Bits((Convert.ToDateTime(value) - Origin).TotalMilliseconds));
                    break;
                case TFieldType.ftBCD:
                case TFieldType.ftFMTBcd:
                    {
                        // Anything other than a TBcd goes through decimal and invariant text.
                        TBcd bcd = value is TBcd ? (TBcd)value : TBcd.Parse(Convert.ToDecimal(value).ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
                        byte[] bytes = TBcd.ToBytes(bcd);
                        // At most 34 bytes are copied. If ToBytes returns fewer, the rest of the
                        // buffer keeps its old content.
                        Marshal.Copy(bytes, 0, Buffer, Math.Min(bytes.Length, BcdSize));
                        break;
                    }
                case TFieldType.ftTimeStamp:
                    // False: whatever the buffer held before is overwritten without being released
                    // first.
                    Marshal.StructureToPtr(value is TSQLTimeStamp ? (TSQLTimeStamp)value : TSQLTimeStamp.FromDateTime(Convert.ToDateTime(value)), Buffer, false);
                    break;
                case TFieldType.ftBytes:
                    {
                        byte[] bytes = (byte[])value;
                        // A shorter array leaves the remaining bytes of the buffer unchanged.
                        Marshal.Copy(bytes, 0, Buffer, Math.Min(bytes.Length, Size));
                        break;
                    }
                case TFieldType.ftVarBytes:
                    {
                        byte[] bytes = (byte[])value;
                        int length = Math.Min(bytes.Length, Size);
                        // The length written never exceeds Size, which is also the limit ToValue
                        // applies on reading.
                        Marshal.WriteInt16(Buffer, (short)length);
                        Marshal.Copy(bytes, 0, Buffer + 2, length);
                        break;
                    }
            }
        }

        internal static object BlobToValue(TField Field, byte[] Bytes)
        {
            switch (Field.DataType)
            {
                case TFieldType.ftMemo:
                case TFieldType.ftFmtMemo:
                case TFieldType.ftOraClob:
                    // Memo types decode with the same Encoding.Default that ValueToBlob uses for
                    // text. Other types keep the raw bytes.
                    return Encoding.Default.GetString(Bytes);
                default:
                    return Bytes;
            }
        }

        internal static byte[] ValueToBlob(TField Field, object Value)
        {
            if (Value is byte[])
            {
                // A byte array is returned as the same instance. Anything else is encoded as text,
                // and null becomes an empty array.
                return (byte[])Value;
            }
            return Encoding.Default.GetBytes(Convert.ToString(Value));
        }
    }
}
