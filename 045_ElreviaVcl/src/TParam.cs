using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    public enum TParamType { ptUnknown, ptInput, ptOutput, ptInputOutput, ptResult }

    /// <summary>
    /// One parameter of a query or stored procedure (Db unit): name, direction, type and value.
    /// Bound is set once a value is assigned.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TParam : TCollectionItem
    {
        private object FValue = DBNull.Value;
        private TFieldType FDataType;

        public TParam(TCollection Collection) : base(Collection)
        {
        }

        public TParam(TParams AParams, TParamType AParamType) : base(AParams)
        {
            ParamType = AParamType;
        }

        public string Name { get; set; } = "";
        public TParamType ParamType { get; set; }
        public int Size { get; set; }
        public int Precision { get; set; }
        public int NumericScale { get; set; }
        public bool Bound { get; set; }
        /// <summary>
        /// The value's text in the form a driver takes it; assigning a value clears it.
        /// </summary>
        public string NativeStr { get; set; } = "";

        public TFieldType DataType
        {
            get { return FDataType; }
            set { FDataType = value; }
        }

        public bool IsNull { get { return FValue == null || FValue is DBNull; } }

        /// <summary>
        /// The value; assigning a non-null value to an untyped parameter gives it the value's
        /// type.
        /// </summary>
        public object Value
        {
            get { return FValue; }
            set
            {
                FValue = value ?? DBNull.Value;
                NativeStr = "";
                if (FDataType == TFieldType.ftUnknown && !IsNull)
                {
                    FDataType = TypeOf(FValue);
                }
                Bound = true;
            }
        }

        private static TFieldType TypeOf(object Value)
        {
            switch (Type.GetTypeCode(Value.GetType()))
            {
                case TypeCode.String: return TFieldType.ftString;
                case TypeCode.Boolean: return TFieldType.ftBoolean;
                case TypeCode.Int16:
                case TypeCode.SByte:
                case TypeCode.Byte: return TFieldType.ftSmallint;
                case TypeCode.Int32: return TFieldType.ftInteger;
                case TypeCode.UInt16: return TFieldType.ftWord;
                case TypeCode.Int64:
                case TypeCode.UInt32:
                case TypeCode.UInt64: return TFieldType.ftLargeint;
                case TypeCode.Single:
                case TypeCode.Double: return TFieldType.ftFloat;
                case TypeCode.Decimal: return TFieldType.ftBCD;
                case TypeCode.DateTime: return TFieldType.ftDateTime;
            }
            if (Value is byte[]) return TFieldType.ftBlob;
            if (Value is Guid) return TFieldType.ftGuid;
            if (Value is TBcd) return TFieldType.ftFMTBcd;
            if (Value is TSQLTimeStamp) return TFieldType.ftTimeStamp;
            return TFieldType.ftVariant;
        }

        public string AsString
        {
            get { return IsNull ? "" : Convert.ToString(FValue, CultureInfo.CurrentCulture); }
            set { FDataType = TFieldType.ftString; Value = value; }
        }

        public int AsInteger
        {
            get { return IsNull ? 0 : Convert.ToInt32(FValue, CultureInfo.CurrentCulture); }
            set { FDataType = TFieldType.ftInteger; Value = value; }
        }

        public double AsFloat
        {
            get { return IsNull ? 0 : Convert.ToDouble(FValue, CultureInfo.CurrentCulture); }
            set { FDataType = TFieldType.ftFloat; Value = value; }
        }

        public DateTime AsDateTime
        {
            get { return IsNull ? DateTime.FromOADate(0) : Convert.ToDateTime(FValue, CultureInfo.CurrentCulture); }
            set { FDataType = TFieldType.ftDateTime; Value = value; }
        }

        public void Clear()
        {
            FValue = DBNull.Value;
        }

        /// <summary>
        /// The value for a data buffer: the value itself (null when unassigned).
        /// </summary>
        public object GetData()
        {
            return IsNull ? null : FValue;
        }

        public void SetData(object Buffer)
        {
            Value = Buffer;
        }

        /// <summary>
        /// The size in bytes of the value in its native buffer layout, as GetData(IntPtr) writes
        /// it: string types count their ANSI bytes and the terminating zero, VarBytes its 2-byte
        /// length, blobs their bytes; the other types their fixed size.
        /// </summary>
        public int GetDataSize()
        {
            switch (FDataType)
            {
                case TFieldType.ftUnknown:
                    Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SUnknownFieldType"), new object[] { Name }, null);
                    return 0;
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                case TFieldType.ftMemo:
                case TFieldType.ftFmtMemo:
                    return Encoding.Default.GetByteCount(NativeText()) + 1;
                case TFieldType.ftWideString:
                    return (AsString.Length + 1) * 2;
                case TFieldType.ftBytes:
                    return ValueBytes().Length;
                case TFieldType.ftVarBytes:
                    return ValueBytes().Length + 2;
                case TFieldType.ftBlob:
                case TFieldType.ftGraphic:
                case TFieldType.ftParadoxOle:
                case TFieldType.ftDBaseOle:
                case TFieldType.ftTypedBinary:
                case TFieldType.ftOraBlob:
                case TFieldType.ftOraClob:
                    return ValueBytes().Length;
                default:
                    return TFieldBuffer.NativeSize(FDataType, Size);
            }
        }

        /// <summary>
        /// Writes the value into Buffer in the native layout of its type (GetDataSize bytes):
        /// string types write NativeStr when it is set, else the value's text, zero-terminated;
        /// a null value of a fixed-size type leaves the buffer as it is.
        /// </summary>
        public void GetData(IntPtr Buffer)
        {
            if (FDataType == TFieldType.ftUnknown)
            {
                Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SUnknownFieldType"), new object[] { Name }, null);
            }
            if (Buffer == IntPtr.Zero)
            {
                return;
            }
            switch (FDataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                case TFieldType.ftMemo:
                case TFieldType.ftFmtMemo:
                    {
                        byte[] bytes = Encoding.Default.GetBytes(NativeText());
                        Marshal.Copy(bytes, 0, Buffer, bytes.Length);
                        Marshal.WriteByte(Buffer, bytes.Length, 0);
                        break;
                    }
                case TFieldType.ftWideString:
                    {
                        char[] chars = (AsString + "\0").ToCharArray();
                        Marshal.Copy(chars, 0, Buffer, chars.Length);
                        break;
                    }
                case TFieldType.ftVarBytes:
                    {
                        byte[] bytes = ValueBytes();
                        Marshal.WriteInt16(Buffer, (short)bytes.Length);
                        Marshal.Copy(bytes, 0, Buffer + 2, bytes.Length);
                        break;
                    }
                case TFieldType.ftBytes:
                case TFieldType.ftBlob:
                case TFieldType.ftGraphic:
                case TFieldType.ftParadoxOle:
                case TFieldType.ftDBaseOle:
                case TFieldType.ftTypedBinary:
                case TFieldType.ftOraBlob:
                case TFieldType.ftOraClob:
                    {
                        byte[] bytes = ValueBytes();
                        Marshal.Copy(bytes, 0, Buffer, bytes.Length);
                        break;
                    }
                default:
                    if (!IsNull)
                    {
                        TFieldBuffer.FromValue(FDataType, Size, FValue, Buffer);
                    }
                    break;
            }
        }

        private string NativeText()
        {
            return string.IsNullOrEmpty(NativeStr) ? AsString : NativeStr;
        }

        /// <summary>
        /// The value as bytes: a byte array as it is, anything else as its ANSI text.
        /// </summary>
        private byte[] ValueBytes()
        {
            if (IsNull)
            {
                return new byte[0];
            }
            return FValue as byte[] ?? Encoding.Default.GetBytes(AsString);
        }

        /// <summary>
        /// Takes the value and type of a field, or everything of another parameter.
        /// </summary>
        public void AssignField(TField Field)
        {
            Name = Field.FieldName;
            FDataType = Field.DataType;
            Size = Field.Size;
            Value = Field.Value;
        }

        public void AssignFieldValue(TField Field, object Value)
        {
            FDataType = Field.DataType;
            this.Value = Value;
        }

        public override void Assign(TPersistent Source)
        {
            TParam source = Source as TParam;
            if (source == null)
            {
                base.Assign(Source);
                return;
            }
            Name = source.Name;
            ParamType = source.ParamType;
            FDataType = source.FDataType;
            Size = source.Size;
            Precision = source.Precision;
            NumericScale = source.NumericScale;
            FValue = source.FValue;
            Bound = source.Bound;
            NativeStr = source.NativeStr;
        }

        protected internal override string GetDisplayName()
        {
            return Name;
        }
    }
}
