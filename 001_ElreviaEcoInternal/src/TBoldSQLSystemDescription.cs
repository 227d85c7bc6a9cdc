namespace Eco.Internal
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using Eco.Persistence;
    using Eco.Persistence.Configuration;
    using Eco.Persistence.Connection;

    /// <summary>
    /// The tables the persistence layer keeps in one database: the table of its table names, the
    /// timestamp table, the last clock and clock log tables, and the tables of the classes. It
    /// makes them in a database (CreatePersistentStorage) or writes the statements that would
    /// (GenerateDatabaseScript).
    /// </summary>
    public partial class TBoldSQLSystemDescription : IDisposable
    {
        private SqlDatabaseConfig sqlDatabaseConfig;
        private TBoldSQLTableDescriptionList sqlTablesList;
        private TBoldSQLTableDescription tabletable;
        private TBoldSQLTableDescription timeStampTable;
        private TBoldSQLTableDescription lastClockTable;
        private TBoldSQLTableDescription clockLogTable;

        public TBoldSQLSystemDescription(SqlDatabaseConfig SQLDatabaseConfig)
        {
            this.sqlDatabaseConfig = SQLDatabaseConfig;
            this.sqlTablesList = new TBoldSQLTableDescriptionList(this);
        }

        [Browsable(false)]
        public SqlDatabaseConfig SQLDatabaseConfig
        {
            get
            {
                return this.sqlDatabaseConfig;
            }
        }

        [Browsable(false)]
        public TBoldSQLTableDescriptionList SQLTablesList
        {
            get
            {
                return this.sqlTablesList;
            }
        }

        /// <summary>
        /// The table whose first column lists the tables the persistence layer made.
        /// </summary>
        public TBoldSQLTableDescription Tabletable
        {
            get
            {
                return this.tabletable;
            }
            set
            {
                this.tabletable = value;
            }
        }

        /// <summary>
        /// The one-row table holding the last timestamp given out (null without timestamps).
        /// </summary>
        public TBoldSQLTableDescription TimeStampTable
        {
            get
            {
                return this.timeStampTable;
            }
            set
            {
                this.timeStampTable = value;
            }
        }

        /// <summary>
        /// The one-row table holding the last logged timestamp and clock (null without clock log).
        /// </summary>
        public TBoldSQLTableDescription LastClockTable
        {
            get
            {
                return this.lastClockTable;
            }
            set
            {
                this.lastClockTable = value;
            }
        }

        public TBoldSQLTableDescription ClockLogTable
        {
            get
            {
                return this.clockLogTable;
            }
            set
            {
                this.clockLogTable = value;
            }
        }

        /// <summary>
        /// The statements that make every table described, then fill the table of table names and
        /// the one-row tables.
        /// </summary>
        public void GenerateDatabaseScript(StringCollection Script)
        {
            for (int i = 0; i < SQLTablesList.Count; i++)
            {
                SQLTablesList[i].SQLForCreateTable(Script, true);
            }
            if (Tabletable != null && Tabletable.ColumnsList.Count > 0)
            {
                for (int i = 0; i < SQLTablesList.Count; i++)
                {
                    Script.Add(string.Format("INSERT INTO {0} ({1}) VALUES ('{2}')", Tabletable.SQLName, Tabletable.ColumnsList[0].SQLName, SQLTablesList[i].SQLName.Replace("'", "''")));
                }
            }
            if (TimeStampTable != null && TimeStampTable.ColumnsList.Count > 0)
            {
                Script.Add(string.Format("INSERT INTO {0} ({1}) VALUES (0)", TimeStampTable.SQLName, TimeStampTable.ColumnsList[0].SQLName));
            }
        }

        /// <summary>
        /// Makes the tables in the database of PSParams. Tables found there that the clean-up
        /// configurer picks are dropped first (those listed in the database's table of table names,
        /// and those about to be made); without a configurer, only the tables about to be made that
        /// already exist are. Then every table and its indexes are made, the table of table names is
        /// filled and the one-row tables get their row.
        /// </summary>
        public void CreatePersistentStorage(TBoldPSParams PSParams)
        {
            IDatabase database = PSParams.Database;
            if (database == null)
            {
                throw new ArgumentNullException("PSParams.Database");
            }
            database.Open();
            StringCollection allTables = database.AllTableNames("", false);
            StringCollection ownTables = SQLTablesList.AsStringCollection();
            StringCollection tablesToDelete;
            if (PSParams.ConfigureCleanPS != null)
            {
                tablesToDelete = PSParams.ConfigureCleanPS.DetermineTablesToDelete(allTables, ReadKnownTables(database, allTables), ownTables);
            }
            else
            {
                tablesToDelete = new StringCollection();
                foreach (string table in allTables)
                {
                    if (ContainsName(ownTables, table))
                    {
                        tablesToDelete.Add(table);
                    }
                }
            }
            StringCollection script = new StringCollection();
            foreach (string table in tablesToDelete)
            {
                script.Add("DROP TABLE " + table);
            }
            for (int i = 0; i < SQLTablesList.Count; i++)
            {
                SQLTablesList[i].SQLForCreateTable(script, database.SupportsDefaultColumnValues);
            }
            bool ownTransaction = !database.InTransaction;
            if (ownTransaction)
            {
                database.StartTransaction();
            }
            try
            {
                IExecQuery query = database.GetExecQuery();
                try
                {
                    foreach (string statement in script)
                    {
                        query.ClearParams();
                        query.AssignSqlText(statement);
                        query.ExecSql();
                    }
                    if (Tabletable != null && Tabletable.ColumnsList.Count > 0)
                    {
                        query.AssignSqlText(string.Format("INSERT INTO {0} ({1}) VALUES (:TableName)", Tabletable.SQLName, Tabletable.ColumnsList[0].SQLName));
                        foreach (string table in ownTables)
                        {
                            query.ClearParams();
                            SetParam(query, "TableName", DbType.String, table);
                            query.ExecSql();
                        }
                    }
                    if (TimeStampTable != null && TimeStampTable.ColumnsList.Count > 0)
                    {
                        query.ClearParams();
                        query.AssignSqlText(string.Format("INSERT INTO {0} ({1}) VALUES (:TimeStamp)", TimeStampTable.SQLName, TimeStampTable.ColumnsList[0].SQLName));
                        SetParam(query, "TimeStamp", DbType.Int32, 0);
                        query.ExecSql();
                    }
                    if (LastClockTable != null && LastClockTable.ColumnsList.Count > 1)
                    {
                        query.ClearParams();
                        query.AssignSqlText(string.Format("INSERT INTO {0} ({1}, {2}) VALUES (:LastTimeStamp, :LastClock)", LastClockTable.SQLName, LastClockTable.ColumnsList[0].SQLName, LastClockTable.ColumnsList[1].SQLName));
                        SetParam(query, "LastTimeStamp", DbType.Int32, 0);
                        SetParam(query, "LastClock", DbType.DateTime, DateTime.Now);
                        query.ExecSql();
                    }
                }
                finally
                {
                    database.ReleaseExecQuery(query);
                }
                if (ownTransaction)
                {
                    database.Commit();
                }
            }
            catch
            {
                if (ownTransaction && database.InTransaction)
                {
                    database.RollBack();
                }
                throw;
            }
        }

        /// <summary>
        /// The tables the database's table of table names lists (none when that table is not there).
        /// </summary>
        private StringCollection ReadKnownTables(IDatabase Database, StringCollection AllTables)
        {
            StringCollection result = new StringCollection();
            if (Tabletable == null || Tabletable.ColumnsList.Count == 0 || !ContainsName(AllTables, Tabletable.SQLName))
            {
                return result;
            }
            IQuery query = Database.GetQuery();
            try
            {
                query.AssignSqlText(string.Format("SELECT {0} FROM {1}", Tabletable.ColumnsList[0].SQLName, Tabletable.SQLName));
                query.Open();
                while (!query.Eof)
                {
                    if (!query[0].IsNull)
                    {
                        result.Add(Convert.ToString(query[0].Value, System.Globalization.CultureInfo.InvariantCulture).Trim());
                    }
                    query.Next();
                }
                query.Close();
            }
            finally
            {
                Database.ReleaseQuery(query);
            }
            return result;
        }

        private static bool ContainsName(StringCollection Names, string Name)
        {
            foreach (string name in Names)
            {
                if (string.Compare(name, Name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        private static void SetParam(IExecQuery Query, string Name, DbType Type, object Value)
        {
            IDataParameter param = Query.ParamByName(Name);
            param.DbType = Type;
            param.Value = Value;
        }

        public void Dispose()
        {
            while (SQLTablesList.Count > 0)
            {
                SQLTablesList[SQLTablesList.Count - 1].Dispose();
            }
        }
    }
}
