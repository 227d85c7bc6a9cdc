/*
 * Decides which tables a clean of the persistence store should drop. External system table names
 * are collected beforehand and merged with the SQL table list. Each candidate table is then
 * matched case-insensitively against the known and SQL lists, or taken regardless when the
 * delete-unknown flag is set.
 */
using System.Collections.Specialized;

namespace Eco.Persistence
{
	public sealed class DefaultCleanPsConfig : IConfigureCleanPS
	{
		/// <summary>
		/// When true, every table in allTables is selected, whether or not it appears in either
		/// list.
		/// </summary>
		private bool m_DeleteUnknowTables;

		public DefaultCleanPsConfig(bool deleteUnknowTables)
		{
			m_DeleteUnknowTables = deleteUnknowTables;
		}

		private StringCollection m_SystemTables = new StringCollection();
		
		void IConfigureCleanPS.InstallExternalSystemTables(StringCollection tableNames)
		{
			foreach (string tableName in tableNames)
				m_SystemTables.Add(tableName);
		}
		
		StringCollection IConfigureCleanPS.DetermineTablesToDelete(StringCollection allTables, StringCollection knownTables, StringCollection SQLTables)
		{
			StringCollection tablesToDelete = new StringCollection();

			StringCollection knownTablesUpperCase = new StringCollection();
			StringCollection SQLTablesUpperCase = new StringCollection();

			//Set all tables in SQLTablesUpperCase and knownTablesUpperCase to upper case
			foreach (string knownTable in knownTables)
			{
				knownTablesUpperCase.Add(knownTable.ToUpper());
			}

			foreach (string SQLTable in SQLTables)
			{
				SQLTablesUpperCase.Add(SQLTable.ToUpper());
			}
			
			//Add external system tables in upper case to SQLTablesUpperCase
			foreach (string sysTable in m_SystemTables)
			{
				// System names are upper-cased, trimmed and skipped if already present, so
				// repeated installs add no duplicates.
				if (!SQLTablesUpperCase.Contains(sysTable.ToUpper().Trim()))
					SQLTablesUpperCase.Add(sysTable.ToUpper().Trim());
			}

			//Always ignore upper/lower case when matching tables
			foreach (string table in allTables)
			{
				// Only system names are trimmed; a candidate with surrounding spaces will not
				// match them.
				if (knownTablesUpperCase.Contains(table.ToUpper()) ||
					SQLTablesUpperCase.Contains(table.ToUpper()) ||
					m_DeleteUnknowTables)
				{
					// Returned names are upper-cased, e.g. a candidate 'Person' listed as 'person'
					// in knownTables comes back as 'PERSON'.
					tablesToDelete.Add(table.ToUpper());
				}
			}
			return tablesToDelete;
		}
	}
}
