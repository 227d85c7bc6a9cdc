using System.Collections.Specialized;

namespace Eco.Persistence
{
	/// <summary>
	/// Decides which tables go when a database schema is created anew over an existing database.
	/// </summary>
	public interface IConfigureCleanPS
	{
		/// <summary>Tables of other systems (not of the model) that live in the same database.</summary>
		void InstallExternalSystemTables(StringCollection tableNames);

		/// <summary>
		/// The tables to drop, out of all tables of the database; knownTables are the model's tables,
		/// SQLTables the tables of the persistence layer itself.
		/// </summary>
		StringCollection DetermineTablesToDelete(StringCollection allTables, StringCollection knownTables, StringCollection SQLTables);
	}
}
