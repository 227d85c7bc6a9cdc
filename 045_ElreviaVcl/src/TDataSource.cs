using System;
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Connects a dataset to its data links (Db unit): it passes the dataset's events on, reports
    /// state changes and data changes through its own events, and can start editing.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TDataSource : TComponent
    {
        private TDataSet FDataSet;
        private readonly List<TDataLink> FDataLinks = new List<TDataLink>();
        private bool FEnabled = true;
        private bool FAutoEdit = true;
        private TDataSetState FState = TDataSetState.dsInactive;

        public TNotifyEvent OnStateChange;
        public TDataChangeEvent OnDataChange;
        public TNotifyEvent OnUpdateData;

        public TDataSource(Component AOwner) : base(AOwner)
        {
        }

        public TDataSet DataSet
        {
            get { return FDataSet; }
            set { SetDataSet(value); }
        }

        public bool Enabled
        {
            get { return FEnabled; }
            set { FEnabled = value; UpdateState(); }
        }

        public bool AutoEdit { get { return FAutoEdit; } set { FAutoEdit = value; } }
        public TDataSetState State { get { return FState; } }
        internal List<TDataLink> DataLinks { get { return FDataLinks; } }

        private void SetDataSet(TDataSet ADataSet)
        {
            // A dataset already linked back to this source would form a loop of master and detail
            // sources, so it is refused before anything changes.
            if (ADataSet != null && ADataSet.IsLinkedTo(this))
            {
                Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DBConsts), "Elrevia.Vcl.DBConsts:SCircularDataLink"), this);
            }
            // The old dataset unregisters this source before the switch, so it stops sending
            // events here.
            if (FDataSet != null)
            {
                FDataSet.RemoveDataSource(this);
            }
            FDataSet = ADataSet;
            if (ADataSet != null)
            {
                ADataSet.AddDataSource(this);
                // Asks to be told when the dataset is freed; Notification then sets DataSet to
                // null.
                ADataSet.FreeNotification(this);
            }
            // Runs after FDataSet is assigned, so State follows the new dataset, or becomes
            // dsInactive when it is null.
            UpdateState();
        }

        /// <summary>
        /// Follows source, then its dataset, then that dataset's DataSource, and so on; it stops at
        /// the first source without a dataset.
        /// </summary>
        public bool IsLinkedTo(TDataSet ADataSet)
        {
            TDataSource source = this;
            while (source != null && source.FDataSet != null)
            {
                if (source.FDataSet == ADataSet)
                {
                    return true;
                }
                source = source.FDataSet.DataSource;
            }
            return false;
        }

        /// <summary>
        /// Puts the dataset in edit state when AutoEdit allows and it is browsing.
        /// </summary>
        public void Edit()
        {
            // FState is dsBrowse only after UpdateState has seen a dataset, so FDataSet is not
            // null here.
            if (FAutoEdit && FState == TDataSetState.dsBrowse)
            {
                FDataSet.Edit();
            }
        }

        internal void AddDataLink(TDataLink DataLink)
        {
            FDataLinks.Add(DataLink);
            // The dataset recalculates its buffer count from the links it serves, so each add and
            // remove triggers it.
            if (FDataSet != null)
            {
                FDataSet.UpdateBufferCount();
            }
        }

        internal void RemoveDataLink(TDataLink DataLink)
        {
            FDataLinks.Remove(DataLink);
            if (FDataSet != null)
            {
                FDataSet.UpdateBufferCount();
            }
        }

        private void UpdateState()
        {
            // A disabled source, or one with no dataset, reads as dsInactive whatever the
            // dataset's state is.
            TDataSetState state = FEnabled && FDataSet != null ? FDataSet.State : TDataSetState.dsInactive;
            if (state != FState)
            {
                bool wasActive = FState != TDataSetState.dsInactive;
                FState = state;
                // Loops over a copy, so a link that adds or removes links while handling the
                // change does not break the loop.
                foreach (TDataLink link in FDataLinks.ToArray())
                {
                    link.SetActive(FState != TDataSetState.dsInactive);
                    // EditingChanged fires only when the state moves between two active states,
                    // for example from dsBrowse to dsEdit, and not when the source turns on or
                    // off.
                    if (wasActive && FState != TDataSetState.dsInactive)
                    {
                        link.EditingChanged();
                    }
                }
                if (OnStateChange != null)
                {
                    OnStateChange(this);
                }
            }
        }

        /// <summary>
        /// Receives a dataset event and passes it to every data link, then raises OnDataChange
        /// or OnUpdateData.
        /// </summary>
        protected internal virtual void DataEvent(TDataEvent Event, object Info)
        {
            // State updates are always handled; every other event is dropped while the source is
            // inactive.
            if (Event == TDataEvent.deUpdateState)
            {
                UpdateState();
            }
            else if (FState != TDataSetState.dsInactive)
            {
                foreach (TDataLink link in FDataLinks.ToArray())
                {
                    link.DataEvent(Event, Info);
                }
                switch (Event)
                {
                    case TDataEvent.deFieldChange:
                    case TDataEvent.deRecordChange:
                    case TDataEvent.deDataSetChange:
                    case TDataEvent.deDataSetScroll:
                    case TDataEvent.deLayoutChange:
                        if (OnDataChange != null)
                        {
                            // Only field and record changes carry a TField in Info; the other
                            // events report null.
                            OnDataChange(this, Event == TDataEvent.deFieldChange || Event == TDataEvent.deRecordChange ? Info as TField : null);
                        }
                        break;
                    case TDataEvent.deUpdateRecord:
                        if (OnUpdateData != null)
                        {
                            OnUpdateData(this);
                        }
                        break;
                }
            }
        }

        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove && AComponent == FDataSet)
            {
                DataSet = null;
            }
        }

        public override void Destroy()
        {
            if (!Disposed_)
            {
                Destroying();
                // Links are detached first, while the dataset is still attached, and then the
                // dataset is released.
                foreach (TDataLink link in FDataLinks.ToArray())
                {
                    link.DataSource = null;
                }
                DataSet = null;
                base.Destroy();
                Disposed_ = true;
            }
        }
    }
}
