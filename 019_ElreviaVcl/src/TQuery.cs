namespace Elrevia.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    /// <summary>
    /// A BDE dataset over an SQL statement. The SQL text names its parameters as :Name; they are
    /// kept in Params and passed to the engine as '?' markers in the prepared statement. Open runs
    /// a statement that returns rows; ExecSQL runs any other statement and records RowsAffected.
    /// </summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TQuery : TDBDataSet
    {
        private const int dbfPrepared = 1;
        private const int stmtROWCOUNT = 393236;

        private readonly TStringList FSQL;
        private TParams FParams;
        private string FText = "";
        private bool FPrepared;
        private bool FParamCheck = true;
        private int FRowsAffected = -1;

        public TQuery(Component AOwner) : base(AOwner)
        {
            this.FSQL = new TStringList();
            this.FSQL.OnChange = new TNotifyEvent(this.QueryChanged);
            this.FParams = new TParams(this);
        }

        public override void Destroy()
        {
            if (!this.Disposed_)
            {
                this.Close();
                this.SetPrepared(false);
                base.Destroy();
                this.FParams.Free();
            }
        }

        public TStrings SQL
        {
            get { return this.FSQL; }
            set { this.FSQL.Assign(value); }
        }

        public TParams Params
        {
            get { return this.FParams; }
            set { this.FParams.AssignValues(value); }
        }

        public bool ParamCheck
        {
            get { return this.FParamCheck; }
            set { this.FParamCheck = value; }
        }

        public bool Prepared
        {
            get { return this.FPrepared; }
            set { this.SetPrepared(value); }
        }

        /// <summary>The rows the last ExecSQL changed; -1 when the engine did not say.</summary>
        public int RowsAffected
        {
            get { return this.FRowsAffected; }
        }

        /// <summary>The statement as it goes to the engine: parameters replaced by '?'.</summary>
        public string Text
        {
            get { return this.FText; }
        }

        public TParam ParamByName(string Value)
        {
            return this.FParams.ParamByName(Value);
        }

        public void Prepare()
        {
            this.SetPrepared(true);
        }

        public void UnPrepare()
        {
            this.SetPrepared(false);
        }

        /// <summary>
        /// A new SQL text unprepares the query and builds its parameter list again, keeping the
        /// values of parameters that are still named.
        /// </summary>
        private void QueryChanged(object Sender)
        {
            this.Close();
            this.SetPrepared(false);
            TParams list = new TParams(this);
            this.FText = ParseSQL(this.FSQL.Text, this.FParamCheck, list);
            list.AssignValues(this.FParams);
            this.FParams.Free();
            this.FParams = list;
            this.DataEvent(TDataEvent.dePropertyChange, 0);
        }

        /// <summary>
        /// Replaces each :Name outside quotes by '?' and adds a parameter of that name (once per
        /// name). A doubled colon stands for one colon.
        /// </summary>
        private static string ParseSQL(string SQL, bool DoCreate, TParams List)
        {
            StringBuilder result = new StringBuilder();
            int i = 0;
            char quote = '\0';
            while (i < SQL.Length)
            {
                char c = SQL[i];
                if (quote != '\0')
                {
                    result.Append(c);
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                    i++;
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                    result.Append(c);
                    i++;
                }
                else if (c == ':' && i + 1 < SQL.Length && SQL[i + 1] == ':')
                {
                    result.Append(':');
                    i += 2;
                }
                else if (c == ':' && i + 1 < SQL.Length && (char.IsLetterOrDigit(SQL[i + 1]) || SQL[i + 1] == '_' || SQL[i + 1] == '"'))
                {
                    int start = ++i;
                    string name;
                    if (SQL[i] == '"')
                    {
                        int close = SQL.IndexOf('"', i + 1);
                        close = close < 0 ? SQL.Length : close;
                        name = SQL.Substring(i + 1, close - i - 1);
                        i = Math.Min(close + 1, SQL.Length);
                    }
                    else
                    {
                        while (i < SQL.Length && (char.IsLetterOrDigit(SQL[i]) || SQL[i] == '_'))
                        {
                            i++;
                        }
                        name = SQL.Substring(start, i - start);
                    }
                    if (DoCreate && List.FindParam(name) == null)
                    {
                        List.CreateParam(TFieldType.ftUnknown, name, TParamType.ptUnknown);
                    }
                    result.Append('?');
                }
                else
                {
                    result.Append(c);
                    i++;
                }
            }
            return result.ToString();
        }

        /// <summary>Prepares the statement on the database (keeping it open) or frees it.</summary>
        private void SetPrepared(bool Value)
        {
            if (Value == this.FPrepared)
            {
                return;
            }
            if (Value)
            {
                if (this.FText.Trim().Length == 0)
                {
                    Db.DatabaseError(BDEConst.SEmptySQLStatement, this);
                }
                this.SetDBFlag(dbfPrepared, true);
                try
                {
                    IntPtr stmt;
                    DBTables.Check(BDE.DbiQAlloc(this.DBHandle, DBIQryLang.qrylangSQL, out stmt));
                    try
                    {
                        DBTables.Check(BDE.DbiQPrepare(stmt, DBTables.AnsiToNative(this.DBLocale, this.FText, 0)));
                    }
                    catch
                    {
                        BDE.DbiQFree(ref stmt);
                        throw;
                    }
                    this.StmtHandle = stmt;
                    this.FPrepared = true;
                }
                catch
                {
                    this.SetDBFlag(dbfPrepared, false);
                    throw;
                }
            }
            else
            {
                this.Close();
                IntPtr stmt = this.StmtHandle;
                if (stmt != IntPtr.Zero)
                {
                    BDE.DbiQFree(ref stmt);
                }
                this.StmtHandle = IntPtr.Zero;
                this.FPrepared = false;
                this.SetDBFlag(dbfPrepared, false);
            }
        }

        /// <summary>Runs the prepared statement with the current parameter values.</summary>
        private IntPtr Execute()
        {
            DBTables.SetQueryParams(this.Database, this.StmtHandle, this.FParams);
            IntPtr cursor;
            DBTables.Check(BDE.DbiQExec(this.StmtHandle, out cursor));
            return cursor;
        }

        /// <summary>Opening the query runs it; a statement that returns no rows gives no handle.</summary>
        protected internal override IntPtr CreateHandle()
        {
            this.SetPrepared(true);
            return this.Execute();
        }

        /// <summary>Runs a statement that returns no rows and records how many rows it changed.</summary>
        public void ExecSQL()
        {
            this.CheckInactive();
            bool wasPrepared = this.FPrepared;
            this.SetPrepared(true);
            try
            {
                IntPtr cursor = this.Execute();
                if (cursor != IntPtr.Zero)
                {
                    BDE.DbiCloseCursor(ref cursor);
                }
                int rows;
                ushort length;
                this.FRowsAffected = BDE.DbiGetProp(this.StmtHandle, stmtROWCOUNT, out rows, (ushort)4, out length) == 0 ? rows : -1;
            }
            finally
            {
                if (!wasPrepared)
                {
                    this.SetPrepared(false);
                }
            }
        }
    }
}
