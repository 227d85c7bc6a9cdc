namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    /// <summary>
    /// A BDE dataset bound to a database by name. It opens the database (through its session)
    /// while any of its database flags is set, and closes it again when the last flag is cleared.
    /// The flags are numbered: 0 while the cursor is open, 3 while the table is restructured, 4
    /// while field definitions are read, 9 while names are formed; any flag keeps the database
    /// open.
    /// </summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TDBDataSet : TBDEDataSet
    {
        private const int dbfOpened = 0;
        private const ushort ErrPasswordRequired = 10498;

        internal int FDBFlags;
        internal TDatabase FDatabase;
        internal string FDatabaseName = "";
        internal string FSessionName = "";
        internal bool FAutoRefresh;
        internal TUpdateMode FUpdateMode;

        public TDBDataSet(Component AOwner) : base(AOwner)
        {
        }

        public override void Destroy()
        {
            if (!this.Disposed_)
            {
                base.Destroy();
                if (this.FDatabase != null)
                {
                    this.CloseDatabase();
                }
            }
        }

        /// <summary>
        /// Sets or clears one database flag and returns its earlier state. The first flag set
        /// opens the database; clearing the last one closes it.
        /// </summary>
        protected internal bool SetDBFlag(int Flag, bool Value)
        {
            int mask = 1 << Flag;
            bool result = (this.FDBFlags & mask) != 0;
            if (Value)
            {
                if (!result)
                {
                    if (this.FDBFlags == 0)
                    {
                        this.OpenDatabase();
                    }
                    this.FDBFlags |= mask;
                }
            }
            else if (result)
            {
                this.FDBFlags &= ~mask;
                if (this.FDBFlags == 0)
                {
                    this.CloseDatabase();
                }
            }
            return result;
        }

        public bool GetDBFlag(int Flag)
        {
            return (this.FDBFlags & (1 << Flag)) != 0;
        }

        /// <summary>
        /// Opens the named database through the session (a database component of the same owner
        /// is preferred) and registers this dataset with it.
        /// </summary>
        protected internal void OpenDatabase()
        {
            if (this.FDatabase != null)
            {
                return;
            }
            if (this.FDatabaseName == "")
            {
                Db.DatabaseError(BDEConst.SDatabaseNameMissing, this);
            }
            TSession session = this.DBSession;
            this.FDatabase = session.DoOpenDatabase(this.FDatabaseName, this.Owner);
            this.FDatabase.RegisterClient(this, null);
        }

        protected internal void CloseDatabase()
        {
            TDatabase database = this.FDatabase;
            if (database == null)
            {
                return;
            }
            this.FDatabase = null;
            database.UnRegisterClient(this);
            database.Session.CloseDatabase(database);
        }

        protected internal override void OpenCursor(bool InfoQuery)
        {
            this.SetDBFlag(dbfOpened, true);
            try
            {
                base.OpenCursor(InfoQuery);
            }
            catch
            {
                this.SetDBFlag(dbfOpened, false);
                throw;
            }
        }

        protected internal override void CloseCursor()
        {
            try
            {
                base.CloseCursor();
            }
            finally
            {
                this.SetDBFlag(dbfOpened, false);
            }
        }

        /// <summary>
        /// Accepts an open result: true when it succeeded, false when a password was asked for
        /// and given (the caller tries again); any other result raises.
        /// </summary>
        public bool CheckOpen(ushort Status)
        {
            if (Status == 0)
            {
                return true;
            }
            if (Status == ErrPasswordRequired && this.DBSession.GetPassword())
            {
                return false;
            }
            DBTables.Check(Status);
            return true;
        }

        public TDatabase Database
        {
            get { return this.FDatabase; }
        }

        public IntPtr DBHandle
        {
            get
            {
                if (this.FDatabase == null)
                {
                    Db.DatabaseError(BDEConst.SDatabaseClosed, this);
                }
                return this.FDatabase.Handle;
            }
        }

        public IntPtr DBLocale
        {
            get { return this.FDatabase != null ? this.FDatabase.Locale : DBTables.DefaultSession().Locale; }
        }

        public TSession DBSession
        {
            get
            {
                if (this.FDatabase != null)
                {
                    return this.FDatabase.Session;
                }
                TSession session = DBTables.Sessions.FindSession(this.FSessionName);
                if (session == null)
                {
                    Db.DatabaseErrorFmt(BDEConst.SInvalidSessionName, new object[] { this.FSessionName }, this);
                }
                return session;
            }
        }

        public int DBFlags
        {
            get { return this.FDBFlags; }
        }

        public string DatabaseName
        {
            get { return this.FDatabaseName; }
            set
            {
                if (this.FDatabaseName != value)
                {
                    this.CheckInactive();
                    if (this.FDatabase != null)
                    {
                        Db.DatabaseError(BDEConst.SDatabaseOpen, this);
                    }
                    this.FDatabaseName = value ?? "";
                    this.DataEvent(TDataEvent.dePropertyChange, 0);
                }
            }
        }

        public string SessionName
        {
            get { return this.FSessionName; }
            set
            {
                if (this.FSessionName != value)
                {
                    this.CheckInactive();
                    this.FSessionName = value ?? "";
                    this.DataEvent(TDataEvent.dePropertyChange, 0);
                }
            }
        }

        public TUpdateMode UpdateMode
        {
            get { return this.FUpdateMode; }
            set { this.FUpdateMode = value; }
        }

        public bool AutoRefresh
        {
            get { return this.FAutoRefresh; }
            set
            {
                this.CheckInactive();
                this.FAutoRefresh = value;
            }
        }
    }
}
