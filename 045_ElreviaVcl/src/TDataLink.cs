using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The link a data-aware object holds to a data source (Db unit). It asks for BufferCount
    /// records in the dataset's window and is told about activation, scrolling, record and
    /// layout changes through its virtual methods.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TDataLink : TPersistent
    {
        private TDataSource FDataSource;
        private bool FActive;
        private bool FEditing;
        private bool FReadOnly;
        /// <summary>
        /// A link asks for one row unless told otherwise. The dataset sizes its window to the
        /// largest BufferCount among its links.
        /// </summary>
        private int FBufferCount = 1;
        /// <summary>
        /// This is the dataset window row shown as this link's row 0. DataEvent moves it so the
        /// dataset's active row stays inside this link's rows.
        /// </summary>
        private int FFirstRecord;
        private bool FUpdating;
        private bool FVisualControl;
        private bool FDataSourceFixed;

        public TDataSource DataSource
        {
            get { return FDataSource; }
            set { SetDataSource(value); }
        }

        public TDataSet DataSet { get { return FDataSource == null ? null : FDataSource.DataSet; } }
        public bool Active { get { return FActive; } }
        public bool Editing { get { return FEditing; } }
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; UpdateState(); } }
        public bool VisualControl { get { return FVisualControl; } set { FVisualControl = value; } }
        public bool DataSourceFixed { get { return FDataSourceFixed; } set { FDataSourceFixed = value; } }

        public int BufferCount
        {
            get { return FBufferCount; }
            set
            {
                if (FBufferCount != value)
                {
                    FBufferCount = value;
                    if (DataSet != null)
                    {
                        DataSet.UpdateBufferCount();
                    }
                }
            }
        }

        /// <summary>
        /// The window row of the dataset's active record, counted from this link's first record.
        /// </summary>
        public int ActiveRecord
        {
            // Dataset row 7 with FFirstRecord 5 gives 2; an inactive link gives 0.
            get { return FActive && DataSet != null ? DataSet.ActiveRecord - FFirstRecord : 0; }
            set
            {
                if (FActive && DataSet != null)
                {
                    // Row 0 with FFirstRecord 5 and dataset row 7 calls MoveBy(-2).
                    DataSet.MoveBy(value + FFirstRecord - DataSet.ActiveRecord);
                }
            }
        }

        public int RecordCount
        {
            get
            {
                if (!FActive || DataSet == null)
                {
                    return 0;
                }
                int count = DataSet.InternalRecordCount - FFirstRecord;
                // With 10 records held, FFirstRecord 3 and BufferCount 5, this gives min(7, 5) =
                // 5.
                return count > FBufferCount ? FBufferCount : count;
            }
        }

        private void SetDataSource(TDataSource ADataSource)
        {
            if (FDataSource == ADataSource)
            {
                return;
            }
            // The check comes before the old source is left, so when DatabaseError raises, the
            // link is unchanged.
            if (FDataSourceFixed)
            {
                Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBConsts), "Elrevia.Vcl.DBConsts:SDataSourceChange"), null);
            }
            if (FDataSource != null)
            {
                FDataSource.RemoveDataLink(this);
            }
            FDataSource = ADataSource;
            if (ADataSource != null)
            {
                ADataSource.AddDataLink(this);
            }
            // Activity follows the new source's state: a link to an open dataset is active at
            // once, and a null source deactivates it.
            SetActive(ADataSource != null && ADataSource.State != TDataSetState.dsInactive);
            UpdateState();
        }

        internal void SetActive(bool Value)
        {
            if (FActive != Value)
            {
                FActive = Value;
                FFirstRecord = 0;
                ActiveChanged();
            }
            UpdateState();
        }

        private void UpdateState()
        {
            // Editing holds only while the link is active, the source is in dsEdit, dsInsert or
            // dsSetKey, and the link is not ReadOnly. EditingChanged fires only when this flips.
            SetEditing(FActive && FDataSource != null && (FDataSource.State == TDataSetState.dsEdit || FDataSource.State == TDataSetState.dsInsert || FDataSource.State == TDataSetState.dsSetKey) && !FReadOnly);
        }

        private void SetEditing(bool Value)
        {
            if (FEditing != Value)
            {
                FEditing = Value;
                EditingChanged();
            }
        }

        internal void EditingChangedFromSource()
        {
            UpdateState();
        }

        /// <summary>
        /// Starts editing through the data source; true when the dataset is now editing.
        /// </summary>
        public bool Edit()
        {
            if (!FReadOnly && FDataSource != null)
            {
                FDataSource.Edit();
            }
            // The result is FEditing as the source's state events left it; a ReadOnly link or one
            // without a source just reports the current flag.
            return FEditing;
        }

        public void UpdateRecord()
        {
            // FUpdating keeps the field changes made by UpdateData from coming back to this link
            // as RecordChanged calls.
            FUpdating = true;
            try
            {
                UpdateData();
            }
            finally
            {
                FUpdating = false;
            }
        }

        public virtual bool ExecuteAction(object Action)
        {
            return false;
        }

        public virtual bool UpdateAction(object Action)
        {
            return false;
        }

        /// <summary>
        /// Turns a dataset event into the matching virtual call.
        /// </summary>
        protected internal virtual void DataEvent(TDataEvent Event, object Info)
        {
            switch (Event)
            {
                case TDataEvent.deFieldChange:
                case TDataEvent.deRecordChange:
                    if (!FUpdating)
                    {
                        RecordChanged(Info as TField);
                    }
                    break;
                case TDataEvent.deDataSetChange:
                case TDataEvent.deDataSetScroll:
                case TDataEvent.deLayoutChange:
                    {
                        int active = DataSet.ActiveRecord;
                        int first = FFirstRecord;
                        // This keeps the active row within this link's rows. BufferCount 5,
                        // FFirstRecord 0 and active row 6 give FFirstRecord 2; active row 1 with
                        // FFirstRecord 3 gives 1.
                        if (active < FFirstRecord)
                        {
                            FFirstRecord = active;
                        }
                        else if (active >= FFirstRecord + FBufferCount)
                        {
                            FFirstRecord = active - FBufferCount + 1;
                        }
                        // Info is the dataset's scroll count. DataSetScrolled is used only when
                        // that count equals the shift of FFirstRecord; otherwise DataSetChanged
                        // runs.
                        if (Event == TDataEvent.deDataSetScroll && Info is int && (int)Info == first - FFirstRecord)
                        {
                            DataSetScrolled((int)Info);
                        }
                        else if (Event == TDataEvent.deLayoutChange)
                        {
                            LayoutChanged();
                        }
                        else
                        {
                            DataSetChanged();
                        }
                        break;
                    }
                case TDataEvent.deUpdateRecord:
                    UpdateRecord();
                    break;
                case TDataEvent.deUpdateState:
                    UpdateState();
                    break;
                case TDataEvent.deCheckBrowseMode:
                    CheckBrowseMode();
                    break;
                case TDataEvent.deFocusControl:
                    {
                        TField field = Info as TField;
                        FocusControl(ref field);
                        break;
                    }
            }
            if (Event == TDataEvent.deUpdateState || Event == TDataEvent.deDataSetChange)
            {
                UpdateState();
            }
        }

        /// <summary>
        /// LayoutChanged and DataSetScrolled default to DataSetChanged, which calls
        /// RecordChanged(null). A descendant that overrides only RecordChanged still hears of every
        /// change.
        /// </summary>
        protected internal virtual void ActiveChanged() { }
        protected internal virtual void CheckBrowseMode() { }
        protected internal virtual void DataSetChanged() { RecordChanged(null); }
        protected internal virtual void DataSetScrolled(int Distance) { DataSetChanged(); }
        protected internal virtual void EditingChanged() { }
        protected internal virtual void FocusControl(ref TField Field) { }
        protected internal virtual void LayoutChanged() { DataSetChanged(); }
        protected internal virtual void RecordChanged(TField Field) { }
        protected internal virtual void UpdateData() { }

        public override void Destroy()
        {
            // Both flags are cleared first, so the SetDataSource(null) below calls neither
            // ActiveChanged nor EditingChanged.
            FActive = false;
            FEditing = false;
            SetDataSource(null);
        }
    }
}
