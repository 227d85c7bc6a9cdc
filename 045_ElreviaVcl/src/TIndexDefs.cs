using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The indexes of a dataset (Db unit).
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TIndexDefs : TOwnedCollection
    {
        public TIndexDefs(TDataSet ADataSet) : base((object)ADataSet, typeof(TIndexDef))
        {
        }

        /// <summary>
        /// Guards Update against being re-entered from UpdateIndexDefs.
        /// </summary>
        private bool FUpdating;

        public bool Updated { get; set; }

        /// <summary>
        /// The dataset whose indexes these are.
        /// </summary>
        public TDataSet DataSet { get { return Owner as TDataSet; } }

        public new TIndexDef this[int Index] { get { return get_Items(Index); } }

        public new TIndexDef get_Items(int Index)
        {
            return (TIndexDef)base.get_Items(Index);
        }

        public TIndexDef AddIndexDef()
        {
            return (TIndexDef)Add();
        }

        public void Add(string Name, string Fields, TIndexOptions Options)
        {
            TIndexDef def = AddIndexDef();
            def.Name = Name;
            def.Fields = Fields;
            def.Options = Options;
        }

        public int IndexOf(string Name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (string.Equals(this[i].Name, Name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        public TIndexDef Find(string Name)
        {
            int index = IndexOf(Name);
            if (index < 0)
            {
                Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBConsts), "Elrevia.Vcl.DBConsts:SIndexNotFound"), new object[] { Name }, null);
            }
            return this[index];
        }

        /// <summary>
        /// The first index whose key fields start with Fields (case-insensitive when asked).
        /// </summary>
        public TIndexDef GetIndexForFields(string Fields, bool CaseInsensitive)
        {
            for (int i = 0; i < Count; i++)
            {
                TIndexDef def = this[i];
                // Expression indexes never match, and with CaseInsensitive only ixCaseInsensitive
                // ones do. The match is a prefix match that ignores case, so Fields "Name" finds
                // an index on "Name;City". A null Fields is taken as empty and matches the first
                // eligible index.
                if ((def.Options & TIndexOptions.ixExpression) == 0
                    && (!CaseInsensitive || (def.Options & TIndexOptions.ixCaseInsensitive) != 0)
                    && def.Fields.StartsWith(Fields ?? "", StringComparison.OrdinalIgnoreCase))
                {
                    return def;
                }
            }
            return null;
        }

        /// <summary>
        /// The first index on exactly or starting with Fields; raises when there is none.
        /// </summary>
        public TIndexDef FindIndexForFields(string Fields)
        {
            TIndexDef result = GetIndexForFields(Fields, false);
            if (result == null)
            {
                Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBConsts), "Elrevia.Vcl.DBConsts:SNoIndexForFields"), new object[] { Fields }, null);
            }
            return result;
        }

        public void GetItemNames(TStrings List)
        {
            // List is cleared first, so it holds only these names.
            List.Clear();
            for (int i = 0; i < Count; i++)
            {
                // Unnamed indexes are left out, so List can be shorter than Count.
                if (!string.IsNullOrEmpty(this[i].Name))
                {
                    List.Add(this[i].Name);
                }
            }
        }

        /// <summary>
        /// Reads the definitions from the dataset (its UpdateIndexDefs) unless they are up to
        /// date.
        /// </summary>
        public void Update()
        {
            // A nested call during UpdateIndexDefs reads nothing but still marks the defs updated.
            if (!Updated && !FUpdating && DataSet != null)
            {
                FUpdating = true;
                try
                {
                    DataSet.UpdateIndexDefs();
                }
                finally
                {
                    FUpdating = false;
                }
            }
            // Set even with no dataset or on a nested call. Skipped only when UpdateIndexDefs
            // throws, so a failed read is retried.
            Updated = true;
        }
    }
}
