using System.Collections.Specialized;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.UmlRt;

namespace Eco.Persistence.ORMapping
{
	/// <summary>
	/// Gives the object-relational mapping of a model for a database, and keeps its own tables
	/// (e.g. the type table) when the database is created or evolved.
	/// </summary>
	public interface IORMappingProvider
	{
		ORMappingDefinition Mapping { get; }
		void Initialize(IEcoTypeSystem typeSystem, IDatabase db, SqlDatabaseConfig config, bool addMissingTypes);
		StringCollection SystemTableNames(SqlDatabaseConfig config);
		void PostCreateDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping);
		void PostEvolveDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping);
		void PostEvolveDbScript(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping, StringCollection script);
		void SaveMappingInfo(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping);
	}
}
