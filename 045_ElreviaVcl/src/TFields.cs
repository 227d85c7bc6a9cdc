using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The fields of a dataset, in order (Db unit).
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TFields : IEnumerable
    {
        private readonly List<TField> FList = new List<TField>();
        private readonly TDataSet FDataSet;

        public TFields(TDataSet ADataSet)
        {
            FDataSet = ADataSet;
        }

        public TDataSet DataSet { get { return FDataSet; } }
        public int Count { get { return FList.Count; } }

        public TField this[int Index]
        {
            get { return get_Fields(Index); }
        }

        public TField get_Fields(int Index)
        {
            return FList[Index];
        }

        public TField get_Items(int Index)
        {
            return FList[Index];
        }

        public void Add(TField Field)
        {
            FList.Add(Field);
            // The field gets its dataset only after it is in the list; Changed then reports the
            // new list.
            Field.SetDataSetField(FDataSet);
            Changed();
        }

        public void Remove(TField Field)
        {
            // Fields not in the list are left untouched and raise no change.
            if (FList.Remove(Field))
            {
                Field.SetDataSetField(null);
                Changed();
            }
        }

        /// <summary>
        /// Removes and frees every field.
        /// </summary>
        public void Clear()
        {
            // Emptied before freeing; if freeing a field leads back to Remove, it finds nothing
            // and raises no extra change.
            TField[] fields = FList.ToArray();
            FList.Clear();
            foreach (TField field in fields)
            {
                field.SetDataSetField(null);
                field.Free();
            }
            // One change for the whole clear, raised even when the list was already empty.
            Changed();
        }

        public int IndexOf(TField Field)
        {
            return FList.IndexOf(Field);
        }

        public TField FindField(string FieldName)
        {
            foreach (TField field in FList)
            {
                // Case-insensitive; the first match wins when two fields share a name.
                if (string.Equals(field.FieldName, FieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return field;
                }
            }
            return null;
        }

        public TField FieldByName(string FieldName)
        {
            TField result = FindField(FieldName);
            if (result == null)
            {
                Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFieldNotFound"), new object[] { FieldName }, FDataSet);
            }
            return result;
        }

        public TField FieldByNumber(int FieldNo)
        {
            foreach (TField field in FList)
            {
                if (field.FieldNo == FieldNo)
                {
                    return field;
                }
            }
            return null;
        }

        /// <summary>
        /// Fills List with the names of the fields, in their order.
        /// </summary>
        public void GetFieldNames(TStrings List)
        {
            // EndUpdate runs in finally so List is not left in update state when Add throws.
            List.BeginUpdate();
            try
            {
                List.Clear();
                foreach (TField field in FList)
                {
                    List.Add(field.FieldName);
                }
            }
            finally
            {
                List.EndUpdate();
            }
        }

        private void Changed()
        {
            // No notice without a dataset or while it is being destroyed.
            if (FDataSet != null && (FDataSet.ComponentState & TComponentState.csDestroying) == 0)
            {
                FDataSet.DataEvent(TDataEvent.deFieldListChange, 0);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return FList.GetEnumerator();
        }
    }
}
