using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The base of every dataset (Db unit). It keeps a window of record buffers around the
    /// active record, runs the state machine (browse, edit, insert and the temporary states),
    /// owns the fields and field definitions and tells the data sources what changed.
    /// Descendants supply the records through the Internal* overrides, AllocRecordBuffer,
    /// GetRecord, the bookmark members and GetFieldData/SetFieldData.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TDataSet : TComponent
    {
        /// <summary>
        /// This is a class reference for TDataSet; the static field holds the one made for TDataSet
        /// itself.
        /// </summary>
        [CLSCompliant(false)]
        public class __n43478d742292de702d139db6 : TComponent.ComponentClass
        {
            public static readonly __n43478d742292de702d139db6 __nb235c1e93c71e7796b98d39c = new __n43478d742292de702d139db6(typeof(TDataSet));

            /// <summary>
            /// This constructor always records TDataSet as the instance type, whatever class
            /// derives from this one; the private one records the type it is given.
            /// </summary>
            public __n43478d742292de702d139db6()
            {
                FInstanceTypeHandle = typeof(TDataSet).TypeHandle;
            }

            private __n43478d742292de702d139db6(Type AType)
            {
                FInstanceTypeHandle = AType.TypeHandle;
            }
        }

        /// <summary>
        /// The same class reference under the name other parts use.
        /// </summary>
        [CLSCompliant(false)]
        public class DataSetFactoryBase : __n43478d742292de702d139db6
        {
        }

        // Record buffers: FBuffers[0..FRecordCount-1] hold records, FBuffers[FBufferCount] is the
        // spare the next fetch goes into.
        private List<IntPtr> FBuffers = new List<IntPtr>();
        /// <summary>
        /// This is the window size in records. While open, FBuffers holds FBufferCount + 1 buffers,
        /// e.g. 6 for a window of 5.
        /// </summary>
        private int FBufferCount;
        /// <summary>
        /// FRecordCount is the number of records held, from 0 to FBufferCount.
        /// </summary>
        private int FRecordCount;
        private int FActiveRecord;
        /// <summary>
        /// This is the buffer row the descendant's cursor is on. -1 means unknown, so the next
        /// SetCurrentRecord always repositions.
        /// </summary>
        private int FCurrentRecord = -1;
        /// <summary>
        /// Bof and Eof both start true, because a closed or empty dataset is at both ends.
        /// </summary>
        private bool FBOF = true;
        private bool FEOF = true;
        private IntPtr FCalcBuffer;
        private TDataSetState FState = TDataSetState.dsInactive;
        private bool FModified;
        private bool FFound;
        /// <summary>
        /// This counts DisableControls calls and temporary states alike. While it is above 0,
        /// DataEvent keeps events from the data sources.
        /// </summary>
        private int FDisableCount;
        /// <summary>
        /// This is the event EnableControls sends when the count reaches 0; deDisabledStateChange
        /// stands for none pending.
        /// </summary>
        private TDataEvent FEnableEvent;
        private bool FInfoQueryMode;
        private bool FStreamedActive;
        private readonly TFields FFields;
        private readonly TFields FAggFields;
        private TFieldDefs FFieldDefs;
        private readonly List<TDataSource> FDataSources = new List<TDataSource>();
        private bool FDefaultFields = true;
        private bool FAutoCalcFields = true;
        private bool FObjectView;
        private bool FSparseArrays;
        private TDataSetField FDataSetField;
        private string FFilterText = "";
        private bool FFiltered;
        private TFilterOptions FFilterOptions;
        private bool FInternalCalcFields;
        private int FCalcFieldCount;
        private int FBlobFieldCount;
        private int FFieldNoOfs = 1;
        private readonly TCheckConstraints FConstraints;

        public TDataSet(Component AOwner) : base(AOwner)
        {
            FFields = new TFields(this);
            FAggFields = new TFields(this);
            FFieldDefs = new TFieldDefs(this);
            FConstraints = new TCheckConstraints(this);
        }

        // ---------------------------------------------------------------- events

        public TDataSetNotifyEvent BeforeOpen;
        public TDataSetNotifyEvent AfterOpen;
        public TDataSetNotifyEvent BeforeClose;
        public TDataSetNotifyEvent AfterClose;
        public TDataSetNotifyEvent BeforeInsert;
        public TDataSetNotifyEvent AfterInsert;
        public TDataSetNotifyEvent BeforeEdit;
        public TDataSetNotifyEvent AfterEdit;
        public TDataSetNotifyEvent BeforePost;
        public TDataSetNotifyEvent AfterPost;
        public TDataSetNotifyEvent BeforeCancel;
        public TDataSetNotifyEvent AfterCancel;
        public TDataSetNotifyEvent BeforeDelete;
        public TDataSetNotifyEvent AfterDelete;
        public TDataSetNotifyEvent BeforeScroll;
        public TDataSetNotifyEvent AfterScroll;
        public TDataSetNotifyEvent BeforeRefresh;
        public TDataSetNotifyEvent AfterRefresh;
        public TDataSetNotifyEvent OnCalcFields;
        public TDataSetNotifyEvent OnNewRecord;
        public TDataSetErrorEvent OnPostError;
        public TDataSetErrorEvent OnEditError;
        public TDataSetErrorEvent OnDeleteError;
        public TFilterRecordEvent OnFilterRecord;

        private void Fire(TDataSetNotifyEvent Event)
        {
            if (Event != null)
            {
                Event(this);
            }
        }

        protected internal virtual void DoBeforeOpen() { Fire(BeforeOpen); }
        protected internal virtual void DoAfterOpen() { Fire(AfterOpen); }
        protected internal virtual void DoBeforeClose() { Fire(BeforeClose); }
        protected internal virtual void DoAfterClose() { Fire(AfterClose); }
        protected internal virtual void DoBeforeInsert() { Fire(BeforeInsert); }
        protected internal virtual void DoAfterInsert() { Fire(AfterInsert); }
        protected internal virtual void DoBeforeEdit() { Fire(BeforeEdit); }
        protected internal virtual void DoAfterEdit() { Fire(AfterEdit); }
        protected internal virtual void DoBeforePost() { Fire(BeforePost); }
        protected internal virtual void DoAfterPost() { Fire(AfterPost); }
        protected internal virtual void DoBeforeCancel() { Fire(BeforeCancel); }
        protected internal virtual void DoAfterCancel() { Fire(AfterCancel); }
        protected internal virtual void DoBeforeDelete() { Fire(BeforeDelete); }
        protected internal virtual void DoAfterDelete() { Fire(AfterDelete); }
        protected internal virtual void DoBeforeScroll() { Fire(BeforeScroll); }
        protected internal virtual void DoAfterScroll() { Fire(AfterScroll); }
        protected internal virtual void DoBeforeRefresh() { Fire(BeforeRefresh); }
        protected internal virtual void DoAfterRefresh() { Fire(AfterRefresh); }
        protected internal virtual void DoOnCalcFields() { Fire(OnCalcFields); }
        protected internal virtual void DoOnNewRecord() { Fire(OnNewRecord); }

        // ---------------------------------------------------------------- properties

        public TDataSetState State { get { return FState; } }
        /// <summary>
        /// dsOpening counts as not active, so SetActive(true) still runs in that state.
        /// </summary>
        public bool Active { get { return FState != TDataSetState.dsInactive && FState != TDataSetState.dsOpening; } set { SetActive(value); } }
        public bool Bof { get { return FBOF; } }
        public bool Eof { get { return FEOF; } }
        public bool Modified { get { return FModified; } }
        public bool Found { get { return FFound; } }
        public TFields Fields { get { return FFields; } }
        public TFields AggFields { get { return FAggFields; } }
        public int FieldCount { get { return FFields.Count; } }
        public bool DefaultFields { get { return FDefaultFields; } }
        public bool AutoCalcFields { get { return FAutoCalcFields; } set { FAutoCalcFields = value; } }
        /// <summary>
        /// ObjectView and SparseArrays change only while closed. At design time or while updating,
        /// CheckInactive closes the dataset instead of raising.
        /// </summary>
        public bool ObjectView { get { return FObjectView; } set { CheckInactive(); FObjectView = value; } }
        public bool SparseArrays { get { return FSparseArrays; } set { CheckInactive(); FSparseArrays = value; } }
        public TDataSetField DataSetField { get { return FDataSetField; } set { FDataSetField = value; } }
        public TDataSource DataSource { get { return GetDataSource(); } }
        public bool CanModify { get { return GetCanModify(); } }
        public int RecordCount { get { return GetRecordCount(); } }
        public int RecNo { get { return GetRecNo(); } set { SetRecNo(value); } }
        public int RecordSize { get { return GetRecordSize(); } }
        public bool IsUniDirectional { get; protected set; }

        /// <summary>
        /// A dataset that only moves forward keeps no records behind the current one.
        /// </summary>
        protected internal void SetUniDirectional(bool Value)
        {
            IsUniDirectional = Value;
        }

        /// <summary>
        /// The record-level checks of the dataset.
        /// </summary>
        public TCheckConstraints Constraints
        {
            get { return FConstraints; }
            set { FConstraints.Assign(value); }
        }

        /// <summary>
        /// How many bound data fields are blobs; BindFields numbers them 0.. in their Offset.
        /// </summary>
        public int BlobFieldCount { get { return FBlobFieldCount; } }

        /// <summary>
        /// The field number of the dataset's first field (1; a nested dataset counts on from its
        /// parent's).
        /// </summary>
        protected internal int FieldNoOfs
        {
            get { return FFieldNoOfs; }
            set { FFieldNoOfs = value; }
        }

        /// <summary>
        /// The class of the datasets CreateNestedDataSet makes for dataset fields; none unless
        /// the descendant names one.
        /// </summary>
        protected internal DelphiClassRef NestedDataSetClass { get; set; }

        /// <summary>
        /// A new dataset of NestedDataSetClass, owned by this one, for the value of a dataset
        /// field; null when no nested class is named.
        /// </summary>
        protected internal virtual TDataSet CreateNestedDataSet(TDataSetField DataSetField)
        {
            if (NestedDataSetClass == null)
            {
                return null;
            }
            // Activator passes this dataset as the single constructor argument, so the named class
            // needs a public constructor taking a Component; otherwise MissingMethodException is
            // thrown.
            TDataSet result = (TDataSet)Activator.CreateInstance(NestedDataSetClass.InstanceType, (Component)this);
            result.DataSetField = DataSetField;
            result.ObjectView = true;
            return result;
        }
        public int BufferCount { get { return FBufferCount; } }
        protected internal int ActiveRecord { get { return FActiveRecord; } }
        protected internal int CurrentRecord { get { return FCurrentRecord; } }
        protected internal int InternalRecordCount { get { return FRecordCount; } }
        /// <summary>
        /// Outside CalculateFields, the spare buffer stands in, or zero when there are no buffers.
        /// </summary>
        protected internal IntPtr CalcBuffer { get { return FCalcBuffer != IntPtr.Zero ? FCalcBuffer : TempBuffer(); } }
        protected internal bool InfoQueryMode { get { return FInfoQueryMode; } }
        /// <summary>
        /// This is also true inside a temporary state, since SetTempState raises the same count.
        /// </summary>
        public bool ControlsDisabled() { return FDisableCount != 0; }

        public TFieldDefs FieldDefs
        {
            get { return FFieldDefs; }
            set { FFieldDefs.Assign(value); }
        }

        public string Filter { get { return FFilterText; } set { SetFilterText(value); } }
        public bool Filtered { get { return FFiltered; } set { SetFiltered(value); } }
        public TFilterOptions FilterOptions { get { return FFilterOptions; } set { SetFilterOptions(value); } }

        protected internal virtual void SetFilterText(string Value)
        {
            // Null is stored as an empty string, so Filter never returns null.
            FFilterText = Value ?? "";
        }

        protected internal virtual void SetFiltered(bool Value)
        {
            FFiltered = Value;
        }

        protected internal virtual void SetFilterOptions(TFilterOptions Value)
        {
            FFilterOptions = Value;
        }

        protected internal void SetFound(bool Value)
        {
            FFound = Value;
        }

        public virtual bool IsSequenced() { return true; }

        // ---------------------------------------------------------------- overridables

        protected internal virtual IntPtr AllocRecordBuffer() { return IntPtr.Zero; }
        protected internal virtual void FreeRecordBuffer(ref IntPtr Buffer) { Buffer = IntPtr.Zero; }
        protected internal virtual TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck) { return TGetResult.grError; }
        protected internal virtual int GetRecordSize() { return 0; }
        protected internal virtual void InternalOpen() { }
        protected internal virtual void InternalClose() { }
        protected internal virtual bool IsCursorOpen() { return false; }
        protected internal virtual void InternalInitFieldDefs() { }
        protected internal virtual void InternalHandleException() { throw (Exception)Elrevia.Delphi.Units.System.ExceptObject; }
        protected internal virtual void InternalFirst() { }
        protected internal virtual void InternalLast() { }
        protected internal virtual void InternalInitRecord(IntPtr Buffer) { }
        /// <summary>
        /// Adding and deleting raise SOperationNotSupported unless overridden; the editing steps
        /// default to doing nothing.
        /// </summary>
        protected internal virtual void InternalAddRecord(IntPtr Buffer, bool Append) { DatabaseErrorNotSupported(); }
        protected internal virtual void InternalDelete() { DatabaseErrorNotSupported(); }
        protected internal virtual void InternalEdit() { }
        protected internal virtual void InternalInsert() { }
        protected internal virtual void InternalCancel() { }
        protected internal virtual void InternalRefresh() { }
        protected internal virtual void InternalSetToRecord(IntPtr Buffer) { }
        protected internal virtual void InternalGotoBookmark(IntPtr Bookmark) { }
        protected internal virtual void GetBookmarkData(IntPtr Buffer, ref IntPtr Data) { }
        protected internal virtual void SetBookmarkData(IntPtr Buffer, IntPtr Data) { }
        protected internal virtual TBookmarkFlag GetBookmarkFlag(IntPtr Buffer) { return TBookmarkFlag.bfCurrent; }
        protected internal virtual void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value) { }
        protected internal virtual bool GetCanModify() { return true; }
        /// <summary>
        /// -1 means the count or number is not known.
        /// </summary>
        protected internal virtual int GetRecordCount() { return -1; }
        protected internal virtual int GetRecNo() { return -1; }
        protected internal virtual void SetRecNo(int Value) { }
        protected internal virtual TDataSource GetDataSource() { return null; }
        protected internal virtual void ClearCalcFields(IntPtr Buffer) { }
        protected internal virtual void DefChanged(object Sender) { }
        protected internal virtual bool FindRecord(bool Restart, bool GoForward) { return false; }
        protected internal virtual void UpdateIndexDefs() { }

        /// <summary>
        /// A slot a descendant may keep one value of its own in.
        /// </summary>
        protected internal object Reserved { get; set; }

        /// <summary>
        /// Converts a field value between the dataset format a descendant hands over and the
        /// native record-buffer layout (TFieldBuffer). The dataset format holds dates and times
        /// as OLE automation dates (a double) and BCD values as OLE currency (an Int64 of
        /// ten-thousandths); the other types are the same in both and are copied.
        /// </summary>
        protected internal virtual void DataConvert(TField Field, IntPtr Source, IntPtr Dest, bool ToNative)
        {
            switch (Field.DataType)
            {
                case TFieldType.ftDate:
                case TFieldType.ftTime:
                case TFieldType.ftDateTime:
                    if (ToNative)
                    {
                        // Source holds eight bytes: the bits of a double OLE date whose whole part
                        // counts days and whose fraction is the time of day (.5 is noon).
                        DateTime value = DateTime.FromOADate(BitConverter.Int64BitsToDouble(System.Runtime.InteropServices.Marshal.ReadInt64(Source)));
                        TFieldBuffer.FromValue(Field.DataType, Field.Size, value, Dest);
                    }
                    else
                    {
                        DateTime value = (DateTime)TFieldBuffer.ToValue(Field, Source);
                        // Eight bytes are written whatever Field.DataSize is, so Dest needs room
                        // for a double.
                        System.Runtime.InteropServices.Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(value.ToOADate()));
                    }
                    break;
                case TFieldType.ftBCD:
                    if (ToNative)
                    {
                        // OLE currency is the value times 10,000 in an Int64: 123456 is 12.3456,
                        // so only four decimal places fit.
                        decimal value = decimal.FromOACurrency(System.Runtime.InteropServices.Marshal.ReadInt64(Source));
                        TFieldBuffer.FromValue(TFieldType.ftBCD, Field.Size, value, Dest);
                    }
                    else
                    {
                        decimal value = (decimal)TFieldBuffer.ToValue(Field, Source);
                        System.Runtime.InteropServices.Marshal.WriteInt64(Dest, decimal.ToOACurrency(value));
                    }
                    break;
                default:
                    // Other types are copied as Field.DataSize bytes; both buffers must hold that
                    // many.
                    for (int i = 0; i < Field.DataSize; i++)
                    {
                        System.Runtime.InteropServices.Marshal.WriteByte(Dest, i, System.Runtime.InteropServices.Marshal.ReadByte(Source, i));
                    }
                    break;
            }
        }

        /// <summary>
        /// Lets go of what the descendant holds for a blob field of the record being edited
        /// once its changes are done with; the base holds nothing.
        /// </summary>
        protected internal virtual void CloseBlob(TField Field) { }

        /// <summary>
        /// Converts text between the character set of the data and the program's; returns the
        /// length of the result. The base copies it unchanged.
        /// </summary>
        public virtual int Translate(string Src, ref string Dest, bool ToOem)
        {
            // A null source gives an empty string and length 0.
            Dest = Src ?? "";
            return Dest.Length;
        }
        public virtual bool GetFieldData(TField Field, IntPtr Buffer) { return false; }
        public virtual bool GetFieldData(TField Field, IntPtr Buffer, bool NativeFormat) { return GetFieldData(Field, Buffer); }
        public virtual bool GetFieldData(int FieldNo, IntPtr Buffer) { return GetFieldData(FieldByNumber(FieldNo), Buffer); }
        protected internal virtual void SetFieldData(TField Field, IntPtr Buffer) { DatabaseErrorNotSupported(); }
        protected internal virtual void SetFieldData(TField Field, IntPtr Buffer, bool NativeFormat) { SetFieldData(Field, Buffer); }
        public virtual int GetBlobFieldData(int FieldNo, ref byte[] Buffer) { Buffer = null; return 0; }
        public virtual TStream CreateBlobStream(TField Field, TBlobStreamMode Mode) { DatabaseErrorNotSupported(); return null; }

        /// <summary>
        /// Reads a field's value of the record the state points at. This base form goes through
        /// the record buffer: it lets the descendant fill a native buffer (GetFieldData with an
        /// IntPtr, or GetBlobFieldData for a blob) and turns the bytes into the value.
        /// </summary>
        public virtual bool GetFieldData(TField Field, ref object Data)
        {
            Data = null;
            if (Field.IsBlob())
            {
                byte[] bytes = null;
                // The descendant may return a larger array than the value needs. count says how
                // many bytes are real, and the rest is cut off.
                int count = GetBlobFieldData(Field.FieldNo, ref bytes);
                // No array means no value, which is different from an empty value.
                if (bytes == null)
                {
                    return false;
                }
                if (count < bytes.Length)
                {
                    Array.Resize(ref bytes, count);
                }
                Data = TFieldBuffer.BlobToValue(Field, bytes);
                return true;
            }
            // At least one byte is allocated, so a field of size 0 still gets a buffer.
            int size = Math.Max(Field.DataSize, 1);
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            try
            {
                // The buffer is zeroed so bytes the descendant leaves alone read as 0.
                TFieldBuffer.Clear(buffer, size);
                if (!GetFieldData(Field, buffer))
                {
                    return false;
                }
                Data = TFieldBuffer.ToValue(Field, buffer);
                return true;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Writes a field's value into the record being edited. This base form turns the value
        /// into the native buffer layout and hands it to SetFieldData with an IntPtr (a null value
        /// as a zero pointer); a blob is written through CreateBlobStream.
        /// </summary>
        protected internal virtual void SetFieldData(TField Field, object Data)
        {
            // DBNull counts as null just as a null reference does.
            bool isNull = Data == null || Data is DBNull;
            if (Field.IsBlob())
            {
                TStream stream = CreateBlobStream(Field, TBlobStreamMode.bmWrite);
                try
                {
                    // A null blob is written as zero bytes, so null and empty blobs end up the
                    // same.
                    byte[] bytes = isNull ? new byte[0] : TFieldBuffer.ValueToBlob(Field, Data);
                    // The stream is truncated first so a shorter value leaves no tail of the old
                    // one.
                    stream.Size = 0;
                    stream.Write(bytes, bytes.Length);
                }
                finally
                {
                    stream.Free();
                }
                TBlobField blobField = Field as TBlobField;
                if (blobField != null)
                {
                    // The blob is marked written so FreeFieldBuffers later calls CloseBlob for it.
                    blobField.Modified = true;
                }
                return;
            }
            if (isNull)
            {
                // Null reaches the descendant as a zero pointer, not as a zeroed buffer.
                SetFieldData(Field, IntPtr.Zero);
                return;
            }
            int size = Math.Max(Field.DataSize, 1);
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            try
            {
                TFieldBuffer.Clear(buffer, size);
                TFieldBuffer.FromValue(Field, Data, buffer);
                SetFieldData(Field, buffer);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }
        }
        public virtual TUpdateStatus UpdateStatus() { return State == TDataSetState.dsInsert ? TUpdateStatus.usInserted : TUpdateStatus.usUnmodified; }
        public virtual bool Locate(string KeyFields, object KeyValues, TLocateOptions Options) { return false; }
        public virtual object Lookup(string KeyFields, object KeyValues, string ResultFields) { return Variants.Null(); }
        public virtual void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields) { }
        public virtual bool BookmarkValid(IntPtr Bookmark) { return false; }

        /// <summary>
        /// Orders two bookmarks by their bytes; a zero bookmark comes first.
        /// </summary>
        public virtual int CompareBookmarks(IntPtr Bookmark1, IntPtr Bookmark2)
        {
            if (Bookmark1 == IntPtr.Zero || Bookmark2 == IntPtr.Zero)
            {
                // A zero bookmark sorts first. Zero against zero gives 0, zero against non-zero
                // gives -1, and non-zero against zero gives 1.
                return (Bookmark1 == IntPtr.Zero ? 0 : 1) - (Bookmark2 == IntPtr.Zero ? 0 : 1);
            }
            // Bytes are compared unsigned and in order, and the first difference decides. With
            // BookmarkSize 0, all bookmarks compare equal.
            for (int i = 0; i < FBookmarkSize; i++)
            {
                int difference = System.Runtime.InteropServices.Marshal.ReadByte(Bookmark1, i) - System.Runtime.InteropServices.Marshal.ReadByte(Bookmark2, i);
                if (difference != 0)
                {
                    return difference < 0 ? -1 : 1;
                }
            }
            return 0;
        }

        // Provider support: what a resolver asks of a dataset it applies changes to.
        protected internal virtual string PSGetKeyFields()
        {
            string result = "";
            for (int i = 0; i < FFields.Count; i++)
            {
                TField field = FFields[i];
                if ((field.ProviderFlags & TProviderFlags.pfInKey) != 0)
                {
                    // Key fields are joined by ';' in field order, e.g. "ID;Code". The result is
                    // empty when no field has pfInKey.
                    result = result.Length == 0 ? field.FieldName : result + ";" + field.FieldName;
                }
            }
            return result;
        }

        protected internal virtual TIndexDef PSGetDefaultOrder() { return null; }
        protected internal virtual void PSExecute() { DatabaseErrorNotSupported(); }
        protected internal virtual int PSExecuteStatement(string ASQL, TParams AParams, ref object ResultSet) { DatabaseErrorNotSupported(); return 0; }
        protected internal virtual TParams PSGetParams() { return null; }
        /// <summary>
        /// Empty parameters and empty command text are accepted; only a non-empty value raises.
        /// </summary>
        protected internal virtual void PSSetParams(TParams AParams) { if (AParams != null && AParams.Count > 0) DatabaseErrorNotSupported(); }
        protected internal virtual void PSSetCommandText(string CommandText) { if (!string.IsNullOrEmpty(CommandText)) DatabaseErrorNotSupported(); }
        protected internal virtual string PSGetQuoteChar() { return "\""; }
        protected internal virtual bool PSIsSQLSupported() { return false; }
        protected internal virtual TIndexDefs PSGetIndexDefs(TIndexOptions IndexTypes) { return null; }
        protected internal virtual void PSGetAttributes(TList List) { }

        /// <summary>
        /// The index definitions of IndexDefs whose options include one of IndexTypes, as a new
        /// list (null when there are none).
        /// </summary>
        protected internal TIndexDefs GetIndexDefs(TIndexDefs IndexDefs, TIndexOptions IndexTypes)
        {
            if (IndexDefs == null)
            {
                return null;
            }
            // Definitions are brought up to date before they are read.
            IndexDefs.Update();
            TIndexDefs result = null;
            for (int i = 0; i < IndexDefs.Count; i++)
            {
                TIndexDef def = IndexDefs[i];
                // IndexTypes 0 picks the definitions with no options at all.
                if ((def.Options & IndexTypes) != 0 || (IndexTypes == 0 && def.Options == 0))
                {
                    if (result == null)
                    {
                        result = new TIndexDefs(this);
                    }
                    result.AddIndexDef().Assign(def);
                }
            }
            // The result is null, not an empty list, when nothing matched.
            return result;
        }

        private int FBlockReadSize;

        public int BlockReadSize { get { return FBlockReadSize; } set { SetBlockReadSize(value); } }

        /// <summary>
        /// Reading blocks of records turns the data links off while it lasts.
        /// </summary>
        protected internal virtual void SetBlockReadSize(int Value)
        {
            if (Value > 0)
            {
                CheckActive();
                // dsBlockRead is entered only from dsBrowse and left only back to dsBrowse. A
                // negative size is stored as 0.
                if (FState == TDataSetState.dsBrowse)
                {
                    SetState(TDataSetState.dsBlockRead);
                }
            }
            else if (FState == TDataSetState.dsBlockRead)
            {
                SetState(TDataSetState.dsBrowse);
            }
            FBlockReadSize = Value < 0 ? 0 : Value;
        }

        protected internal virtual void SetOnFilterRecord(TFilterRecordEvent Value) { OnFilterRecord = Value; }
        protected internal virtual void DefineProperties(TFiler Filer) { }
        public virtual bool GetCurrentRecord(IntPtr Buffer) { return false; }
        protected internal virtual string GetFieldFullName(TField Field) { return Field.FieldName; }
        protected internal virtual bool GetIsIndexField(TField Field) { return false; }

        /// <summary>
        /// The size of the buffer list: the window plus the spare buffer.
        /// </summary>
        protected internal virtual void SetBufListSize(int Value)
        {
            // The list holds the window plus the spare: 6 gives a window of 5. A value of 1 or
            // less gives 0, which frees every buffer.
            SetBufferCount(Value > 0 ? Value - 1 : 0);
        }

        /// <summary>
        /// Bytes taken by the calculated and lookup fields of a record.
        /// </summary>
        protected internal int CalcFieldsSize { get { return FCalcFieldsSize; } }

        private int FCalcFieldsSize;

        /// <summary>
        /// A persistent field must have a type its definition's values can be held in.
        /// </summary>
        protected internal virtual void CheckFieldCompatibility(TField Field, TFieldDef FieldDef)
        {
            // Types of one family may be mixed, e.g. an ftInteger field on an ftLargeint
            // definition; ftString against ftInteger raises SFieldTypeMismatch.
            if (Field.DataType != FieldDef.DataType && TypeFamily(Field.DataType) != TypeFamily(FieldDef.DataType))
            {
                Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFieldTypeMismatch"), new object[] { Field.DisplayName, Field.DataType, FieldDef.DataType }, this);
            }
        }

        private static int TypeFamily(TFieldType DataType)
        {
            switch (DataType)
            {
                case TFieldType.ftString:
                case TFieldType.ftFixedChar:
                case TFieldType.ftWideString:
                case TFieldType.ftGuid:
                    return 1;
                case TFieldType.ftSmallint:
                case TFieldType.ftInteger:
                case TFieldType.ftWord:
                case TFieldType.ftAutoInc:
                case TFieldType.ftLargeint:
                    return 2;
                case TFieldType.ftFloat:
                case TFieldType.ftCurrency:
                case TFieldType.ftBCD:
                case TFieldType.ftFMTBcd:
                    return 3;
                case TFieldType.ftDate:
                case TFieldType.ftTime:
                case TFieldType.ftDateTime:
                case TFieldType.ftTimeStamp:
                    return 4;
                case TFieldType.ftBlob:
                case TFieldType.ftMemo:
                case TFieldType.ftGraphic:
                case TFieldType.ftFmtMemo:
                case TFieldType.ftTypedBinary:
                case TFieldType.ftOraBlob:
                case TFieldType.ftOraClob:
                    return 5;
                default:
                    // Every other type is its own family, 100 plus its enum value, so it matches
                    // only itself.
                    return 100 + (int)DataType;
            }
        }
        protected internal virtual bool PSUpdateRecord(TUpdateKind UpdateKind, TDataSet Delta) { return false; }
        protected internal virtual bool PSIsSQLBased() { return false; }
        protected internal virtual string PSGetTableName() { return ""; }
        protected internal virtual void PSReset() { }
        protected internal virtual void PSStartTransaction() { }
        protected internal virtual void PSEndTransaction(bool Commit) { }
        protected internal virtual bool PSInTransaction() { return false; }
        protected internal virtual EUpdateError PSGetUpdateException(Exception E, EUpdateError Prev)
        {
            // Prev is not used; each failure becomes a new EUpdateError wrapping E.
            return new EUpdateError(E.Message, "", 0, 0, E);
        }

        private void DatabaseErrorNotSupported()
        {
            Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SOperationNotSupported"), this);
        }

        // ---------------------------------------------------------------- buffers

        public IntPtr ActiveBuffer()
        {
            // With records, this is the active row's buffer. With none, it is buffer FActiveRecord
            // if that exists (Insert fills it), else zero.
            return FRecordCount > 0 || FBuffers.Count > FActiveRecord ? FBuffers[FActiveRecord] : IntPtr.Zero;
        }

        public IntPtr TempBuffer()
        {
            // This is the spare buffer just past the last record, where the next fetch goes.
            return FBuffers.Count > FRecordCount ? FBuffers[FRecordCount] : IntPtr.Zero;
        }

        protected internal IntPtr get_Buffers(int Index)
        {
            return FBuffers[Index];
        }

        protected internal virtual void SetBufferCount(int Value)
        {
            // One spare buffer more than the window size is always kept.
            int wanted = Value <= 0 ? 0 : Value + 1;
            // A value of 3 allocates 4 buffers; 0 or less keeps none, not even the spare.
            while (FBuffers.Count < wanted)
            {
                FBuffers.Add(AllocRecordBuffer());
            }
            // Surplus buffers come off the end, each through FreeRecordBuffer.
            while (FBuffers.Count > wanted)
            {
                IntPtr buffer = FBuffers[FBuffers.Count - 1];
                FBuffers.RemoveAt(FBuffers.Count - 1);
                FreeRecordBuffer(ref buffer);
            }
            FBufferCount = Value < 0 ? 0 : Value;
            // The records held and the active row are cut back to fit a smaller window.
            if (FRecordCount > FBufferCount)
            {
                FRecordCount = FBufferCount;
            }
            if (FActiveRecord >= FBufferCount && FBufferCount > 0)
            {
                FActiveRecord = FBufferCount - 1;
            }
        }

        /// <summary>
        /// Sizes the window to the largest buffer count a data link asks for (at least 1).
        /// </summary>
        protected internal void UpdateBufferCount()
        {
            if (!IsCursorOpen())
            {
                // While closed, the window is left as it is; DoInternalOpen calls this again after
                // InternalOpen.
                return;
            }
            // Links asking for 1, 5 and 3 give a window of 5.
            int wanted = 1;
            foreach (TDataSource source in FDataSources)
            {
                foreach (TDataLink link in source.DataLinks)
                {
                    if (link.BufferCount > wanted)
                    {
                        wanted = link.BufferCount;
                    }
                }
            }
            if (wanted != FBufferCount)
            {
                bool wasActive = Active && FRecordCount > 0;
                SetBufferCount(wanted);
                if (wasActive)
                {
                    // This refills the resized window, keeping the active record on its row where
                    // it fits.
                    Resync(0);
                }
            }
        }

        private void MoveBuffer(int CurIndex, int NewIndex)
        {
            // Only a pointer moves: MoveBuffer(0, 3) turns A,B,C,D into B,C,D,A. No buffer is
            // copied or freed.
            if (CurIndex != NewIndex)
            {
                IntPtr buffer = FBuffers[CurIndex];
                FBuffers.RemoveAt(CurIndex);
                FBuffers.Insert(NewIndex, buffer);
            }
        }

        protected internal void ClearBuffers()
        {
            // Buffers stay allocated; only the bookkeeping returns to an empty window.
            FRecordCount = 0;
            FActiveRecord = 0;
            FCurrentRecord = -1;
            FBOF = true;
            FEOF = true;
        }

        protected internal void ActivateBuffers()
        {
            // There is exactly one record, in buffer 0, and the cursor is on it.
            FRecordCount = 1;
            FActiveRecord = 0;
            FCurrentRecord = 0;
            FBOF = false;
            FEOF = false;
        }

        /// <summary>
        /// Puts the descendant's cursor on the record in buffer Index.
        /// </summary>
        protected internal void SetCurrentRecord(int Index)
        {
            if (FCurrentRecord != Index)
            {
                // A uni-directional cursor cannot be moved back, so only the row index is noted.
                if (!IsUniDirectional)
                {
                    IntPtr buffer = FBuffers[Index];
                    // Placeholders flagged bfBOF or bfEOF by Insert and Append put the cursor at
                    // an end instead of on a record.
                    switch (GetBookmarkFlag(buffer))
                    {
                        case TBookmarkFlag.bfCurrent:
                        case TBookmarkFlag.bfInserted:
                            InternalSetToRecord(buffer);
                            break;
                        case TBookmarkFlag.bfBOF:
                            InternalFirst();
                            break;
                        case TBookmarkFlag.bfEOF:
                            InternalLast();
                            break;
                    }
                }
                FCurrentRecord = Index;
            }
        }

        public void UpdateCursorPos()
        {
            if (FRecordCount > 0)
            {
                SetCurrentRecord(FActiveRecord);
            }
        }

        public void CursorPosChanged()
        {
            // This forces the next SetCurrentRecord to reposition, even to the same row.
            FCurrentRecord = -1;
        }

        protected internal virtual bool GetNextRecord()
        {
            TGetMode mode = TGetMode.gmNext;
            if (FRecordCount > 0)
            {
                SetCurrentRecord(FRecordCount - 1);
                // In dsInsert, when the active record is the last row and flagged bfCurrent,
                // gmCurrent reads the record under the cursor instead of the one after it.
                if (State == TDataSetState.dsInsert && FCurrentRecord == FActiveRecord && GetBookmarkFlag(ActiveBuffer()) == TBookmarkFlag.bfCurrent)
                {
                    mode = TGetMode.gmCurrent;
                }
            }
            // The fetch goes into the spare. Suppose a full window of 3 holds A,B,C with spare S:
            // D lands in S, then MoveBuffer(0, 3) gives B,C,D,A, and A is the new spare.
            // FActiveRecord is left for MoveBy to adjust.
            bool result = GetRecord(FBuffers[FRecordCount], mode, true) == TGetResult.grOK;
            if (result)
            {
                if (FRecordCount == 0)
                {
                    ActivateBuffers();
                }
                else if (FRecordCount < FBufferCount)
                {
                    FRecordCount++;
                }
                else
                {
                    MoveBuffer(0, FRecordCount);
                }
                FCurrentRecord = FRecordCount - 1;
            }
            else
            {
                // A failed fetch leaves the cursor position unknown.
                CursorPosChanged();
            }
            return result;
        }

        protected internal virtual bool GetPriorRecord()
        {
            CheckBiDirectional();
            if (FRecordCount > 0)
            {
                SetCurrentRecord(0);
            }
            // The record is fetched into the spare, which then moves to the front.
            bool result = GetRecord(FBuffers[FRecordCount], TGetMode.gmPrior, true) == TGetResult.grOK;
            if (result)
            {
                if (FRecordCount == 0)
                {
                    ActivateBuffers();
                }
                else
                {
                    MoveBuffer(FRecordCount, 0);
                    // With room, the window grows and every row shifts down one, so FActiveRecord
                    // follows its record. With a full window, the last record's buffer becomes the
                    // spare and FActiveRecord keeps its number.
                    if (FRecordCount < FBufferCount)
                    {
                        FRecordCount++;
                        FActiveRecord++;
                    }
                }
                FCurrentRecord = 0;
            }
            else
            {
                CursorPosChanged();
            }
            return result;
        }

        protected internal virtual int GetNextRecords()
        {
            int result = 0;
            // This stops when the window is full or no record comes back; the result is how many
            // were fetched.
            while (FRecordCount < FBufferCount && GetNextRecord())
            {
                result++;
            }
            return result;
        }

        protected internal virtual int GetPriorRecords()
        {
            int result = 0;
            while (FRecordCount < FBufferCount && GetPriorRecord())
            {
                result++;
            }
            return result;
        }

        /// <summary>
        /// Refills the buffer window around the cursor's record. rmExact demands that record;
        /// rmCenter puts it in the middle of the window, otherwise it keeps its window row.
        /// </summary>
        public virtual void Resync(TResyncMode Mode)
        {
            if (FBuffers.Count == 0)
            {
                return;
            }
            if ((Mode & TResyncMode.rmExact) != 0)
            {
                // rmExact forgets the cursor row and demands the record under the cursor, raising
                // SRecordNotFound when it is gone.
                CursorPosChanged();
                if (GetRecord(FBuffers[FRecordCount], TGetMode.gmCurrent, true) != TGetResult.grOK)
                {
                    Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SRecordNotFound"), this);
                }
            }
            else if (GetRecord(FBuffers[FRecordCount], TGetMode.gmCurrent, false) != TGetResult.grOK
                && GetRecord(FBuffers[FRecordCount], TGetMode.gmNext, false) != TGetResult.grOK
                && GetRecord(FBuffers[FRecordCount], TGetMode.gmPrior, false) != TGetResult.grOK)
            {
                // No current, next or prior record means the dataset is empty, so the window is
                // cleared.
                ClearBuffers();
                DataEvent(TDataEvent.deDataSetChange, 0);
                return;
            }
            // This is how many records go before the resynced one. rmCenter with a window of 5
            // gives 2; otherwise it is the old active row, so the record keeps its row when enough
            // records precede it.
            int count = (Mode & TResyncMode.rmCenter) != 0 ? (FBufferCount - 1) / 2 : FActiveRecord;
            // The fetched record goes to the front as the only record. Prior fetches then push it
            // down, and FActiveRecord follows it.
            MoveBuffer(FRecordCount, 0);
            ActivateBuffers();
            try
            {
                while (count > 0 && GetPriorRecord())
                {
                    count--;
                }
                // This fills after the record, then before it again in case the end was reached
                // first.
                GetNextRecords();
                GetPriorRecords();
            }
            finally
            {
                // Links hear of the change even when a fetch throws.
                DataEvent(TDataEvent.deDataSetChange, 0);
            }
        }

        // ---------------------------------------------------------------- open / close

        public void Open()
        {
            SetActive(true);
        }

        public void Close()
        {
            SetActive(false);
        }

        protected internal virtual void SetActive(bool Value)
        {
            if ((ComponentState & TComponentState.csReading) != 0)
            {
                // While the component is being streamed in, the value is only stored; Loaded
                // applies it after base.Loaded.
                FStreamedActive = Value;
                return;
            }
            if (Active == Value)
            {
                return;
            }
            if (Value)
            {
                // On failure, the state returns to inactive, the cursor is closed and the
                // exception is rethrown. BeforeOpen has fired, but AfterOpen never does.
                DoBeforeOpen();
                try
                {
                    OpenCursor(false);
                }
                catch
                {
                    if (FState != TDataSetState.dsInactive)
                    {
                        SetState(TDataSetState.dsInactive);
                    }
                    CloseCursor();
                    throw;
                }
                SetState(TDataSetState.dsBrowse);
                OpenCursorComplete();
            }
            else
            {
                // During destruction, BeforeClose and AfterClose are skipped.
                if ((ComponentState & TComponentState.csDestroying) == 0)
                {
                    DoBeforeClose();
                }
                // Links see the inactive state before the buffers go.
                SetState(TDataSetState.dsInactive);
                CloseCursor();
                if ((ComponentState & TComponentState.csDestroying) == 0)
                {
                    DoAfterClose();
                }
            }
        }

        /// <summary>
        /// Opens the descendant's cursor and sizes the record buffers. With InfoQuery only the
        /// field definitions are read.
        /// </summary>
        protected internal virtual void OpenCursor(bool InfoQuery)
        {
            if (InfoQuery)
            {
                InternalInitFieldDefs();
            }
            else if (FState != TDataSetState.dsOpening)
            {
                DoInternalOpen();
            }
        }

        private void DoInternalOpen()
        {
            // DefaultFields is true only if no fields existed before InternalOpen.
            FDefaultFields = FFields.Count == 0;
            InternalOpen();
            FInternalCalcFields = false;
            FCalcFieldCount = 0;
            // Counting happens after InternalOpen so fields it created are included.
            for (int i = 0; i < FFields.Count; i++)
            {
                TField field = FFields[i];
                if (field.FieldKind == TFieldKind.fkCalculated || field.FieldKind == TFieldKind.fkLookup)
                {
                    FCalcFieldCount++;
                }
                if (field.FieldKind == TFieldKind.fkInternalCalc)
                {
                    FInternalCalcFields = true;
                }
            }
            UpdateBufferCount();
            // When IsCursorOpen stays false, UpdateBufferCount gives no window; this still
            // provides one record.
            if (FBufferCount == 0)
            {
                SetBufferCount(1);
            }
            FBOF = true;
        }

        protected internal virtual void OpenCursorComplete()
        {
            try
            {
                DataEvent(TDataEvent.deUpdateState, 0);
                First();
            }
            finally
            {
                // AfterOpen fires even when First throws.
                DoAfterOpen();
            }
        }

        protected internal virtual void CloseCursor()
        {
            // Blobs are closed and the buffers freed before InternalClose, so FreeRecordBuffer
            // runs while the cursor is still open.
            FreeFieldBuffers();
            ClearBuffers();
            SetBufferCount(0);
            FCalcBuffer = IntPtr.Zero;
            if (IsCursorOpen())
            {
                InternalClose();
            }
            FCalcFieldCount = 0;
        }

        /// <summary>
        /// Ends the edit of the record's fields: the blobs written to are closed.
        /// </summary>
        protected internal virtual void FreeFieldBuffers()
        {
            for (int i = 0; i < FFields.Count; i++)
            {
                TBlobField field = FFields[i] as TBlobField;
                if (field != null && field.Modified)
                {
                    field.Modified = false;
                    CloseBlob(field);
                }
            }
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            if (FStreamedActive)
            {
                Active = true;
            }
        }

        public override void Destroy()
        {
            // Disposed_ keeps a second Destroy from running all this again.
            if (!Disposed_)
            {
                Destroying();
                Close();
                SetDataSetField(null);
                // A copy is walked, since setting a source's DataSet can remove it from
                // FDataSources, and changing a List during foreach throws.
                foreach (TDataSource source in FDataSources.ToArray())
                {
                    source.DataSet = null;
                }
                DestroyFields();
                base.Destroy();
                Disposed_ = true;
            }
        }

        private void SetDataSetField(TDataSetField Value)
        {
            FDataSetField = Value;
        }

        // ---------------------------------------------------------------- state

        protected internal void SetState(TDataSetState Value)
        {
            if (FState != Value)
            {
                // Any state change clears Modified; setting the same state sends no event.
                FState = Value;
                FModified = false;
                DataEvent(TDataEvent.deUpdateState, 0);
            }
        }

        /// <summary>
        /// Enters a temporary state without telling the data links; returns the state to give to
        /// RestoreState.
        /// </summary>
        protected internal TDataSetState SetTempState(TDataSetState Value)
        {
            // No event is sent, and the raised count keeps DataEvent from reaching the links.
            // Every call needs a matching RestoreState, usually in a finally block.
            TDataSetState result = FState;
            FState = Value;
            FDisableCount++;
            return result;
        }

        protected internal void RestoreState(TDataSetState Value)
        {
            FState = Value;
            FDisableCount--;
        }

        protected internal void SetModified(bool Value)
        {
            FModified = Value;
        }

        protected internal virtual void CheckActive()
        {
            if (FState == TDataSetState.dsInactive)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SDataSetClosed"), this);
            }
        }

        public void CheckInactive()
        {
            if (Active)
            {
                if ((ComponentState & (TComponentState.csUpdating | TComponentState.csDesigning)) != 0)
                {
                    Close();
                }
                else
                {
                    Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SDataSetOpen"), this);
                }
            }
        }

        protected internal void CheckBiDirectional()
        {
            if (IsUniDirectional)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SDataSetUnidirectional"), this);
            }
        }

        protected internal void CheckCanModify()
        {
            if (!CanModify)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SDataSetReadOnly"), this);
            }
        }

        /// <summary>
        /// Ends a pending edit or insert: posts it when something was modified, cancels it
        /// otherwise.
        /// </summary>
        public virtual void CheckBrowseMode()
        {
            CheckActive();
            // Links first get the chance to write back pending values.
            DataEvent(TDataEvent.deCheckBrowseMode, 0);
            switch (FState)
            {
                case TDataSetState.dsEdit:
                case TDataSetState.dsInsert:
                    UpdateRecord();
                    // Only a modified record is posted; an edit or insert that changed nothing is
                    // cancelled.
                    if (Modified)
                    {
                        Post();
                    }
                    else
                    {
                        Cancel();
                    }
                    break;
                case TDataSetState.dsSetKey:
                    Post();
                    break;
            }
        }

        protected internal virtual void CheckRequiredFields()
        {
            for (int i = 0; i < FFields.Count; i++)
            {
                TField field = FFields[i];
                // Only required, writable, null data fields count. The first one found is focused
                // and SFieldRequired is reported.
                if (field.Required && !field.ReadOnly && field.FieldKind == TFieldKind.fkData && field.IsNull)
                {
                    field.FocusControl();
                    Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFieldRequired"), new object[] { field.DisplayName }, null);
                }
            }
        }

        protected internal delegate void TDataOperation();

        /// <summary>
        /// Runs an operation, offering a failure to the error event, which may retry it, abort
        /// quietly or let it fail.
        /// </summary>
        protected internal void CheckOperation(TDataOperation Operation, TDataSetErrorEvent ErrorEvent)
        {
            bool done = false;
            while (!done)
            {
                try
                {
                    // The cursor is put back on the active record before every attempt, retries
                    // included.
                    UpdateCursorPos();
                    Operation();
                    done = true;
                }
                catch (EDatabaseError e)
                {
                    // Only EDatabaseError reaches the handler. Other exceptions pass straight
                    // through, as this one does when there is no handler.
                    if (ErrorEvent == null)
                    {
                        throw;
                    }
                    // A handler that sets nothing fails the operation.
                    TDataAction action = TDataAction.daFail;
                    ErrorEvent(this, e, ref action);
                    if (action == TDataAction.daFail)
                    {
                        throw;
                    }
                    // daAbort ends silently through Abort. Any other action runs the operation
                    // again, with no limit on attempts.
                    if (action == TDataAction.daAbort)
                    {
                        SysUtils.Abort();
                    }
                }
            }
        }

        // ---------------------------------------------------------------- navigation

        public void First()
        {
            CheckBrowseMode();
            DoBeforeScroll();
            // On an empty dataset no record comes back, FRecordCount stays 0, and Bof and Eof are
            // both true.
            ClearBuffers();
            try
            {
                InternalFirst();
                GetNextRecord();
                GetNextRecords();
            }
            finally
            {
                // Bof is set even when a fetch throws, and links and AfterScroll are told either
                // way.
                FBOF = true;
                DataEvent(TDataEvent.deDataSetChange, 0);
                DoAfterScroll();
            }
        }

        public void Last()
        {
            // This is checked first, so a uni-directional dataset raises before any event.
            CheckBiDirectional();
            CheckBrowseMode();
            DoBeforeScroll();
            ClearBuffers();
            try
            {
                InternalLast();
                GetPriorRecord();
                GetPriorRecords();
            }
            finally
            {
                FEOF = true;
                DataEvent(TDataEvent.deDataSetChange, 0);
                DoAfterScroll();
            }
        }

        /// <summary>
        /// Moves to the next record; while blocks of records are read, through BlockReadNext.
        /// </summary>
        public void Next()
        {
            if (FBlockReadSize > 0)
            {
                BlockReadNext();
            }
            else
            {
                MoveBy(1);
            }
        }

        /// <summary>
        /// Moves one record ahead while blocks are read; the base moves as Next does.
        /// </summary>
        protected internal virtual void BlockReadNext()
        {
            MoveBy(1);
        }

        public void Prior()
        {
            MoveBy(-1);
        }

        /// <summary>
        /// Moves Distance records (negative moves back) and returns how far it got; Eof or Bof is
        /// set when it runs off an end.
        /// </summary>
        public virtual int MoveBy(int Distance)
        {
            CheckBrowseMode();
            int result = 0;
            DoBeforeScroll();
            // Moving toward an end already reached does nothing and returns 0.
            if ((Distance > 0 && !FEOF) || (Distance < 0 && !FBOF))
            {
                // The flags are set again only when a fetch runs off an end: MoveBy(5) with 2
                // records ahead returns 2 and sets Eof.
                FBOF = false;
                FEOF = false;
                int oldRecordCount = FRecordCount;
                int scrollCount = 0;
                try
                {
                    while (Distance > 0)
                    {
                        if (FActiveRecord < FRecordCount - 1)
                        {
                            FActiveRecord++;
                        }
                        else
                        {
                            // shift is 1 when the window is full and the fetch rotates the
                            // buffers. scrollCount then counts rows moved: negative going forward,
                            // positive going back.
                            int shift = FRecordCount < FBufferCount ? 0 : 1;
                            if (GetNextRecord())
                            {
                                // With a full window, the active row keeps its number while the
                                // records move under it.
                                scrollCount -= shift;
                                if (FActiveRecord < FRecordCount - 1)
                                {
                                    FActiveRecord++;
                                }
                            }
                            else
                            {
                                FEOF = true;
                                break;
                            }
                        }
                        Distance--;
                        result++;
                    }
                    while (Distance < 0)
                    {
                        if (FActiveRecord > 0)
                        {
                            FActiveRecord--;
                        }
                        else
                        {
                            int shift = FRecordCount < FBufferCount ? 0 : 1;
                            if (GetPriorRecord())
                            {
                                scrollCount += shift;
                                if (FActiveRecord > 0)
                                {
                                    FActiveRecord--;
                                }
                            }
                            else
                            {
                                FBOF = true;
                                break;
                            }
                        }
                        Distance++;
                        result--;
                    }
                }
                finally
                {
                    // A changed record count means rows were added, so a full change is sent.
                    // Otherwise a scroll is sent with scrollCount, e.g. -2 after two forward
                    // rotations.
                    if (FRecordCount != oldRecordCount)
                    {
                        DataEvent(TDataEvent.deDataSetChange, 0);
                    }
                    else
                    {
                        DataEvent(TDataEvent.deDataSetScroll, scrollCount);
                    }
                    DoAfterScroll();
                }
            }
            return result;
        }

        public void Refresh()
        {
            CheckBrowseMode();
            DoBeforeRefresh();
            // The descendant refreshes from the active record, and Resync(0) keeps that record on
            // its row.
            UpdateCursorPos();
            InternalRefresh();
            Resync(0);
            DoAfterRefresh();
        }

        public bool IsEmpty()
        {
            // This is true when no record is held (row 0 of 0 records).
            return FActiveRecord >= FRecordCount;
        }

        public bool FindFirst() { return FindRecord(true, true); }
        public bool FindLast() { return FindRecord(true, false); }
        public bool FindNext() { return FindRecord(false, true); }
        public bool FindPrior() { return FindRecord(false, false); }

        // ---------------------------------------------------------------- bookmarks

        private int FBookmarkSize;

        /// <summary>
        /// The size in bytes of the descendant's bookmarks.
        /// </summary>
        protected internal int BookmarkSize
        {
            get { return FBookmarkSize; }
            set { FBookmarkSize = value; }
        }

        /// <summary>
        /// The active record's bookmark as text, one character per bookmark byte; setting it
        /// goes back to that record.
        /// </summary>
        public string Bookmark
        {
            get
            {
                IntPtr bookmark = GetBookmark();
                if (bookmark == IntPtr.Zero)
                {
                    return "";
                }
                try
                {
                    // Each byte becomes one character from 0 to 255, so bytes round-trip through
                    // the string.
                    char[] chars = new char[FBookmarkSize];
                    for (int i = 0; i < FBookmarkSize; i++)
                    {
                        chars[i] = (char)System.Runtime.InteropServices.Marshal.ReadByte(bookmark, i);
                    }
                    return new string(chars);
                }
                finally
                {
                    FreeBookmark(bookmark);
                }
            }
            set
            {
                // An empty string moves nowhere.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                IntPtr bookmark = System.Runtime.InteropServices.Marshal.AllocHGlobal(Math.Max(FBookmarkSize, value.Length));
                try
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        // Characters above 255 keep only their low byte.
                        System.Runtime.InteropServices.Marshal.WriteByte(bookmark, i, unchecked((byte)value[i]));
                    }
                    GotoBookmark(bookmark);
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(bookmark);
                }
            }
        }

        /// <summary>
        /// A copy of the active record's bookmark in unmanaged memory (free it with FreeBookmark),
        /// or zero when there is no current record.
        /// </summary>
        public virtual IntPtr GetBookmark()
        {
            IntPtr result = IntPtr.Zero;
            // The result is zero when closed, empty, without bookmarks, or on an Insert or Append
            // placeholder, whose flag is not bfCurrent.
            if (Active && FRecordCount > 0 && FBookmarkSize > 0 && GetBookmarkFlag(ActiveBuffer()) == TBookmarkFlag.bfCurrent)
            {
                result = System.Runtime.InteropServices.Marshal.AllocHGlobal(FBookmarkSize);
                // The pointer is passed by ref, so a descendant may hand back another one.
                GetBookmarkData(ActiveBuffer(), ref result);
            }
            return result;
        }

        public virtual void FreeBookmark(IntPtr Bookmark)
        {
            if (Bookmark != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(Bookmark);
            }
        }

        public void GotoBookmark(IntPtr Bookmark)
        {
            // A zero bookmark is ignored without firing any events.
            if (Bookmark != IntPtr.Zero)
            {
                CheckBrowseMode();
                DoBeforeScroll();
                InternalGotoBookmark(Bookmark);
                // rmExact raises SRecordNotFound when the record is gone; rmCenter puts it
                // mid-window.
                Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
                DoAfterScroll();
            }
        }

        // ---------------------------------------------------------------- editing

        public void Edit()
        {
            // When already editing or inserting, nothing happens, not even BeforeEdit.
            if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert)
            {
                return;
            }
            // With no record to edit, a new one is inserted instead.
            if (FRecordCount == 0)
            {
                Insert();
                return;
            }
            CheckBrowseMode();
            CheckCanModify();
            DoBeforeEdit();
            CheckOperation(InternalEdit, OnEditError);
            // Calculated fields are filled before the state changes to dsEdit.
            GetCalcFields(ActiveBuffer());
            SetState(TDataSetState.dsEdit);
            DataEvent(TDataEvent.deRecordChange, 0);
            DoAfterEdit();
        }

        private void BeginInsertAppend()
        {
            CheckBrowseMode();
            CheckCanModify();
            DoBeforeInsert();
            DoBeforeScroll();
        }

        private void EndInsertAppend()
        {
            SetState(TDataSetState.dsInsert);
            try
            {
                // When OnNewRecord fails, the new record is dropped: the state goes back to
                // browse, the window is refilled and the exception is rethrown.
                DoOnNewRecord();
            }
            catch
            {
                UpdateCursorPos();
                FreeFieldBuffers();
                SetState(TDataSetState.dsBrowse);
                Resync(0);
                throw;
            }
            // Values set in OnNewRecord do not count as changes, so CheckBrowseMode cancels a new
            // record nothing changed afterwards.
            FModified = false;
            DataEvent(TDataEvent.deDataSetChange, 0);
            DoAfterInsert();
            DoAfterScroll();
        }

        /// <summary>
        /// Opens a new record before the active one.
        /// </summary>
        public void Insert()
        {
            BeginInsertAppend();
            UpdateCursorPos();
            IntPtr oldCurrent = GetBookmark();
            // The spare moves to the active row and takes the new record, and the rows below shift
            // down one. With a full window, FRecordCount stays the same and the last record drops
            // into the spare slot.
            MoveBuffer(FRecordCount, FActiveRecord);
            IntPtr buffer = ActiveBuffer();
            InitRecord(buffer);
            if (FRecordCount == 0)
            {
                // In an empty dataset, the new record is flagged bfBOF.
                SetBookmarkFlag(buffer, TBookmarkFlag.bfBOF);
            }
            else if (oldCurrent != IntPtr.Zero)
            {
                // Otherwise the new record carries the bookmark of the record it was put before.
                // The descendant must copy that data, because it is freed on the next line.
                SetBookmarkData(buffer, oldCurrent);
            }
            FreeBookmark(oldCurrent);
            if (FRecordCount < FBufferCount)
            {
                FRecordCount++;
            }
            InternalInsert();
            EndInsertAppend();
        }

        /// <summary>
        /// Opens a new record after the last one.
        /// </summary>
        public void Append()
        {
            BeginInsertAppend();
            ClearBuffers();
            // The window is emptied and the new record goes in buffer 0, flagged bfEOF.
            // GetPriorRecords then puts earlier records before it, so it ends up last, with
            // FActiveRecord following it.
            IntPtr buffer = FBuffers[0];
            InitRecord(buffer);
            SetBookmarkFlag(buffer, TBookmarkFlag.bfEOF);
            FRecordCount = 1;
            FBOF = false;
            GetPriorRecords();
            InternalInsert();
            EndInsertAppend();
        }

        protected internal virtual void InitRecord(IntPtr Buffer)
        {
            InternalInitRecord(Buffer);
            ClearCalcFields(Buffer);
            // The flag is set after InternalInitRecord, so it overrides any flag the descendant
            // set.
            SetBookmarkFlag(Buffer, TBookmarkFlag.bfInserted);
        }

        public void InsertRecord(object[] Values)
        {
            Insert();
            SetFields(Values);
            Post();
        }

        public void AppendRecord(object[] Values)
        {
            Append();
            SetFields(Values);
            Post();
        }

        public void SetFields(object[] Values)
        {
            // Values go to fields by position, and surplus values or fields are ignored. A null
            // entry leaves its field unchanged.
            for (int i = 0; i < Values.Length && i < FFields.Count; i++)
            {
                if (Values[i] != null)
                {
                    FFields[i].Value = Values[i];
                }
            }
        }

        public void UpdateRecord()
        {
            if (FState != TDataSetState.dsEdit && FState != TDataSetState.dsInsert && FState != TDataSetState.dsSetKey)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SNotEditing"), this);
            }
            // Links write their controls' values into the fields.
            DataEvent(TDataEvent.deUpdateRecord, 0);
        }

        /// <summary>
        /// The base post step: required fields must have values. Descendants write the record.
        /// </summary>
        protected internal virtual void InternalPost()
        {
            CheckRequiredFields();
        }

        public virtual void Post()
        {
            // This raises SNotEditing outside the edit states; in dsSetKey nothing further happens
            // here.
            UpdateRecord();
            switch (FState)
            {
                case TDataSetState.dsEdit:
                case TDataSetState.dsInsert:
                    DataEvent(TDataEvent.deCheckBrowseMode, 0);
                    DoBeforePost();
                    CheckOperation(InternalPost, OnPostError);
                    // Blobs are closed before the state returns to browse, and Resync rereads the
                    // window after the write.
                    FreeFieldBuffers();
                    SetState(TDataSetState.dsBrowse);
                    Resync(0);
                    DoAfterPost();
                    break;
            }
        }

        public virtual void Cancel()
        {
            switch (FState)
            {
                case TDataSetState.dsEdit:
                case TDataSetState.dsInsert:
                    DataEvent(TDataEvent.deCheckBrowseMode, 0);
                    DoBeforeCancel();
                    // Cancelling an insert removes a record from view, so scroll events surround
                    // it.
                    bool scrollEvents = FState == TDataSetState.dsInsert;
                    if (scrollEvents)
                    {
                        DoBeforeScroll();
                    }
                    UpdateCursorPos();
                    InternalCancel();
                    FreeFieldBuffers();
                    SetState(TDataSetState.dsBrowse);
                    Resync(0);
                    DoAfterCancel();
                    if (scrollEvents)
                    {
                        DoAfterScroll();
                    }
                    break;
            }
        }

        public void Delete()
        {
            CheckActive();
            // In dsInsert or dsSetKey, Cancel is called instead and nothing is deleted.
            if (FState == TDataSetState.dsInsert || FState == TDataSetState.dsSetKey)
            {
                Cancel();
                return;
            }
            if (FRecordCount == 0)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SDataSetEmpty"), this);
            }
            DataEvent(TDataEvent.deCheckBrowseMode, 0);
            DoBeforeDelete();
            DoBeforeScroll();
            CheckOperation(InternalDelete, OnDeleteError);
            FreeFieldBuffers();
            SetState(TDataSetState.dsBrowse);
            Resync(0);
            DoAfterDelete();
            DoAfterScroll();
        }

        public void ClearFields()
        {
            if (FState != TDataSetState.dsEdit && FState != TDataSetState.dsInsert)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SNotEditing"), this);
            }
            for (int i = 0; i < FFields.Count; i++)
            {
                // Only data fields are cleared; calculated and lookup fields keep their values.
                if (FFields[i].FieldKind == TFieldKind.fkData)
                {
                    FFields[i].Clear();
                }
            }
        }

        // ---------------------------------------------------------------- calculated fields

        protected internal bool CalcFieldsNeeded()
        {
            return FCalcFieldCount > 0 || OnCalcFields != null;
        }

        protected internal virtual void GetCalcFields(IntPtr Buffer)
        {
            // This runs for calculated or lookup fields, or for an OnCalcFields handler together
            // with internal calculated fields. CalcFieldsNeeded covers more cases than this.
            if (FCalcFieldCount > 0 || (FInternalCalcFields && OnCalcFields != null))
            {
                CalculateFields(Buffer);
            }
        }

        /// <summary>
        /// Fills the calculated and lookup fields of Buffer: the dataset is put in the
        /// dsCalcFields state with Buffer as CalcBuffer while OnCalcFields runs.
        /// </summary>
        protected internal virtual void CalculateFields(IntPtr Buffer)
        {
            // The buffer and state are saved and restored, so a nested call leaves the outer ones
            // in place.
            IntPtr saveCalc = FCalcBuffer;
            FCalcBuffer = Buffer;
            TDataSetState saveState = SetTempState(TDataSetState.dsCalcFields);
            try
            {
                ClearCalcFields(FCalcBuffer);
                for (int i = 0; i < FFields.Count; i++)
                {
                    TField field = FFields[i];
                    if (field.FieldKind == TFieldKind.fkLookup)
                    {
                        field.CalcLookupValue();
                    }
                }
                // saveState is the state before this call. In browse, OnCalcFields runs only with
                // AutoCalcFields on; in every other state it always runs.
                if (FAutoCalcFields || saveState != TDataSetState.dsBrowse)
                {
                    DoOnCalcFields();
                }
            }
            finally
            {
                RestoreState(saveState);
                FCalcBuffer = saveCalc;
            }
        }

        // ---------------------------------------------------------------- fields

        public void CreateFields()
        {
            FieldDefs.Update();
            for (int i = 0; i < FieldDefs.Count; i++)
            {
                TFieldDef def = FieldDefs[i];
                // Definitions of unknown type and hidden columns get no field.
                if (def.DataType != TFieldType.ftUnknown && (def.Attributes & TFieldAttributes.faHiddenCol) == 0)
                {
                    def.CreateField(this);
                }
            }
        }

        public void DestroyFields()
        {
            FFields.Clear();
        }

        protected internal virtual Type GetFieldClass(TFieldType FieldType)
        {
            return Db.DefaultFieldClass(FieldType);
        }

        /// <summary>
        /// Binds the fields to the field definitions: data fields take their FieldNo from the
        /// definition of the same name; calculated and lookup fields are numbered after the
        /// data columns.
        /// </summary>
        public void BindFields(bool Binding)
        {
            FCalcFieldCount = 0;
            FCalcFieldsSize = 0;
            FBlobFieldCount = 0;
            // Non-data fields are numbered after the definitions. With 4 definitions, a calculated
            // field of DataSize 4 followed by a lookup of DataSize 10 get FieldNo 5 and 6 and
            // Offset 0 and 5, making CalcFieldsSize 16.
            int extraNo = FieldDefs.Count;
            for (int i = 0; i < FFields.Count; i++)
            {
                TField field = FFields[i];
                if (!Binding)
                {
                    // Unbinding zeroes every FieldNo, and the counts above stay 0.
                    field.FFieldNo = 0;
                    continue;
                }
                if (field.FieldKind == TFieldKind.fkData)
                {
                    int index = FieldDefs.IndexOf(field.FieldName);
                    if (index < 0)
                    {
                        Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFieldNotFound"), new object[] { field.DisplayName }, this);
                    }
                    TFieldDef def = FieldDefs[index];
                    CheckFieldCompatibility(field, def);
                    field.FFieldNo = def.FieldNo;
                    if (field.IsBlob())
                    {
                        // Blobs get Offset 0, 1, ... in field order.
                        field.Offset = FBlobFieldCount;
                        FBlobFieldCount++;
                    }
                }
                else
                {
                    extraNo++;
                    field.FFieldNo = extraNo;
                    if (field.FieldKind == TFieldKind.fkCalculated || field.FieldKind == TFieldKind.fkLookup)
                    {
                        FCalcFieldCount++;
                        field.Offset = FCalcFieldsSize;
                        // Each calculated or lookup field takes one byte more than its data.
                        FCalcFieldsSize += field.DataSize + 1;
                    }
                    if (field.FieldKind == TFieldKind.fkLookup)
                    {
                        field.LookupDataSetBind();
                    }
                }
            }
        }

        public TField FindField(string FieldName)
        {
            return FFields.FindField(FieldName);
        }

        public TField FieldByName(string FieldName)
        {
            return FFields.FieldByName(FieldName);
        }

        public TField FieldByNumber(int FieldNo)
        {
            return FFields.FieldByNumber(FieldNo);
        }

        /// <summary>
        /// Fills List with the fields named in a ';'-separated list; every name must exist.
        /// </summary>
        public void GetFieldList(TList List, string FieldNames)
        {
            // pos is 1-based and advanced by ExtractFieldName. A null list adds nothing, and empty
            // names are skipped.
            int pos = 1;
            while (pos <= (FieldNames == null ? 0 : FieldNames.Length))
            {
                string name = Db.ExtractFieldName(FieldNames, ref pos);
                if (name.Length > 0)
                {
                    List.Add(FieldByName(name));
                }
            }
        }

        public void GetFieldNames(TStrings List)
        {
            List.Clear();
            if (FFields.Count > 0)
            {
                for (int i = 0; i < FFields.Count; i++)
                {
                    List.Add(FFields[i].FieldName);
                }
            }
            else
            {
                FieldDefs.Update();
                for (int i = 0; i < FieldDefs.Count; i++)
                {
                    List.Add(FieldDefs[i].Name);
                }
            }
        }

        /// <summary>
        /// The value of one field, or an array of values for a ';'-separated list of fields.
        /// </summary>
        public object get_FieldValues(string FieldName)
        {
            // Any ';' means the array form, so "A;" returns a one-element array.
            if (FieldName != null && FieldName.IndexOf(';') >= 0)
            {
                TList list = new TList();
                GetFieldList(list, FieldName);
                object[] values = new object[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    values[i] = ((TField)list[i]).Value;
                }
                return values;
            }
            return FieldByName(FieldName).Value;
        }

        public void set_FieldValues(string FieldName, object Value)
        {
            if (FieldName != null && FieldName.IndexOf(';') >= 0)
            {
                TList list = new TList();
                GetFieldList(list, FieldName);
                // Value must be an object[] with at least one item per named field.
                object[] values = (object[])Value;
                for (int i = 0; i < list.Count; i++)
                {
                    ((TField)list[i]).Value = values[i];
                }
                return;
            }
            FieldByName(FieldName).Value = Value;
        }

        public object this[string FieldName]
        {
            get { return get_FieldValues(FieldName); }
            set { set_FieldValues(FieldName, value); }
        }

        /// <summary>
        /// A field's value as it is in another state (dsOldValue, dsNewValue, dsCurValue).
        /// </summary>
        protected internal virtual object GetStateFieldValue(TDataSetState State, TField Field)
        {
            // The temporary state makes the field read that state's value. The old state comes
            // back even when reading throws.
            TDataSetState saveState = SetTempState(State);
            try
            {
                return Field.AsVariant;
            }
            finally
            {
                RestoreState(saveState);
            }
        }

        protected internal virtual void SetStateFieldValue(TDataSetState State, TField Field, object Value)
        {
            TDataSetState saveState = SetTempState(State);
            try
            {
                Field.AsVariant = Value;
            }
            finally
            {
                RestoreState(saveState);
            }
        }

        protected internal virtual void InitFieldDefs()
        {
            if (IsCursorOpen())
            {
                InternalInitFieldDefs();
            }
            else
            {
                // A closed dataset is opened for field definitions only, then closed again even on
                // failure.
                try
                {
                    OpenCursor(true);
                }
                finally
                {
                    CloseCursor();
                }
            }
        }

        /// <summary>
        /// Builds the field definitions from the persistent data fields (when there are none
        /// yet), the parts of structured fields as child definitions.
        /// </summary>
        public void InitFieldDefsFromFields()
        {
            // Existing definitions are kept unchanged.
            if (FieldDefs.Count == 0)
            {
                FieldDefs.BeginUpdate();
                try
                {
                    CreateFieldDefs(FFields, FieldDefs);
                }
                finally
                {
                    FieldDefs.EndUpdate();
                }
            }
        }

        private static void CreateFieldDefs(TFields Fields, TFieldDefs Defs)
        {
            for (int i = 0; i < Fields.Count; i++)
            {
                TField field = Fields[i];
                // Only data and internal calculated fields become definitions.
                if (field.FieldKind != TFieldKind.fkData && field.FieldKind != TFieldKind.fkInternalCalc)
                {
                    continue;
                }
                TFieldDef def = Defs.AddFieldDef();
                def.Name = field.FieldName;
                def.DataType = field.DataType;
                def.Size = field.Size;
                TFieldAttributes attributes = 0;
                if (field.Required)
                {
                    attributes |= TFieldAttributes.faRequired;
                }
                if (field.ReadOnly)
                {
                    attributes |= TFieldAttributes.faReadonly;
                }
                def.Attributes = attributes;
                def.InternalCalcField = field.FieldKind == TFieldKind.fkInternalCalc;
                TBCDField bcdField = field as TBCDField;
                if (bcdField != null)
                {
                    def.Precision = bcdField.Precision;
                }
                TObjectField objectField = field as TObjectField;
                if (objectField != null)
                {
                    CreateFieldDefs(objectField.Fields, def.ChildDefs);
                }
            }
        }

        // ---------------------------------------------------------------- data sources and links

        internal void AddDataSource(TDataSource DataSource)
        {
            FDataSources.Add(DataSource);
            // The window is resized to suit the new set of links.
            UpdateBufferCount();
        }

        internal void RemoveDataSource(TDataSource DataSource)
        {
            FDataSources.Remove(DataSource);
            UpdateBufferCount();
        }

        public bool IsLinkedTo(TDataSource DataSource)
        {
            while (DataSource != null)
            {
                TDataSet dataSet = DataSource.DataSet;
                if (dataSet == null)
                {
                    break;
                }
                if (dataSet == this)
                {
                    return true;
                }
                // A nested dataset's parent also counts as linked.
                if (dataSet.DataSetField != null)
                {
                    dataSet = dataSet.DataSetField.DataSet;
                    if (dataSet == this)
                    {
                        return true;
                    }
                }
                DataSource = dataSet.DataSource;
            }
            return false;
        }

        public void DisableControls()
        {
            // The outermost call starts with nothing pending; nested calls only add to the count.
            if (FDisableCount == 0)
            {
                FEnableEvent = TDataEvent.deDisabledStateChange;
            }
            FDisableCount++;
        }

        public void EnableControls()
        {
            // An extra EnableControls is ignored. The pending event goes out once, when the count
            // reaches 0.
            if (FDisableCount != 0)
            {
                FDisableCount--;
                if (FDisableCount == 0)
                {
                    if (FEnableEvent != TDataEvent.deDisabledStateChange)
                    {
                        DataEvent(FEnableEvent, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to a change (marks the record modified, recalculates) and passes it on to the
        /// data sources. While controls are disabled only the strongest pending change is kept.
        /// </summary>
        protected internal virtual void DataEvent(TDataEvent Event, object Info)
        {
            switch (Event)
            {
                case TDataEvent.deFieldChange:
                    {
                        TField field = Info as TField;
                        if (field != null && (field.FieldKind == TFieldKind.fkData || field.FieldKind == TFieldKind.fkInternalCalc))
                        {
                            // Only data and internal calculated fields mark the record modified.
                            FModified = true;
                        }
                        if (FState != TDataSetState.dsSetKey && FCalcFieldCount > 0 && field != null && field.FieldKind == TFieldKind.fkData && FAutoCalcFields)
                        {
                            CalculateFields(ActiveBuffer());
                        }
                        // In dsCalcFields, a field's Change is not called, so calculating fires no
                        // field changes.
                        if (field != null && FState != TDataSetState.dsCalcFields)
                        {
                            field.Change();
                        }
                        break;
                    }
                case TDataEvent.dePropertyChange:
                    FieldDefs.Updated = false;
                    break;
            }
            if (FDisableCount == 0)
            {
                // A copy is walked, so a source that detaches during the event does not break the
                // loop.
                foreach (TDataSource source in FDataSources.ToArray())
                {
                    source.DataEvent(Event, Info);
                }
            }
            else if (Event == TDataEvent.deUpdateState)
            {
                // While disabled, only the strongest event is kept. A state, data or layout change
                // becomes deDataSetChange, and a scroll is kept only when nothing else is pending.
                FEnableEvent = TDataEvent.deDataSetChange;
            }
            else if (Event == TDataEvent.deDataSetChange || Event == TDataEvent.deLayoutChange)
            {
                FEnableEvent = TDataEvent.deDataSetChange;
            }
            else if (Event == TDataEvent.deDataSetScroll && FEnableEvent == TDataEvent.deDisabledStateChange)
            {
                FEnableEvent = TDataEvent.deDataSetScroll;
            }
        }

        protected internal void DataEvent(TDataEvent Event, int Info)
        {
            // Info is boxed, so links receive it as an object; TDataLink compares the scroll count
            // this way.
            DataEvent(Event, (object)Info);
        }

        internal List<TDataSource> DataSources
        {
            get { return FDataSources; }
        }

        /// <summary>
        /// Fills List with the detail datasets linked to this one as their master through a
        /// data source.
        /// </summary>
        protected internal virtual void GetDetailDataSets(TList List)
        {
            List.Clear();
            foreach (TDataSource source in FDataSources)
            {
                foreach (TDataLink link in source.DataLinks)
                {
                    // Only master links with a detail dataset are counted.
                    TMasterDataLink masterLink = link as TMasterDataLink;
                    if (masterLink != null && masterLink.DetailDataSet != null)
                    {
                        List.Add(masterLink.DetailDataSet);
                    }
                }
            }
        }

        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove)
            {
                TField field = AComponent as TField;
                // A removed field is dropped only if it belongs to this dataset.
                if (field != null && field.DataSet == this)
                {
                    FFields.Remove(field);
                }
            }
        }
    }
}
