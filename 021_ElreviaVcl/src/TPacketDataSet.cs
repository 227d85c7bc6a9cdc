using System;
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The dataset a provider reads a delta or data packet into (Provider unit). Each record
    /// holds its update status, its old values and its new values; a new value left unassigned
    /// (null) means the field did not change. In browse state a field shows its new value when
    /// assigned, its old value otherwise; dsOldValue and dsNewValue show either side, and
    /// dsCurValue the values AssignCurValues took from the source.
    /// A packet is object[] { string[] names, int[] field types, int[] sizes, object[] records },
    /// each record object[] { int update status, object[] old values, object[] new values }.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Provider")]
    public class TPacketDataSet : TDataSet
    {
        /// <summary>
        /// CurValues stays null until AssignCurValues runs, and Error stays null until a resolve
        /// fails.
        /// </summary>
        private sealed class TPacketRecord
        {
            internal TUpdateStatus Status;
            internal object[] OldValues;
            internal object[] NewValues;
            internal object[] CurValues;
            internal string Error;
        }

        private readonly List<TPacketRecord> FRecords = new List<TPacketRecord>();
        /// <summary>
        /// Record buffers are handles, not memory. Handle n uses slot n-1 of these lists, which
        /// hold the FRecords index the buffer shows (-1: none) and its bookmark flag.
        /// </summary>
        private readonly List<int> FBufferRecords = new List<int>();
        private readonly List<TBookmarkFlag> FBufferFlags = new List<TBookmarkFlag>();
        /// <summary>
        /// The cursor ranges from -1 (before the first record) to FRecords.Count (past the last).
        /// </summary>
        private int FCursor = -1;
        private bool FOpen;

        public TPacketDataSet(Component AOwner) : base(AOwner)
        {
            // A bookmark is the 4-byte record index written by GetBookmarkData.
            BookmarkSize = 4;
        }

        // ---------------------------------------------------------------- packets

        /// <summary>
        /// Reads a packet: the field definitions and the records with their statuses.
        /// </summary>
        public void LoadPacket(object Packet)
        {
            object[] parts = Packet as object[];
            // Only the outer shape is checked. Wrong element types throw InvalidCastException, and
            // type or size arrays shorter than the name array throw IndexOutOfRangeException.
            if (parts == null || parts.Length < 4)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(MidConst), "Elrevia.Vcl.MidConst:SInvalidDataPacket"), this);
            }
            // The dataset is closed before its definitions and records are replaced, and it stays
            // closed until Open.
            Close();
            FieldDefs.Clear();
            string[] names = (string[])parts[0];
            int[] types = (int[])parts[1];
            int[] sizes = (int[])parts[2];
            for (int i = 0; i < names.Length; i++)
            {
                FieldDefs.Add(names[i], (TFieldType)types[i], sizes[i], false);
            }
            FieldDefs.Updated = true;
            FRecords.Clear();
            foreach (object item in (object[])parts[3])
            {
                object[] record = (object[])item;
                // The status is read as a boxed int. The value arrays are stored by reference, not
                // copied.
                FRecords.Add(new TPacketRecord { Status = (TUpdateStatus)(int)record[0], OldValues = (object[])record[1], NewValues = (object[])record[2] });
            }
        }

        /// <summary>
        /// Adds one record to the packet being read: a change with its old and new values.
        /// </summary>
        public void AppendChange(TUpdateStatus Status, object[] OldValues, object[] NewValues)
        {
            FRecords.Add(new TPacketRecord { Status = Status, OldValues = OldValues, NewValues = NewValues });
            if (Active)
            {
                // Resyncs an open dataset so the new record is reachable.
                Resync(0);
            }
        }

        /// <summary>
        /// Builds a packet from another dataset's field definitions and the given records.
        /// </summary>
        public static object MakePacket(TDataSet Source, List<object[]> Records)
        {
            Source.FieldDefs.Update();
            int count = Source.FieldDefs.Count;
            string[] names = new string[count];
            int[] types = new int[count];
            int[] sizes = new int[count];
            for (int i = 0; i < count; i++)
            {
                TFieldDef def = Source.FieldDefs[i];
                names[i] = def.Name;
                types[i] = (int)def.DataType;
                sizes[i] = def.Size;
            }
            // Records.ToArray gives object[][], which LoadPacket reads back as object[] through
            // array covariance.
            return new object[] { names, types, sizes, Records.ToArray() };
        }

        /// <summary>
        /// The error message recorded for the current record, or "".
        /// </summary>
        public string RecordError
        {
            // A missing record and an unset error both read as "".
            get { TPacketRecord record = Current(); return record == null ? "" : record.Error ?? ""; }
        }

        internal void SetRecordError(string Message)
        {
            // With no current record the message is dropped.
            TPacketRecord record = Current();
            if (record != null)
            {
                record.Error = Message;
            }
        }

        public override TUpdateStatus UpdateStatus()
        {
            TPacketRecord record = Current();
            // No current record reads as usUnmodified, so the resolver skips it.
            return record == null ? TUpdateStatus.usUnmodified : record.Status;
        }

        /// <summary>
        /// Takes the current values of the matching source record, for conflict reports.
        /// </summary>
        public void AssignCurValues(TDataSet Source)
        {
            TPacketRecord record = Current();
            if (record == null)
            {
                return;
            }
            // A fresh array is built on every call. Fields that Source lacks stay null.
            record.CurValues = new object[FieldDefs.Count];
            for (int i = 0; i < FieldDefs.Count; i++)
            {
                TField field = Source.FindField(FieldDefs[i].Name);
                record.CurValues[i] = field == null ? null : field.Value;
            }
        }

        private TPacketRecord Current()
        {
            // Returns null when the dataset is closed or empty, and every caller handles null.
            if (!Active || IsEmpty())
            {
                return null;
            }
            int index = FBufferRecords[BufferIndex(ActiveBuffer())];
            // A buffer not yet filled holds -1 and yields null.
            return index >= 0 && index < FRecords.Count ? FRecords[index] : null;
        }

        // ---------------------------------------------------------------- dataset overrides

        private static int BufferIndex(IntPtr Buffer)
        {
            // Handles start at 1, so handle 1 is slot 0. Since IntPtr.Zero is never handed out, a
            // valid handle always maps to a slot of 0 or more.
            return (int)Buffer - 1;
        }

        protected internal override IntPtr AllocRecordBuffer()
        {
            // Slots are cleared only on close, never on free, so each handle stays unique while
            // the dataset is open.
            FBufferRecords.Add(-1);
            FBufferFlags.Add(TBookmarkFlag.bfCurrent);
            return (IntPtr)FBufferRecords.Count;
        }

        protected internal override void FreeRecordBuffer(ref IntPtr Buffer)
        {
            Buffer = IntPtr.Zero;
        }

        protected internal override void InternalOpen()
        {
            FieldDefs.Update();
            if (DefaultFields)
            {
                CreateFields();
            }
            BindFields(true);
            // Starts before the first record, so the first gmNext lands on record 0.
            FCursor = -1;
            FOpen = true;
        }

        protected internal override void InternalClose()
        {
            BindFields(false);
            if (DefaultFields)
            {
                DestroyFields();
            }
            FBufferRecords.Clear();
            FBufferFlags.Clear();
            FOpen = false;
        }

        protected internal override bool IsCursorOpen()
        {
            return FOpen;
        }

        protected internal override void InternalInitFieldDefs()
        {
        }

        protected internal override int GetRecordCount()
        {
            return FRecords.Count;
        }

        protected internal override int GetRecNo()
        {
            // RecNo is the zero-based FRecords index, or -1 when the dataset is empty.
            return IsEmpty() ? -1 : FBufferRecords[BufferIndex(ActiveBuffer())];
        }

        protected internal override TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
        {
            switch (GetMode)
            {
                case TGetMode.gmNext:
                    // At or past the last record, gmNext parks the cursor after the end and
                    // reports EOF. With 3 records, a cursor at 2 moves to 3.
                    if (FCursor >= FRecords.Count - 1)
                    {
                        FCursor = FRecords.Count;
                        return TGetResult.grEOF;
                    }
                    FCursor++;
                    break;
                case TGetMode.gmPrior:
                    // A cursor past the end is clamped to Count first, so gmPrior from EOF lands
                    // on the last record.
                    if (FCursor > FRecords.Count)
                    {
                        FCursor = FRecords.Count;
                    }
                    if (FCursor <= 0)
                    {
                        FCursor = -1;
                        return TGetResult.grBOF;
                    }
                    FCursor--;
                    break;
                default:
                    // gmCurrent needs the cursor on a real record.
                    if (FCursor < 0 || FCursor >= FRecords.Count)
                    {
                        return TGetResult.grError;
                    }
                    break;
            }
            FBufferRecords[BufferIndex(Buffer)] = FCursor;
            FBufferFlags[BufferIndex(Buffer)] = TBookmarkFlag.bfCurrent;
            return TGetResult.grOK;
        }

        protected internal override void InternalFirst()
        {
            FCursor = -1;
        }

        protected internal override void InternalLast()
        {
            FCursor = FRecords.Count;
        }

        protected internal override void InternalSetToRecord(IntPtr Buffer)
        {
            FCursor = FBufferRecords[BufferIndex(Buffer)];
        }

        protected internal override TBookmarkFlag GetBookmarkFlag(IntPtr Buffer)
        {
            return FBufferFlags[BufferIndex(Buffer)];
        }

        protected internal override void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value)
        {
            FBufferFlags[BufferIndex(Buffer)] = Value;
        }

        protected internal override void GetBookmarkData(IntPtr Buffer, ref IntPtr Data)
        {
            System.Runtime.InteropServices.Marshal.WriteInt32(Data, FBufferRecords[BufferIndex(Buffer)]);
        }

        protected internal override void InternalGotoBookmark(IntPtr Bookmark)
        {
            FCursor = System.Runtime.InteropServices.Marshal.ReadInt32(Bookmark);
        }

        protected internal override bool GetCanModify()
        {
            // Packet datasets are browse-only.
            return false;
        }

        public override bool GetFieldData(TField Field, ref object Data)
        {
            TPacketRecord record;
            // There is no storage for calculated fields.
            if (State == TDataSetState.dsCalcFields || IsEmpty())
            {
                return false;
            }
            record = FRecords[FBufferRecords[BufferIndex(ActiveBuffer())]];
            // FieldNo is 1-based, while the value arrays are 0-based.
            int column = Field.FieldNo - 1;
            object value;
            switch (State)
            {
                case TDataSetState.dsOldValue:
                    value = Value(record.OldValues, column);
                    break;
                case TDataSetState.dsNewValue:
                    value = Value(record.NewValues, column);
                    break;
                case TDataSetState.dsCurValue:
                    value = Value(record.CurValues, column);
                    break;
                default:
                    // An unchanged field has a null new value and so shows its old value.
                    value = Value(record.NewValues, column) ?? Value(record.OldValues, column);
                    break;
            }
            Data = value;
            // Data is set even when it is null. The result is true only for a value that is
            // neither null nor DBNull.
            return value != null && !(value is DBNull);
        }

        private static object Value(object[] Values, int Column)
        {
            // A missing or short array reads as null.
            return Values != null && Column >= 0 && Column < Values.Length ? Values[Column] : null;
        }

        /// <summary>
        /// NewValue of an unchanged field is unassigned (null), not a database null.
        /// </summary>
        protected internal override object GetStateFieldValue(TDataSetState State, TField Field)
        {
            if (IsEmpty())
            {
                return null;
            }
            TPacketRecord record = FRecords[FBufferRecords[BufferIndex(ActiveBuffer())]];
            int column = Field.FieldNo - 1;
            switch (State)
            {
                case TDataSetState.dsOldValue:
                    // A missing old value reads as a database null. A missing new value stays
                    // null, which means the field did not change.
                    return Value(record.OldValues, column) ?? Variants.Null();
                case TDataSetState.dsNewValue:
                    return Value(record.NewValues, column);
                case TDataSetState.dsCurValue:
                    return Value(record.CurValues, column);
                default:
                    return base.GetStateFieldValue(State, Field);
            }
        }
    }
}
