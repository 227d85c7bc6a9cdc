/*
 * Checks that each persistent class's rows are consistent across the tables of its inheritance
 * chain, and turns any gaps into suggested SQL. Validate walks every object mapper.
 * ValidateExistence collects the class's tables from its own up through its superclasses, and
 * Prepare2TableTest runs a formatted query for each adjacent pair, filling shared id and type
 * lists. Missing parent rows become insert statements in Remedy through SuggesttableInsert, while
 * type mismatches are only logged. One query object is created lazily, reused by every test and
 * released when Validate ends; the tested-pair lists persist for the validator's lifetime.
 */
using System.Globalization;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System;
using Eco.Persistence.Connection;
using Eco.Support;
using Eco.Persistence.ORMapping;
using Eco.Logging;
using Eco.Internal.Units;

namespace Eco.Internal
{
	[Elrevia.Delphi.TUnitName("Eco.Internal.BoldDbDataValidator")]
    public partial class TBoldDbDataValidator: TBoldDbValidator
    {
		/// <summary>
		/// Column read as the row id from every test query; the constructor sets it to BOLD_ID.
		/// </summary>
		private string fIdColumnName;
		
		/// <summary>
		/// Pairs already run through the type test, stored as "table1:table2". Because the list
		/// lives on the instance, a pair shared by several classes' chains is queried once per
		/// validator, not once per class.
		/// </summary>
		private StringCollection fTypeTestedTables;
		
		private IQuery fQuery;
		
		/// <summary>
		/// Same bookkeeping as fTypeTestedTables, for the existence-in-parent test.
		/// </summary>
		private StringCollection fExistenceInParentTestedTables;
		
		/// <summary>
		/// Creates the query on first use and returns that same instance afterwards; Validate hands
		/// it back to DataBase when it finishes.
		/// </summary>
		private IQuery GetQuery()
        {
            if ( fQuery == null )
            {
                fQuery = DataBase.GetQuery();
            }
            return fQuery;
        }
        
        /// <summary>
        /// Adds one suggested insert into the given table per id in IdList. Columns 0 and 1 are
        /// left out of the column list, and the id and type reach the template as format arguments
        /// 2 and 3 instead. IdList[i] and TypeList[i] are used together, so TypeList must be at
        /// least as long as IdList.
        /// </summary>
        private void SuggesttableInsert(TableDefinition table, StringCollection IdList, StringCollection TypeList)
        {
            ValidationLog(ClassType() as DataValidatorClassRef, table.SqlName);
            StringBuilder colList = new StringBuilder();
            StringBuilder valueList = new StringBuilder();
            StringBuilder typeList;
            ColumnDefinition col;
            bool typeIncomplete;
            typeList = new StringBuilder();
            typeIncomplete = false;
            // Only non-nullable columns are listed. For columns [id, type, NAME not null default
            // 'x', AGE nullable, CODE not null without default], colList becomes ", NAME, CODE",
            // valueList ", 'x', <XXX>" and typeList "CODE", and typeIncomplete is set.
            for (int i = 2,loopTo = table.Columns.Count - 1; i <= loopTo; i++)
            {
                col = table.Columns[i];
                if (!col.AllowNull)
                {
                    colList.Append(", ");
                    colList.Append(col.SqlName);
                    if (!string.IsNullOrEmpty(col.DefaultValue))
                    {
                        valueList.Append(", ");
                        valueList.Append(col.DefaultValue);
                    }
                    else
                    {
                        // No value is available for this column, so a <XXX> placeholder is emitted
                        // and the column name is gathered for the remedy message.
                        typeIncomplete = true;
                        valueList.Append(", <XXX>");
                        if (typeList.Length > 0)
                        {
                            typeList.Append(", ");
                        }
                        typeList.Append(col.SqlName);
                    }
                }
            }
            string RemedyString;
            RemedyString = Eco.Internal.Units.BoldDbDataValidator.RemedyInsertTypes;
            // If any placeholder was used, each generated statement is prefixed with "// " and the
            // remedy names the columns that still need values.
            if (typeIncomplete)
            {
                Remedy.Add(string.Format(BoldPMConsts.sRemedyUnsupportedTypes, typeList.ToString()));
                RemedyString = "// " + RemedyString;
            }
            else
            {
            	Remedy.Add(string.Format(BoldPMConsts.sRemedyAddMissingEntries, table.SqlName));
            }
            for (int i = 0,loopTo1 = IdList.Count - 1; i <= loopTo1; i++)
            {
                // Format arguments: 0 table name, 1 column list, 2 id, 3 type, 4 value list.
                Remedy.Add(string.Format(RemedyString, table.SqlName, colList.ToString(), IdList[i], TypeList[i], valueList.ToString()));
            }
        }
        
        /// <summary>
        /// Runs SQLTemplate formatted with args and collects the id column, plus BOLD_TYPE when
        /// TypeList is given, of every returned row. Returns true only when at least one row came
        /// back. A pair already recorded in CheckList in either order is skipped: it returns false
        /// and leaves the lists untouched. With a null CheckList the test always runs and is never
        /// recorded.
        /// </summary>
        private bool Prepare2TableTest(string SQLTemplate, StringCollection CheckList, object[] args, string table1, string table2, StringCollection IdList, StringCollection TypeList = null)
        {
            if (args != null)
            {
                args = (object[])args.Clone();
            }
            bool Result;
            if (CheckList == null || (CheckList.IndexOf(table1 + ":" + table2) == -1 && CheckList.IndexOf(table2 + ":" + table1) == -1))
            {
                // The lists are shared between calls, so earlier results are cleared before this
                // query fills them.
                IdList.Clear();
                if (TypeList != null)
                {
                    TypeList.Clear();
                }
                Query.AssignSqlText(string.Format(SQLTemplate, args));
                Query.Open();
                try
                {
                    while (!Query.Eof)
                    {
                        IdList.Add(Convert.ToString(Query.FieldByName(IdColumnName).Value, CultureInfo.InvariantCulture));
						if ( TypeList != null )
						{
                        	TypeList.Add(Convert.ToString(Query.FieldByName("BOLD_TYPE").Value, CultureInfo.InvariantCulture));
						}
                        Query.Next();
                    }
                }
                finally
                {
                    // Closing in finally leaves the shared query ready for the next test even if
                    // reading a field throws.
                    Query.Close();
                }
                if ( CheckList != null )
                {
	                // Only the given order is stored; the check above matches both orders.
	                CheckList.Add(table1 + ":" + table2);
                }
                Result = IdList.Count > 0;
            }
            else
            {
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// Builds the distinct main-alias tables from the class up to its root superclass, then
        /// tests each adjacent child/parent pair. For tables [A, B, C] the pairs are (A, B) and (B,
        /// C); a chain with a single table tests nothing.
        /// </summary>
        private void ValidateExistence(TBoldObjectPersistenceMapper ObjectSQLMapper)
        {
            TBoldObjectPersistenceMapper Cls;
            TableCollection Tables;
            StringCollection IdList;
            StringCollection TypeList;
            Tables = new TableCollection();
			IdList = new StringCollection();
			TypeList = new StringCollection();
            Cls = ObjectSQLMapper;
            if ( Cls != null )
            {
                do
                {
                    // Classes without a main alias add nothing, and a table already added lower in
                    // the chain is not added again, so the list runs from most derived to root.
                    if ((Cls.MainAlias != null) && ((Eco.Collections.CollectionBase)Tables).IndexOf(Cls.MainAlias.Table) == -1)
                    {
                        Tables.Add(Cls.MainAlias.Table);
                    }
                    Cls = Cls.SuperClass;
                }
                while ( Cls != null );
            }
            for (int i = 0,loopTo = Tables.Count - 2; i <= loopTo; i++)
            {
                string childTable, parentTable;
                childTable = Tables[i].SqlName;
                parentTable = Tables[i + 1].SqlName;
                // Any ids returned are logged as not found in the parent table and get suggested
                // inserts into Tables[i + 1], using the types read alongside them.
                if (this.Prepare2TableTest(Eco.Internal.Units.BoldDbDataValidator.ExistenceInParentTest, ExistenceInParentTestedTables, new object[]{childTable, parentTable}, childTable, parentTable, IdList, TypeList))
                {
                    ValidationLog(ClassType() as DataValidatorClassRef, string.Format(CultureInfo.InvariantCulture, BoldPMConsts.sLogNotFoundInParentTable, childTable, parentTable));
                    ValidationLog(ClassType() as DataValidatorClassRef, CommaTextSupport.StringCollectionToCommaText(IdList));
                    SuggesttableInsert(Tables[i + 1], IdList, TypeList);
                }
                // The type test takes its arguments in reverse order. Its hits are only logged and
                // add no remedy, so they do not make Execute fail. It reuses IdList, which is why
                // the existence results are consumed first.
                if (this.Prepare2TableTest(Eco.Internal.Units.BoldDbDataValidator.TypeTest, TypeTestedTables, new object[]{parentTable, childTable}, parentTable, childTable, IdList, null))
                {
                    ValidationLog(ClassType() as DataValidatorClassRef, string.Format(CultureInfo.InvariantCulture, BoldPMConsts.sLogTypeMismatch, parentTable, childTable));
                    ValidationLog(ClassType() as DataValidatorClassRef, CommaTextSupport.StringCollectionToCommaText(IdList));
                    
                }
            }
        }
        
        private void ValidateStrayObjects(TBoldObjectPersistenceMapper ObjectDefaultMapper)
        {
        	
        }
        
        private IQuery Query
        {
            get
            {
                return GetQuery();
            }
        }

        private StringCollection TypeTestedTables
        {
            get
            {
                return fTypeTestedTables;
            }
        }
        
        private StringCollection ExistenceInParentTestedTables
        {
            get
            {
                return fExistenceInParentTestedTables;
            }
        }
        
        /// <summary>
        /// With a closed database, one remedy line is added so that Execute reports failure without
        /// querying. Otherwise each non-null object mapper is validated in order, and a null
        /// ObjectPersistenceMappers array gives no iterations.
        /// </summary>
        protected override void Validate()
        {
            if (!DataBase.Connected)
            {
                Remedy.Add(BoldPMConsts.sDBNotOpened);
                ValidationLog(ClassType() as DataValidatorClassRef, BoldPMConsts.sDBMustBeOpened);
            }
            else
            {
                try
                {
                    for (int i = 0,loopTo = (SystemSQLMapper.ObjectPersistenceMappers != null ? SystemSQLMapper.ObjectPersistenceMappers.Length : 0) - 1; i <= loopTo; i++)
                    {
                        TBoldObjectPersistenceMapper ObjectDefaultMapper;
                        ObjectDefaultMapper = SystemSQLMapper.ObjectPersistenceMappers[i];
                        if (ObjectDefaultMapper != null)
                        {
                            ValidationLog(ClassType() as DataValidatorClassRef, string.Format(CultureInfo.InvariantCulture, BoldPMConsts.sLogProcessingClass, ObjectDefaultMapper.ExpressionName));
                            ValidateExistence(ObjectDefaultMapper);
                            ValidateStrayObjects(ObjectDefaultMapper);
                        }
                    }
                }
                finally
                {
                    // The query is released even when a test throws; it exists only if some test
                    // ran.
                    if ( fQuery != null )
                    {
                        DataBase.ReleaseQuery(fQuery);
                    }
                }
            }
        }
        
        public TBoldDbDataValidator(IDatabase Database, TBoldSystemPersistenceMapper Mapper) : base(Database, Mapper)
        {
            fTypeTestedTables = new StringCollection();
            fExistenceInParentTestedTables = new StringCollection();
            // Set IdColumnName before Execute to read ids from a different column.
            fIdColumnName = "BOLD_ID";
        }
        
        [Browsable(false)]
        public string IdColumnName
        {
            get
            {
                return fIdColumnName;
            }
            set
            {
                fIdColumnName = value;
            }
        }

    }
}
