/*
 * Combines several single-database persistence mappers into one mapper whose object-relational
 * mapping is merged from all of them. Each operation checks out one connection per configured
 * entry into a named database collection, tied to a transaction manager chosen by TransactionMode
 * or supplied directly, and returns those connections in a finally block. GetPersistenceMapper
 * builds the merged mapping and one shared underlying mapper per type system under a lock, counts
 * the adapters it hands out, and closes pooled connections when that count falls back to zero. The
 * nested adapter forwards IPersistenceMapper calls, supplying the connections each call needs.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using Eco.Persistence.Connection;
using Eco.Persistence.Configuration;
using Eco.DataRepresentation;
using Eco.Persistence.ORMapping;
using Eco.Framework;
using Eco.Services;
using Eco.Internal.DefaultImpl;
using Eco.Persistence.Multi;

namespace Eco.Persistence
{
   [ToolboxItem(true)]
   [ToolboxBitmap(typeof(PersistenceMapperMultiDb))]
   public class PersistenceMapperMultiDb : AbstractPersistenceMapperDb
   {
     #region Fields
     /// <summary>
     /// Each entry's Name keys its connection in the database collections and its part of the
     /// merged mapping, so names must match between retrieval, return and lookup.
     /// </summary>
     readonly PersistenceMapperDbCollection m_PersistenceMappers = new PersistenceMapperDbCollection();
     /// <summary>
     /// When non-null, this manager is used for every later collection regardless of
     /// TransactionMode.
     /// </summary>
     ITransactionManager m_DistributedTransactionManager = null;
     /// <summary>
     /// Overwritten on every RetrieveDatabaseConnections call with the manager given to the most
     /// recent collection.
     /// </summary>
     ITransactionManager effectiveTransactionManager = null;
     [DefaultValue(TransactionMode.Distributed)]
     TransactionMode m_TransactionMode = TransactionMode.Distributed;
     #endregion Fields

     #region Constructors
     public PersistenceMapperMultiDb()
     {
       TransactionMode = TransactionMode.Distributed;
     }
     #endregion Constructors

     #region Properties
     [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
     public PersistenceMapperDbCollection PersistenceMappers
     {
       get
       {
         return m_PersistenceMappers;
       }
     }

     [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
     [Browsable(false)]
     public ITransactionManager DistributedTransactionManager
     {
       get
       {
         return m_DistributedTransactionManager;
       }
       set
       {
         m_DistributedTransactionManager = value;
       }
     }

     public TransactionMode TransactionMode
     {
       get
       {
         return m_TransactionMode;
       }
       set
       {
         m_TransactionMode = value;
       }
     }
     #endregion Properties

     #region Public methods
     /// <summary>
     /// Closes the pooled connections of each underlying mapper; entries with no mapper are
     /// skipped.
     /// </summary>
     public override void CloseConnections(bool force)
     {
       foreach (PMapperDef mapper in PersistenceMappers)
         if (mapper.Mapper != null)
           mapper.Mapper.ConnectionPool.CloseConnections(force);
     }

     public IDatabaseCollection RetrieveDatabaseConnections()
     {
       effectiveTransactionManager = DistributedTransactionManager;
       // With no explicit manager, Distributed and Local each get a fresh manager per call;
       // Disabled matches neither branch, so the collection is built with a null manager.
       if (effectiveTransactionManager == null)
       {
         if (TransactionMode == TransactionMode.Distributed)
           effectiveTransactionManager = new DistributedTransactionManager();
         else if (TransactionMode == TransactionMode.Local)
           effectiveTransactionManager = new LocalTransactionManager();
       }
       DatabaseCollection databases = new DatabaseCollection(effectiveTransactionManager);
       // Every entry contributes one connection, retrieved with argument true, stored under that
       // entry's name.
       foreach(PMapperDef pMapperDef in PersistenceMappers)
       {
         IDatabase newDb = pMapperDef.Mapper.ConnectionPool.RetrieveDatabaseConnection(true);
         databases.Add(newDb, pMapperDef.Name);
       }
       return databases;
     }

     /// <summary>
     /// Each name in the collection is looked up again in PersistenceMappers so every connection
     /// goes back to the pool it came from.
     /// </summary>
     public void ReturnDatabaseConnections(IDatabaseCollection databases)
     {
       if (databases == null)
         throw new ArgumentNullException("databases");
       foreach (string name in databases.GetNames())
       {
         PMapperDef pMapperDef = PersistenceMappers.FindByName(name);
         pMapperDef.Mapper.ConnectionPool.ReturnDatabaseConnection(databases.GetDatabase(name));
       }
     }

     /// <summary>
     /// Uses a DefaultCleanPsConfig constructed with false as the clean-store configuration.
     /// </summary>
     public void CreateDatabaseSchema(ITypeSystemService typeSystemService, string dbName)
     {
       CreateDatabaseSchema(typeSystemService, new DefaultCleanPsConfig(false), dbName);
     }

     /// <summary>
     /// Builds the merged mapping in CreateDb mode from every imported entry, but creates the
     /// schema only in the database named dbName; an unknown name throws before any connection is
     /// taken.
     /// </summary>
     public void CreateDatabaseSchema(ITypeSystemService typeSystemService, IConfigureCleanPS configureCleanPS, string dbName)
     {
       if (configureCleanPS == null)
         throw new ArgumentNullException("configureCleanPS");
       if (typeSystemService == null)
         throw new ArgumentNullException("typeSystemService");
       PMapperDef pMapperDef = PersistenceMappers.FindByName(dbName);
       if (pMapperDef == null)
         throw new ArgumentException(MultiStringRes.sNoDatabaseWithName(dbName));
       IDatabaseCollection databases = RetrieveDatabaseConnections();
       try
       {
         ORMappingDefinition compoundMapping = GetCompoundMapping(typeSystemService, databases, CreateMappingMode.CreateDb);
         // The wrapper hands the already merged mapping to schema creation and ignores Initialize,
         // while forwarding table-name, post-create, post-evolve and save calls to the target
         // entry's new-mapping provider.
         SimpleORMappingProvider orMappingProviderWrapper = new SimpleORMappingProvider(compoundMapping, pMapperDef.Mapper.EffectiveNewMappingProvider);
         PersistenceHandleDb.CreateDataBaseSchema(typeSystemService, databases, pMapperDef.Name, 
           orMappingProviderWrapper, pMapperDef.Mapper.EffectiveOldMappingProvider, configureCleanPS);
       }
       finally
       {
         ReturnDatabaseConnections(databases);
       }
     }
     #endregion Public methods
    
     #region Private and protected methods
     /// <summary>
     /// Starts from an empty definition, merges this mapper's own provider first and then each
     /// entry that has a mapper and ImportConfig set, in collection order.
     /// </summary>
     ORMappingDefinition GetCompoundMapping(ITypeSystemService typeSystemService, IDatabaseCollection databases, CreateMappingMode mode)
     {
       ORMappingDefinition mapping = new ORMappingDefinition();
       if (RunTimeMappingProvider != null)
       {
         // This mapper's own provider gets no connection and no config and is merged under an
         // empty database name.
         MergeMapping(typeSystemService, mapping, RunTimeMappingProvider, null, null, "", mode);
       }
       foreach (PMapperDef pMapperDef in PersistenceMappers)
       {
         if (pMapperDef.Mapper != null && pMapperDef.ImportConfig)
         { 
           IORMappingProvider provider = ((AbstractPersistenceMapperDb)pMapperDef.Mapper).RunTimeMappingProvider;
           if (provider == null)
           {
             // An entry without a provider gets a DefaultORMappingBuilder targeting its own name;
             // storing it on the entry's mapper makes later calls reuse that same builder.
             DefaultORMappingBuilder defaultProvider = new DefaultORMappingBuilder();
             defaultProvider.Database = pMapperDef.Name;
             provider = defaultProvider;
             ((AbstractPersistenceMapperDb)pMapperDef.Mapper).RunTimeMappingProvider = provider;
           }
           IDatabase db = databases.GetDatabase(pMapperDef.Name);
           // A live connection reaches the provider only in Run mode; in CreateDb mode it receives
           // null, though the connection's Config is passed in both modes.
           MergeMapping(typeSystemService, mapping, provider, mode== CreateMappingMode.Run ? db : null, db.Config, pMapperDef.Name, mode);
         }
       }
       // After all merges, types are fixed once more with no config and the whole mapping is
       // validated against the type system.
       ColumnTypeFixer.FixTypes(mapping, null, typeSystemService.TypeSystem);
       mapping.Validate(null, typeSystemService.TypeSystem);
       return mapping;
     }
    
     /// <summary>
     /// Initializes the provider, asking it to add missing types only in CreateDb mode, fixes its
     /// column types for the given config when one exists, then merges its mapping into the target
     /// under dbName.
     /// </summary>
     static void MergeMapping(ITypeSystemService typeSystemService, ORMappingDefinition targetMapping, IORMappingProvider sourceMappingProvider, IDatabase db, SqlDatabaseConfig config, string dbName, CreateMappingMode mode)
     {
       sourceMappingProvider.Initialize(typeSystemService.TypeSystem, db, config, mode == CreateMappingMode.CreateDb);
       if (config != null)
         ColumnTypeFixer.FixTypes(sourceMappingProvider.Mapping, config, typeSystemService.TypeSystem);
       targetMapping.Merge(sourceMappingProvider.Mapping, dbName);
     }
     
    
     /// <summary>
     /// Rebuilds the shared mapper when none exists or a different type system is passed, otherwise
     /// reuses it. Example: a first call with type system A builds it and ActiveCount becomes 1; a
     /// second call with A reuses it and the count becomes 2; a call with B while the count is 2
     /// throws.
     /// </summary>
     public override IPersistenceMapper GetPersistenceMapper(ITypeSystemService typeSystemService)
     {
       lock (this)
       {
         if (PmapperWithDb == null || TypeSystemService != typeSystemService)
         { // we need a new one or have to adapt an existing one
           if (ActiveCount > 0)
             throw new InvalidOperationException(PersistenceStringRes.sPersistenceMapperInUseWithOtherTypeSystem);
   				    						
           // Both are cleared before rebuilding, so if building the mapping or the mapper throws,
           // the next call attempts the rebuild again.
           SetPersistenceMapperWithIDatabase(null);
           SetTypeSystemService(null);
           IDatabaseCollection databases = RetrieveDatabaseConnections();
           ORMappingDefinition mapping = GetCompoundMapping(typeSystemService, databases, CreateMappingMode.Run);
           try
           {
             // The type system is set before the mapper is created because that call reads it back
             // through TypeSystemService.
             SetTypeSystemService(typeSystemService);
             SetPersistenceMapperWithIDatabase(PersistenceHandleDb.GetPersistenceMapper(TypeSystemService, databases, mapping, VersionGranularity, OnGetCurrentTime));
           }
           finally
           { 
             ReturnDatabaseConnections(databases);
           };
         }
         // Each call counts one more user and returns a new adapter wrapping the same shared
         // mapper.
         ++ActiveCount;
         return new PersistenceMapperMultiDbAdapter(PmapperWithDb, this);
       }
     }

     /// <summary>
     /// Decrements the count under the same lock and closes pooled connections without force once
     /// it reaches zero; the passed mapper itself is not used.
     /// </summary>
     public override void ReturnPersistenceMapper(IPersistenceMapper persistenceMapper)
     {
       lock (this)
       {
         --ActiveCount;
         if (ActiveCount == 0)
           CloseConnections(false);
       }
     }
     #endregion Private and protected methods

     #region Nested types
     /// <summary>
     /// The adapter class forwards to an IPersistenceMapperWithIDatabase object, but provides methods that supply
     /// a IDatabase object and invoke the basic isolated data on each database.
     /// </summary>
     sealed class PersistenceMapperMultiDbAdapter : MarshalByRefObject, IPersistenceMapper
     {
       /// <summary>
       /// Cleared by DeActivate, after which every forwarded call throws through Adaptee.
       /// </summary>
       IPersistenceMapperWithIDatabase m_Adaptee;    // Access via Adaptee to enforce check for validity of adaptee
       readonly PersistenceMapperMultiDb m_PersistenceMapperMultiDb;

       /// <summary>
       /// Version and time lookups use only the entry FindVersionedDatabase returns, retrieving its
       /// connection with argument false rather than the true used for full collections.
       /// </summary>
       private IDatabase RetrieveVersionedDatabaseConnection()
       {
         PMapperDef pMapperDef = m_PersistenceMapperMultiDb.PersistenceMappers.FindVersionedDatabase();
         return pMapperDef.Mapper.ConnectionPool.RetrieveDatabaseConnection(false);
       }

       IDatabaseCollection RetrieveDatabaseConnections()
       {
         return m_PersistenceMapperMultiDb.RetrieveDatabaseConnections();
       }

       void ReturnDatabaseConnections(IDatabaseCollection databases)
       {
         m_PersistenceMapperMultiDb.ReturnDatabaseConnections(databases);
       }

       /// <summary>
       /// The connection goes back to the pool of whatever entry FindVersionedDatabase reports, so
       /// that lookup must yield the same entry as at retrieval.
       /// </summary>
       void ReturnVersionedDatabaseConnection(IDatabase database)
       {
         PMapperDef pMapperDef = m_PersistenceMapperMultiDb.PersistenceMappers.FindVersionedDatabase();
         pMapperDef.Mapper.ConnectionPool.ReturnDatabaseConnection(database);
       }

       IPersistenceMapperWithIDatabase Adaptee
       {
         get 
         {
           if (m_Adaptee == null)
             throw new InvalidOperationException("Attempt to use deactivated PersistenceMapperAdapter");
           else
             return m_Adaptee;
         }
       }

       public PersistenceMapperMultiDbAdapter(IPersistenceMapperWithIDatabase persistenceMapperWithIDatabase, PersistenceMapperMultiDb persistenceMapperMultiDb)
       {
         m_PersistenceMapperMultiDb = persistenceMapperMultiDb;
         m_Adaptee = persistenceMapperWithIDatabase;
       }
    
       public void DeActivate()
       {
         m_Adaptee = null;
       }

       #region IPersistenceMapper Members
    
       /// <summary>
       /// Like the other collection-based members, holds one connection per entry for the duration
       /// of the call and returns them even when the adaptee throws; fetching is eager and the
       /// datablock is stripped before it is handed back.
       /// </summary>
       void IPersistenceMapper.Fetch(ObjectIdList idList, out Datablock datablock,  int[] memberIdList)
       {
         IDatabaseCollection databases = RetrieveDatabaseConnections();
         try
         {
           Adaptee.Fetch(databases, idList, out datablock, memberIdList, FetchStrategy.Eager);
           datablock.Strip();
         }
         finally
         {
           ReturnDatabaseConnections(databases);
         }
       }

       void IPersistenceMapper.FetchIDListWithCondition(AbstractCondition condition, out ObjectIdList result, int maxResults, int offset)
       {
         IDatabaseCollection databases = RetrieveDatabaseConnections();
         try 
         {
           Adaptee.FetchIDListWithCondition(databases, condition, out result, maxResults, offset);
         }
         finally 
          {
           ReturnDatabaseConnections(databases);
         }
       }

       /// <summary>
       /// Conversions between clock time and version need only the versioned database, not the full
       /// collection.
       /// </summary>
       void IPersistenceMapper.VersionForTime(DateTime clockTime, out int version)
       {
         IDatabase database = RetrieveVersionedDatabaseConnection();
         try
         {
           Adaptee.VersionForTime(database, clockTime, out version);
         }
         finally
         {
           ReturnVersionedDatabaseConnection(database);
         }
       }
    
       void IPersistenceMapper.TimeForVersion(int version, out DateTime clockTime)
       {
         IDatabase database = RetrieveVersionedDatabaseConnection();
         try
         {
           Adaptee.TimeForVersion(database, version, out clockTime);
         }
         finally 
         {
           ReturnVersionedDatabaseConnection(database);
         }
       }
      
       bool IPersistenceMapper.SupportsSync
       {
         get
         {
           // Reflects the owner's current SyncHandler on every read, so it changes if that handler
           // is set or cleared later.
           return m_PersistenceMapperMultiDb.SyncHandler != null;
         }
       }

       void IPersistenceMapper.Update(Datablock datablock, UpdatePrecondition precondition, out IdTranslationList translationList, out int version, out SyncVersion syncVersion, out UpdateResult result)
       {
         IDatabaseCollection databases = RetrieveDatabaseConnections();
         try
         {
           // The owner's SyncHandler is passed as the sync sink; a non-null handler must implement
           // ISyncSink or the cast throws.
           Adaptee.Update(databases, datablock, precondition, out translationList, out version, out result, out syncVersion, (ISyncSink)m_PersistenceMapperMultiDb.SyncHandler);
         }
         finally
         {
           ReturnDatabaseConnections(databases);
         }
       }

       void IPersistenceMapper.GetChangesSince(SyncVersion syncVersion, SyncVersion[] excludeList, out DBChangeCollection changes, out SyncVersion lastSyncVersion)
       {
         // Served entirely by the owner's SyncHandler and its type system, without retrieving any
         // connection; throws when no handler is set.
         if (m_PersistenceMapperMultiDb.SyncHandler == null)
           throw new InvalidOperationException(PersistenceStringRes.sSyncNotActive);
         changes = m_PersistenceMapperMultiDb.SyncHandler.GetChangesSince(syncVersion, excludeList, out lastSyncVersion, 
           m_PersistenceMapperMultiDb.TypeSystemService.TypeSystem);
       }

       SyncVersion IPersistenceMapper.CurrentSyncVersion
       {
         get
         {
           if (m_PersistenceMapperMultiDb.SyncHandler == null)
             throw new InvalidOperationException(PersistenceStringRes.sSyncNotActive);
           return m_PersistenceMapperMultiDb.SyncHandler.CurrentSyncVersion();
         }
       }

       #endregion

     }

     #endregion

   }

  /// <summary>
  /// A simple O/R mapping provider wrapper used to allow an existing O/R mapping provider that doesn't provide
  /// an O/R mapping definition to be used by the 
  /// PersistenceMapperMultiDb.
  /// </summary>
  public sealed class SimpleORMappingProvider : IORMappingProvider
  {
    /// <summary>
    /// Returned unchanged by Mapping; Initialize never alters it.
    /// </summary>
    private ORMappingDefinition m_Mapping;
    private IORMappingProvider m_NextProvider;

    public SimpleORMappingProvider(ORMappingDefinition mapping, IORMappingProvider nextProvider)
    {
      m_Mapping = mapping;
      m_NextProvider = nextProvider;
    }

    public ORMappingDefinition Mapping
    {
      get
      {
        return m_Mapping;
      }
    }

    public void Initialize(Eco.UmlRt.IEcoTypeSystem typeSystem, IDatabase db, SqlDatabaseConfig config, bool addMissingTypes)
    { // Do not pass call on to next provider, because mapping is already fixed at this point!
    }

    public StringCollection SystemTableNames(SqlDatabaseConfig config)
    {
      return m_NextProvider.SystemTableNames(config);
    }

    public void PostCreateDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping)
    {
      m_NextProvider.PostCreateDb(db, sqlDatabaseConfig, newMapping);
    }

    public void PostEvolveDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping)
    {
      m_NextProvider.PostEvolveDb(db, sqlDatabaseConfig, newMapping);
    }

    public void PostEvolveDbScript(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping, StringCollection script)
    {
      m_NextProvider.PostEvolveDbScript(db, sqlDatabaseConfig, newMapping, script);
    }

    public void SaveMappingInfo(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping)
    {
      m_NextProvider.SaveMappingInfo(db, sqlDatabaseConfig, newMapping);
    }

  }

  /// <summary>
  /// CreateDb asks providers to add missing types and withholds live connections from them; Run
  /// passes each entry's connection to its provider.
  /// </summary>
  internal enum CreateMappingMode
  {
    CreateDb, 
    Run
  }

}
