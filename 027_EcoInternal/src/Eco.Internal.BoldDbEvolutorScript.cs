/*
 * Collects the steps needed to move a relational database from one schema to another, then either
 * writes them out as SQL script text or runs them against an open database.
 * TBoldDataBaseEvolutorScript gathers operation objects through its Add, Drop, Copy, Move and
 * Delete methods, and raw statements through AddSQLStatement. Execute then runs them in four
 * phases: schema extension, data adjustment, raw SQL and schema reduction. Each operation derives
 * from TBoldScriptOperation, keeps a reference to its owning script and calls back into its
 * Comment and ExecuteSQL, so one code path serves both script generation and live update.
 * GenerateScript and UpdateDatabase set their output target, fScript or fDataBase, only for the
 * length of one Execute call.
 */
namespace Eco.Internal {
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Eco.Collections;
    using Eco.Internal;
    using Eco.Interfaces;
    using Eco.Persistence.Configuration;
    using Eco.Persistence.Connection;
    using Eco.Persistence.ORMapping;


    [TUnitName("Eco.Internal.BoldDbEvolutorScript")]
    public partial class TBoldScriptOperation
    {
        /// <summary>
        /// Owning script, set once in the constructor. Every operation reaches the output target,
        /// the SQL dialect configuration and the logging through it.
        /// </summary>
        private TBoldDataBaseEvolutorScript fScript;
        protected TBoldDataBaseEvolutorScript Script { get { TBoldDataBaseEvolutorScript result = fScript; return result; } }

        /// <summary>
        /// Quotes an identifier with the script's current database configuration, so it works only
        /// after GenerateScript or UpdateDatabase has set that configuration.
        /// </summary>
        protected string QuoteName(string name)
        {
            return Script.SQLDataBaseConfig.QuoteName(name);
        }


        public TBoldScriptOperation(TBoldDataBaseEvolutorScript Script)
            : base()
        {
            fScript = Script;
        }

        /// <summary>
        /// Forwards to TObjectHelper, as do the class-information members below. None of them holds
        /// any state of this class.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(DelphiClassType))]
        public DelphiClassType ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static string ClassName(ScriptOperationFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static bool ClassNameIs(ScriptOperationFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(TMethodAttributes.maRegister)]
        [return: TAliasType(typeof(DelphiClassType))]
        public static DelphiClassType ClassParent(ScriptOperationFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static Type ClassInfo(ScriptOperationFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static bool InheritsFrom(ScriptOperationFactory Self, DelphiClassType AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static System.Reflection.MemberInfo MethodAddress(ScriptOperationFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static string MethodName(ScriptOperationFactory Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Makes the class constructor of the BoldDbEvolutorScript unit type run before this class
        /// is used, so the unit-level initialisation is in place.
        /// </summary>
        static TBoldScriptOperation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbEvolutorScript).TypeHandle);
        }
    }

    [TUnitName("Eco.Internal.BoldDbEvolutorScript")]
    public partial class TBoldDataBaseEvolutorScript
    {
        /// <summary>
        /// Pending operations, each list in the order its method was called. The execute phases run
        /// each list in that order.
        /// </summary>
        private ArrayList fAddedTables;
        private ArrayList fAddedColumns;
        private ArrayList fCopiedInstances;
        private ArrayList fDeletedInstances;
        private ArrayList fDroppedColumns;
        private ArrayList fDroppedTables;
        private ArrayList fMovedData;
        /// <summary>
        /// Pending index drops keyed by "Table.Index". The hashtable removes duplicates but does
        /// not keep insertion order, so indices are dropped in no set order.
        /// </summary>
        private Hashtable fDroppedIndices;
        /// <summary>
        /// Output script while GenerateScript runs; null otherwise, because GenerateScript resets
        /// it afterwards.
        /// </summary>
        private StringCollection fScript;
        /// <summary>
        /// Live database while UpdateDatabase runs; null otherwise.
        /// </summary>
        private IDatabase fDataBase;
        /// <summary>
        /// Raw statements from AddSQLStatement. They run after the data phase and before any column
        /// or table is dropped.
        /// </summary>
        private StringCollection fSQLStatements;
        /// <summary>
        /// SQL that actually ran against the database during the last Execute. A script-only run
        /// adds nothing to it.
        /// </summary>
        private StringCollection fInternalLog;
        /// <summary>
        /// Internal so operations such as TBoldDropColumn can read it directly. It keeps its value
        /// after a run ends.
        /// </summary>
        internal SqlDatabaseConfig fSQLDataBaseConfig;
        /// <summary>
        /// Appends the command followed by the dialect's terminator, then a separate separator line
        /// if the dialect defines one. For example, with terminator ";" and separator "GO", the
        /// command "DROP TABLE X" becomes the two lines "DROP TABLE X;" and "GO".
        /// </summary>
        private void AddCommandToScript(string s)
        {
            fScript.Add(s + fSQLDataBaseConfig.SqlScriptTerminator);
            if (!String.IsNullOrEmpty(fSQLDataBaseConfig.SqlScriptSeparator))
            {
                fScript.Add(fSQLDataBaseConfig.SqlScriptSeparator);
            }
        }

        /// <summary>
        /// The typed getters cast with as, so an element of another type would give null rather
        /// than an exception. Each list is filled only by the queueing method for its matching
        /// type.
        /// </summary>
        private TBoldAddTable GetAddedTables(int index)
        {
            return fAddedTables[index] as TBoldAddTable;
        }

        private TBoldAddColumn GetAddedColumns(int index)
        {
            return fAddedColumns[index] as TBoldAddColumn;
        }

        private TBoldDropColumn GetDroppedColumns(int index)
        {
            return fDroppedColumns[index] as TBoldDropColumn;
        }

        private TBoldDropTable GetDroppedTables(int index)
        {
            return fDroppedTables[index] as TBoldDropTable;
        }

        private TBoldCopyInstances GetCopiedInstances(int index)
        {
            return fCopiedInstances[index] as TBoldCopyInstances;
        }

        private TBoldMoveData GetMovedData(int index)
        {
            return fMovedData[index] as TBoldMoveData;
        }

        private TBoldDeleteInstances GetDeletedInstances(int index)
        {
            return fDeletedInstances[index] as TBoldDeleteInstances;
        }

        /// <summary>
        /// First phase: creates tables and then columns, so a column can be added to a table
        /// created in the same run. The phase is wrapped in a transaction only when the dialect
        /// allows metadata changes in one. Otherwise this class issues no rollback, and statements
        /// that ran before a failure are not undone here.
        /// </summary>
        private void ExtendSchema()
        {
            if (fAddedTables.Count + fAddedColumns.Count != 0)
            {
                if (fSQLDataBaseConfig.AllowMetadataChangesInTransaction)
                    StartTransaction();
                try
                {
                    for (int i = 0; i <= fAddedTables.Count - 1; i++)
                        this[i].Execute();
                    for (int i = 0; i <= fAddedColumns.Count - 1; i++)
                        get_AddedColumns(i).Execute();
                    if (fSQLDataBaseConfig.AllowMetadataChangesInTransaction)
                        CommitTransaction();
                }
                catch (Exception)
                {
                    // On failure, any transaction started above is rolled back and the original
                    // exception is rethrown unchanged.
                    if (fSQLDataBaseConfig.AllowMetadataChangesInTransaction)
                        RollBackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// Second phase, always in one transaction: copies instances, then moves column data, then
        /// deletes instances. It runs while both the old and the new columns and tables still
        /// exist. A failure rolls back the whole data phase.
        /// </summary>
        private void AdjustContents()
        {
            if (fCopiedInstances.Count + fMovedData.Count + fDeletedInstances.Count != 0)
            {
                StartTransaction();
                try
                {
                    for (int i = 0; i <= fCopiedInstances.Count - 1; i++)
                        get_CopiedInstances(i).Execute();
                    for (int i = 0; i <= fMovedData.Count - 1; i++)
                        get_MovedData(i).Execute();
                    for (int i = 0; i <= fDeletedInstances.Count - 1; i++)
                        get_DeletedInstances(i).Execute();
                    CommitTransaction();
                }
                catch (Exception)
                {
                    RollBackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// Last phase: drops indices first, then columns, then tables, mirroring ExtendSchema. It
        /// runs after data has been moved out of what it removes.
        /// </summary>
        private void ReduceSchema()
        {
            if (fDroppedIndices.Count + fDroppedColumns.Count + fDroppedTables.Count != 0)
            {
                if (fSQLDataBaseConfig.AllowMetadataChangesInTransaction)
                    StartTransaction();
                try
                {
                    foreach (TBoldDropIndex droppedIndex in fDroppedIndices.Values)
                        droppedIndex.Execute();
                    for (int i = 0; i <= fDroppedColumns.Count - 1; i++)
                        get_DroppedColumns(i).Execute();
                    for (int i = 0; i <= fDroppedTables.Count - 1; i++)
                        get_DroppedTables(i).Execute();
                    if (fSQLDataBaseConfig.AllowMetadataChangesInTransaction)
                        CommitTransaction();
                }
                catch (Exception)
                {
                    if (fSQLDataBaseConfig.AllowMetadataChangesInTransaction)
                        RollBackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// Third phase: runs the queued raw statements in one transaction, in the order they were
        /// added.
        /// </summary>
        private void ExecuteSQLStatements()
        {
            if (fSQLStatements.Count != 0)
            {
                StartTransaction();
                try
                {
                    for (int i = 0; i <= fSQLStatements.Count - 1; i++)
                        ExecuteSQL(fSQLStatements[i]);
                    CommitTransaction();
                }
                catch (Exception)
                {
                    RollBackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// Starts a transaction on the live database and writes the dialect's start-transaction
        /// command to the script. Each step happens only when its target is set.
        /// </summary>
        private void StartTransaction()
        {
            if (fDataBase != null)
                fDataBase.StartTransaction();
            if (fScript != null)
                AddCommandToScript(fSQLDataBaseConfig.SqlScriptStartTransaction);
        }

        /// <summary>
        /// The database gets a commit only if it reports an open transaction. The script gets the
        /// commit command whenever a script is being written.
        /// </summary>
        private void CommitTransaction()
        {
            if (fDataBase != null)
                if (fDataBase.InTransaction)
                {
                    Eco.Internal.Units.BoldPMDefs.SqlMetaLog(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sLogCommittingChanges"));
                    fDataBase.Commit();
                }
            if (fScript != null)
                AddCommandToScript(fSQLDataBaseConfig.SqlScriptCommitTransaction);
        }

        /// <summary>
        /// Same shape as CommitTransaction: the database rollback is guarded by InTransaction,
        /// while the rollback command is always written when a script exists.
        /// </summary>
        private void RollBackTransaction()
        {
            if (fDataBase != null)
                if (fDataBase.InTransaction)
                {
                    Eco.Internal.Units.BoldPMDefs.SqlMetaLog(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sLogRollbackChanges"));
                    fDataBase.RollBack();
                }
            if (fScript != null)
                AddCommandToScript(fSQLDataBaseConfig.SqlScriptRollBackTransaction);
        }

        /// <summary>
        /// Writes the formatted message into the script as an SQL comment, between the dialect's
        /// comment markers. It always sends the message to the metadata log as well, in both modes.
        /// The argument array is cloned before formatting.
        /// </summary>
        internal void Comment([In] string msg, params object[] Args)
        {
            if (Args != null)
                Args = (object[])Args.Clone();
            if (fScript != null)
                fScript.Add(fSQLDataBaseConfig.SqlScriptCommentStart + String.Format(msg, Args) + fSQLDataBaseConfig.SqlScriptCommentStop);
            Eco.Internal.Units.BoldPMDefs.SqlMetaLog(String.Format(msg, Args));
        }

        /// <summary>
        /// The script text is written before the database call, so a failing statement still
        /// appears in the script. The internal log gets a statement only after ExecSql returns
        /// normally. The query object is released whether or not execution succeeds.
        /// </summary>
        internal void ExecuteSQL([In] string SQL)
        {
            if (fScript != null)
                AddCommandToScript(SQL);
            if (fDataBase != null)
            {
                IExecQuery query = fDataBase.GetExecQuery();
                try
                {
                    ((Eco.Persistence.Connection.IQueryBase)query).AssignSqlText(SQL);
                    query.ExecSql();
                    fInternalLog.Add(SQL);
                } finally
                {
                    fDataBase.ReleaseExecQuery(query);
                }
            }
        }

        /// <summary>
        /// Runs the four phases in a fixed order: extend schema, adjust contents, raw SQL, reduce
        /// schema. A phase does nothing when its lists are empty. The lists are not cleared
        /// afterwards, so a second call repeats every operation.
        /// </summary>
        protected void Execute()
        {
            fInternalLog.Clear();
            ExtendSchema();
            AdjustContents();
            ExecuteSQLStatements();
            ReduceSchema();
        }

        /// <summary>
        /// Exposed under the indexer name AddedTables; ExtendSchema reads the added tables through
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("AddedTables")]
        protected TBoldAddTable this[int index] { get { TBoldAddTable result = GetAddedTables(index); return result; } }
        protected TBoldAddColumn get_AddedColumns(int index) { TBoldAddColumn result = GetAddedColumns(index); return result; }

        protected TBoldDropTable get_DroppedTables(int index) { TBoldDropTable result = GetDroppedTables(index); return result; }

        protected TBoldDropColumn get_DroppedColumns(int index) { TBoldDropColumn result = GetDroppedColumns(index); return result; }

        protected TBoldCopyInstances get_CopiedInstances(int index) { TBoldCopyInstances result = GetCopiedInstances(index); return result; }

        protected TBoldMoveData get_MovedData(int index) { TBoldMoveData result = GetMovedData(index); return result; }

        protected TBoldDeleteInstances get_DeletedInstances(int index) { TBoldDeleteInstances result = GetDeletedInstances(index); return result; }

        /// <summary>
        /// All lists start empty. fScript, fDataBase and the configuration stay null until
        /// GenerateScript or UpdateDatabase is called.
        /// </summary>
        public TBoldDataBaseEvolutorScript()
            : base()
        {
            fAddedTables = new ArrayList();
            fAddedColumns = new ArrayList();
            fCopiedInstances = new ArrayList();
            fDeletedInstances = new ArrayList();
            fDroppedColumns = new ArrayList();
            fDroppedTables = new ArrayList();
            fMovedData = new ArrayList();
            fDroppedIndices = new Hashtable();
            fSQLStatements = new StringCollection();
            fInternalLog = new StringCollection();
        }

        /// <summary>
        /// No duplicate check here, so adding the same table twice gives two CREATE TABLE
        /// statements.
        /// </summary>
        public void AddTable(TableDefinition TableDescr)
        {
            fAddedTables.Add(new TBoldAddTable(this, TableDescr));
        }

        /// <summary>
        /// Ignores a column whose definition is object.Equals to one already queued, so that column
        /// is added only once.
        /// </summary>
        public void AddColumn(ColumnDefinition ColumnDesc)
        {
            for (int i = 0; i <= fAddedColumns.Count - 1; i++)
                if (object.Equals(get_AddedColumns(i).ColumnDesc, ColumnDesc))
                    return;
            fAddedColumns.Add(new TBoldAddColumn(this, ColumnDesc));
        }

        /// <summary>
        /// The key joins table and index names with a dot. Hashtable lookup is case-sensitive by
        /// default, so names that differ only in case count as different indices.
        /// </summary>
        public void DropIndex([In] string IndexName, string TableName)
        {
            if (fDroppedIndices[TableName + "." + IndexName] == null)
            {
                fDroppedIndices[TableName + "." + IndexName] = new TBoldDropIndex(this, IndexName, TableName);
            }
        }

        /// <summary>
        /// Skips a column already queued for the same table, comparing both names
        /// case-insensitively with the invariant culture. For example, ("Person", "Name") after
        /// ("PERSON", "name") is ignored.
        /// </summary>
        public void DropColumn(string TableName, [In] string ColumnName)
        {
            for (int i = 0; i <= fDroppedColumns.Count - 1; i++)
                if (String.Compare(get_DroppedColumns(i).TableName, TableName, true, CultureInfo.InvariantCulture) == 0 && String.Compare(get_DroppedColumns(i).ColumnName, ColumnName, true, CultureInfo.InvariantCulture) == 0)
                    return;
            fDroppedColumns.Add(new TBoldDropColumn(this, TableName, ColumnName));
        }

        /// <summary>
        /// No duplicate check here, unlike DropColumn.
        /// </summary>
        public void DropTable(string TableName)
        {
            fDroppedTables.Add(new TBoldDropTable(this, TableName));
        }

        public void CopyInstances([In] string ExpressionName, AliasDefinition SourceAlias, AliasDefinition TargetAlias, ClassDefinition TargetClassDef)
        {
            fCopiedInstances.Add(new TBoldCopyInstances(this, ExpressionName, SourceAlias, TargetAlias, TargetClassDef));
        }

        public void DeleteInstances(ClassDefinition ClassDef, AliasDefinition Alias)
        {
            fDeletedInstances.Add(new TBoldDeleteInstances(this, ClassDef, Alias));
        }

        /// <summary>
        /// Queues a move only if source and target differ when compared as "Table.Column", ignoring
        /// case. For example, moving Person.Name to PERSON.NAME would do nothing, so it is not
        /// queued.
        /// </summary>
        public void MoveData(AliasDefinition SourceAlias, AliasDefinition TargetAlias, [In] string SourceColumn, [In] string TargetColumn, ClassDefinition TargetClassDef)
        {
            if (String.Compare(TargetAlias.Table.Name + "." + TargetColumn, SourceAlias.Table.Name + "." + SourceColumn, true, CultureInfo.InvariantCulture) != 0)
            {
                fMovedData.Add(new TBoldMoveData(this, SourceAlias, TargetAlias, SourceColumn, TargetColumn, TargetClassDef));
            }
        }

        /// <summary>
        /// Runs every queued operation in text-only mode: commands go to Script and no database is
        /// touched. fScript is reset even if Execute throws, while the configuration passed in
        /// stays set.
        /// </summary>
        public void GenerateScript(StringCollection Script, SqlDatabaseConfig SQLDataBaseConfig)
        {
            fScript = Script;
            fSQLDataBaseConfig = SQLDataBaseConfig;
            try
            {
                Execute();
            } finally
            {
                fScript = null;
            }
        }

        /// <summary>
        /// Applies the operations to a database that must already be connected; otherwise an
        /// ArgumentException is raised before anything runs. fDataBase is cleared even when Execute
        /// fails.
        /// </summary>
        public void UpdateDatabase(IDatabase DataBase, SqlDatabaseConfig SQLDataBaseConfig)
        {
            fSQLDataBaseConfig = SQLDataBaseConfig;
            if (!DataBase.Connected)
                throw new ArgumentException(InterfacesStringRes.sConnectionNotOpen);
            fDataBase = DataBase;

            try
            {
                Execute();
            } finally
            {
                fDataBase = null;
            }
        }

        /// <summary>
        /// Chains move operations together so that a later Execute runs them as fewer, combined
        /// steps. It changes only the queued lists, not any output.
        /// </summary>
        public void OptimizeScript()
        {
            // First pass: each move whose target class and target alias match a copy operation is
            // prepended to that copy's MoveData chain and removed from fMovedData. Scanning j
            // downward keeps RemoveAt from skipping elements. For example, matching moves at
            // indices 0 and 2 end up chained as 0, then 2, then the copy's earlier chain.
            for (int i = 0; i <= fCopiedInstances.Count - 1; i++)
            {
                for (int j = fMovedData.Count - 1; j >= 0; j--)
                    if (object.Equals(get_MovedData(j).TargetClassDef, get_CopiedInstances(i).TargetClassDef) && object.Equals(get_MovedData(j).TargetAlias, get_CopiedInstances(i).TargetAlias))
                    {
                        get_MovedData(j).AlsoMoveData = get_CopiedInstances(i).MoveData;
                        get_CopiedInstances(i).MoveData = get_MovedData(j);
                        fMovedData.RemoveAt(j);
                    }
            }
            // Second pass: moves that share target class, source alias and target alias are
            // chained onto the earliest one through AlsoMoveData. Each later match is inserted
            // right after i while j runs downward, which keeps the original order. For example, A,
            // B and C become the chain A, B, C, and B and C leave the list.
            for (int i = 0; i < fMovedData.Count; i++)
            {
                for (int j = fMovedData.Count - 1; j >= i + 1; j--)
                {
                    if (object.Equals(get_MovedData(j).TargetClassDef, get_MovedData(i).TargetClassDef) && object.Equals(get_MovedData(j).SourceAlias, get_MovedData(i).SourceAlias) && object.Equals(get_MovedData(j).TargetAlias, get_MovedData(i).TargetAlias))
                    {
                        get_MovedData(j).AlsoMoveData = get_MovedData(i).AlsoMoveData;
                        get_MovedData(i).AlsoMoveData = get_MovedData(j);
                        fMovedData.RemoveAt(j);
                    }
                }
            }
        }

        /// <summary>
        /// The raw SQL is run as given in the third phase; it is neither checked nor deduplicated.
        /// </summary>
        public void AddSQLStatement([In] string sql)
        {
            fSQLStatements.Add(sql);
        }

        /// <summary>
        /// Holds a value only after GenerateScript or UpdateDatabase has been called.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public SqlDatabaseConfig SQLDataBaseConfig { get { SqlDatabaseConfig result = fSQLDataBaseConfig; return result; } }

        /// <summary>
        /// Cleared at the start of each Execute.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public StringCollection InternalLog { get { StringCollection result = fInternalLog; return result; } }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(DelphiClassType))]
        public DelphiClassType ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static string ClassName(EvolutorScriptFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static bool ClassNameIs(EvolutorScriptFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(TMethodAttributes.maRegister)]
        [return: TAliasType(typeof(DelphiClassType))]
        public static DelphiClassType ClassParent(EvolutorScriptFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static Type ClassInfo(EvolutorScriptFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static bool InheritsFrom(EvolutorScriptFactory Self, DelphiClassType AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static System.Reflection.MemberInfo MethodAddress(EvolutorScriptFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMethodAttributes.maRegister)]
        public static string MethodName(EvolutorScriptFactory Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Same unit initialisation as in TBoldScriptOperation.
        /// </summary>
        static TBoldDataBaseEvolutorScript()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbEvolutorScript).TypeHandle);
        }
    }

    [TUnitName("Eco.Internal.BoldDbEvolutorScript")]
    public class TBoldAddTable : TBoldScriptOperation
    {
        private TableDefinition fTableDescr;
        public TBoldAddTable(TBoldDataBaseEvolutorScript Script, TableDefinition TableDescr)
            : base(Script)
        {
            fTableDescr = TableDescr;
        }

        /// <summary>
        /// Creates the table first, then issues each non-primary index as its own statement.
        /// Primary indices are skipped in this loop.
        /// </summary>
        public void Execute()
        {
            Script.Comment(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sLogAddTable"), TableDescr.SqlName);
            Script.ExecuteSQL(DbMetaSupport.SqlForCreateTable(TableDescr, Script.SQLDataBaseConfig));
            for (int i = 0; i <= TableDescr.Indices.Count - 1; i++)
            {
                IndexDefinition index = TableDescr.Indices[i];
                if (!index.IsPrimary)
                    Script.ExecuteSQL(DbMetaSupport.SqlForSecondaryIndex(index, Script.SQLDataBaseConfig));
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TableDefinition TableDescr { get { TableDefinition result = fTableDescr; return result; } }
        static TBoldAddTable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbEvolutorScript).TypeHandle);
        }
    }

    [TUnitName("Eco.Internal.BoldDbEvolutorScript")]
    public class TBoldAddColumn : TBoldScriptOperation
    {
        private ColumnDefinition fColumnDesc;
        public TBoldAddColumn(TBoldDataBaseEvolutorScript Script, ColumnDefinition ColumnDesc)
            : base(Script)
        {
            fColumnDesc = ColumnDesc;
        }

        /// <summary>
        /// Adds the column with ALTER TABLE ... ADD, then creates only the indices whose single
        /// column is this one. For example, an index on (Name) is created here but an index on
        /// (Name, Age) is not. The table name is passed as its SqlName.
        /// </summary>
        public void Execute()
        {
            Script.Comment(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sLogAddColumn"), ColumnDesc.Table.SqlName, ColumnDesc.SqlName);
            Script.ExecuteSQL(String.Format("ALTER TABLE {0} ADD {1}", ColumnDesc.Table.SqlName, DbMetaSupport.SqlForColumn(ColumnDesc, Script.SQLDataBaseConfig)));
            for (int i = 0; i <= ColumnDesc.Table.Indices.Count - 1; i++)
            {
                IndexDefinition index = ColumnDesc.Table.Indices[i];
                if (index.Columns.Count == 1 && object.Equals(index.Columns[0], ColumnDesc))
                    Script.ExecuteSQL(DbMetaSupport.SqlForSecondaryIndex(index, Script.SQLDataBaseConfig));
            }
        }

        [System.ComponentModel.Browsable(false)]
        public ColumnDefinition ColumnDesc { get { ColumnDefinition result = fColumnDesc; return result; } }
        static TBoldAddColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbEvolutorScript).TypeHandle);
        }
    }

    [TUnitName("Eco.Internal.BoldDbEvolutorScript")]
    public class TBoldDropColumn : TBoldScriptOperation
    {
        public string fColumnName;
        public string fTableName;
        public TBoldDropColumn(TBoldDataBaseEvolutorScript Script, string TableName, [In] string ColumnName)
            : base(Script)
        {
            fTableName = TableName;
            fColumnName = ColumnName;
        }

        /// <summary>
        /// The log comment uses the raw names, while the SQL gets them quoted through QuoteName.
        /// The dialect's GetDropColumnQuery builds the actual statement.
        /// </summary>
        public void Execute()
        {
            Script.Comment(Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sLogDropColumn"), TableName, ColumnName);
            Script.ExecuteSQL(Script.fSQLDataBaseConfig.GetDropColumnQuery(QuoteName(TableName), QuoteName(ColumnName)));
        }

        [System.ComponentModel.Browsable(false)]
        public string ColumnName { get { string result = fColumnName; return result; } }
        [System.ComponentModel.Browsable(false)]
        public string TableName { get { string result = fTableName; return result; } }
        static TBoldDropColumn()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbEvolutorScript).TypeHandle);
        }
    }
}
