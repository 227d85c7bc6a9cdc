using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Eco.Persistence.Configuration;
using Eco.Persistence.Connection;

namespace Eco.Persistence
{
    /// <summary>
    /// <see cref="PersistenceMapperDb"/> for an ADO.NET 2 provider: subclasses name the provider's
    /// connection type and make the IDatabase of a connection. The connection set on the component is
    /// lent to the first database; while it is busy, further databases get connections of their own
    /// with the same connection string.
    /// </summary>
    public abstract class PersistenceMapperAdo2 : PersistenceMapperDb
    {
        private DbConnection dbConnection;
        private bool connectionBusy;

        /// <summary>The provider's connection type (connections of other types are not hooked up).</summary>
        protected abstract Type ConnectionType();

        /// <summary>The IDatabase that works on the connection.</summary>
        protected abstract IDatabase InternalCreateIDatabase(DbConnection connection, SqlDatabaseConfig config);

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DbConnection DbConnection
        {
            get { return dbConnection; }
            set
            {
                EnsureNotActive();
                if (value != null && !ConnectionType().IsInstanceOfType(value))
                {
                    throw new ArgumentException(string.Format("The connection must be a {0}", ConnectionType()));
                }
                dbConnection = value;
                connectionBusy = false;
            }
        }

        [Browsable(false)]
        public override bool HasConnection
        {
            get { return dbConnection != null; }
        }

        public bool CanHookup(Component component)
        {
            return dbConnection == null && component != null && ConnectionType().IsInstanceOfType(component);
        }

        public void AutoHookup(Component component)
        {
            DbConnection = (DbConnection)component;
        }

        public bool IsHookedUpTo(Component component)
        {
            return component != null && component.Equals(dbConnection);
        }

        /// <summary>A new, closed connection of the provider with the connection string of the component's one.</summary>
        private DbConnection CloneConnection()
        {
            ICloneable cloneable = dbConnection as ICloneable;
            if (cloneable != null)
            {
                return (DbConnection)cloneable.Clone();
            }
            DbConnection result = (DbConnection)Activator.CreateInstance(ConnectionType());
            result.ConnectionString = dbConnection.ConnectionString;
            return result;
        }

        protected override IDatabase MakeDatabase()
        {
            if (dbConnection == null)
            {
                throw new InvalidOperationException(PersistenceStringRes.sConnectionNotSetInPMapper);
            }
            lock (this)
            {
                if (connectionBusy)
                {
                    return InternalCreateIDatabase(CloneConnection(), SqlDatabaseConfig);
                }
                connectionBusy = true;
                return InternalCreateIDatabase(dbConnection, SqlDatabaseConfig);
            }
        }

        /// <summary>A database on a connection of its own disposes it; the component's connection is closed and kept.</summary>
        protected override void ReturnDatabase(IDatabase database)
        {
            if (database == null)
            {
                throw new ArgumentNullException("database");
            }
            if (database.DbConnection != dbConnection)
            {
                database.DisposeConnection();
                return;
            }
            lock (this)
            {
                database.Close();
                connectionBusy = false;
            }
        }
    }
}
