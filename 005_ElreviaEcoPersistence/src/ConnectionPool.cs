/*
 * Hands out database connections for one owner mapper and takes them back, under a lock on the
 * pool object. Idle connections wait in a queue and in-use ones are tracked in a list. New ones
 * are made through the owner only while fewer than MaxOpenConnections are in use; otherwise the
 * caller blocks in Monitor.Wait until a return pulses it. Every retrieved connection must come
 * back through ReturnDatabaseConnection, which either requeues it or gives it to the owner to
 * drop.
 */
using System;
using System.Collections;
using System.Threading;
using Eco.Globalization;
using Eco.Persistence.Connection;

namespace Eco.Persistence
{
    class ConnectionPool
    {
        /// <summary>
        /// Makes new databases and takes back those the pool does not keep; both calls happen while
        /// the pool lock is held.
        /// </summary>
        PersistenceMapperDb owner;
        public ConnectionPool(PersistenceMapperDb owner)
        {
            this.owner = owner;
        }
        int maxOpenConnections = 1;
        public int MaxOpenConnections
        {
            get { return maxOpenConnections; }
            set { maxOpenConnections = value; }
        }

        int maxPoolConnections = 1;
        public int MaxPoolConnections
        {
            get { return maxPoolConnections; }
            set { maxPoolConnections = value; }
        }

        readonly Queue connectionPool = new Queue();
        readonly ArrayList openConnections = new ArrayList();
        /// <summary>
        /// Number of callers blocked in RetrieveDatabaseConnection; returns pulse only when it is
        /// above zero.
        /// </summary>
        int waiting = 0;

        public Eco.Persistence.Connection.IDatabase RetrieveDatabaseConnection(bool exclusive)
        {
            lock (this)
            {
                Eco.Persistence.Connection.IDatabase result = null;
                // An exclusive request does not wait. With even one connection in use it throws,
                // even if MaxOpenConnections would allow another.
                if (exclusive && openConnections.Count > 0)
                {
                    throw new InvalidOperationException(ResManager.GetString(this, "sDatabaseAlreadyBusy"));
                }
                // Example with both limits at 1: the first caller makes a database. A second
                // caller finds the queue empty and one connection in use, so it waits. When the
                // first returns, the database is queued and the waiter is pulsed; it loops and
                // dequeues it.
                while (result == null)
                {
                    if (connectionPool.Count > 0)
                    {
                        result = (Eco.Persistence.Connection.IDatabase)connectionPool.Dequeue();
                    }
                    else if (openConnections.Count < this.MaxOpenConnections)
                    {
                        result = owner.PoolMakeDatabase();
                    }
                    else
                    {
                        waiting ++;
                        Monitor.Wait(this);
                        waiting --;
                    }
                }
                if (openConnections.Contains(result))
                {
                    throw new Exception("Internal error, connection already in use");
                }
                openConnections.Add(result);
                // Pooled databases may be closed, because some callers close them before
                // returning, so each is reopened here. If Open fails, the database goes back
                // through ReturnDatabaseConnection: it leaves the in-use list and a waiter is
                // woken before the exception propagates.
                if(!result.Connected)
                {
                    try
                    {
                        result.Open();
                    }
                    catch
                    {
                        ReturnDatabaseConnection(result);
                        throw;
                    }
                }
                return result;
            }
        }

        internal void ReturnDatabaseConnection(Eco.Persistence.Connection.IDatabase database)
        {
            lock (this)
            {
                int i = openConnections.IndexOf(database);
                if(i == -1)
                {
                    throw new System.ArgumentException(ResManager.GetString(this,
                        "sDatabaseNotFromPool"));
                }
                openConnections.RemoveAt(i);

                // A database still in a transaction is not requeued. It goes to the owner, a
                // waiter is woken because a slot has freed, and the caller gets an exception.
                if (database.InTransaction)
                {
                    owner.PoolReturnDatabase(database);
                    if (waiting > 0)
                    {
                        Monitor.Pulse(this);
                    }
                    throw new ArgumentException(ResManager.GetString(this, "sTransactionNotFinished"));
                }

                // Up to MaxPoolConnections idle databases are kept; any beyond that go to the
                // owner.
                if (connectionPool.Count < MaxPoolConnections)
                {
                    connectionPool.Enqueue(database);
                }
                else
                {
                    owner.PoolReturnDatabase(database);
                }
                if (waiting > 0)
                {
                    Monitor.Pulse(this);
                }
            }            
        }
        /// <summary>
        /// All idle databases go back to the owner. In-use ones go back only when force is set;
        /// after that the pool forgets them, so a later return of one of them throws.
        /// </summary>
        internal void CloseConnections(bool force)
        {
            lock (this)
            {
                while (connectionPool.Count > 0)
                {
                    owner.PoolReturnDatabase(
                        (Eco.Persistence.Connection.IDatabase)connectionPool.Dequeue());
                }
                if (force)
                {
                    foreach (Eco.Persistence.Connection.IDatabase database in openConnections)
                    {
                        owner.PoolReturnDatabase(database);
                    }
                    openConnections.Clear();
                }
            }
        }

    }
}
