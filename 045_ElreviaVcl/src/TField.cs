using System;
using System.ComponentModel;
using System.Globalization;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// One column of a dataset (Db unit). A field reads and writes its value through its
    /// dataset's GetFieldData/SetFieldData for the record the dataset's state points at; the
    /// As* accessors convert between the field's type and the requested one.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TField : TComponent
    {
        [CLSCompliant(false)]
        public class __n0a334d9a714ffb93c2afa89e : TComponent.ComponentClass
        {
            public static readonly __n0a334d9a714ffb93c2afa89e __nb235c1e93c71e7796b98d39c = new __n0a334d9a714ffb93c2afa89e(typeof(TField));

            public __n0a334d9a714ffb93c2afa89e()
            {
                FInstanceTypeHandle = typeof(TField).TypeHandle;
            }

            private __n0a334d9a714ffb93c2afa89e(Type AType)
            {
                FInstanceTypeHandle = AType.TypeHandle;
            }

            /// <summary>
            /// Checks a size given to a field of this class; the base field takes no size.
            /// </summary>
            protected internal virtual void CheckTypeSize(int Value)
            {
                // Any nonzero size is rejected; classes whose type carries a size override this.
                if (Value != 0)
                {
                    Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SInvalidFieldSize"), null);
                }
            }
        }

        /// <summary>
        /// The class reference under the name other parts use.
        /// </summary>
        [CLSCompliant(false)]
        public class _Class : __n0a334d9a714ffb93c2afa89e
        {
        }

        private TDataSet FDataSet;
        private string FFieldName = "";
        internal int FFieldNo;
        private TFieldType FDataType;
        private int FSize;
        private bool FRequired;
        private bool FReadOnly;
        private bool FVisible = true;
        private string FDisplayLabel;
        private int FDisplayWidth;
        private TFieldKind FFieldKind = TFieldKind.fkData;
        private string FDefaultExpression;
        private TProviderFlags FProviderFlags = TProviderFlags.pfInUpdate | TProviderFlags.pfInWhere;
        private TDataSet FLookupDataSet;
        private string FLookupKeyFields = "";
        private string FLookupResultField = "";
        private string FKeyFields = "";
        private string FEditMask = "";
        private string FOrigin = "";
        private TAlignment FAlignment;

        public TFieldNotifyEvent OnChange;
        public TFieldNotifyEvent OnValidate;
        public TFieldGetTextEvent OnGetText;
        public TFieldSetTextEvent OnSetText;

        public TField(Component AOwner) : base(AOwner)
        {
        }

        // ---------------------------------------------------------------- properties

        public TDataSet DataSet
        {
            get { return FDataSet; }
            set { SetDataSet(value); }
        }

        /// <summary>
        /// Both the old and the new dataset must be inactive. This method does not assign FDataSet;
        /// SetDataSetField does.
        /// </summary>
        protected internal virtual void SetDataSet(TDataSet ADataSet)
        {
            if (ADataSet == FDataSet)
            {
                return;
            }
            if (FDataSet != null)
            {
                FDataSet.CheckInactive();
                FDataSet.Fields.Remove(this);
            }
            if (ADataSet != null)
            {
                ADataSet.CheckInactive();
                ADataSet.Fields.Add(this);
            }
        }

        internal void SetDataSetField(TDataSet ADataSet)
        {
            FDataSet = ADataSet;
        }

        /// <summary>
        /// Renaming needs an inactive dataset; null is stored as "".
        /// </summary>
        public string FieldName { get { return FFieldName; } set { CheckInactive(); FFieldName = value ?? ""; } }
        public string FullName { get { return FFieldName; } }
        public int FieldNo { get { return FFieldNo; } }
        public TFieldType DataType { get { return FDataType; } }
        public int Size { get { return FSize; } set { CheckInactive(); SetSize(value); } }
        protected internal virtual void SetSize(int Value) { FSize = Value; }
        public int DataSize { get { return GetDataSize(); } }
        public bool Required { get { return FRequired; } set { FRequired = value; } }
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }
        public bool Visible { get { return FVisible; } set { FVisible = value; } }
        /// <summary>
        /// Falls back to FieldName when the label is null or empty.
        /// </summary>
        public string DisplayLabel { get { return string.IsNullOrEmpty(FDisplayLabel) ? FFieldName : FDisplayLabel; } set { FDisplayLabel = value; } }
        public string DisplayName { get { return DisplayLabel; } }
        /// <summary>
        /// Zero or a negative width means "use the type's default".
        /// </summary>
        public int DisplayWidth { get { return FDisplayWidth > 0 ? FDisplayWidth : GetDefaultWidth(); } set { FDisplayWidth = value; } }
        public TFieldKind FieldKind { get { return FFieldKind; } set { CheckInactive(); FFieldKind = value; } }
        /// <summary>
        /// Setting false makes the field fkData even when it was a lookup field, and Lookup does
        /// the same for calculated fields.
        /// </summary>
        public bool Calculated { get { return FFieldKind == TFieldKind.fkCalculated; } set { FieldKind = value ? TFieldKind.fkCalculated : TFieldKind.fkData; } }
        public bool Lookup { get { return FFieldKind == TFieldKind.fkLookup; } set { FieldKind = value ? TFieldKind.fkLookup : TFieldKind.fkData; } }
        public string DefaultExpression { get { return FDefaultExpression; } set { FDefaultExpression = value; } }
        public TProviderFlags ProviderFlags { get { return FProviderFlags; } set { FProviderFlags = value; } }
        public TDataSet LookupDataSet { get { return FLookupDataSet; } set { FLookupDataSet = value; } }
        public string LookupKeyFields { get { return FLookupKeyFields; } set { FLookupKeyFields = value ?? ""; } }
        public string LookupResultField { get { return FLookupResultField; } set { FLookupResultField = value ?? ""; } }
        public string KeyFields { get { return FKeyFields; } set { FKeyFields = value ?? ""; } }
        public string EditMask { get { return FEditMask; } set { FEditMask = value ?? ""; } }
        public string Origin { get { return FOrigin; } set { FOrigin = value ?? ""; } }
        public TAlignment Alignment { get { return FAlignment; } set { FAlignment = value; } }
        public virtual bool IsBlob() { return false; }

        /// <summary>
        /// Whether a typed character may go into the field's text; every character may unless
        /// the field type narrows it.
        /// </summary>
        public virtual bool IsValidChar(char InputChar) { return true; }
        public string ImportedConstraint { get; set; } = "";
        public string CustomConstraint { get; set; } = "";
        public string ConstraintErrorMessage { get; set; } = "";
        /// <summary>
        /// Only the two constraint texts count; ConstraintErrorMessage alone does not make this
        /// true.
        /// </summary>
        public bool HasConstraints { get { return !string.IsNullOrEmpty(ImportedConstraint) || !string.IsNullOrEmpty(CustomConstraint); } }
        public bool IsIndexField { get { return FDataSet != null && FDataSet.GetIsIndexField(this); } }

        /// <summary>
        /// Where the field's value sits in the calculated-fields part of a record buffer.
        /// </summary>
        public int Offset { get; protected internal set; }

        /// <summary>
        /// The field's position in its dataset's fields.
        /// </summary>
        public int Index
        {
            // -1 when the field has no dataset.
            get { return FDataSet == null ? -1 : FDataSet.Fields.IndexOf(this); }
        }

        /// <summary>
        /// Runs OnValidate for a value about to be stored from Buffer.
        /// </summary>
        public void Validate(IntPtr Buffer)
        {
            if (OnValidate != null)
            {
                OnValidate(this);
            }
        }

        public void AssignValue(object Value)
        {
            SetAsVariant(Value);
        }
        /// <summary>
        /// Lookup fields are not excluded here; only read-only fields, calculated fields, fields
        /// without a dataset and datasets that cannot be modified are.
        /// </summary>
        public bool CanModify { get { return !FReadOnly && FFieldKind != TFieldKind.fkCalculated && FDataSet != null && FDataSet.CanModify; } }

        private void CheckInactive()
        {
            if (FDataSet != null)
            {
                FDataSet.CheckInactive();
            }
        }

        /// <summary>
        /// Sets the data type; a field class keeps the type it was built for unless told otherwise.
        /// </summary>
        public virtual void SetFieldType(TFieldType Value)
        {
            FDataType = Value;
        }

        protected internal void SetDataType(TFieldType Value)
        {
            FDataType = Value;
        }

        /// <summary>
        /// The size of the field's value in a native record buffer (see TFieldBuffer).
        /// </summary>
        protected internal virtual int GetDataSize()
        {
            return TFieldBuffer.NativeSize(FDataType, FSize);
        }

        protected internal virtual int GetDefaultWidth()
        {
            return 10;
        }

        // ---------------------------------------------------------------- raw data

        /// <summary>
        /// Reads the value for the current state; false when the field is null or there is no
        /// record.
        /// </summary>
        public bool GetData(ref object Data)
        {
            if (FDataSet == null)
            {
                Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SDataSetMissing"), new object[] { DisplayName }, null);
            }
            // When the dataset is inactive this returns before Data is reset, so Data keeps the
            // value the caller passed in.
            switch (FDataSet.State)
            {
                case TDataSetState.dsInactive:
                    return false;
                case TDataSetState.dsNewValue:
                case TDataSetState.dsOldValue:
                case TDataSetState.dsCurValue:
                    break;
            }
            Data = null;
            bool result = FDataSet.GetFieldData(this, ref Data);
            // A DBNull from the dataset, like a null, counts as no value.
            if (Data is DBNull)
            {
                result = false;
            }
            return result && Data != null;
        }

        public void SetData(object Data)
        {
            if (FDataSet == null)
            {
                Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SDataSetMissing"), new object[] { DisplayName }, null);
            }
            // OnValidate is skipped while calculated fields are being filled. A null value is
            // stored as DBNull.Value.
            if (OnValidate != null && FDataSet.State != TDataSetState.dsCalcFields)
            {
                OnValidate(this);
            }
            FDataSet.SetFieldData(this, Data ?? DBNull.Value);
        }

        private object RawValue()
        {
            object data = null;
            return GetData(ref data) ? data : null;
        }

        public bool IsNull
        {
            get
            {
                object data = null;
                return !GetData(ref data);
            }
        }

        public virtual void Clear()
        {
            // Goes through SetData, so OnValidate still runs for a clear.
            SetData(DBNull.Value);
        }

        /// <summary>
        /// The .NET type a value of this field is stored as.
        /// </summary>
        protected internal virtual Type GetValueType()
        {
            // Types not listed map to object, which ConvertToFieldValue passes through
            // unconverted.
            switch (FDataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftWideString:
                case TFieldType.ftFixedChar:
                case TFieldType.ftMemo:
                case TFieldType.ftFmtMemo:
                    return typeof(string);
                case TFieldType.ftSmallint:
                    return typeof(short);
                case TFieldType.ftInteger:
                case TFieldType.ftAutoInc:
                    return typeof(int);
                case TFieldType.ftWord:
                    return typeof(ushort);
                case TFieldType.ftLargeint:
                    return typeof(long);
                case TFieldType.ftBoolean:
                    return typeof(bool);
                case TFieldType.ftFloat:
                    return typeof(double);
                case TFieldType.ftCurrency:
                case TFieldType.ftBCD:
                    return typeof(decimal);
                case TFieldType.ftDate:
                case TFieldType.ftTime:
                case TFieldType.ftDateTime:
                    return typeof(DateTime);
                case TFieldType.ftBytes:
                case TFieldType.ftVarBytes:
                case TFieldType.ftBlob:
                case TFieldType.ftGraphic:
                case TFieldType.ftTypedBinary:
                    return typeof(byte[]);
                case TFieldType.ftGuid:
                    return typeof(Guid);
                default:
                    return typeof(object);
            }
        }

        /// <summary>
        /// Converts a value to the field's stored type; a value that does not convert raises
        /// EDatabaseError.
        /// </summary>
        protected internal object ConvertToFieldValue(object Value)
        {
            if (Value == null || Value is DBNull)
            {
                return DBNull.Value;
            }
            Type target = GetValueType();
            if (target == typeof(object) || target.IsInstanceOfType(Value))
            {
                return Value;
            }
            try
            {
                // An empty string stores as null for any non-string field; for example "" into an
                // integer field clears it.
                if (Value is string && ((string)Value).Length == 0 && target != typeof(string))
                {
                    return DBNull.Value;
                }
                if (target == typeof(Guid))
                {
                    return new Guid(Value.ToString());
                }
                if (target == typeof(DateTime) && Value is TDateTime)
                {
                    return (DateTime)(TDateTime)Value;
                }
                if (target == typeof(DateTime) && Value is double)
                {
                    return DateTime.FromOADate((double)Value);
                }
                if (target == typeof(bool) && Value is string)
                {
                    string text = ((string)Value).Trim();
                    // Only the whole trimmed text counts here: "y" and "1" give true, but "yes"
                    // falls through to Convert.ChangeType, which throws FormatException and so
                    // ends in SFieldTypeMismatch.
                    if (string.Equals(text, "T", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "Y", StringComparison.OrdinalIgnoreCase) || text == "1")
                    {
                        return true;
                    }
                    if (string.Equals(text, "F", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "N", StringComparison.OrdinalIgnoreCase) || text == "0")
                    {
                        return false;
                    }
                }
                if (target == typeof(decimal) && Value is Currency)
                {
                    return (decimal)(Currency)Value;
                }
                if (target == typeof(decimal) && Value is TBcd)
                {
                    // Goes through invariant text, so the culture's decimal separator plays no
                    // part in this step.
                    return decimal.Parse(((TBcd)Value).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                }
                if (target == typeof(byte[]) && Value is string)
                {
                    return Elrevia.Delphi.Units.System.BytesOf((string)Value);
                }
                // Parses with the current culture, so "1,5" into a float field depends on the
                // culture's decimal separator.
                return Convert.ChangeType(Value, target, CultureInfo.CurrentCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFieldTypeMismatch"), new object[] { DisplayName, target.Name, Value.GetType().Name }, null);
                return null;
            }
        }

        // ---------------------------------------------------------------- typed access

        protected internal virtual object GetAsVariant()
        {
            object data = null;
            return GetData(ref data) ? data : Variants.Null();
        }

        protected internal virtual void SetVarValue(object Value)
        {
            SetData(ConvertToFieldValue(Value));
        }

        protected internal void SetAsVariant(object Value)
        {
            // Null and DBNull clear the field; anything else is converted to the stored type
            // first.
            if (Value == null || Value is DBNull)
            {
                Clear();
            }
            else
            {
                SetVarValue(Value);
            }
        }

        protected internal virtual string GetAsString()
        {
            object data = RawValue();
            if (data == null)
            {
                return "";
            }
            if (data is byte[])
            {
                return Elrevia.Delphi.Units.System.StringOf((byte[])data);
            }
            if (data is double)
            {
                return SysUtils.FloatToStr((double)data);
            }
            if (data is DateTime)
            {
                DateTime date = (DateTime)data;
                // The date and time formats follow the current culture; ftDateTime uses the full
                // DateTime.ToString form.
                return FDataType == TFieldType.ftDate ? date.ToShortDateString() : FDataType == TFieldType.ftTime ? date.ToLongTimeString() : date.ToString();
            }
            if (data is bool)
            {
                return (bool)data ? "True" : "False";
            }
            return Convert.ToString(data, CultureInfo.CurrentCulture);
        }

        protected internal virtual void SetAsString(string Value)
        {
            SetAsVariant(Value);
        }

        protected internal virtual int GetAsInteger()
        {
            object data = RawValue();
            // Text is parsed as Int64 and then narrowed, so "3000000000" throws OverflowException.
            // A double is rounded to even, so 2.5 gives 2 and 3.5 gives 4.
            return data == null ? 0 : Convert.ToInt32(data is string ? (object)SysUtils.StrToInt64((string)data) : data, CultureInfo.CurrentCulture);
        }

        protected internal virtual void SetAsInteger(int Value)
        {
            SetAsVariant(Value);
        }

        protected internal virtual long GetAsLargeInt()
        {
            object data = RawValue();
            return data == null ? 0 : Convert.ToInt64(data, CultureInfo.CurrentCulture);
        }

        protected internal virtual void SetAsLargeInt(long Value)
        {
            SetAsVariant(Value);
        }

        protected internal virtual double GetAsFloat()
        {
            object data = RawValue();
            if (data == null)
            {
                return 0;
            }
            if (data is DateTime)
            {
                // OLE Automation date: 1899-12-30 midnight gives 0, and 1900-01-01 noon gives 2.5.
                return ((DateTime)data).ToOADate();
            }
            return data is string ? SysUtils.StrToFloat((string)data) : Convert.ToDouble(data, CultureInfo.CurrentCulture);
        }

        protected internal virtual void SetAsFloat(double Value)
        {
            SetAsVariant(Value);
        }

        protected internal virtual bool GetAsBoolean()
        {
            object data = RawValue();
            if (data == null)
            {
                return false;
            }
            // Only the first character decides here, so "Yes" is true and "no" is false. Text
            // matching neither, including "", goes to Convert.ToBoolean and throws
            // FormatException.
            object converted = data is string ? ConvertToBool((string)data) : data;
            return Convert.ToBoolean(converted, CultureInfo.CurrentCulture);
        }

        private static object ConvertToBool(string Text)
        {
            string text = Text.Trim();
            if (text.Length > 0 && "TtYy1".IndexOf(text[0]) >= 0)
            {
                return true;
            }
            if (text.Length > 0 && "FfNn0".IndexOf(text[0]) >= 0)
            {
                return false;
            }
            return text;
        }

        protected internal virtual void SetAsBoolean(bool Value)
        {
            SetAsVariant(Value);
        }

        protected internal virtual TDateTime GetAsDateTime()
        {
            object data = RawValue();
            if (data == null)
            {
                // No value reads as TDateTime 0, not as an error.
                return new TDateTime(0);
            }
            if (data is double)
            {
                return new TDateTime((double)data);
            }
            return Convert.ToDateTime(data, CultureInfo.CurrentCulture);
        }

        protected internal virtual void SetAsDateTime(TDateTime Value)
        {
            // Cast to DateTime so ConvertToFieldValue finds the stored type and passes the value
            // through.
            SetAsVariant((DateTime)Value);
        }

        protected internal virtual Currency GetAsCurrency()
        {
            object data = RawValue();
            if (data == null)
            {
                return 0;
            }
            if (data is Currency)
            {
                return (Currency)data;
            }
            return (Currency)Convert.ToDecimal(data, CultureInfo.CurrentCulture);
        }

        protected internal virtual void SetAsCurrency(Currency Value)
        {
            SetAsVariant((decimal)Value);
        }

        protected internal virtual TBcd GetAsBCD()
        {
            object data = RawValue();
            if (data == null)
            {
                return TBcd.Empty();
            }
            if (data is TBcd)
            {
                return (TBcd)data;
            }
            // Non-TBcd data goes through decimal, so a value outside decimal's range throws
            // OverflowException.
            return TBcd.Parse(Convert.ToDecimal(data, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        protected internal virtual void SetAsBCD(TBcd Value)
        {
            // The text is written in the current culture, and ConvertToFieldValue parses it with
            // the current culture as well.
            SetAsVariant(Value.ToString(CultureInfo.CurrentCulture));
        }

        protected internal virtual TSQLTimeStamp GetAsSqlTimeStamp()
        {
            object data = RawValue();
            if (data is TSQLTimeStamp)
            {
                return (TSQLTimeStamp)data;
            }
            // A non-timestamp value is read a second time through GetAsDateTime.
            return data == null ? default(TSQLTimeStamp) : TSQLTimeStamp.FromDateTime((DateTime)GetAsDateTime());
        }

        protected internal virtual void SetAsSQLTimeStamp(TSQLTimeStamp Value)
        {
            SetAsVariant(Value.ToDateTime());
        }

        protected internal virtual byte[] GetAsByteArray()
        {
            object data = RawValue();
            if (data == null)
            {
                return null;
            }
            // Data that is not a byte array is turned into bytes from its string form.
            return data as byte[] ?? Elrevia.Delphi.Units.System.BytesOf(GetAsString());
        }

        protected internal virtual void SetAsByteArray(byte[] Value)
        {
            SetAsVariant(Value);
        }

        protected internal virtual Guid GetAsGuid()
        {
            object data = RawValue();
            // Non-Guid data must parse as a Guid string, or this throws FormatException.
            return data == null ? Guid.Empty : data is Guid ? (Guid)data : new Guid(data.ToString());
        }

        protected internal virtual void GetText(ref string Text, bool DisplayText)
        {
            Text = GetAsString();
        }

        protected internal virtual void SetText(string Value)
        {
            SetAsString(Value);
        }

        public object Value { get { return GetAsVariant(); } set { SetAsVariant(value); } }
        public object AsVariant { get { return GetAsVariant(); } set { SetAsVariant(value); } }
        public string AsString { get { return GetAsString(); } set { SetAsString(value); } }
        public int AsInteger { get { return GetAsInteger(); } set { SetAsInteger(value); } }
        public long AsLargeInt { get { return GetAsLargeInt(); } set { SetAsLargeInt(value); } }
        public double AsFloat { get { return GetAsFloat(); } set { SetAsFloat(value); } }
        public bool AsBoolean { get { return GetAsBoolean(); } set { SetAsBoolean(value); } }
        public TDateTime AsDateTime { get { return GetAsDateTime(); } set { SetAsDateTime(value); } }
        public Currency AsCurrency { get { return GetAsCurrency(); } set { SetAsCurrency(value); } }
        public TBcd AsBCD { get { return GetAsBCD(); } set { SetAsBCD(value); } }
        public TSQLTimeStamp AsSQLTimeStamp { get { return GetAsSqlTimeStamp(); } set { SetAsSQLTimeStamp(value); } }
        public byte[] AsBytes { get { return GetAsByteArray(); } set { SetAsByteArray(value); } }

        public string Text
        {
            // When OnGetText is assigned, it replaces GetText entirely and starts from "".
            get
            {
                string text = "";
                if (OnGetText != null)
                {
                    OnGetText(this, ref text, false);
                }
                else
                {
                    GetText(ref text, false);
                }
                return text;
            }
            set
            {
                // When OnSetText is assigned, it replaces SetText, so no conversion happens unless
                // the handler does it.
                if (OnSetText != null)
                {
                    OnSetText(this, value);
                }
                else
                {
                    SetText(value);
                }
            }
        }

        public string DisplayText
        {
            get
            {
                string text = "";
                if (OnGetText != null)
                {
                    OnGetText(this, ref text, true);
                }
                else
                {
                    GetText(ref text, true);
                }
                return text;
            }
        }

        /// <summary>
        /// These three require the field to have a dataset.
        /// </summary>
        public object OldValue { get { return FDataSet.GetStateFieldValue(TDataSetState.dsOldValue, this); } }
        public object NewValue { get { return FDataSet.GetStateFieldValue(TDataSetState.dsNewValue, this); } set { FDataSet.SetStateFieldValue(TDataSetState.dsNewValue, this, value); } }
        public object CurValue { get { return FDataSet.GetStateFieldValue(TDataSetState.dsCurValue, this); } }

        /// <summary>
        /// Copies another field's value (null stays null).
        /// </summary>
        public virtual void Assign(object Source)
        {
            TField source = Source as TField;
            if (source == null)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFieldTypeMismatch"), this);
            }
            // A null source value reaches SetAsVariant, which clears this field.
            Value = source.Value;
        }

        public void FocusControl()
        {
            // Focus requests are not sent to an inactive dataset.
            if (FDataSet != null && FDataSet.Active)
            {
                FDataSet.DataEvent(TDataEvent.deFocusControl, (object)this);
            }
        }

        protected internal virtual void Change()
        {
            if (OnChange != null)
            {
                OnChange(this);
            }
        }

        internal void LookupDataSetBind()
        {
            // A lookup needs a separate dataset to look in; a missing dataset or the field's own
            // dataset is an error.
            if (FLookupDataSet == null || FLookupDataSet == FDataSet)
            {
                Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SLookupInfoError"), new object[] { DisplayName }, null);
            }
        }

        /// <summary>
        /// A lookup field's value: the result field of the lookup dataset's record whose key
        /// fields match this dataset's key fields.
        /// </summary>
        internal void CalcLookupValue()
        {
            // When the lookup dataset is missing or inactive, or no key fields are set, nothing is
            // written and the field keeps its value.
            if (FLookupDataSet != null && FLookupDataSet.Active && FKeyFields.Length > 0)
            {
                object keys = FDataSet.get_FieldValues(FKeyFields);
                SetData(FLookupDataSet.Lookup(FLookupKeyFields, keys, FLookupResultField));
            }
        }

        public override void Destroy()
        {
            if (!Disposed_)
            {
                // The field leaves Fields only when its dataset is neither being destroyed nor
                // active.
                if (FDataSet != null && (FDataSet.ComponentState & TComponentState.csDestroying) == 0 && !FDataSet.Active)
                {
                    FDataSet.Fields.Remove(this);
                }
                base.Destroy();
                Disposed_ = true;
            }
        }

        public override string ToString()
        {
            return FFieldName;
        }
    }
}
