using System;
using Eco.DataRepresentation;
using Eco.Framework;
using Eco.Persistence;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;
using Eco.Persistence.ORMapping;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Internal.DefaultImpl
{
	/// <summary>
	/// The core's side of a database persistence mapper component: it builds the mapping of the
	/// model with the component's mapping providers, validates it against the configuration, and
	/// makes the schema, the evolutor or the persistence mapper (TBoldSystemPersistenceMapper) of it.
	/// </summary>
	public class PersistenceHandleDbImpl : IPersistenceHandleDbImpl
	{
		/// <summary>Initializes the provider (no database when a schema is made) and validates its mapping.</summary>
		internal static ORMappingDefinition MappingOf(IORMappingProvider provider, IEcoTypeSystem typeSystem, IDatabase database, SqlDatabaseConfig config, bool addMissingTypes)
		{
			if (provider == null)
				throw new ArgumentNullException("provider");
			// The provider must be initialized before Mapping is read. Schema creation passes a
			// null database here.
			provider.Initialize(typeSystem, database, config, addMissingTypes);
			ORMappingDefinition mapping = provider.Mapping;
			if (mapping == null)
				throw new InvalidOperationException("The mapping provider gave no mapping");
			// A mapping is validated only once; one that is already validated is returned as is,
			// even if config or typeSystem differ.
			if (!mapping.IsValidated)
				mapping.Validate(config, typeSystem);
			return mapping;
		}

		/// <summary>The database as the only one of a collection, under the name of the mapping's default database.</summary>
		public static DatabaseCollection CollectionOf(IDatabase database, ORMappingDefinition mapping)
		{
			DatabaseCollection result = new DatabaseCollection();
			// The single database is registered under the mapping's default database name, so
			// lookups of that name find it.
			result.Add(database, mapping.DefaultDatabase.Name);
			return result;
		}

		public void CreateDataBaseSchema(ITypeSystemService typeSystemService, IDatabase database, SqlDatabaseConfig sqlDatabaseConfig, IORMappingProvider newMappingProvider, IORMappingProvider oldMappingProvider, IConfigureCleanPS configureCleanPS)
		{
			// The connection is opened here if needed, before any storage is created.
			if (!database.Connected)
				database.Open();
			ORMappingDefinition mapping = MappingOf(newMappingProvider, typeSystemService.TypeSystem, null, sqlDatabaseConfig, true);
			TBoldSystemPersistenceMapper mapper = new TBoldSystemPersistenceMapper(typeSystemService, mapping, CollectionOf(database, mapping));
			// The storage is created first. PostCreateDb and the saving of the mapping info into
			// the database come only after it exists.
			mapper.CreatePersistentStorage(database, configureCleanPS);
			newMappingProvider.PostCreateDb(database, sqlDatabaseConfig, mapping);
			newMappingProvider.SaveMappingInfo(database, sqlDatabaseConfig, mapping);
			// The old provider also records the new mapping. This is skipped when it is the same
			// object, so the info is never saved twice through one provider.
			if (oldMappingProvider != null && oldMappingProvider != newMappingProvider)
				oldMappingProvider.SaveMappingInfo(database, sqlDatabaseConfig, mapping);
		}

		/// <summary>The schema of the databaseName database of a collection (several databases share one mapping).</summary>
		public void CreateDataBaseSchema(ITypeSystemService typeSystemService, IDatabaseCollection databases, string databaseName, IORMappingProvider newMappingProvider, IORMappingProvider oldMappingProvider, IConfigureCleanPS configureCleanPS)
		{
			IDatabase database = databases.GetDatabase(databaseName);
			if (!database.Connected)
				database.Open();
			ORMappingDefinition mapping = MappingOf(newMappingProvider, typeSystemService.TypeSystem, null, database.Config, true);
			// The mapper spans the whole collection, but storage is created only in the
			// databaseName database.
			TBoldSystemPersistenceMapper mapper = new TBoldSystemPersistenceMapper(typeSystemService, mapping, databases);
			mapper.CreatePersistentStorage(database, configureCleanPS);
			newMappingProvider.PostCreateDb(database, database.Config, mapping);
			newMappingProvider.SaveMappingInfo(database, database.Config, mapping);
			if (oldMappingProvider != null && oldMappingProvider != newMappingProvider)
				oldMappingProvider.SaveMappingInfo(database, database.Config, mapping);
		}

		public IDBEvolutor GetEvolutor(ITypeSystemService typeSystemService, IDatabase database, SqlDatabaseConfig sqlDatabaseConfig, IORMappingProvider newMappingProvider, IORMappingProvider oldMappingProvider)
		{
			if (!database.Connected)
				database.Open();
			IEcoTypeSystem typeSystem = typeSystemService.TypeSystem;
			ORMappingDefinition newMapping = MappingOf(newMappingProvider, typeSystem, database, sqlDatabaseConfig, true);
			// The old provider is initialized with no type system and without adding missing
			// types. Its mapping is not kept here; the evolutor gets the provider itself.
			MappingOf(oldMappingProvider, null, database, sqlDatabaseConfig, false);
			TBoldSystemPersistenceMapper mapper = new TBoldSystemPersistenceMapper(typeSystemService, newMapping, CollectionOf(database, newMapping));
			return new TBoldDataBaseEvolutor(database, sqlDatabaseConfig, mapper, oldMappingProvider, newMappingProvider, new FormerNamesHandler(typeSystem), typeSystem);
		}

		public IPersistenceMapperWithIDatabase GetPersistenceMapper(ITypeSystemService typeSystemService, IDatabase database, SqlDatabaseConfig sqlDatabaseConfig, IORMappingProvider runTimeMappingProvider, TimeSpan versionGranularity, GetDateTimeDelegate onGetCurrentTime)
		{
			// Unlike the schema and evolutor paths, this does not open the database.
			ORMappingDefinition mapping = MappingOf(runTimeMappingProvider, typeSystemService.TypeSystem, database, sqlDatabaseConfig, false);
			return new PersistenceMapperWithIDatabase(typeSystemService, mapping, CollectionOf(database, mapping), versionGranularity, onGetCurrentTime);
		}

		/// <summary>The persistence mapper over several databases that share one (validated) mapping.</summary>
		public IPersistenceMapperWithIDatabase GetPersistenceMapper(ITypeSystemService typeSystemService, IDatabaseCollection databases, ORMappingDefinition mapping, TimeSpan versionGranularity, GetDateTimeDelegate onGetCurrentTime)
		{
			// A mapping validated here gets no SqlDatabaseConfig.
			if (!mapping.IsValidated)
				mapping.Validate(null, typeSystemService.TypeSystem);
			return new PersistenceMapperWithIDatabase(typeSystemService, mapping, databases, versionGranularity, onGetCurrentTime);
		}
	}

	/// <summary>
	/// A TBoldSystemPersistenceMapper used through a connection lent for each call: the database
	/// takes the place of the one the mapper was made with.
	/// </summary>
	public class PersistenceMapperWithIDatabase : IPersistenceMapperWithIDatabase
	{
		private readonly TBoldSystemPersistenceMapper m_Mapper;
		private readonly ORMappingDefinition m_Mapping;
		private readonly IDatabaseCollection m_Databases;

		public PersistenceMapperWithIDatabase(ITypeSystemService typeSystemService, ORMappingDefinition mapping, IDatabaseCollection databases, TimeSpan versionGranularity, GetDateTimeDelegate onGetCurrentTime)
		{
			m_Mapping = mapping;
			m_Databases = databases;
			m_Mapper = new TBoldSystemPersistenceMapper(typeSystemService, mapping, databases);
			m_Mapper.ClockLogGranularity = versionGranularity;
			// Without a delegate, the mapper keeps its own way of reading the current time.
			if (onGetCurrentTime != null)
				m_Mapper.set_OnGetCurrentTime(onGetCurrentTime);
		}

		/// <summary>The system persistence mapper the calls go to.</summary>
		public TBoldSystemPersistenceMapper SystemPersistenceMapper
		{
			get { return m_Mapper; }
		}

		private IDatabaseCollection DatabasesWith(IDatabase database)
		{
			// A null database falls back to the collection given at construction. Any other
			// database gets a one-entry collection under the default database name.
			if (database == null)
				return m_Databases;
			return PersistenceHandleDbImpl.CollectionOf(database, m_Mapping);
		}

		public void Fetch(IDatabase database, ObjectIdList idList, out Datablock datablock, int[] memberIdList)
		{
			datablock = new Datablock();
			// This overload always fetches with the Eager strategy.
			m_Mapper.PMFetch(DatabasesWith(database), idList, datablock, memberIdList, new IdTranslationList(), FetchStrategy.Eager);
		}

		public void FetchIDListWithCondition(IDatabase database, AbstractCondition condition, out ObjectIdList idList, int maxResults, int offset)
		{
			m_Mapper.PMFetchClassWithCondition(DatabasesWith(database), out idList, condition, maxResults, offset);
		}

		public void VersionForTime(IDatabase database, DateTime clockTime, out int version)
		{
			// The database is passed on as given; a null one is not replaced by the collection
			// here.
			m_Mapper.PMTimestampForTime(database, clockTime, out version);
		}

		public void TimeForVersion(IDatabase database, int version, out DateTime clockTime)
		{
			m_Mapper.PMTimeForTimestamp(database, version, out clockTime);
		}

		public void Update(IDatabase database, Datablock datablock, UpdatePrecondition precondition, out IdTranslationList translationList, out int version, out UpdateResult result, out SyncVersion syncVersion, ISyncSink syncSink)
		{
			translationList = new IdTranslationList();
			// Version starts at -1 and goes by ref, so it stays -1 unless the mapper sets it.
			version = -1;
			ObjectIdList ids = new ObjectIdList();
			// The ids are those of the datablock's objects, in its order.
			foreach (ObjectContents contents in datablock)
				ids.Add(contents.ObjectId);
			m_Mapper.PMUpdate(DatabasesWith(database), ids, datablock, precondition, translationList, ref version, out result, out syncVersion, syncSink);
			// A null result becomes an OkResult, so callers never see null.
			if (result == null)
				result = new OkResult();
		}

		public void Fetch(IDatabaseCollection databases, ObjectIdList idList, out Datablock datablock, int[] memberIdList, FetchStrategy fetchStrategy)
		{
			datablock = new Datablock();
			m_Mapper.PMFetch(databases, idList, datablock, memberIdList, new IdTranslationList(), fetchStrategy);
		}

		public void FetchIDListWithCondition(IDatabaseCollection databases, AbstractCondition condition, out ObjectIdList idList, int maxResults, int offset)
		{
			m_Mapper.PMFetchClassWithCondition(databases, out idList, condition, maxResults, offset);
		}

		public void Update(IDatabaseCollection databases, Datablock datablock, UpdatePrecondition precondition, out IdTranslationList translationList, out int version, out UpdateResult result, out SyncVersion syncVersion, ISyncSink syncSink)
		{
			translationList = new IdTranslationList();
			version = -1;
			ObjectIdList ids = new ObjectIdList();
			foreach (ObjectContents contents in datablock)
				ids.Add(contents.ObjectId);
			m_Mapper.PMUpdate(databases, ids, datablock, precondition, translationList, ref version, out result, out syncVersion, syncSink);
			if (result == null)
				result = new OkResult();
		}
	}
}
