namespace Elrevia.Vcl
{
    using System;
    using System.IO;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    /// <summary>
    /// A stream over the blob of a field in the current record of a BDE dataset. The blob is read
    /// when the stream is made (unless it is made for writing only, which starts it empty) and,
    /// when it was written to, given back to the dataset's blob cache as the stream is freed.
    /// </summary>
    public class TBlobStream : TStream
    {
        private readonly TBlobField FField;
        private readonly TBDEDataSet FDataSet;
        private readonly TBlobStreamMode FMode;
        private readonly IntPtr FBuffer;
        private readonly bool FOpened;
        private byte[] FOriginal = new byte[0];

        public TBlobStream(TBlobField Field, TBlobStreamMode Mode) : base(new MemoryStream())
        {
            FField = Field;
            FMode = Mode;
            FDataSet = Field.DataSet as TBDEDataSet;
            if (FDataSet == null)
            {
                return;
            }
            if (Mode != TBlobStreamMode.bmRead)
            {
                if (Field.ReadOnly)
                {
                    Db.DatabaseErrorFmt(DBConsts.SFieldReadOnly, new object[] { Field.DisplayName }, FDataSet);
                }
                if (FDataSet.State != TDataSetState.dsEdit && FDataSet.State != TDataSetState.dsInsert)
                {
                    Db.DatabaseError(DBConsts.SNotEditing, FDataSet);
                }
            }
            nint buffer = default(nint);
            FOpened = FDataSet.GetActiveRecBuf(ref buffer);
            FBuffer = buffer;
            if (!FOpened || Mode == TBlobStreamMode.bmWrite)
            {
                return;
            }
            byte[] data;
            if (FDataSet.IsBlobDataCached(Field, FBuffer))
            {
                data = FDataSet.GetBlobData(Field, FBuffer) ?? new byte[0];
            }
            else
            {
                byte[] read = null;
                int size = FDataSet.GetBlobFieldData(Field.FieldNo, ref read);
                data = new byte[size];
                if (size > 0)
                {
                    Array.Copy(read, data, size);
                }
            }
            FOriginal = data;
            FStream.Write(data, 0, data.Length);
            FStream.Position = 0;
        }

        /// <summary>Hands written data back to the dataset and tells it the field changed.</summary>
        public override void Dispose()
        {
            try
            {
                if (FOpened && FMode != TBlobStreamMode.bmRead)
                {
                    byte[] data = ((MemoryStream)FStream).ToArray();
                    if (FMode == TBlobStreamMode.bmWrite || !SameBytes(data, FOriginal))
                    {
                        FDataSet.SetBlobData(FField, FBuffer, data);
                        FDataSet.DataEvent(TDataEvent.deFieldChange, FField);
                    }
                }
            }
            finally
            {
                base.Dispose();
            }
        }

        private static bool SameBytes(byte[] A, byte[] B)
        {
            if (A.Length != B.Length)
            {
                return false;
            }
            for (int i = 0; i < A.Length; i++)
            {
                if (A[i] != B[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
