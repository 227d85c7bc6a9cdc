/*
 * Connects a dataset to an in-memory IList: each list item is a record and each property
 * descriptor of the list is a field. Field metadata comes from the list's ITypedList descriptors,
 * cached in FPdc. Editing, searching, sorting and change notification use IBindingList when the
 * list implements it, cached in FBindList, and the plain IList otherwise. BufferToIndex maps each
 * record buffer to an FRecordCache entry holding the list index, the row values read from the item
 * and any pending edit buffer. InternalOpen subscribes ViewChanged to ListChanged and
 * InternalClose unsubscribes; ViewChanged keeps cached list indexes and FCursorPos in step with
 * adds, deletes and moves in the list.
 */
using System;

namespace Elrevia.Vcl
{
    using System.Collections;
    using System.ComponentModel;

    [global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.ADONETDb")]
    public partial class TCustomListConnector : TCustomConnector
    {
        /// <summary>
        /// Both caches start empty and are filled on first use of Pdc or BindingList.
        /// </summary>
        public TCustomListConnector(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FPdc = null;
            FBindList = null;
        }

        static TCustomListConnector()
        {
            // Forces the ADONETDb unit's static constructor to run before this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ADONETDb).TypeHandle);
        }

        /// <summary>
        /// Disposed_ makes repeated calls do nothing. The descriptor and binding list caches are
        /// cleared before Close runs.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                FPdc = null;
                FBindList = null;
                Destroying();
                Close();
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// The list whose items are the records. IsCursorOpen reports the cursor as open exactly
        /// when this is not null.
        /// </summary>
        internal System.Collections.IList FDataObject;


        /// <summary>
        /// Code throughout treats Pdc[FieldNo - 1] as the descriptor for a data field, and row
        /// arrays use the same order.
        /// </summary>
        internal System.ComponentModel.PropertyDescriptorCollection FPdc;
        internal System.ComponentModel.IBindingList FBindList;
        /// <summary>
        /// Listens for ListChanged while the dataset is open and updates the RecordNumber of each
        /// cache entry and FCursorPos so they keep pointing at the same items.
        /// </summary>
        internal void ViewChanged(System.Object Sender, ListChangedEventArgs Args)
        {
            switch (Args.ListChangedType)
            {
                // On Reset, visible records are refreshed between the before- and after-refresh
                // events. The event is ignored while the dataset is inactive.
                case ListChangedType.Reset:
                    if (this.State != TDataSetState.dsInactive)
                    {
                        this.DoBeforeRefresh();
                        this.CheckBrowseMode();
                        this.UpdateCursorPos();
                        this.Resync(default(TResyncMode));
                        this.DoAfterRefresh();
                    }
                    break;
                case ListChangedType.ItemAdded:
                    int I;
                    int stop1;
                    object[] DataRow;
                    bool AreEqual;
                    int I2;
                    int stop3;
                    // For each cache entry, the added item is read into DataRow and compared value
                    // by value with the entry's cached row. A full match is taken to be the added
                    // item and gets NewIndex; any other entry at or after NewIndex shifts up by
                    // one. Example: with NewIndex 2, cached indexes 1, 2 and 3 become 1, 3 and 4,
                    // unless one of them already holds the new item's values.
                    DataRow = new object[0];
                    stop1 = (FRecordCache != null ? FRecordCache.Length : 0) - 1;
                    for (I = 0; I <= stop1; I++)
                    {
                        DataRow = new object[this.Pdc.Count];
                        stop3 = this.Pdc.Count - 1;
                        for (I2 = 0; I2 <= stop3; I2++)
                        {
                            DataRow[I2] = this.Pdc[I2].GetValue(this.DataObject[Args.NewIndex]);
                        }
                        AreEqual = true;
                        // An entry with no DataRow, such as a fresh insert, never counts as a
                        // match.
                        if (this.FRecordCache[I].DataRow == null)
                        {
                            AreEqual = false;
                        }
                        if (AreEqual)
                        {
                            int stop4;
                            int I3;
                            stop4 = ((object[])DataRow != null ? ((object[])DataRow).Length : 0) - 1;
                            for (I3 = 0; I3 <= stop4; I3++)
                            {
                                if (!global::System.Object.Equals(((object[])this.FRecordCache[I].DataRow)[I3], DataRow[I3]))
                                {
                                    AreEqual = false;
                                    break;
                                }
                            }
                        }
                        if (AreEqual)
                        {
                            this.FRecordCache[I].RecordNumber = Args.NewIndex;
                        }
                        else if (this.FRecordCache[I].RecordNumber >= Args.NewIndex)
                        {
                            this.FRecordCache[I].RecordNumber = this.FRecordCache[I].RecordNumber + 1;
                        }
                    }

                    // The cursor follows the added item.
                    this.FCursorPos = Args.NewIndex;
                    break;
                // Entries after the removed index shift down: deleting index 2 turns 3 and 4 into
                // 2 and 3. An entry at exactly the removed index keeps its number.
                case ListChangedType.ItemDeleted:
                    int I4;
                    int stop9;
                    stop9 = (FRecordCache != null ? FRecordCache.Length : 0) - 1;
                    for (I4 = 0; I4 <= stop9; I4++)
                    {
                        if (this.FRecordCache[I4].RecordNumber > Args.NewIndex)
                        {
                            this.FRecordCache[I4].RecordNumber = this.FRecordCache[I4].RecordNumber - 1;
                        }
                    }

                    this.FCursorPos = Args.NewIndex;
                    // When the last item was removed, NewIndex now equals the count, so the cursor
                    // steps back. Example: deleting index 4 of 5 leaves a count of 4 and puts the
                    // cursor on 3.
                    if (this.FCursorPos == this.GetRecordCount())
                    {
                        this.FCursorPos--;
                    }
                    break;
                // The moved entry takes NewIndex and the entries it passed shift by one. Moving 5
                // to 2 turns entries 2 to 4 into 3 to 5. Moving 2 to 5 turns entries 3 to 5 into 2
                // to 4.
                case ListChangedType.ItemMoved:
                    int I5;
                    int stop13;
                    stop13 = (FRecordCache != null ? FRecordCache.Length : 0) - 1;
                    for (I5 = 0; I5 <= stop13; I5++)
                    {
                        if (this.FRecordCache[I5].RecordNumber == Args.OldIndex)
                        {
                            this.FRecordCache[I5].RecordNumber = Args.NewIndex;
                        }
                        else if (this.FRecordCache[I5].RecordNumber >= Args.NewIndex && this.FRecordCache[I5].RecordNumber < Args.OldIndex)
                        {
                            this.FRecordCache[I5].RecordNumber = this.FRecordCache[I5].RecordNumber + 1;
                        }
                        else if (this.FRecordCache[I5].RecordNumber > Args.OldIndex && this.FRecordCache[I5].RecordNumber <= Args.NewIndex)
                        {
                            this.FRecordCache[I5].RecordNumber = this.FRecordCache[I5].RecordNumber - 1;
                        }
                    }

                    this.FCursorPos = Args.NewIndex;
                    break;
            }
        }

        /// <summary>
        /// Reads the descriptors from the data object's ITypedList once and caches them in FPdc. A
        /// data object that is not an ITypedList raises a database error.
        /// </summary>
        internal System.ComponentModel.PropertyDescriptorCollection GetPropertyDescCollection()
        {
            System.ComponentModel.PropertyDescriptorCollection Result = FPdc;
            if (Result == null)
            {
                if (DataObject != null && !(DataObject is System.ComponentModel.ITypedList))
                {
                    Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.NetDataConst), "Elrevia.Vcl.NetDataConst:SNoITypedList"), this);
                }
                else
                {
                    FPdc = ((System.ComponentModel.ITypedList)DataObject).GetItemProperties(null);
                    Result = FPdc;
                }
            }

            return Result;
        }

        /// <summary>
        /// Caches the data object as an IBindingList when it implements one. Otherwise it returns
        /// null, and callers then use the plain IList.
        /// </summary>
        internal System.ComponentModel.IBindingList GetBindingList()
        {
            System.ComponentModel.IBindingList Result = FBindList;
            if (Result == null && DataObject != null && DataObject is System.ComponentModel.IBindingList)
            {
                FBindList = (System.ComponentModel.IBindingList)DataObject;
                Result = FBindList;
            }

            return Result;
        }


        internal System.ComponentModel.PropertyDescriptorCollection Pdc
        {
            get => GetPropertyDescCollection();
        }

        internal System.ComponentModel.IBindingList BindingList
        {
            get => GetBindingList();
        }

        protected internal void CheckBindingList()
        {
            if (BindingList == null)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.NetDataConst), "Elrevia.Vcl.NetDataConst:SNoIBindingList"), this);
            }
        }

        /// <summary>
        /// Moves exactly one record from the current one, forward or backward; with Restart it
        /// starts from just before the first or just after the last. Example: Restart with
        /// GoForward goes from -1 to record 0; without Restart, going back from record 4 lands on
        /// 3. When that step leaves the list, Found stays false and the after-scroll event is
        /// skipped, though the before-scroll event has already fired.
        /// </summary>
        protected internal override bool FindRecord(bool Restart, bool GoForward)
        {
            int I;
            int Delta;
            int StartPos;
            CheckBrowseMode();
            SetFound(false);
            UpdateCursorPos();
            CursorPosChanged();
            IntPtr theBuffer = default;
            // Raises when there is no active buffer, for example on an empty dataset in browse
            // state.
            if (!GetActiveRecBuf(ref theBuffer))
            {
                Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.NetDataConst), "Elrevia.Vcl.NetDataConst:SInvalidRecordBuffer"), null);
            }

            DoBeforeScroll();
            StartPos = BufferToIndex(theBuffer);
            if (GoForward)
            {
                I = -1;
                Delta = 1;
            }
            else
            {
                Delta = -1;
                I = GetRecordCount();
            }

            if (!Restart)
            {
                I = FRecordCache[StartPos].RecordNumber;
            }

            I = I + Delta;
            while (I >= 0 && I < GetRecordCount() && !Found)
            {
                FCursorPos = I;
                Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
                SetFound(true);
            }

            bool Result = Found;
            if (Result)
            {
                DoAfterScroll();
            }

            return Result;
        }

        /// <summary>
        /// Chooses the buffer for the current state: the active buffer for browsing and editing
        /// states, CalcBuffer while calculating fields, and none for an empty browse or any other
        /// state. Returns whether a buffer was found.
        /// </summary>
        protected internal bool GetActiveRecBuf(ref IntPtr RecBuf)
        {
            switch (State)
            {
                case TDataSetState.dsBrowse:
                case TDataSetState.dsBlockRead:
                    if (IsEmpty())
                    {
                        RecBuf = System.IntPtr.Zero;
                    }
                    else
                    {
                        RecBuf = ActiveBuffer();
                    }
                    break;
                case TDataSetState.dsEdit:
                case TDataSetState.dsInsert:
                case TDataSetState.dsNewValue:
                case TDataSetState.dsOldValue:
                case TDataSetState.dsCurValue:
                    RecBuf = ActiveBuffer();
                    break;
                case TDataSetState.dsCalcFields:
                case TDataSetState.dsInternalCalc:
                    RecBuf = CalcBuffer;
                    break;
                default:
                    RecBuf = System.IntPtr.Zero;
                    break;
            }

            return !RecBuf.Equals(System.IntPtr.Zero);
        }

        /// <summary>
        /// Each of these three getters asks the binding list first, then falls back to the plain
        /// list's IsReadOnly.
        /// </summary>
        protected internal override bool GetCanModify()
        {
            bool Result;
            if (BindingList != null)
            {
                Result = BindingList.AllowEdit;
            }
            else
            {
                Result = !DataObject.IsReadOnly;
            }

            return Result;
        }

        protected internal bool GetAllowRemove()
        {
            bool Result;
            if (BindingList != null)
            {
                Result = BindingList.AllowRemove;
            }
            else
            {
                Result = !DataObject.IsReadOnly;
            }

            return Result;
        }

        protected internal bool GetAllowNew()
        {
            bool Result;
            if (BindingList != null)
            {
                Result = BindingList.AllowNew;
            }
            else
            {
                Result = !DataObject.IsReadOnly;
            }

            return Result;
        }

        protected internal override Elrevia.Vcl.TGetResult GetRecord(System.IntPtr Buffer,
            Elrevia.Vcl.TGetMode GetMode, bool DoCheck)
        {
            return InternalGetRecord(Buffer, GetMode, DoCheck);
        }

        /// <summary>
        /// The record count is the list's item count. CheckActive is called first, so the dataset
        /// must be active.
        /// </summary>
        protected internal override int GetRecordCount()
        {
            CheckActive();
            return DataObject.Count;
        }

        /// <summary>
        /// Each Support and IsSorted getter returns false when there is no binding list.
        /// </summary>
        protected internal bool GetSupportSearch()
        {
            bool Result = false;
            if (BindingList != null)
            {
                Result = BindingList.SupportsSearching;
            }

            return Result;
        }

        protected internal bool GetSupportsChangeNotification()
        {
            bool Result = false;
            if (BindingList != null)
            {
                Result = BindingList.SupportsChangeNotification;
            }

            return Result;
        }

        protected internal bool GetSupportSort()
        {
            bool Result = false;
            if (BindingList != null)
            {
                Result = BindingList.SupportsSorting;
            }

            return Result;
        }

        protected internal bool GetIsSorted()
        {
            bool Result = false;
            if (BindingList != null)
            {
                Result = BindingList.IsSorted;
            }

            return Result;
        }

        /// <summary>
        /// Unbinds fields and destroys them only when they were created by default. It then stops
        /// listening for list changes and empties the record cache.
        /// </summary>
        protected internal override void InternalClose()
        {
            BindFields(false);
            if (DefaultFields)
            {
                DestroyFields();
            }

            if (BindingList != null)
            {
                BindingList.ListChanged -= new System.ComponentModel.ListChangedEventHandler(ViewChanged);
            }

            (this.FRecordCache) = new Elrevia.Vcl.TDataRowInfo[0];
        }

        /// <summary>
        /// Removes the item at the cursor, through the binding list when it allows removal and
        /// directly from the data object otherwise.
        /// </summary>
        protected internal override void InternalDelete()
        {
            if (BindingList != null && BindingList.AllowRemove)
            {
                ((System.Collections.IList)BindingList).RemoveAt(FCursorPos);
            }
            else
            {
                DataObject.RemoveAt(FCursorPos);
            }
        }

        /// <summary>
        /// Copies the record's current values into its edit FieldBuffer, creating that buffer on
        /// the first edit. GetFieldData reads this buffer in dsEdit, so each field shows its stored
        /// value until SetFieldData changes it.
        /// </summary>
        protected internal override void InternalEdit()
        {
            int I;
            int stop2;
            CheckActive();
            int ARecordNumber = BufferToIndex(ActiveBuffer());
            object EditItem = DataObject[FRecordCache[ARecordNumber].RecordNumber];
            if (FRecordCache[ARecordNumber].FieldBuffer == null)
            {
                object[] AFieldBuffer = new object[Pdc.Count];
                stop2 = Pdc.Count - 1;
                for (I = 0; I <= stop2; I++)
                {
                    AFieldBuffer[I] = null;
                }
                FRecordCache[ARecordNumber].FieldBuffer = AFieldBuffer;
            }

            int stop3;
            stop3 = ((System.ComponentModel.ITypedList)DataObject).GetItemProperties(null).Count - 1;
            for (I = 0; I <= stop3; I++)
            {
                ((object[])FRecordCache[ARecordNumber].FieldBuffer)[I] =
                    ((object[])FRecordCache[ARecordNumber].DataRow)[I];
            }
        }

        /// <summary>
        /// Raises when no list is assigned. Otherwise it rebuilds FieldDefs with one def for each
        /// descriptor whose type maps to a known field type.
        /// </summary>
        protected internal override void InternalInitFieldDefs()
        {
            if (DataObject == null)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.NetDataConst), "Elrevia.Vcl.NetDataConst:SNoList"), null);
            }

            FieldDefs.Clear();
            int AIndex;
            int stop;
            stop = Pdc.Count - 1;
            for (AIndex = 0; AIndex <= stop; AIndex++)
            {
                AddPropertyFieldDef(this, Pdc[AIndex], AIndex, FieldDefs);
            }
        }

        /// <summary>
        /// Prepares a buffer for a new record: an all-null FieldBuffer, no DataRow, the bfInserted
        /// bookmark flag, and the current cursor index as its list index.
        /// </summary>
        protected internal override void InternalInitRecord(System.IntPtr Buffer)
        {
            int Index;
            int stop1;
            int ARecordNumber = BufferToIndex(Buffer);
            object[] AFieldBuffer = new object[Pdc.Count];
            stop1 = Pdc.Count - 1;
            for (Index = 0; Index <= stop1; Index++)
            {
                AFieldBuffer[Index] = null;
            }

            FRecordCache[ARecordNumber].FieldBuffer = AFieldBuffer;
            FRecordCache[ARecordNumber].DataRow = null;
            FRecordCache[ARecordNumber].BookmarkFlag = TBookmarkFlag.bfInserted;
            FRecordCache[ARecordNumber].RecordNumber = FCursorPos;
        }

        /// <summary>
        /// Marks FieldDefs out of date so they are rebuilt from the current list, creates default
        /// fields when none are persistent, binds them and starts listening for list changes.
        /// FCursorPos -1 places the cursor before the first item.
        /// </summary>
        protected internal override void InternalOpen()
        {
            FieldDefs.Updated = false;
            FieldDefs.Update();
            if (DefaultFields)
            {
                CreateFields();
            }

            BindFields(true);
            if (BindingList != null)
            {
                BindingList.ListChanged += new System.ComponentModel.ListChangedEventHandler(ViewChanged);
            }

            FCursorPos = -1;
        }

        protected internal override bool IsCursorOpen()
        {
            return DataObject != null;
        }

        /// <summary>
        /// With no list assigned, a nested dataset field raises an error; otherwise EnsureFields
        /// makes sure fields exist before the base class opens.
        /// </summary>
        protected internal override void OpenCursor(bool InfoQuery)
        {
            if (DataObject == null)
            {
                if (DataSetField != null)
                {
                    Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.NetDataConst), "Elrevia.Vcl.NetDataConst:SNoNesting"), this);
                }
                else
                {
                    EnsureFields(this);
                }
            }

            base.OpenCursor(InfoQuery);
        }

        /// <summary>
        /// Stores a field value in the active record. A data field is coerced and written into
        /// FieldBuffer at FieldNo - 1; other kinds update the matching CalcBuffer entry. Fields
        /// with FieldNo &lt;= 0 are checked but not stored.
        /// </summary>
        protected internal override void SetFieldData(TField Field, System.Object Data)
        {
            IntPtr RecBuf = default;
            int Index;
            int I;
            TDataSetState AState = State;
            // Writes are allowed only in the edit, insert, set-key, calc-fields and new-value
            // states.
            if (!(AState == TDataSetState.dsEdit || AState == TDataSetState.dsInsert ||
                  AState == TDataSetState.dsSetKey || AState == TDataSetState.dsCalcFields ||
                  AState == TDataSetState.dsNewValue))
            {
                Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(
                    typeof(global::Elrevia.Vcl.Units.DBConsts),
                    "Elrevia.Vcl.DBConsts:SNotEditing"), this);
            }

            // A read-only field can be set only while entering search keys in dsSetKey.
            if (Field.ReadOnly && this.State != TDataSetState.dsSetKey)
            {
                Elrevia.Vcl.Units.Db.DatabaseErrorFmt(
                    global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.DBConsts),
                        "Elrevia.Vcl.DBConsts:SFieldReadOnly"), new System.Object[] {Field.DisplayName}, null);
            }

            if (!GetActiveRecBuf(ref RecBuf))
            {
                Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.NetDataConst), "Elrevia.Vcl.NetDataConst:SInvalidRecordBuffer"), null);
            }

            if (Field is TADONETField)
            {
                ((TADONETField)Field).ValidateValue(Data);
            }

            if (Field.FieldNo > 0)
            {
                if (Field.FieldKind == global::Elrevia.Vcl.TFieldKind.fkData)
                {
                    Index = BufferToIndex(RecBuf);
                    // The value is converted based on the field type and the list property's own
                    // type before it is buffered.
                    Data = Elrevia.Vcl.Units.ADONETDb.CoerceDataType(Data,
                        Field.DataType, ((System.ComponentModel.ITypedList)DataObject).GetItemProperties(null)[Field.FieldNo - 1].PropertyType);
                    ((object[])FRecordCache[Index].FieldBuffer)[Field.FieldNo - 1] = Data;
                }
                else
                {
                    Index = this.BufferToIndex(RecBuf);
                    int stop2;
                    stop2 = (FRecordCache[Index].CalcBuffer != null ? FRecordCache[Index].CalcBuffer.Length : 0) - 1;
                    for (I = 0; I <= stop2; I++)
                    {
                        if (global::System.Object.Equals(this.FRecordCache[Index].CalcBuffer[I].Field, (object)Field))
                        {
                            FRecordCache[Index].CalcBuffer[I].Value = Data;
                            break;
                        }
                    }
                }

                // The field change event is raised only outside dsCalcFields and dsNewValue.
                switch (State)
                {
                    case TDataSetState.dsCalcFields:
                    case TDataSetState.dsNewValue:
                        break;
                    default:
                        DataEvent(TDataEvent.deFieldChange, (System.Object)Field);
                        break;
                }
            }
        }

        /// <summary>
        /// Moves to list index Value. The cache entry of the active buffer, or of CalcBuffer while
        /// calculating, is pointed at Value and refilled from that item; then the cursor is set and
        /// Resync centres the view. Nothing happens when RecNo already equals Value.
        /// </summary>
        protected internal override void SetRecNo(int Value)
        {
            int I;
            int ARecordNumber;
            int stop;
            object[] AItem = default;
            if (base.RecNo != Value)
            {
                this.DoBeforeScroll();
                if (this.State == TDataSetState.dsCalcFields)
                {
                    ARecordNumber = this.BufferToIndex(CalcBuffer);
                }
                else
                {
                    ARecordNumber = this.BufferToIndex(this.ActiveBuffer());
                }

                FRecordCache[ARecordNumber].RecordNumber = Value;
                AItem = new object[Pdc.Count];
                stop = Pdc.Count - 1;
                for (I = 0; I <= stop; I++)
                {
                    AItem[I] = Pdc[I].GetValue(DataObject[Value]);
                }

                SetRecordBufferToRow(ARecordNumber, AItem);
                FCursorPos = Value;
                Resync(TResyncMode.rmCenter);
                DoAfterScroll();
            }
        }
    }
}
