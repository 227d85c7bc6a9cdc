/*
 * Reads and writes the current record's values and moves the cursor over an IList data object.
 * GetFieldData finds the row array for the active record buffer in the record cache. Lookup and
 * Locate both rely on LocateRecord to turn key values into a list index. Find and Sort pass the
 * work to the IBindingList, using the property descriptor at FieldNo - 1. SetDataObject closes the
 * dataset before it swaps lists, so the next open rebuilds field definitions from the new list.
 */
using System;

namespace Elrevia.Vcl
{
    public partial class TCustomListConnector
    {
        /// <summary>
        /// Returns true only when a non-null value that is not a variant Null is found. A field
        /// with FieldNo &lt;= 0 always gets false. When no value is found in the row or CalcBuffer,
        /// Data keeps whatever the caller passed in.
        /// </summary>
        public override bool GetFieldData(Elrevia.Vcl.TField Field, ref System.Object Data)
        {
            System.IntPtr RecBuf = default;
            int Index;
            bool Result;
            object[] Row;
            if (Field.FieldNo > 0)
            {
                Result = GetActiveRecBuf(ref RecBuf);
            }
            else
            {
                Result = false;
            }

            if (Result)
            {
                Index = BufferToIndex(RecBuf);
                switch (State)
                {
                    // While editing or inserting, pending changes live in FieldBuffer. Until
                    // InternalEdit or InternalInitRecord creates that buffer, the stored DataRow
                    // is read instead.
                    case TDataSetState.dsEdit:
                    case TDataSetState.dsInsert:
                        Row = FRecordCache[Index].FieldBuffer as object[];
                        if (Row == null)
                        {
                            Row = FRecordCache[Index].DataRow as object[];
                        }

                        break;
                    default:
                        Row = FRecordCache[Index].DataRow as object[];
                        break;
                }

                int I;
                switch (Field.FieldKind)
                {
                    case Elrevia.Vcl.TFieldKind.fkData:
                    case Elrevia.Vcl.TFieldKind.fkInternalCalc:
                    case Elrevia.Vcl.TFieldKind.fkAggregate:
                        // FieldNo is 1-based, so field 3 reads Row[2]. A row shorter than FieldNo
                        // leaves Data unchanged.
                        if (Row != null && Row.Length - 1 >= Field.FieldNo - 1)
                        {
                            Data = Row[Field.FieldNo - 1];
                        }

                        break;
                    default:
                        // Every other field kind is kept in CalcBuffer and found by comparing the
                        // TField instance. With no CalcBuffer, stop is -1 and the loop does not
                        // run.
                        int stop;
                        stop = (FRecordCache[Index].CalcBuffer != null ? FRecordCache[Index].CalcBuffer.Length : 0) -
                               1;
                        for (I = 0; I <= stop; I++)
                        {
                            if (object.Equals(this.FRecordCache[Index].CalcBuffer[I].Field, Field))
                            {
                                Data = FRecordCache[Index].CalcBuffer[I].Value;
                                break;
                            }
                        }

                        break;
                }

                Result = Data != null && !Elrevia.Vcl.Units.Variants.VarIsNull(Data);
            }

            return Result;
        }

        public void SetDataObject(
            [System.Runtime.InteropServices.In]
            System.Collections.IList Value)
        {
            // Only a different list instance closes the dataset. Assigning the same list again
            // does nothing.
            if (!object.ReferenceEquals(FDataObject, Value))
            {
                this.Close();
                FDataObject = Value;
            }
        }

        [return: Elrevia.Vcl.Variant]
        public override System.Object Lookup(
            [System.Runtime.InteropServices.In]
            System.String KeyFields,
            [System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant]
            System.Object KeyValues,
            [System.Runtime.InteropServices.In]
            System.String ResultFields)
        {
            int I;
            int Inner;
            int RecordNumber = 0;
            System.Object ResultValue = Elrevia.Vcl.Units.Variants.Null();
            int stop1;
            // The matched item is read into the temporary buffer under dsCalcFields, so
            // get_FieldValues reads it without moving the cursor. The finally block puts the state
            // back to dsBrowse even if reading throws.
            CheckBrowseMode();
            object[] AItem = default;
            // RecordNumber receives the list index of the match. The locate options are left
            // empty.
            if (LocateRecord(KeyFields, KeyValues, default(global::Elrevia.Vcl.TLocateOptions), ref RecordNumber))
            {
                Inner = BufferToIndex(TempBuffer());
                SetTempState(TDataSetState.dsCalcFields);
                try
                {
                    AItem = new object[Pdc.Count];
                    stop1 = Pdc.Count - 1;
                    for (I = 0; I <= stop1; I++)
                    {
                        // Each descriptor reads one column of the matched item in Pdc order, so
                        // AItem[I] lines up with FieldNo I + 1.
                        AItem[I] = Pdc[I].GetValue(DataObject[RecordNumber]);
                    }

                    SetRecordBufferToRow(Inner, AItem);
                    ResultValue = get_FieldValues(ResultFields);
                }
                finally
                {
                    RestoreState(TDataSetState.dsBrowse);
                }
            }

            return ResultValue;
        }

        public override bool Locate(
            [System.Runtime.InteropServices.In]
            System.String KeyFields,
            [System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant]
            System.Object KeyValues, Elrevia.Vcl.TLocateOptions Options)
        {
            int Value = 0;
            bool Result;
            CheckBrowseMode();
            Result = LocateRecord(KeyFields, KeyValues, Options, ref Value);
            if (Result)
            {
                // Only a non-negative index moves the cursor. The returned result is
                // LocateRecord's answer either way.
                if (Value >= 0)
                {
                    SetRecNo(Value);
                }
            }

            return Result;
        }

        public int Find(
            [System.Runtime.InteropServices.In]
            System.String KeyField, System.Object Value)
        {
            TField Field;
            int Result = -1;
            // Raises a database error when the data object is not an IBindingList.
            CheckBindingList();
            if (BindingList.SupportsSearching)
            {
                Field = FindField(KeyField);
                if (Field != null)
                {
                    // The descriptor is Pdc[FieldNo - 1]. Result stays -1 when FindField returns
                    // null for the name.
                    Result = BindingList.Find(Pdc[Field.FieldNo - 1], Value);
                }
            }
            else
            {
                // Reached when the binding list reports that it cannot search.
                Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Units.NetDataConst), "Elrevia.Vcl.NetDataConst:SNoSearching"), this);
            }

            return Result;
        }

        public void Sort(
            [System.Runtime.InteropServices.In]
            System.String FieldName, System.ComponentModel.ListSortDirection SortDirection)
        {
            TField Field;
            // When the list cannot sort, the call returns without doing anything.
            if (GetSupportSort())
            {
                Field = this.FieldByName(FieldName);
                if (Field != null)
                {
                    BindingList.ApplySort(Pdc[Field.FieldNo - 1], SortDirection);
                }
            }
        }
    }
}
