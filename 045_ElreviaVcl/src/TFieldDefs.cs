using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The field definitions of a dataset (Db unit). Update reads them from the dataset once;
    /// Updated is cleared when they may have changed.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TFieldDefs : TOwnedCollection
    {
        private readonly TDataSet FDataSet;
        private bool FUpdated;
        private bool FUpdating;

        public TFieldDefs(TDataSet AOwner) : base((object)AOwner, typeof(TFieldDef))
        {
            FDataSet = AOwner;
        }

        public TDataSet DataSet { get { return FDataSet; } }
        public bool Updated { get { return FUpdated; } set { FUpdated = value; } }

        /// <summary>
        /// Whether the dataset also reports its hidden columns.
        /// </summary>
        public bool HiddenFields { get; set; }

        public new TFieldDef this[int Index] { get { return (TFieldDef)get_Items(Index); } }

        public new TFieldDef get_Items(int Index)
        {
            return (TFieldDef)base.get_Items(Index);
        }

        public TFieldDef AddFieldDef()
        {
            return (TFieldDef)Add();
        }

        public void Add(string Name, TFieldType DataType, int Size = 0, bool Required = false)
        {
            TFieldDef def = AddFieldDef();
            def.Name = Name;
            def.DataType = DataType;
            def.Size = Size;
            def.Required = Required;
            // FieldNo is the 1-based position. Count already includes the new def, so the third
            // def added gets FieldNo 3.
            def.FieldNo = Count;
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

        public TFieldDef Find(string Name)
        {
            int index = IndexOf(Name);
            if (index < 0)
            {
                Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBConsts), "Elrevia.Vcl.DBConsts:SFieldNotFound"), new object[] { Name }, FDataSet);
            }
            return this[index];
        }

        /// <summary>
        /// Reads the definitions from the dataset unless they are up to date.
        /// </summary>
        public void Update()
        {
            // Reads only once until Updated is cleared. With no dataset nothing is read and
            // Updated stays false.
            if (!FUpdated && FDataSet != null)
            {
                // While this is set, item changes made by InitFieldDefs do not reach DefChanged
                // through Update(TCollectionItem).
                FUpdating = true;
                try
                {
                    FDataSet.InitFieldDefs();
                }
                finally
                {
                    FUpdating = false;
                }
                // Reached only when InitFieldDefs returns normally, so a failed read is retried on
                // the next call.
                FUpdated = true;
            }
        }

        protected internal override void Update(TCollectionItem Item)
        {
            // Item changes are not reported while the definitions are being read or while the
            // dataset is loading.
            if (FDataSet != null && !FUpdating && (FDataSet.ComponentState & TComponentState.csLoading) == 0)
            {
                FDataSet.DefChanged(this);
            }
        }
    }
}
