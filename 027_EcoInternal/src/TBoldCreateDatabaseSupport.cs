/*
 * Creates, wipes and scripts the relational schema for a persistence layer through static routines
 * that take the factory as Self. CreatePersistentStorage validates the definition, then drops
 * tables, then creates every defined table and its indices, then records each table name in the
 * bookkeeping table passed as tableTable. CleanPersistentStorage reads names already recorded in
 * that table, lists the physical tables, lets the configureCleanPS callback pick which to drop,
 * and drops the matches case-insensitively. GenerateDatabaseScript writes create and insert
 * statements as text instead of executing them. Schema changes run in a transaction only when the
 * config allows metadata changes inside one.
 */
using Eco;
using Eco.Interfaces;
using Eco.Persistence.ORMapping;
using Eco.Persistence.Configuration;

using System;
using System.Reflection;
using System.Collections.Specialized;
using System.Globalization;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using Eco.Exceptions;
using Eco.Services;

namespace Eco.Internal
{
	using Eco.Persistence;
	using Eco.Persistence.Connection;
	using Eco.Internal.Units;
  	using Eco.Persistence.ORMapping;
	using System.Data;

	public partial class TBoldCreateDatabaseSupport
	{

		/// <summary>
		/// Inserts one row per defined table into tableTable with a single parameterized statement,
		/// re-executed once per table. The string mapper fills the parameter, so names are never
		/// spliced into the SQL text. The query is released even when an insert throws.
		/// </summary>
		private static void AddTableNames ( CreateDatabaseSupportFactory Self, IDatabase db, DatabaseDefinition dbDef, TableDefinition tableTable )
		{
			TableDefinition tableDef;
			IExecQuery Query;

			BoldPMDefs.SqlMetaLog( BoldPMConsts.sLogWritingTableNames );

			ISingleColumnAttributemapping tableNameMapper =
				db.Config.PersistenceMappers.GetMapperDictionary().FindEnsuredSingleColumnMappingByType(typeof( String));
			Query = db.GetExecQuery();
			try
			{
				// The SQL is assigned once before the loop; only the TABLENAME parameter value
				// changes on each pass.
				Query.AssignSqlText(String.Format("INSERT INTO {0} (TABLENAME) VALUES (:TABLENAME)", db.Config.QuoteName(tableTable.SqlName)));
				foreach( TableDefinition tableDef_loopVar in dbDef.Tables )
				{
					tableDef = tableDef_loopVar as TableDefinition;
					IDataParameter dataParameter = Query.ParamByName("TABLENAME");
					tableNameMapper.ValueToParameter(tableDef.Name, dataParameter);
					Query.ExecSql();
				}
			}
			finally
			{
				db.ReleaseExecQuery( Query );
			}
		}

		/// <summary>
		/// Script counterpart of AddTableNames: one INSERT per table with the name written as a
		/// quoted literal and ended by the configured terminator. A separator line follows each
		/// insert when one is configured.
		/// </summary>
		private static void GenerateScriptForTableNames ( CreateDatabaseSupportFactory Self, DatabaseDefinition dbDef, SqlDatabaseConfig config, StringCollection Script, TableDefinition tableTable )
		{
			TableDefinition tableDef;
			foreach( TableDefinition tableDef_loopVar in dbDef.Tables )
			{
				tableDef = tableDef_loopVar as TableDefinition;
				Script.Add( String.Format( "INSERT INTO {0} (TABLENAME) VALUES ('{1}'){2}", tableTable.SqlName, tableDef.Name, config.SqlScriptTerminator ));
				AddScriptSeparator( Self, Script, config );
			}
		}

		/// <summary>
		/// Single decision point for transactional metadata work; StartMetaDataTransaction and the
		/// initial-data block of CreatePersistentStorage both consult it.
		/// </summary>
		protected static bool EffectiveUseTransactions ( CreateDatabaseSupportFactory Self, SqlDatabaseConfig config )
		{
			return config.AllowMetadataChangesInTransaction;
		}

		/// <summary>
		/// The separator goes on its own line; a null or empty separator adds nothing.
		/// </summary>
		protected static void AddScriptSeparator ( CreateDatabaseSupportFactory Self, StringCollection Script, SqlDatabaseConfig config )
		{
			if ( !String.IsNullOrEmpty( config.SqlScriptSeparator ) )
				Script.Add( config.SqlScriptSeparator );
		}

		/// <summary>
		/// Fills KnownTables with the table-name column of tableTable, but only if that table
		/// exists. Any exception while opening or reading is swallowed, so KnownTables can end up
		/// empty or partly filled; the query is still closed and released.
		/// </summary>
		protected static void InitializeKnownSystemtables ( CreateDatabaseSupportFactory Self, StringCollection KnownTables, IDatabase db, IConfigureCleanPS configureCleanPS, DatabaseDefinition dbDef, SqlDatabaseConfig config, TableDefinition tableTable )
		{
			IQuery Query;
			Query = null;
			if ( db.TableExists ( tableTable.SqlName ) )
			{
				Query = db.GetQuery();
				try
				{
					Query.AssignSqlText (
						String.Format (
							"SELECT {0} FROM {1}",
							config.QuoteName ( BoldPMDefs.TABLENAMECOLUMN_NAME ),
							config.QuoteName ( tableTable.SqlName )
						)
					);
					try
					{
						Query.Open();
						try
						{
							while ( !Query.Eof )
							{
								// Reads column 0 of each row; because of the `as` cast, a
								// non-string value is added as null.
								KnownTables.Add ( Query [ 0 ].Value as String );
								Query.Next();
							}
						}
						finally
						{
							Query.Close();
						}
					}
					catch (Exception)
					{
					}
				}
				finally
				{
					db.ReleaseQuery( Query );
				}
			}
		}

		/// <summary>
		/// Commits only if a transaction is open, so it does nothing when EffectiveUseTransactions
		/// was false and no transaction was started.
		/// </summary>
		protected static void CommitMetaDataTransaction ( CreateDatabaseSupportFactory Self, IDatabase db )
		{
			if ( db.InTransaction )
			{
				BoldPMDefs.SqlMetaLog( BoldPMConsts.sLogCommitingMetaDataChanges );
				db.Commit();
			}
		}

		/// <summary>
		/// Like the commit, this only acts when a transaction is open, so callers can invoke it
		/// unconditionally from their catch blocks.
		/// </summary>
		protected static void RollBackMetaDataTransaction ( CreateDatabaseSupportFactory Self, IDatabase db )
		{
			if ( db.InTransaction )
			{
				BoldPMDefs.SqlMetaLog( BoldPMConsts.sLogRollBackMetaDataChanges );
				db.RollBack();
			}
		}

		protected static void StartMetaDataTransaction ( CreateDatabaseSupportFactory Self, IDatabase db, SqlDatabaseConfig config )
		{
			if ( EffectiveUseTransactions( Self, config ) )
				db.StartTransaction();
		}

		/// <summary>
		/// Gathers every problem before throwing: either a null definition, or each column whose
		/// SqlType is empty. For example, two untyped columns produce one exception listing two
		/// lines.
		/// </summary>
		protected static void ValidateDatabaseStructure ( CreateDatabaseSupportFactory Self, DatabaseDefinition dbDef )
		{
			ColumnDefinition colDef;
			TableDefinition tableDef;
			StringCollection notificationList = new StringCollection();
			if ( dbDef == null )
				notificationList.Add( BoldPMConsts.sNoTablesDefined );
			else
			{
				foreach( TableDefinition tableDef_loopVar in dbDef.Tables )
				{
					tableDef = tableDef_loopVar as TableDefinition;
					foreach( ColumnDefinition colDef_loopVar in tableDef.Columns )
					{
						colDef = colDef_loopVar as ColumnDefinition;
						if ( String.IsNullOrEmpty( colDef.SqlType ) )
							notificationList.Add( String.Format( CultureInfo.InvariantCulture, BoldPMConsts.sColumnHasNoType, tableDef.Name, colDef.Name ) );
					}
				}
			}
			if ( notificationList.Count > 0 )
				throw new EcoException( Support.EcoSupport.StringsToLines ( notificationList ) );
		}

		/// <summary>
		/// Works out which existing tables to drop and drops them inside an optional transaction.
		/// Drop failures are caught and logged in DropTable, so they never reach the rollback here.
		/// The rollback handles failures in getting or releasing the query, or in committing.
		/// </summary>
		public static void CleanPersistentStorage ( CreateDatabaseSupportFactory Self, IDatabase db, IConfigureCleanPS configureCleanPS, DatabaseDefinition dbDef, SqlDatabaseConfig config, TableDefinition tableTable )
		{
			int i;
			String tableName;
			String physicalTableName;
			StringCollection SourceTablesToDelete;
			StringCollection Tables;
			StringCollection PhysicalTables;
			StringEnumerator TableEnumerator;
			StringCollection ExistingTables = new StringCollection();
			IExecQuery Query;
			TableDefinition tableDef;

			BoldPMDefs.SqlMetaLog( BoldPMConsts.sLogCleaningPS );

			InitializeKnownSystemtables ( Self, ExistingTables, db, configureCleanPS, dbDef, config, tableTable );

			Tables = db.AllTableNames ( "", false );
			PhysicalTables = new StringCollection();

			// Copies every name reported by the database into PhysicalTables, in the same order as
			// Tables.
			TableEnumerator = Tables.GetEnumerator();
			try
			{
				while ( TableEnumerator.MoveNext() )
				{
					tableName = TableEnumerator.Current;
					PhysicalTables.Add( tableName );
				}
			}
			finally
			{
				TableEnumerator = null;
			}
			SourceTablesToDelete = new StringCollection();
			foreach( TableDefinition tableDef_loopVar in dbDef.Tables )
			{
				tableDef = tableDef_loopVar as TableDefinition;
				SourceTablesToDelete.Add( tableDef.Name );
			}
			// The callback gets the physical tables, the names recorded in tableTable and the
			// defined table names, and returns the final list to drop.
			SourceTablesToDelete = configureCleanPS.DetermineTablesToDelete( PhysicalTables, ExistingTables, SourceTablesToDelete);
			// Upper-cases the list with the invariant culture so matching ignores case; "Person"
			// in the list matches a physical table named "PERSON".
			for( i = 0; i <= SourceTablesToDelete.Count - 1; i ++ )
			{
				SourceTablesToDelete[ i ] = (SourceTablesToDelete[ i ]).ToUpper ( CultureInfo.InvariantCulture );
			}
			// The transaction starts only after the drop list is known, so the reads above run
			// outside it.
			StartMetaDataTransaction( Self, db, config );
			try
			{
				Query = db.GetExecQuery();
				try
				{
					// Tables and PhysicalTables hold the same names at the same indices: tableName is
					// used for matching and physicalTableName, the copy, is what gets dropped.
					for( i = 0; i <= PhysicalTables.Count - 1; i ++ )
					{
						tableName = Tables[ i ];
						physicalTableName = PhysicalTables[ i ];
						if ( SourceTablesToDelete.Contains( tableName.ToUpper( CultureInfo.InvariantCulture ) ) )
							DropTable( physicalTableName, Query, config );
						else
							BoldPMDefs.SqlMetaLog( String.Format( CultureInfo.InvariantCulture, BoldPMConsts.sLogKeepingTable , physicalTableName ) );
					}
				}
				finally
				{
					db.ReleaseExecQuery( Query );
				}
				CommitMetaDataTransaction( Self, db );
			}
			catch(Exception)
			{
				RollBackMetaDataTransaction( Self, db );
				throw;
			}
			BoldPMDefs.SqlMetaLog(Logging.EcoTraceCategories.Separator);
		}

		public void Free ( )
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(DelphiClassType))]
		public DelphiClassType ClassType ( )
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName ( CreateDatabaseSupportFactory Self )
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs ( CreateDatabaseSupportFactory Self, [In]string Name )
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(DelphiClassType))]
		public static DelphiClassType ClassParent ( CreateDatabaseSupportFactory Self )
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo ( CreateDatabaseSupportFactory Self )
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom ( CreateDatabaseSupportFactory Self, DelphiClassType AClass )
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress ( CreateDatabaseSupportFactory Self, [In]string AName )
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName ( CreateDatabaseSupportFactory Self, MemberInfo ACode )
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress ( [In]string AName )
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch ( ref object Message )
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Executes CREATE TABLE, then one statement per index on the same query object. A primary
		/// index is skipped only when the config reports that CREATE TABLE supports constraints.
		/// </summary>
		public static void CreateTable ( CreateDatabaseSupportFactory Self, TableDefinition tableDef, IExecQuery Query, SqlDatabaseConfig config )
		{
			IndexDefinition IndexDef;
			Query.AssignSqlText( DbMetaSupport.SqlForCreateTable( tableDef, config ) );
			Query.ExecSql();

			// Secondary index
			foreach( IndexDefinition IndexDef_loopVar in tableDef.Indices )
			{
				IndexDef = IndexDef_loopVar as IndexDefinition;
				if ( !(config.SupportsConstraintsInCreateTable && IndexDef.IsPrimary ) )
				{
					Query.AssignSqlText( DbMetaSupport.SqlForSecondaryIndex( IndexDef, config ) );
					Query.ExecSql();
				}
			}
		}

		/// <summary>
		/// Validation runs first, so nothing is dropped when the definition is invalid. Cleaning
		/// commits its own transaction before table creation opens a second one. Table names are
		/// then inserted in a third transaction.
		/// </summary>
		public static void CreatePersistentStorage ( CreateDatabaseSupportFactory Self, IDatabase db, IConfigureCleanPS configureCleanPS, DatabaseDefinition dbDef, SqlDatabaseConfig config, TableDefinition TableTable )
		{
			IExecQuery Query;
			TableDefinition tableDef;

			ValidateDatabaseStructure(Self, dbDef);
			CleanPersistentStorage( Self, db, configureCleanPS, dbDef, config, TableTable );
			StartMetaDataTransaction( Self, db, config );
			try
			{
				BoldPMDefs.SqlMetaLog( BoldPMConsts.sLogCreatingTables );
				Query = db.GetExecQuery();
				try
				{
					foreach( TableDefinition tableDef_loopVar in dbDef.Tables )
					{
						tableDef = tableDef_loopVar as TableDefinition;
						CreateTable( Self, tableDef, Query, config );
					}
				}
				finally
				{
					db.ReleaseExecQuery( Query );
				}
				CommitMetaDataTransaction( Self, db );
			}
			catch(Exception)
			{
				RollBackMetaDataTransaction( Self, db );
				throw;
			}
			BoldPMDefs.SqlMetaLog( BoldPMConsts.sLogInitializingDefaultPS );
			// The finally below commits whenever transactions are in use, whether or not
			// AddTableNames succeeded.
			if ( EffectiveUseTransactions( Self, config ) )
				db.StartTransaction();
			try
			{
				AddTableNames( Self, db, dbDef, TableTable );
				BoldPMDefs.SqlMetaLog(Logging.EcoTraceCategories.Separator);
			}
			finally
			{
				if ( EffectiveUseTransactions( Self, config ) )
				{
					BoldPMDefs.SqlMetaLog(Logging.EcoTraceCategories.Separator);
					BoldPMDefs.SqlMetaLog( BoldPMConsts.sLogCommittingInitialData );
					db.Commit();
				}
			}
		}

		/// <summary>
		/// Quotes the name and runs DROP TABLE. An error is logged together with the exception text
		/// and is not rethrown, so one failed drop does not stop the loop in
		/// CleanPersistentStorage.
		/// </summary>
		private static void DropTable( String tableName, IExecQuery Query, SqlDatabaseConfig config)
		{
			Query.AssignSqlText( "DROP TABLE " + config.QuoteName(tableName) );
			try
			{
				Query.ExecSql();
				BoldPMDefs.SqlMetaLog( String.Format(CultureInfo.InvariantCulture, BoldPMConsts.sLogDeletingTable , tableName) );
			}
			catch(Exception E)
			{
				BoldPMDefs.SqlMetaLog( String.Format(CultureInfo.InvariantCulture, BoldPMConsts.sLogErrorDeletingTable , tableName, E.ToString()) );
			}
		}

		/// <summary>
		/// Validates the definition, then appends one create statement per table, each followed by
		/// a separator. The table-name inserts come last. Nothing is executed against a database.
		/// </summary>
		public static void GenerateDatabaseScript ( CreateDatabaseSupportFactory Self, DatabaseDefinition dbDef, SqlDatabaseConfig config, StringCollection Script, TableDefinition tableTable )
		{
			TableDefinition tableDef;

			ValidateDatabaseStructure(Self, dbDef);
			foreach( TableDefinition tableDef_loopVar in dbDef.Tables )
			{
				tableDef = tableDef_loopVar as TableDefinition;
				Script.Add( DbMetaSupport.SqlForCreateTable( tableDef, config ) );
				AddScriptSeparator( Self, Script, config );
			}
			GenerateScriptForTableNames( Self, dbDef, config, Script, tableTable );
		}
	}

}
