using System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// What a connector keeps for one record buffer: the row it shows (a DataRow, or the item's
    /// values as object[] for a list), the edit copy being changed (FieldBuffer), the row's
    /// position in the view, its bookmark flag and the values of its calculated fields.
    /// </summary>
    public struct TDataRowInfo
    {
        /// <summary>
        /// A calculated or lookup field's value in one buffer.
        /// </summary>
        public struct TCalcValue
        {
            public TField Field;

            public object Value;
        }

        public object DataRow;

        public object FieldBuffer;

        public int RecordNumber;

        public TBookmarkFlag BookmarkFlag;

        public TCalcValue[] CalcBuffer;

        /// <summary>
        /// Whether a record buffer handle stands for this slot.
        /// </summary>
        public bool InUse;
    }
}
