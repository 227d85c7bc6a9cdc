using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    public partial class TCustomListConnector
    {
        /// <summary>
        /// The property values of the list item at RecordNumber, in descriptor order.
        /// </summary>
        protected internal override object GetRowAt(int RecordNumber)
        {
            // Raw property values in descriptor order; a null property stays null here, not
            // DBNull.
            object Item = DataObject[RecordNumber];
            object[] Row = new object[Pdc.Count];
            for (int I = 0; I < Pdc.Count; I++)
            {
                Row[I] = Pdc[I].GetValue(Item);
            }
            return Row;
        }

        /// <summary>
        /// Writes the edited values of buffer slot Index into the list item's writable
        /// properties, inside BeginEdit/EndEdit when the item supports it.
        /// </summary>
        protected internal override void PostEditRecord(int Index)
        {
            // With no edited object[] in the slot nothing is written and the slot is left as is.
            object[] Edited = FRecordCache[Index].FieldBuffer as object[];
            if (Edited == null)
            {
                return;
            }
            object Item = DataObject[FRecordCache[Index].RecordNumber];
            // The buffer becomes the row only after WriteItem succeeds; if it throws, the edits
            // stay buffered.
            WriteItem(Item, Edited);
            FRecordCache[Index].DataRow = Edited;
            FRecordCache[Index].FieldBuffer = null;
        }

        private void WriteItem(object Item, object[] Values)
        {
            IEditableObject Editable = Item as IEditableObject;
            if (Editable != null)
            {
                Editable.BeginEdit();
            }
            // EndEdit is inside the try, so a failure in it or in any setter cancels the edit
            // before rethrowing.
            try
            {
                // Stops at the shorter of the descriptor list and the value array.
                for (int I = 0; I < Pdc.Count && I < Values.Length; I++)
                {
                    PropertyDescriptor Pd = Pdc[I];
                    if (Pd.IsReadOnly)
                    {
                        continue;
                    }
                    object Value = Values[I];
                    if (Value is DBNull)
                    {
                        Value = null;
                    }
                    // Compared before conversion: writing int 5 to a long property holding 5
                    // counts as a change, is converted and set. Unchanged values are never set.
                    if (!object.Equals(Pd.GetValue(Item), Value))
                    {
                        if (Value != null && !Pd.PropertyType.IsInstanceOfType(Value))
                        {
                            Type Target = Nullable.GetUnderlyingType(Pd.PropertyType) ?? Pd.PropertyType;
                            // Nullable types convert to their underlying type, and strings parse
                            // with the current culture. A failed conversion throws into the
                            // CancelEdit path.
                            Value = Target.IsEnum ? Enum.ToObject(Target, Value) : Convert.ChangeType(Value, Target, CultureInfo.CurrentCulture);
                        }
                        Pd.SetValue(Item, Value);
                    }
                }
                if (Editable != null)
                {
                    Editable.EndEdit();
                }
            }
            catch
            {
                if (Editable != null)
                {
                    Editable.CancelEdit();
                }
                throw;
            }
        }

        /// <summary>
        /// Adds the inserted record as a new list item: a binding list that allows it makes the
        /// item (at the end); otherwise an item of the list's item type is created and inserted
        /// at the cursor, or added when appending.
        /// </summary>
        protected internal override void InternalAddRecord(IntPtr Buffer, bool Append)
        {
            base.InternalPost();
            int Index = BufferToIndex(Buffer);
            // With no edited values every property is compared against null.
            object[] Values = FRecordCache[Index].FieldBuffer as object[] ?? new object[Pdc.Count];
            object Item;
            int Position;
            if (BindingList != null && BindingList.AllowNew)
            {
                // This branch ignores Append and the bookmark: AddNew decides where the item goes,
                // and EndNew commits it.
                Item = BindingList.AddNew();
                Position = DataObject.IndexOf(Item);
                WriteItem(Item, Values);
                ICancelAddNew Pending = BindingList as ICancelAddNew;
                if (Pending != null)
                {
                    Pending.EndNew(Position);
                }
            }
            else
            {
                Type ItemType = ListItemType();
                if (ItemType == null)
                {
                    Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(NetDataConst), "Elrevia.Vcl.NetDataConst:SNoList"), this);
                }
                // Needs a public parameterless constructor on the item type.
                Item = Activator.CreateInstance(ItemType);
                WriteItem(Item, Values);
                switch (FRecordCache[Index].BookmarkFlag)
                {
                    case TBookmarkFlag.bfBOF:
                        Position = 0;
                        break;
                    case TBookmarkFlag.bfEOF:
                        Position = DataObject.Count;
                        break;
                    default:
                        // A negative cursor position inserts at the start.
                        Position = FCursorPos < 0 ? 0 : FCursorPos;
                        break;
                }
                // Append, or a position at or past the end, adds instead; Add returns the actual
                // index.
                if (Append || Position >= DataObject.Count)
                {
                    Position = DataObject.Add(Item);
                }
                else
                {
                    DataObject.Insert(Position, Item);
                }
            }
            FRecordCache[Index].DataRow = Values;
            FRecordCache[Index].FieldBuffer = null;
            FRecordCache[Index].RecordNumber = Position;
            FRecordCache[Index].BookmarkFlag = TBookmarkFlag.bfCurrent;
            FCursorPos = Position;
            CursorPosChanged();
        }

        private Type ListItemType()
        {
            // A typed Item indexer with an int parameter, as on List<T>, gives the type. An object
            // indexer falls back to the first element, and an empty list gives null.
            System.Reflection.PropertyInfo Indexer = DataObject.GetType().GetProperty("Item", new Type[] { typeof(int) });
            if (Indexer != null && Indexer.PropertyType != typeof(object))
            {
                return Indexer.PropertyType;
            }
            return DataObject.Count > 0 && DataObject[0] != null ? DataObject[0].GetType() : null;
        }

        /// <summary>
        /// Finds the first list item whose KeyFields match KeyValues and returns its position.
        /// </summary>
        internal bool LocateRecord(string KeyFields, [Variant] object KeyValues, TLocateOptions Options, ref int RecordNumber)
        {
            CheckActive();
            TList Fields = new TList();
            GetFieldList(Fields, KeyFields);
            object[] Values;
            // A single non-array key is wrapped. With several fields it fills only the first, and
            // the rest compare against null.
            if (Fields.Count == 1 && !(KeyValues is object[]))
            {
                Values = new object[] { KeyValues };
            }
            else
            {
                Values = KeyValues as object[] ?? new object[] { KeyValues };
            }
            for (int Position = 0; Position < DataObject.Count; Position++)
            {
                object Item = DataObject[Position];
                bool Matches = true;
                for (int I = 0; I < Fields.Count && Matches; I++)
                {
                    TField Field = (TField)Fields.get_Items(I);
                    // FieldNo is 1-based into the descriptors; an out-of-range number compares as
                    // null.
                    object Have = Field.FieldNo > 0 && Field.FieldNo <= Pdc.Count ? Pdc[Field.FieldNo - 1].GetValue(Item) : null;
                    Matches = TCustomADONETConnector.ValuesMatch(Have, I < Values.Length ? Values[I] : null, Options);
                }
                // Linear scan; the first match wins.
                if (Matches)
                {
                    RecordNumber = Position;
                    return true;
                }
            }
            return false;
        }
    }
}
