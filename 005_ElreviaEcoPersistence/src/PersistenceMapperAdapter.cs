/*
 * Wraps a core mapper that needs an explicit database as an IPersistenceMapper that does not. Each
 * data call borrows a connection from the owning PersistenceMapperDb's pool and passes it to the
 * wrapped mapper. It returns the connection in a finally block, so a call that throws still frees
 * the slot. Sync queries skip the pool and go to the owner's sync handler. After DeActivate, every
 * call that needs the wrapped mapper throws, but the sync members keep answering.
 */
using System;
using Eco.DataRepresentation;
using Eco.Internal.DefaultImpl;
using Eco.Persistence;
using Eco.Persistence.Connection;

namespace Eco.Persistence
{
    public sealed class PersistenceMapperAdapter
        : MarshalByRefObject, IPersistenceMapper
    {
        public PersistenceMapperAdapter(IPersistenceMapperWithIDatabase
            persistenceMapperWithIDatabase, PersistenceMapperDb
            persistenceMapperDb)
        {
            _persistenceMapperDb = persistenceMapperDb;
            this.persistenceMapperWithIDatabase = persistenceMapperWithIDatabase;
        }

        /// <summary>
        /// Non-exclusive, so adapters share the pool up to MaxOpenConnections and block when it is
        /// full.
        /// </summary>
        private Persistence.Connection.IDatabase RetrieveDatabase()
        {
            return _persistenceMapperDb.ConnectionPool.RetrieveDatabaseConnection(false);
        }

        private void ReturnDatabase(Persistence.Connection.IDatabase database)
        {
            _persistenceMapperDb.ConnectionPool.ReturnDatabaseConnection(database);
        }
        private readonly PersistenceMapperDb _persistenceMapperDb = null;
        IPersistenceMapperWithIDatabase persistenceMapperWithIDatabase;

        /// <summary>
        /// Single gate for the wrapped mapper, so a deactivated adapter fails with its own message
        /// instead of a null reference.
        /// </summary>
        IPersistenceMapperWithIDatabase GetPersistenceMapperWithIDatabase()
        {
            if (persistenceMapperWithIDatabase == null)
            {
                throw new Exception("Attempt to use deactivated PersistenceMapperAdapter");
            }
            return persistenceMapperWithIDatabase;
        }

        public void DeActivate()
        {
            // Only drops the reference; nothing is returned to the pool or the owner here.
            persistenceMapperWithIDatabase = null;
        }


        #region IPersistenceMapper Members

        void IPersistenceMapper.Fetch(Eco.DataRepresentation.ObjectIdList idList, out Eco.DataRepresentation.Datablock datablock, int[] memberIdList)
        {
            // The database is retrieved before the try block, so if retrieval throws there is
            // nothing to return.
            Persistence.Connection.IDatabase database = RetrieveDatabase();
            try
            {
                GetPersistenceMapperWithIDatabase().Fetch(database, idList, out datablock, memberIdList);
                // The datablock is stripped while the connection is still held, before the caller
                // receives it.
                datablock.Strip();
            }
            finally
            {
                ReturnDatabase(database);
            }
        }

        
        void IPersistenceMapper.FetchIDListWithCondition(AbstractCondition condition, out ObjectIdList idList, int maxResults, int offset)
        {
            Persistence.Connection.IDatabase database = RetrieveDatabase();
            try
            {
                GetPersistenceMapperWithIDatabase().FetchIDListWithCondition(
                            database, condition, out idList, maxResults, offset);
            }
            finally
            {
                ReturnDatabase(database);
            }
        }

        void IPersistenceMapper.VersionForTime(System.DateTime clockTime, out int version)
        {
            Persistence.Connection.IDatabase database = RetrieveDatabase();
            try
            {
                GetPersistenceMapperWithIDatabase().VersionForTime(database, clockTime, out version);
            }
            finally
            {
                ReturnDatabase(database);
            }
        }

        void IPersistenceMapper.TimeForVersion(int version, out System.DateTime clockTime)
        {
            Persistence.Connection.IDatabase database = RetrieveDatabase();
            try
            {
                GetPersistenceMapperWithIDatabase().TimeForVersion(database, version, out clockTime);
            }
            finally
            {
                ReturnDatabase(database);
            }
        }

        bool IPersistenceMapper.SupportsSync
        {
            get
            {
                return _persistenceMapperDb.SyncActive;
            }
        }

        void IPersistenceMapper.Update(Eco.DataRepresentation.Datablock datablock, UpdatePrecondition precondition, out Eco.DataRepresentation.IdTranslationList TranslationList, out int Version, out SyncVersion syncVersion, out UpdateResult result)
        {
            Persistence.Connection.IDatabase database = RetrieveDatabase();
            try
            {
                // The sync handler is passed only when it is active; with SyncActive false the
                // wrapped mapper receives null for it.
                GetPersistenceMapperWithIDatabase().Update(database, datablock, precondition,
                    out TranslationList, out Version, out result, out syncVersion, _persistenceMapperDb.SyncHandler.Active ? _persistenceMapperDb.SyncHandler : null);
            }
            finally
            {
                ReturnDatabase(database);
            }
        }

        void IPersistenceMapper.GetChangesSince(SyncVersion syncVersion, SyncVersion[] excludeList, out DBChangeCollection changes, out SyncVersion LastSyncVersion)
        {
            // Answered from the sync handler using the owner's current type system; no database is
            // borrowed.
            changes = _persistenceMapperDb.SyncHandler.GetChangesSince(syncVersion, excludeList, out LastSyncVersion, _persistenceMapperDb.TypeSystemService.TypeSystem);
        }

        SyncVersion IPersistenceMapper.CurrentSyncVersion
        {
            get
            {
                return _persistenceMapperDb.SyncHandler.CurrentSyncVersion();
            }
        }

        #endregion
    }
}
