/*
 * Checks a live database against the default database of the persistence mapping and records where
 * they differ. Validate first reads every existing table name, then checks each mapped table in
 * turn: whether the table exists, whether each of its columns exists and, for columns that
 * disallow nulls, whether any rows already hold nulls. Each problem found is written to the
 * validation log, and a SQL statement that would repair it is added to Remedy. The helpers borrow
 * queries from DataBase and release them in finally blocks.
 */
using System;
using System.Collections;
using System.Globalization;
using Elrevia.Delphi.System;
using Eco.Internal.Units;
using Eco.Persistence.Connection;
using Eco.Persistence.ORMapping;

namespace Eco.Internal
{
	#region TBoldDbStructureValidator
	public class TBoldDbStructureValidator : TBoldDbValidator
	{
		/// <summary>
		/// Maps each existing table name, upper-cased with the invariant culture, to its name as
		/// the database returned it, so lookups ignore case. It is rebuilt on every call to
		/// Validate.
		/// </summary>
		private Hashtable fAllTableNames;

		private void ValidateNotNullForColumn(ColumnDefinition BoldSQLColumnDescription)
		{
			IQuery q;
			string S;
			string T;
			int i;

			q = DataBase.GetQuery();
			try
			{
				S = BoldSQLColumnDescription.Table.SqlName;
				T = BoldSQLColumnDescription.SqlName;
				// Counts the rows that already hold null, since adding or enforcing NOT NULL would
				// fail on them.
				q.AssignSqlText(String.Format("SELECT count(*) FROM {0} WHERE {1} IS NULL", S, T));
				q.Open();
				i = Convert.ToInt32(q[0].Value);
				q.Close();

				if(i != 0)
				{
					TBoldDbValidator.ValidationLog(this, String.Format(CultureInfo.InvariantCulture, typeof(Eco.Internal.Units.BoldPMConsts).GetResourceString("Eco.Internal.BoldPMConsts:sLogNullValuesFound"), i.ToString(), S, T));
					// The suggested UPDATE holds a literal placeholder in place of a value, so it
					// cannot run as written.
					this.Remedy.Add(String.Format("UPDATE {0} SET {1} = <initial value> WHERE {1} IS NULL;", S, T));
				}
			}
			finally
			{
				DataBase.ReleaseQuery(q);
			}
		}

		private void ValidateColumn(ColumnDefinition BoldSQLColumnDescription)
		{
			bool ColumnExist;
			IQuery q;
			string S;
			string T;

			ColumnExist = false;
			S = BoldSQLColumnDescription.Table.SqlName;
			T = BoldSQLColumnDescription.SqlName;
			q = DataBase.GetQuery();
			// The condition 1=2 returns no rows, so the query only yields the table's field list
			// for the name lookup below.
			q.AssignSqlText(String.Format("SELECT * FROM {0} WHERE 1=2", S));
			try
			{
				try
				{
					q.Open();
					// Any exception from opening or from the lookup leaves ColumnExist false, so a
					// failing query is reported the same way as a missing column.
					ColumnExist = (q.FieldByName(T) != null);
				}

				catch (Exception)
				{
				}
				q.Close();
			}
			finally
			{
				DataBase.ReleaseQuery(q);
			}

			if(!ColumnExist)
			{
				TBoldDbValidator.ValidationLog(this, String.Format(CultureInfo.InvariantCulture, typeof(Eco.Internal.Units.BoldPMConsts).GetResourceString("Eco.Internal.BoldPMConsts:sLogColumnMissing"), S, T, BoldSQLColumnDescription.SqlType));
				this.Remedy.Add(String.Format("alter table {0} add {1};", S, DbMetaSupport.SqlForColumn(BoldSQLColumnDescription, DataBase.Config)));
			}
			else
			if(!BoldSQLColumnDescription.AllowNull)
				ValidateNotNullForColumn(BoldSQLColumnDescription);
		}

		private void ValidateColumnsForTable(TableDefinition BoldSQLTableDescription)
		{
			int columnsIdx;

			var stop = BoldSQLTableDescription.Columns.Count - 1;
			columnsIdx = 0;
			// With no columns, stop is -1 and the do-while is skipped entirely; with 3 columns,
			// stop is 2 and indices 0, 1 and 2 are visited.
			if(stop >= columnsIdx)
			do
			{
				ValidateColumn(BoldSQLTableDescription.Columns[columnsIdx]);
				columnsIdx ++;
			}
			while(!(columnsIdx == stop + 1));
		}

		private void ValidateIndicesForTable(TableDefinition BoldSQLTableDescription)
		{
			int indicesIdx;
			var stop_1 = BoldSQLTableDescription.Indices.Count - 1;
			indicesIdx = 0;
			if(stop_1 >= indicesIdx)
			do
			{
				ValidateIndex(BoldSQLTableDescription.Indices[indicesIdx]);
				indicesIdx ++;
			}
			while(!(indicesIdx == stop_1 + 1));
		}

		private void ValidateIndex(IndexDefinition BoldSQLIndexDescription)
		{
		}

		private void ValidateTable(TableDefinition BoldSQLTableDescription)
		{
			// The lookup key is upper-cased the same way as the keys built in Validate.
			if(fAllTableNames.Contains(BoldSQLTableDescription.SqlName.ToUpper(CultureInfo.InvariantCulture)))
			{
				ValidateColumnsForTable(BoldSQLTableDescription);
				ValidateIndicesForTable(BoldSQLTableDescription);
			}
			else
			{
				TBoldDbValidator.ValidationLog(this, String.Format(CultureInfo.InvariantCulture, typeof(Eco.Internal.Units.BoldPMConsts).GetResourceString("Eco.Internal.BoldPMConsts:sLogTableDoesNotExist"), BoldSQLTableDescription.SqlName));
				// A missing table gets a single CREATE TABLE remedy, and its columns are not
				// checked one by one.
				this.Remedy.Add(DbMetaSupport.SqlForCreateTable(BoldSQLTableDescription, DataBase.Config));
			}
		}

		protected
		override void Validate()
		{
			System.Collections.Specialized.StringCollection allTables;
			int tableIdx;

			DataBase.Open();
			allTables = DataBase.AllTableNames("", false);
			fAllTableNames = new Hashtable();
			foreach(string s in allTables)
			{
			    fAllTableNames[s.ToUpper(CultureInfo.InvariantCulture)] = s;
			}

			try
			{
				var stop_2 = SystemSQLMapper.Mapping.DefaultDatabase.Tables.Count - 1;
				tableIdx = 0;
				if(stop_2 >= tableIdx)
				do
				{
					ValidateTable(SystemSQLMapper.Mapping.DefaultDatabase.Tables[tableIdx]);
					// The "checking table" entry is logged after that table's own findings.
					TBoldDbValidator.ValidationLog(this, String.Format(CultureInfo.InvariantCulture, typeof(Eco.Internal.Units.BoldPMConsts).GetResourceString("Eco.Internal.BoldPMConsts:sLogCheckingTable"), SystemSQLMapper.Mapping.DefaultDatabase.Tables[tableIdx].SqlName));
					tableIdx ++;
				}
				while(!(tableIdx == stop_2 + 1));
			}
			finally
			{
				// Closes the connection opened at the start of Validate, even if a table check
				// throws.
				DataBase.Close();
			}
		}

		static TBoldDbStructureValidator()
		{
			// Forces the class constructor of the named Units type to run before this class is
			// used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbStructureValidator).TypeHandle);
		}

		public TBoldDbStructureValidator(IDatabase Database, TBoldSystemPersistenceMapper Mapper) : base(Database, Mapper)
		{
		}
	}
	#endregion

}
