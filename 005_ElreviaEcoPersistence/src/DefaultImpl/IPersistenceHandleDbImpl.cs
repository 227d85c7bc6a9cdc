using System;
using Eco.Persistence;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.ORMapping;
using Eco.Services;

namespace Eco.Internal.DefaultImpl
{
	/// <summary>
	/// What a database persistence mapper component (PersistenceMapperDb) asks of the core: create
	/// the schema of a model, give an evolutor for a changed model, and give the persistence mapper
	/// of a model. The database is lent for the call (the evolutor keeps it until it is returned).
	/// </summary>
	public interface IPersistenceHandleDbImpl
	{
		void CreateDataBaseSchema(ITypeSystemService typeSystemService, IDatabase database, SqlDatabaseConfig sqlDatabaseConfig, IORMappingProvider newMappingProvider, IORMappingProvider oldMappingProvider, IConfigureCleanPS configureCleanPS);

		IDBEvolutor GetEvolutor(ITypeSystemService typeSystemService, IDatabase database, SqlDatabaseConfig sqlDatabaseConfig, IORMappingProvider newMappingProvider, IORMappingProvider oldMappingProvider);

		IPersistenceMapperWithIDatabase GetPersistenceMapper(ITypeSystemService typeSystemService, IDatabase database, SqlDatabaseConfig sqlDatabaseConfig, IORMappingProvider runTimeMappingProvider, TimeSpan versionGranularity, GetDateTimeDelegate onGetCurrentTime);
	}
}
