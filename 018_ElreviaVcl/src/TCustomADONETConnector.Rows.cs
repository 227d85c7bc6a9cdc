using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    public partial class TCustomADONETConnector
    {
        /// <summary>
        /// The row at a position of the table's default view.
        /// </summary>
        protected internal override object GetRowAt(int RecordNumber)
        {
            return this.DataTable.DefaultView[RecordNumber].Row;
        }

        /// <summary>
        /// Copies the edit row of buffer slot Index into the stored row, column by column; read-only
        /// and unchanged columns are left alone. With change logging off the change is accepted at
        /// once.
        /// </summary>
        protected internal override void PostEditRecord(int Index)
        {
            DataRow Row = this.FRecordCache[Index].DataRow as DataRow;
            DataRow Edited = this.FRecordCache[Index].FieldBuffer as DataRow;
            if (Row == null || Edited == null)
            {
                return;
            }
            Row.BeginEdit();
            try
            {
                var Last = this.DataTable.Columns.Count - 1;
                for (var I = 0; I <= Last; I++)
                {
                    DataColumn Column = this.DataTable.Columns[I];
                    if (!Column.ReadOnly && !object.Equals(Row[I], Edited[I]))
                    {
                        Row[I] = Edited[I];
                    }
                }
                Row.EndEdit();
            }
            catch
            {
                Row.CancelEdit();
                throw;
            }
            this.FRecordCache[Index].FieldBuffer = null;
            if (!this.LogChanges)
            {
                Row.AcceptChanges();
            }
        }

        /// <summary>
        /// Sets the view's row filter to the detail filter (the user filter ANDed with the master
        /// values). With OnlyIfChanged, an unchanged filter is not set again; returns whether the
        /// filter was set.
        /// </summary>
        internal bool SetDetailFilter(bool OnlyIfChanged)
        {
            string Filter = this.GetDetailFilterStr();
            if (OnlyIfChanged && (Filter ?? "") == (this.FDetailFilter ?? ""))
            {
                return false;
            }
            this.FDetailFilter = Filter;
            if (this.DataTable != null)
            {
                this.DataTable.DefaultView.RowFilter = Filter;
            }
            return true;
        }

        /// <summary>
        /// Shows another table. An open connector is closed first; the field definitions are read
        /// again from the new table.
        /// </summary>
        internal void SetDataTable(DataTable Value)
        {
            if (!object.ReferenceEquals(this.FDataTable, Value))
            {
                if (this.Active)
                {
                    this.Close();
                }
                this.FDataTable = Value;
                this.FieldDefs.Updated = false;
                this.DataEvent(TDataEvent.dePropertyChange, 0);
            }
        }

        /// <summary>
        /// One row-filter comparison for Field against Value: "IS NULL" for a null, LIKE with a
        /// trailing wildcard for a partial string, otherwise equality with the value written as
        /// the expression syntax wants it (quoted text, #dates#, invariant numbers).
        /// </summary>
        internal string GetFilterStr(TField Field, object Value, bool Partial)
        {
            string Name = ADONETDb.ValidFieldNameForExpression(Field.FieldName);
            if (Value == null || Value is DBNull)
            {
                return Name + " IS NULL";
            }
            if (Value is TDateTime)
            {
                Value = (DateTime)(TDateTime)Value;
            }
            if (Value is string || Value is char || Value is Guid)
            {
                string Text = Value.ToString().Replace("'", "''");
                if (Partial)
                {
                    Text = Text.Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
                    return Name + " LIKE '" + Text + "*'";
                }
                return Name + " = '" + Text + "'";
            }
            if (Value is DateTime)
            {
                return Name + " = #" + ((DateTime)Value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            if (Value is bool)
            {
                return Name + " = " + ((bool)Value ? "true" : "false");
            }
            if (Value is IFormattable)
            {
                return Name + " = " + ((IFormattable)Value).ToString(null, CultureInfo.InvariantCulture);
            }
            return Name + " = '" + Value.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Finds the first table row (deleted rows aside) whose KeyFields match KeyValues; a single
        /// key takes a single value, several keys an array. Case and partial-key matching apply
        /// to text only.
        /// </summary>
        internal bool LocateRecord(string KeyFields, [Variant] object KeyValues, TLocateOptions Options, ref DataRow Row)
        {
            this.CheckActive();
            TList Fields = new TList();
            this.GetFieldList(Fields, KeyFields);
            object[] Values;
            if (Fields.Count == 1 && !(KeyValues is object[]))
            {
                Values = new object[] { KeyValues };
            }
            else
            {
                Values = KeyValues as object[] ?? new object[] { KeyValues };
            }
            foreach (DataRow Candidate in this.DataTable.Rows)
            {
                if (Candidate.RowState == DataRowState.Deleted || Candidate.RowState == DataRowState.Detached)
                {
                    continue;
                }
                bool Matches = true;
                var Last = Fields.Count - 1;
                for (var I = 0; I <= Last && Matches; I++)
                {
                    TField Field = Fields.get_Items(I) as TField;
                    object Wanted = I < Values.Length ? Values[I] : null;
                    object Have = Field.FieldNo > 0 && Field.FieldNo <= this.DataTable.Columns.Count ? Candidate[Field.FieldNo - 1] : DBNull.Value;
                    Matches = ValuesMatch(Have, Wanted, Options);
                }
                if (Matches)
                {
                    Row = Candidate;
                    return true;
                }
            }
            return false;
        }

        internal static bool ValuesMatch(object Have, object Wanted, TLocateOptions Options)
        {
            bool HaveNull = Have == null || Have is DBNull;
            bool WantedNull = Wanted == null || Wanted is DBNull;
            if (HaveNull || WantedNull)
            {
                return HaveNull && WantedNull;
            }
            if (Have is string)
            {
                string A = (string)Have;
                string B = Convert.ToString(Wanted, CultureInfo.CurrentCulture);
                StringComparison Comparison = (Options & TLocateOptions.loCaseInsensitive) != 0 ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
                if ((Options & TLocateOptions.loPartialKey) != 0)
                {
                    return A.StartsWith(B, Comparison);
                }
                return string.Equals(A, B, Comparison);
            }
            if (Have.Equals(Wanted))
            {
                return true;
            }
            try
            {
                if (Wanted is TDateTime)
                {
                    Wanted = (DateTime)(TDateTime)Wanted;
                }
                object Converted = Have is Guid ? new Guid(Wanted.ToString()) : Convert.ChangeType(Wanted, Have.GetType(), CultureInfo.CurrentCulture);
                return Have.Equals(Converted);
            }
            catch (Exception E) when (E is InvalidCastException || E is FormatException || E is OverflowException)
            {
                return false;
            }
        }
    }
}
