using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The record-buffer side shared by the connectors. A record buffer handle is the 1-based
    /// number of a slot in FRecordCache; FCursorPos is the position of the cursor in the view
    /// (-1 before the first row, RecordCount after the last). Descendants give the row at a
    /// position (GetRowAt) and write an edited buffer back (PostEditRecord).
    /// </summary>
    public abstract partial class TCustomConnector
    {
        /// <summary>
        /// The class reference of TCustomConnector under the name the descendants' class
        /// references derive from; Instance is its instance.
        /// </summary>
        [CLSCompliant(false)]
        public class MetaTCustomConnector : _Class
        {
            public static readonly new MetaTCustomConnector Instance = new MetaTCustomConnector();
        }

        protected internal TDataRowInfo[] FRecordCache = new TDataRowInfo[0];

        protected internal int FCursorPos = -1;

        private bool FInPost;

        protected TCustomConnector(Component AOwner) : base(AOwner)
        {
            BookmarkSize = BookmarkDigits;
        }

        /// <summary>
        /// The row at view position RecordNumber: a DataRow for a table, the item's values for
        /// a list.
        /// </summary>
        protected internal abstract object GetRowAt(int RecordNumber);

        /// <summary>
        /// Writes the edit copy of buffer slot Index back into the row it was taken from.
        /// </summary>
        protected internal abstract void PostEditRecord(int Index);

        protected internal int BufferToIndex(IntPtr Buffer)
        {
            int index = (int)Buffer - 1;
            if (index < 0 || index >= FRecordCache.Length)
            {
                Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SInvalidRecordBuffer"), this);
            }
            return index;
        }

        protected internal void SetRecordBufferToRow(int Index, object Row)
        {
            FRecordCache[Index].DataRow = Row;
        }

        protected internal override IntPtr AllocRecordBuffer()
        {
            int index = 0;
            while (index < FRecordCache.Length && FRecordCache[index].InUse)
            {
                index++;
            }
            if (index == FRecordCache.Length)
            {
                Array.Resize(ref FRecordCache, FRecordCache.Length + 1);
            }
            FRecordCache[index] = default(TDataRowInfo);
            FRecordCache[index].InUse = true;
            FRecordCache[index].RecordNumber = -1;
            FRecordCache[index].BookmarkFlag = TBookmarkFlag.bfCurrent;
            return (IntPtr)(index + 1);
        }

        protected internal override void FreeRecordBuffer(ref IntPtr Buffer)
        {
            int index = (int)Buffer - 1;
            if (index >= 0 && index < FRecordCache.Length)
            {
                FRecordCache[index] = default(TDataRowInfo);
            }
            Buffer = IntPtr.Zero;
        }

        protected internal override TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
        {
            return InternalGetRecord(Buffer, GetMode, DoCheck);
        }

        /// <summary>
        /// Moves the cursor one row (or stays for gmCurrent) and loads that row into Buffer.
        /// With an OnFilterRecord handler and Filtered set, rows the handler refuses are skipped.
        /// </summary>
        protected internal TGetResult InternalGetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
        {
            int count = GetRecordCount();
            while (true)
            {
                switch (GetMode)
                {
                    case TGetMode.gmNext:
                        if (FCursorPos >= count - 1)
                        {
                            FCursorPos = count;
                            return TGetResult.grEOF;
                        }
                        FCursorPos++;
                        break;
                    case TGetMode.gmPrior:
                        if (FCursorPos > count)
                        {
                            FCursorPos = count;
                        }
                        if (FCursorPos <= 0)
                        {
                            FCursorPos = -1;
                            return TGetResult.grBOF;
                        }
                        FCursorPos--;
                        break;
                    default:
                        if (FCursorPos < 0 || FCursorPos >= count)
                        {
                            return TGetResult.grError;
                        }
                        break;
                }
                int index = BufferToIndex(Buffer);
                FRecordCache[index].RecordNumber = FCursorPos;
                FRecordCache[index].BookmarkFlag = TBookmarkFlag.bfCurrent;
                FRecordCache[index].FieldBuffer = null;
                SetRecordBufferToRow(index, GetRowAt(FCursorPos));
                GetCalcFields(Buffer);
                if (!Filtered || OnFilterRecord == null || RecordAccepted(Buffer))
                {
                    return TGetResult.grOK;
                }
                if (GetMode == TGetMode.gmCurrent)
                {
                    GetMode = TGetMode.gmNext;
                }
            }
        }

        private bool RecordAccepted(IntPtr Buffer)
        {
            bool accept = true;
            TDataSetState saveState = SetTempState(TDataSetState.dsFilter);
            try
            {
                IntPtr saveCalc = FFilterRecordBuffer;
                FFilterRecordBuffer = Buffer;
                try
                {
                    OnFilterRecord(this, ref accept);
                }
                finally
                {
                    FFilterRecordBuffer = saveCalc;
                }
            }
            catch (Exception)
            {
                ADONETDb.ApplicationHandleException(this);
            }
            finally
            {
                RestoreState(saveState);
            }
            return accept;
        }

        private IntPtr FFilterRecordBuffer;

        /// <summary>
        /// The buffer an OnFilterRecord handler is looking at.
        /// </summary>
        protected internal IntPtr FilterRecordBuffer
        {
            get { return FFilterRecordBuffer; }
        }

        protected internal override void InternalFirst()
        {
            FCursorPos = -1;
        }

        protected internal override void InternalLast()
        {
            FCursorPos = GetRecordCount();
        }

        protected internal override void InternalSetToRecord(IntPtr Buffer)
        {
            FCursorPos = FRecordCache[BufferToIndex(Buffer)].RecordNumber;
        }

        /// <summary>
        /// A connector bookmark is the record's view position written as zero-terminated ASCII
        /// digits, so it also survives the trip through a bookmark string.
        /// </summary>
        private const int BookmarkDigits = 12;

        private static void WriteRecordNumber(IntPtr Bookmark, int RecordNumber)
        {
            byte[] digits = System.Text.Encoding.ASCII.GetBytes(RecordNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
            System.Runtime.InteropServices.Marshal.Copy(digits, 0, Bookmark, Math.Min(digits.Length, BookmarkDigits - 1));
            System.Runtime.InteropServices.Marshal.WriteByte(Bookmark, Math.Min(digits.Length, BookmarkDigits - 1), 0);
        }

        private static bool ReadRecordNumber(IntPtr Bookmark, out int RecordNumber)
        {
            RecordNumber = -1;
            return Bookmark != IntPtr.Zero && int.TryParse(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Bookmark), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out RecordNumber);
        }

        protected internal override void InternalGotoBookmark(IntPtr Bookmark)
        {
            int number;
            if (ReadRecordNumber(Bookmark, out number))
            {
                FCursorPos = number;
            }
        }

        protected internal override void GetBookmarkData(IntPtr Buffer, ref IntPtr Data)
        {
            WriteRecordNumber(Data, FRecordCache[BufferToIndex(Buffer)].RecordNumber);
        }

        protected internal override void SetBookmarkData(IntPtr Buffer, IntPtr Data)
        {
            int number;
            if (ReadRecordNumber(Data, out number))
            {
                FRecordCache[BufferToIndex(Buffer)].RecordNumber = number;
            }
        }

        protected internal override TBookmarkFlag GetBookmarkFlag(IntPtr Buffer)
        {
            return FRecordCache[BufferToIndex(Buffer)].BookmarkFlag;
        }

        protected internal override void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value)
        {
            FRecordCache[BufferToIndex(Buffer)].BookmarkFlag = Value;
        }

        public override bool BookmarkValid(IntPtr Bookmark)
        {
            int number;
            return Active && ReadRecordNumber(Bookmark, out number) && number >= 0 && number < GetRecordCount();
        }

        /// <summary>
        /// The view position of the active record (of the calc buffer while calculating),
        /// counted from 0 as SetRecNo takes it; -1 when there is no record.
        /// </summary>
        protected internal override int GetRecNo()
        {
            if (State == TDataSetState.dsCalcFields)
            {
                return FRecordCache[BufferToIndex(CalcBuffer)].RecordNumber;
            }
            if (!Active || IsEmpty())
            {
                return -1;
            }
            return FRecordCache[BufferToIndex(ActiveBuffer())].RecordNumber;
        }

        /// <summary>
        /// Gives the buffer one empty slot per calculated and lookup field.
        /// </summary>
        protected internal override void ClearCalcFields(IntPtr Buffer)
        {
            int index = BufferToIndex(Buffer);
            int count = 0;
            for (int i = 0; i < Fields.Count; i++)
            {
                TFieldKind kind = Fields[i].FieldKind;
                if (kind == TFieldKind.fkCalculated || kind == TFieldKind.fkLookup)
                {
                    count++;
                }
            }
            TDataRowInfo.TCalcValue[] values = new TDataRowInfo.TCalcValue[count];
            count = 0;
            for (int i = 0; i < Fields.Count; i++)
            {
                TFieldKind kind = Fields[i].FieldKind;
                if (kind == TFieldKind.fkCalculated || kind == TFieldKind.fkLookup)
                {
                    values[count].Field = Fields[i];
                    values[count].Value = DBNull.Value;
                    count++;
                }
            }
            FRecordCache[index].CalcBuffer = values;
        }

        /// <summary>
        /// Posts the active record: an edit is written back into its row, an insert is added
        /// through InternalAddRecord. A descendant's InternalAddRecord that calls back here only
        /// gets the required-field check.
        /// </summary>
        protected internal override void InternalPost()
        {
            if (FInPost)
            {
                base.InternalPost();
                return;
            }
            FInPost = true;
            try
            {
                if (State == TDataSetState.dsEdit)
                {
                    base.InternalPost();
                    PostEditRecord(BufferToIndex(ActiveBuffer()));
                }
                else
                {
                    IntPtr buffer = ActiveBuffer();
                    InternalAddRecord(buffer, GetBookmarkFlag(buffer) == TBookmarkFlag.bfEOF);
                }
            }
            finally
            {
                FInPost = false;
            }
        }

        protected internal override void InternalCancel()
        {
            if (!IsEmpty())
            {
                FRecordCache[BufferToIndex(ActiveBuffer())].FieldBuffer = null;
            }
        }

        protected internal override void InternalHandleException()
        {
            ADONETDb.ApplicationHandleException(this);
        }
    }
}
