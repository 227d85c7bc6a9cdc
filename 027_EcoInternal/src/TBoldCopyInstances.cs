/*
 * Builds and runs one INSERT ... SELECT statement that copies rows from the source alias's table
 * into the target alias's table. Execute fills four string lists: target columns, the matching
 * source expressions, the tables for the FROM list, and WHERE conditions. The shared key columns
 * come first in both column lists. Next come the discriminators that both aliases have, and then
 * one column for each TBoldMoveData in the chain held by MoveData. Each move's source table is
 * joined to the main source table on their shared key. MoveData must be set before Execute for
 * those extra columns to be copied.
 */
namespace Eco.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using Eco.Persistence.ORMapping;
    using Eco.Support;
    
    
    public  class TBoldCopyInstances : TBoldTwoTableOperation
    {
        /// <summary>
        /// Used only in the log line written by Execute; it does not appear in the SQL.
        /// </summary>
        private string fExpressionName;

        /// <summary>
        /// Head of a chain of extra column moves, followed through AlsoMoveData; null means only
        /// key and discriminator columns are copied.
        /// </summary>
        private TBoldMoveData fMoveData;

        /// <summary>
        /// Class whose discriminator values decide which source rows are copied, through
        /// AddDiscriminatorConditions.
        /// </summary>
        private ClassDefinition fTargetClassDef;

        /// <summary>
        /// Adds a Table.Column=value condition for each discriminator of Alias that the target
        /// class has a value for; discriminators with no value add nothing. For example, a table A
        /// with discriminator column K and class value 3 adds A.K=3, with the names passed through
        /// QuoteName.
        /// </summary>
        static private void AddDiscriminatorConditions(TBoldCopyInstances Self, AliasDefinition Alias, StringCollection WhereConds)
        {
            IEnumerator tempEnumerator1 = ((IEnumerable)Alias.Discriminators).GetEnumerator();
            try
            {
                DiscriminatorImplementation DiscriminatorImp;
                DiscriminatorValue DiscriminatorValue;
                while (tempEnumerator1.MoveNext())
                {
                    {
                        DiscriminatorImp = tempEnumerator1.Current as DiscriminatorImplementation;
                        DiscriminatorValue = Self.TargetClassDef.GetValueForDiscriminator(DiscriminatorImp.Discriminator);
                        if (DiscriminatorValue != null)
                        {
                            WhereConds.Add(Self.QuoteName(Alias.Table.Name) + "." + Self.QuoteName(DiscriminatorImp.ColumnRef.Column.Name) + "=" + DiscriminatorValue.Value);
                        }
                    }
                }
            }
            finally
            {
                // Disposes the enumerator when it supports IDisposable, even if a step above
                // throws.
                IDisposable tempDisposable1 = tempEnumerator1 as IDisposable;
                if (tempDisposable1 != null)
                {
                    tempDisposable1.Dispose();
                }
            }
        }

        /// <summary>
        /// Keeps the log name and the target class; the script and both aliases are passed to
        /// TBoldTwoTableOperation.
        /// </summary>
        public TBoldCopyInstances(TBoldDataBaseEvolutorScript Script, string ExpressionName, AliasDefinition SourceAlias, AliasDefinition TargetAlias, ClassDefinition TargetClassDef):
                base(Script, SourceAlias, TargetAlias)
        {
            fExpressionName = ExpressionName;
            fTargetClassDef = TargetClassDef;
        }

        public void Execute()
        {
            Script.Comment(Units.DBEvolutorConst.sLogAddInstances, new object[]{ExpressionName, TargetAlias.Table.Name});
            StringCollection SourceFields = new StringCollection();
            StringCollection TargetFields = new StringCollection();
            StringCollection FromClause = new StringCollection();
            StringCollection WhereConds = new StringCollection();
            // The source table always comes first in FROM; later tables are added at most once,
            // checked by name in the move loop.
            FromClause.Add(SourceAlias.Table.Name);
            KeyDefinition CommonKey = SourceAlias.FindCommonKey(TargetAlias);
            ColumnReferenceCollection SourceCollumnRefs = SourceAlias.Keys[CommonKey.Name].KeyColumns;
            ColumnReferenceCollection TargetCollumnRefs = TargetAlias.Keys[CommonKey.Name].KeyColumns;
            int tempForVar1 = SourceCollumnRefs.Count - 1;
            for (int I = 0; I <= tempForVar1; I++)
            {
                // Source columns carry their table name because more tables may join the FROM list
                // later.
                SourceFields.Add(QuoteName(SourceAlias.Table.Name) + "." + QuoteName(SourceCollumnRefs[I].Column.Name));
            }
            int tempForVar2 = TargetCollumnRefs.Count - 1;
            for (int I = 0; I <= tempForVar2; I++)
            {
                // Target names stay unqualified, as the INSERT column list needs.
                TargetFields.Add(QuoteName(TargetCollumnRefs[I].Column.Name));
            }
            IEnumerator tempEnumerator1 = ((IEnumerable)TargetAlias.Discriminators).GetEnumerator();
            try
            {
                DiscriminatorImplementation TargetDiscImp;
                DiscriminatorImplementation SourceDiscImp;
                string FieldName;
                while (tempEnumerator1.MoveNext())
                {
                    {
                        TargetDiscImp = tempEnumerator1.Current as DiscriminatorImplementation;
                        // Only discriminators that the source alias also has, looked up by name,
                        // are copied.
                        SourceDiscImp = SourceAlias.Discriminators[TargetDiscImp.Discriminator.Name];
                        if (SourceDiscImp != null)
                        {
                            TargetFields.Add(QuoteName(TargetDiscImp.ColumnRef.Column.Name));
                            FieldName = QuoteName(SourceAlias.Table.Name) + "." + QuoteName(SourceDiscImp.ColumnRef.Column.Name);
                            // When the names differ, ignoring case, the source column is aliased
                            // to the target name, as in A.Kind AS Type. The INSERT still pairs
                            // columns by their position in the two lists.
                            if (string.Compare(SourceDiscImp.ColumnRef.Column.Name, TargetDiscImp.ColumnRef.Column.Name, true, CultureInfo.InvariantCulture) != 0)
                            {
                                FieldName = FieldName + " AS " + QuoteName(TargetDiscImp.ColumnRef.Column.Name);
                            }
                            SourceFields.Add(FieldName);
                        }
                    }
                }
            }
            finally
            {
                IDisposable tempDisposable1 = tempEnumerator1 as IDisposable;
                if (tempDisposable1 != null)
                {
                    tempDisposable1.Dispose();
                }
            }
            // Limits the copied rows to those whose discriminators hold the target class's values.
            AddDiscriminatorConditions(this, SourceAlias, WhereConds);
            TBoldMoveData MoveData = fMoveData;
            // Each link adds one column to both lists, and its table is joined the first time that
            // table appears.
            if (MoveData != null)
            {
                do
                {
                    Script.Comment(Units.DBEvolutorConst.sLogMoveData, new object[]{MoveData.SourceAlias.Table.Name, MoveData.SourceColumn, MoveData.TargetAlias.Table.Name, MoveData.TargetColumn, MoveData.TargetClassDef.Name});
                    // A table already in FROM, the source table included, is not joined again, so
                    // its filters and key equalities are added only once.
                    if (FromClause.IndexOf(MoveData.SourceAlias.Table.Name) == - 1)
                    {
                        AddDiscriminatorConditions(this, MoveData.SourceAlias, WhereConds);
                        FromClause.Add(MoveData.SourceAlias.Table.Name);
                        // The joined table is matched to the main source table on their shared
                        // key, with one equality per key column, for example A.ID = B.ID.
                        CommonKey = SourceAlias.FindCommonKey(MoveData.SourceAlias);
                        SourceCollumnRefs = SourceAlias.Keys[CommonKey.Name].KeyColumns;
                        TargetCollumnRefs = MoveData.SourceAlias.Keys[CommonKey.Name].KeyColumns;
                        int tempForVar3 = SourceCollumnRefs.Count - 1;
                        for (int I = 0; I <= tempForVar3; I++)
                        {
                            WhereConds.Add(String.Format("{0}.{1} = {2}.{3}", new object[]{QuoteName(SourceAlias.Table.Name), QuoteName(SourceCollumnRefs[I].Column.Name), QuoteName(MoveData.SourceAlias.Table.Name), QuoteName(TargetCollumnRefs[I].Column.Name)}));
                        }
                    }
                    string FieldName = QuoteName(MoveData.SourceAlias.Table.Name) + "." + QuoteName(MoveData.SourceColumn);
                    if (string.Compare(MoveData.SourceColumn, MoveData.TargetColumn, true, CultureInfo.InvariantCulture) != 0)
                    {
                        FieldName = FieldName + " AS " + QuoteName(MoveData.TargetColumn);
                    }
                    SourceFields.Add(FieldName);
                    TargetFields.Add(QuoteName(MoveData.TargetColumn));
                    // Moves to the next link; null ends the loop.
                    MoveData = MoveData.AlsoMoveData;
                }
                while (MoveData != null);
            }
            // For example, target T with key ID and one move of column C from table B gives INSERT
            // INTO T (ID, C) SELECT A.ID, B.C FROM A, B, followed by the conditions.
            string SQLQuery = String.Format("INSERT INTO {0} ({1}) SELECT {2} FROM {3}", new object[]{TargetAlias.Table.Name, EcoSupport.SeparateStringCollection(TargetFields, ", ", "", ""), EcoSupport.SeparateStringCollection(SourceFields, ", ", "", ""), EcoSupport.SeparateStringCollection(FromClause, ", ", "", "")});
            // The conditions are joined by AND and led by WHERE, and they are added only when at
            // least one exists.
            if (WhereConds.Count > 0)
            {
                SQLQuery += EcoSupport.SeparateStringCollection(WhereConds, " AND ", " WHERE ", "");
            }
            Script.ExecuteSQL(SQLQuery);
        }

        [Browsable(false)]
        public string ExpressionName
        {
            get
            {
                return fExpressionName;
            }
        }

        [Browsable(false)]
        public ClassDefinition TargetClassDef
        {
            get
            {
                return fTargetClassDef;
            }
        }

        /// <summary>
        /// Set by the caller before Execute, which walks the chain from this head.
        /// </summary>
        [Browsable(false)]
        public TBoldMoveData MoveData
        {
            get
            {
                return fMoveData;
            }
            set
            {
                fMoveData = value;
            }
        }

        /// <summary>
        /// Forces the class constructor of Units.BoldDbEvolutorScript to run before this class is
        /// first used.
        /// </summary>
        static TBoldCopyInstances()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.BoldDbEvolutorScript).TypeHandle);
        }
    }
}
