using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The link a detail dataset holds to its master (Db unit): Fields are the master fields
    /// named in FieldNames; OnMasterChange runs when the master scrolls or one of those fields
    /// changes, OnMasterDisable when the master closes.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TMasterDataLink : TDataLink
    {
        private readonly TDataSet FDetailDataSet;
        private string FFieldNames = "";
        private readonly TList FFields = new TList();

        public TNotifyEvent OnMasterChange;
        public TNotifyEvent OnMasterDisable;

        public TMasterDataLink(TDataSet DataSet)
        {
            FDetailDataSet = DataSet;
        }

        public TDataSet DetailDataSet { get { return FDetailDataSet; } }
        public TList Fields { get { return FFields; } }

        public string FieldNames
        {
            get { return FFieldNames; }
            set
            {
                if (FFieldNames != value)
                {
                    // null is stored as empty; any change re-reads the master field list.
                    FFieldNames = value ?? "";
                    ActiveChanged();
                }
            }
        }

        protected internal override void ActiveChanged()
        {
            // Cleared first, so an inactive master or no dataset leaves the list empty.
            FFields.Clear();
            if (Active && DataSet != null)
            {
                try
                {
                    DataSet.GetFieldList(FFields, FFieldNames);
                }
                catch
                {
                    // A half-filled list is not kept when GetFieldList throws.
                    FFields.Clear();
                    throw;
                }
            }
            if (FDetailDataSet.Active && (FDetailDataSet.ComponentState & TComponentState.csDestroying) == 0)
            {
                // An inactive master or an empty field list runs OnMasterDisable instead of
                // OnMasterChange.
                if (Active && FFields.Count > 0)
                {
                    if (OnMasterChange != null)
                    {
                        OnMasterChange(this);
                    }
                }
                else if (OnMasterDisable != null)
                {
                    OnMasterDisable(this);
                }
            }
        }

        protected internal override void CheckBrowseMode()
        {
            if (FDetailDataSet.Active)
            {
                FDetailDataSet.CheckBrowseMode();
            }
        }

        protected internal override void LayoutChanged()
        {
            // A layout change rebuilds the field list as activation does.
            ActiveChanged();
        }

        protected internal override void RecordChanged(TField Field)
        {
            // Ignored while the master is in dsSetKey. A null Field always counts; otherwise only
            // fields in the list do.
            if ((DataSource.State != TDataSetState.dsSetKey) && FDetailDataSet.Active && FFields.Count > 0
                && (Field == null || FFields.IndexOf(Field) >= 0))
            {
                if (OnMasterChange != null)
                {
                    OnMasterChange(this);
                }
            }
        }
    }
}
