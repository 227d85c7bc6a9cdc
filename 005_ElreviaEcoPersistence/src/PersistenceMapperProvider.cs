/*
 * Three layers that hand out persistence mappers. PersistenceMapperProvider keeps one cached
 * instance per subclass type, finds the type system by calling a static GetTypeSystemService on
 * its EcoSpaceType, and forwards mapper requests to its PersistenceMapperDb.
 * PersistenceMapperSharer forwards to the cached provider named by MapperProviderType, and counts
 * outstanding mappers so that type cannot change while any are out. PersistenceMapperDb is the
 * abstract ADO.NET base. It owns the SQL configuration, connection pool, sync handler and mapping
 * providers, builds the core mapper once per type system over an exclusive connection, and wraps
 * it in a new adapter for each request.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Reflection;
using Eco.Internal.DefaultImpl;
using Eco.Handles;
using Eco.Globalization;
using Eco.Persistence;
using Eco.Services;
using Eco.ObjectRepresentation;
using Elrevia.Data.Schema;
using Elrevia.Data.Common;
using Elrevia.Data.Provider;

namespace Eco.Persistence
{
    [ToolboxItem(false)]
    [Designer("Elrevia.Eco.Handles.Design.PersistenceMapperProviderDesigner, Elrevia.Eco.Handles.Design",
        typeof(IRootDesigner))]
    public class PersistenceMapperProvider : Component,
        IRemotePersistenceMapperProvider, IPersistencemapperProvider
    {
        /// <summary>
        /// One provider per subclass type, shared by every caller of GetInstance in the process and
        /// created on first request.
        /// </summary>
        private static Hashtable ProviderInstances = new Hashtable();
        private Type _ecoSpaceType = null;
        private PersistenceMapperDb _persistenceMapper = null;
        private ITypeSystemService typeSystemService = null;
        /// <summary>
        /// Set by the remote GetPersistenceMapper and kept from then on; once set, EnsureNotActive
        /// blocks the property setters.
        /// </summary>
        private IPersistenceMapper persistenceMapper = null;

        public static PersistenceMapperProvider GetInstance(Type mapperType)
        {
            // IsSubclassOf is false for the type itself, so PersistenceMapperProvider and
            // unrelated types are rejected; only derived types pass. The instance comes from
            // Activator.CreateInstance, so the type needs a public parameterless constructor.
            if(!mapperType.IsSubclassOf(typeof(PersistenceMapperProvider)))
            {
                throw new System.ArgumentException();
            }
            PersistenceMapperProvider result =
                (PersistenceMapperProvider) ProviderInstances[mapperType];
            if(result == null)
            {
                result = (PersistenceMapperProvider) Activator.CreateInstance(mapperType);
                ProviderInstances[mapperType] = result;
            }
            return result;
        }

        [LocalizableCategory("sCategoryEco")]
        [LocalizableDescription("sPropertyPersistenceMapper")]
        [DefaultValue(null)]
        public PersistenceMapperDb PersistenceMapper
        {
            get
            {
                return _persistenceMapper;
            }
            set
            {
                EnsureNotActive();
                _persistenceMapper = value;
            }
        }

        private void EnsureNotActive()
        {
            // Either cached reference counts as in use. Both start null, and persistenceMapper is
            // filled by the remote GetPersistenceMapper.
            if(typeSystemService != null || persistenceMapper != null)
            {
                throw new InvalidOperationException(
                    ResManager.GetString(typeof(PersistenceMapperProvider), "sPMapperInUse"));
            }
        }

        [LocalizableCategory("sCategoryEco")]
        [LocalizableDescription("sPropertyEcoSpaceType")]
        [TypeConverter("Elrevia.Eco.Handles.Design.EcoSpaceTypeTypeConverter, Elrevia.Eco.Handles.Design")]
        [DefaultValue(null)]
        public Type EcoSpaceType
        {
            get
            {
                return _ecoSpaceType;
            }
            set
            {
                EnsureNotActive();
                _ecoSpaceType = value;
            }
        }

        public ITypeSystemService GetTypeSystemService(bool required)
        {
            // With no EcoSpaceType set, a required lookup throws and an optional one yields null.
            if(EcoSpaceType == null)
            {
                if(required)
                {
                    throw new System.InvalidOperationException(
                        ResManager.GetString(typeof(PersistenceMapperProvider),
                        "sEcoSpaceTypeNotSet"));
                }
                else
                {
                    return null;
                }
            }

            // The EcoSpace type must expose a public static GetTypeSystemService taking no
            // arguments. Its result must be an IEcoServiceProvider, from which the
            // ITypeSystemService is fetched. Each call invokes the method again.
            MethodInfo gettssm = EcoSpaceType.GetMethod("GetTypeSystemService",
                BindingFlags.Public | BindingFlags.Static);
            if(gettssm == null)
            {
                throw new System.Exception(ResManager.GetString(typeof(PersistenceMapperProvider),
                   "sGetTypeSystemServiceMissing", this.ToString()));
            }
            object o = gettssm.Invoke(null, null);
            if(!(o is IEcoServiceProvider))
            {
                throw new System.Exception(ResManager.GetString(typeof(PersistenceMapperProvider),
                    "sNotAServiceProvider", this.ToString()));
            }
            return (ITypeSystemService) ((IEcoServiceProvider) o).GetEcoService(typeof(ITypeSystemService));           
        }

        //---IRemotePersistenceMapperProvider---

        IPersistenceMapper IRemotePersistenceMapperProvider.GetPersistenceMapper(int typeSystemHash)
        {
            // The first request builds a mapper from PersistenceMapper with the EcoSpace type
            // system and caches it; later requests get that same instance.
            if(PersistenceMapper == null)
            {
                throw new System.InvalidOperationException(
                    ResManager.GetString(typeof(PersistenceMapperProvider),
                    "sPersistenceMapperNotSet"));
            }
            if(persistenceMapper == null)
            {
                persistenceMapper = PersistenceMapper.
                    GetPersistenceMapper(GetTypeSystemService(true));
            }
            return persistenceMapper;
        }

        public IPersistenceMapper GetPersistenceMapper(ITypeSystemService typeSystemService)
        {
            if(PersistenceMapper == null)
            {
                throw new System.InvalidOperationException(
                    ResManager.GetString(typeof(PersistenceMapperProvider),
                    "sPersistenceMapperNotSet"));
            }
            // The type system must be the very instance the EcoSpace type reports, compared by
            // reference, so a mapper is not handed out for another model. Unlike the remote path,
            // nothing is cached here: each call goes on to PersistenceMapper.
            if(typeSystemService != GetTypeSystemService(true))
            {
                throw new System.ArgumentException(
                    ResManager.GetString(typeof(PersistenceMapperProvider),
                    "sProviderUsedWithOtherTypeSystem"));
            }
            return PersistenceMapper.GetPersistenceMapper(typeSystemService);
        }

        public void ReturnPersistenceMapper(IPersistenceMapper persistenceMapper)
        {
            if(PersistenceMapper == null)
            {
                throw new System.InvalidOperationException(
                    ResManager.GetString(typeof(PersistenceMapperProvider),
                    "sPersistenceMapperNotSet"));
            }
            PersistenceMapper.ReturnPersistenceMapper(persistenceMapper);
        }
    }

    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(PersistenceMapperSharer), "Elrevia.Eco.Persistence.PersistenceMapperSharer.bmp")]
    public class PersistenceMapperSharer : PersistenceMapper
    {
        /// <summary>
        /// Type of the PersistenceMapperProvider subclass to share. It is passed to GetInstance, so
        /// every sharer naming the same type uses one provider instance.
        /// </summary>
        Type mapperProviderType = null;

        /// <summary>
        /// Mappers obtained and not yet returned; MapperProviderType may be set only while this is
        /// zero.
        /// </summary>
        int opencount = 0;

        [LocalizableCategory("sMapping")]
        [LocalizableDescription("sMapperProviderType")]
        [TypeConverter("Elrevia.Eco.Handles.Design.PersistenceMapperProviderTypeTypeConverter, Elrevia.Eco.Handles.Design")]
        [DefaultValue(null)]
        public Type MapperProviderType
        {
            get { return mapperProviderType; }
            set
            {
                lock(this)
                {
                    // Checked under the same lock the get and return paths hold while changing the
                    // count.
                    if(opencount != 0)
                    {
                        throw new InvalidOperationException(
                            ResManager.GetString(this, "sSharerInUse"));
                    }

                    mapperProviderType = value;
                }
            }
        }

        public override IPersistenceMapper GetPersistenceMapper(ITypeSystemService typeSystemService)
        {
            IPersistenceMapper result;
            lock(this)
            {
                // Counted after the call, so a provider lookup or GetPersistenceMapper that throws
                // leaves the count as it was.
                result =
                    PersistenceMapperProvider.GetInstance(MapperProviderType).
                    GetPersistenceMapper(typeSystemService);
                opencount ++;
            }
            return result;
        }

        public override void ReturnPersistenceMapper(IPersistenceMapper persistenceMapper)
        {
            lock(this)
            {
                // The count drops only after the provider accepts the mapper, so a return that
                // throws leaves the count unchanged.
                PersistenceMapperProvider.GetInstance(mapperProviderType).
                    ReturnPersistenceMapper(persistenceMapper);
                opencount --;
            }
        }
    }


    /// <summary>
    /// <see cref="PersistenceMapper"/> for ADO.NET
    /// </summary>
    public abstract class PersistenceMapperDb: AbstractPersistenceMapperDb
    {
        /// <summary>
        /// Exposed only through the read-only SqlDatabaseConfig property and passed to every
        /// schema, mapping and mapper call below.
        /// </summary>
        Persistence.Configuration.SqlDatabaseConfig _sqlDatabaseConfig;
        /// <summary>
        /// Built-in defaults set in the constructor; the Effective properties fall back to them.
        /// </summary>
        Persistence.ORMapping.IORMappingProvider runTimeMappingProvider;
        Persistence.ORMapping.IORMappingProvider oldMappingProvider;
        Persistence.ORMapping.IORMappingProvider newMappingProvider;
        /// <summary>
        /// User-set providers, null unless assigned through OldMappingProvider and
        /// NewMappingProvider; a non-null value overrides the matching default.
        /// </summary>
        Persistence.ORMapping.IORMappingProvider _oldMappingProvider;
        Persistence.ORMapping.IORMappingProvider _newMappingProvider;

        //--------------------------------------------------------------------------------------------

        protected abstract Persistence.Connection.IDatabase MakeDatabase();

        // The connection pool makes and returns the databases through these.
        internal Persistence.Connection.IDatabase PoolMakeDatabase()
        {
            return MakeDatabase();
        }

        internal void PoolReturnDatabase(Persistence.Connection.IDatabase database)
        {
            ReturnDatabase(database);
        }

        /// <summary>
        /// Receives every database the pool drops: idle ones beyond MaxPoolConnections, ones
        /// returned mid-transaction, and pooled ones when connections are closed.
        /// </summary>
        protected abstract void ReturnDatabase(Persistence.Connection.IDatabase database);

        /// <summary>
        /// The configuration, connection pool and sync handler live as long as the component; the
        /// core's database handle does the schema and mapping work.
        /// </summary>
        protected PersistenceMapperDb()
        {
            _sqlDatabaseConfig = new Persistence.Configuration.SqlDatabaseConfig();
            connectionPool = new ConnectionPool(this);
            syncHandler = new SyncHandler();
            // What is used when the user sets no provider: the model's default mapping, at run
            // time and for a new schema, and the mapping kept in the database as the old one.
            runTimeMappingProvider = new Persistence.ORMapping.DefaultORMappingBuilder();
            newMappingProvider = runTimeMappingProvider;
            oldMappingProvider = new Persistence.ORMapping.DbMappingProvider();
        }

        /// <summary>Whether the component has the connection (or connection settings) it needs to make databases.</summary>
        [Browsable(false)]
        public abstract bool HasConnection { get; }

        //--------------------------------------------------------------------------------------------
        /// <summary>
        /// obsolete. Setting or getting this property has no effect. Please remove code line.
        /// </summary>
        [ObsoleteAttribute("Active property is obsolete. Setting or getting this property has no effect. Please remove code line.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            set
            {
            }
        }

        //--------------------------------sync

        readonly SyncHandler syncHandler;

        /// <summary>
        /// The adapters read this to answer SupportsSync, to pass it to Update and to serve change
        /// queries. SyncActive and HistoryLength store their values on it.
        /// </summary>
        internal SyncHandler SyncHandler
        {
            get { return syncHandler; }
        }


        readonly ConnectionPool connectionPool;

        /// <summary>
        /// Shared by this mapper's own schema methods and by every adapter it hands out.
        /// </summary>
        internal ConnectionPool ConnectionPool
        {
            get { return connectionPool; }
        }

        //--------------------------------mappings

        [Browsable(false)]
        public Persistence.ORMapping.IORMappingProvider EffectiveRunTimeMappingProvider
        {
            get
            {
                // The RunTimeMappingProvider property wins when non-null; otherwise the built-in
                // DefaultORMappingBuilder is used. With nothing assigned, this and
                // EffectiveNewMappingProvider return that same builder object.
                if (RunTimeMappingProvider == null)
                {
                    return runTimeMappingProvider;
                }
                return RunTimeMappingProvider;
            }
        }

        [LocalizableCategory("sCategoryMapping")]
        [LocalizableDescription("sPropertyOldMappingProvider")]
        [DefaultValue(null)]
        public Persistence.ORMapping.IORMappingProvider OldMappingProvider
        {
            get { return _oldMappingProvider; }
            set
            {
                EnsureNotActive();
                _oldMappingProvider = value;
            }
        }

        [Browsable(false)]
        public Persistence.ORMapping.IORMappingProvider EffectiveOldMappingProvider
        {
            get
            {
                // With OldMappingProvider unset, the DbMappingProvider made in the constructor is
                // returned.
                if (_oldMappingProvider == null)
                {
                    return oldMappingProvider;
                }
                return _oldMappingProvider;
            }
        }

        [LocalizableCategory("sCategoryMapping")]
        [LocalizableDescription("sPropertyNewMappingProvider")]
        [DefaultValue(null)]
        public Persistence.ORMapping.IORMappingProvider NewMappingProvider
        {
            get { return _newMappingProvider; }
            set
            {
                EnsureNotActive();
                _newMappingProvider = value;
            }
        }

        [Browsable(false)]
        public Persistence.ORMapping.IORMappingProvider EffectiveNewMappingProvider
        {
            get
            {
                if (_newMappingProvider == null)
                {
                    return newMappingProvider;
                }
                return _newMappingProvider;
            }
        }

        //----------------------------------------------------

        public void CreateDataBaseSchema(ITypeSystemService typeSystemService)
        {
            // Convenience overload that supplies a DefaultCleanPsConfig constructed with false.
            CreateDataBaseSchema(typeSystemService, new DefaultCleanPsConfig(false));
        }

        public void CreateDataBaseSchema(ITypeSystemService typeSystemService, IConfigureCleanPS configureCleanPS)
        {
            if (configureCleanPS == null)
            {
                throw new ArgumentNullException("configureCleanPS");
            }

            if (typeSystemService == null)
            {
                throw new ArgumentNullException("typeSystemService");
            }

            Persistence.Connection.IDatabase database = null;
            try
            {
                // Exclusive retrieval throws at once if any pooled connection is in use, so schema
                // work does not run alongside other users. The connection is closed before it goes
                // back, and the next user reopens it.
                database = connectionPool.RetrieveDatabaseConnection(true);
                PersistenceHandleDb.CreateDataBaseSchema(typeSystemService, database,
                    SqlDatabaseConfig, EffectiveNewMappingProvider,
                    EffectiveOldMappingProvider, configureCleanPS);
            }
            finally
            {
                if (database != null)
                {
                    database.Close();
                    connectionPool.ReturnDatabaseConnection(database);
                }
            }
        }

        public void SaveMappingInfo(ITypeSystemService typeSystemService)
        {
            if (typeSystemService == null)
            {
                throw new ArgumentNullException("typeSystemService");
            }

            Persistence.Connection.IDatabase database = null;
            try
            {
                database = connectionPool.RetrieveDatabaseConnection(true);
                // The run-time provider is initialised against this database first. Its resulting
                // Mapping is what the old-mapping provider saves, so the saved mapping is the one
                // used at run time.
                EffectiveRunTimeMappingProvider.Initialize(typeSystemService.TypeSystem,
                    database, SqlDatabaseConfig, false);
                EffectiveOldMappingProvider.SaveMappingInfo(
                    database, this.SqlDatabaseConfig, EffectiveRunTimeMappingProvider.Mapping);
            }
            finally
            {
                if (database != null)
                {
                    database.Close();
                    connectionPool.ReturnDatabaseConnection(database);
                }
            }
        }

        public bool DatabaseHasTable(string tableName)
        {
            Persistence.Connection.IDatabase database = null;
            bool ret = false;
            try
            {
                database = connectionPool.RetrieveDatabaseConnection(true);
                // True only when exactly one table name comes back; none or several give false.
                ret = (database.AllTableNames(tableName, false).Count == 1);
            }
            finally
            {
                if (database != null)
                {
                    database.Close();
                    connectionPool.ReturnDatabaseConnection(database);
                }
            }
            return ret;
        }

        public IDBEvolutor GetEvolutor(ITypeSystemService typeSystemService)
        {
            if (typeSystemService == null)
            {
                throw new ArgumentNullException("typeSystemService");
            }

            Persistence.Connection.IDatabase database = null;
            try
            {
                // On success the connection stays out of the pool, held by the returned evolutor,
                // and every exclusive retrieval throws until ReturnEvolutor gives it back. On
                // failure it is closed and returned here before rethrowing.
                database = connectionPool.RetrieveDatabaseConnection(true);
                return PersistenceHandleDb.GetEvolutor(
                    typeSystemService, database, SqlDatabaseConfig,
                    EffectiveNewMappingProvider, EffectiveOldMappingProvider);
            }
            catch
            {
                if (database != null)
                {
                    database.Close();
                    connectionPool.ReturnDatabaseConnection(database);
                }
                throw;
            }
        }

        public void ReturnEvolutor(IDBEvolutor evolutor)
        {
            if (evolutor == null)
            {
                throw new ArgumentNullException("evolutor");
            }

            // Releases whatever database the evolutor reports; an evolutor with none is accepted
            // and nothing is returned.
            Persistence.Connection.IDatabase database = evolutor.Database;
            if (database != null)
            {
                database.Close();
                connectionPool.ReturnDatabaseConnection(database);
            }
        }

        //-------------

        [LocalizableCategory("sCategoryPersistence")]
        [LocalizableDescription("sPropertySqlDatabaseConfig")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Persistence.Configuration.SqlDatabaseConfig SqlDatabaseConfig
        {
            get { return _sqlDatabaseConfig; }
        }

        //-------------

        [ObsoleteAttribute]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ClockLogGranularity
        {
            set { }
        }

        [ObsoleteAttribute]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EvolutionSupport
        {
            set { }
        }

        //------------------

        [LocalizableCategory("sCategorySynchonization")]
        [LocalizableDescription("sPropertySyncActive")]
        [DefaultValue(false)]
        public bool SyncActive
        {
            get
            {
                // Stored on the sync handler, which the adapters read to decide whether to pass it
                // to Update.
                return syncHandler.Active;
            }
            set
            {
                EnsureNotActive();
                syncHandler.Active = value;
            }
        }

        [LocalizableCategory("sCategorySynchonization")]
        [LocalizableDescription("sPropertyHistoryLength")]
        [DefaultValue(100000)]
        public int HistoryLength
        {
            get
            {
                return syncHandler.HistoryLength;
            }
            set
            {
                EnsureNotActive();
                syncHandler.HistoryLength = value;
            }
        }

        //----------------

        [LocalizableCategory("sCategoryPooling")]
        [LocalizableDescription("sPropertyMaxOpenConnections")]
        [DefaultValue(1)]
        public int MaxOpenConnections
        {
            // Pool limits are stored on the pool itself, and the setters check EnsureNotActive
            // first.
            get
            {
                return connectionPool.MaxOpenConnections;
            }
            set
            {
                EnsureNotActive();
                connectionPool.MaxOpenConnections = value;
            }
        }

        [LocalizableCategory("sCategoryPooling")]
        [LocalizableDescription("sPropertyMaxOpenConnections")]
        [DefaultValue(1)]
        public int MaxPoolConnections
        {
            get
            {
                return connectionPool.MaxPoolConnections;
            }
            set
            {
                EnsureNotActive();
                connectionPool.MaxPoolConnections = value;
            }
        }

        /// <summary>
        /// With force false, in-use connections are left alone and only idle pooled ones are
        /// dropped.
        /// </summary>
        public override void CloseConnections(bool force)
        {
            connectionPool.CloseConnections(force);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing drops in-use connections too, so an adapter still holding one gets an
                // ArgumentException when it returns it.
                CloseConnections(true);
            }
            base.Dispose(disposing);
        }

        //-----------

        public override IPersistenceMapper GetPersistenceMapper(ITypeSystemService typeSystemService)
        {
            // One lock covers the rebuild and the count, so concurrent requests cannot build two
            // core mappers.
            lock (this)
            {
                // The core mapper is rebuilt when none exists or a different type system instance
                // is passed. Two calls with the same service build once and give two adapters over
                // one core mapper, with ActiveCount at 2.
                if ((PmapperWithDb == null)
                    || (TypeSystemService != typeSystemService))
                {
                    // Switching type systems is refused while any adapter from this mapper is
                    // outstanding.
                    if (ActiveCount > 0)
                    {
                        throw new InvalidOperationException(
                            ResManager.GetString(this,
                            "sPersistenceMapperInUseWithOtherTypeSystem"));
                    }

                    // Both are cleared first, so a failed build leaves nothing half set and the
                    // next call tries again.
                    SetPersistenceMapperWithIDatabase(null);
                    SetTypeSystemService(null);
                    Persistence.Connection.IDatabase database = null;
                    try
                    {
                        // The exclusive connection is returned without Close, so it can stay open
                        // in the idle queue for the adapters to reuse.
                        database = connectionPool.RetrieveDatabaseConnection(true);
                        SetTypeSystemService(typeSystemService);
                        SetPersistenceMapperWithIDatabase(
                            PersistenceHandleDb.GetPersistenceMapper(TypeSystemService, database,
                                SqlDatabaseConfig, EffectiveRunTimeMappingProvider,
                                VersionGranularity, OnGetCurrentTime));

                    }
                    finally
                    {
                        if (database != null)
                        {
                            connectionPool.ReturnDatabaseConnection(database);
                        }
                    }
                }
                ActiveCount++;
                // Each request gets a fresh adapter over the shared core mapper, and each adapter
                // draws connections from this pool.
                return new PersistenceMapperAdapter(PmapperWithDb, this);
            }
        }
        
        public override void ReturnPersistenceMapper(IPersistenceMapper persistenceMapper)
        {
            lock (this)
            {
                // Each return counts down. When the last outstanding adapter comes back, idle
                // pooled connections are dropped, and any still in use are left to their holders.
                ActiveCount--;
                if (ActiveCount == 0)
                {
                    connectionPool.CloseConnections(false);
                }
            }
        }
    }
}
