namespace com.quavavio.starteam {
    using com.ms.vjsharp.lang;
    using com.quavavio.util;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    public abstract class CacheManager {
        
        /// <summary>
        /// Data members.
        /// </summary>
        private int m_referenceCount;
        
        /// <summary>
        /// Logical tick set by the collection's touch(), used to choose the least recently used
        /// manager to evict.
        /// </summary>
        private long m_lastReferenced;
        
        private long m_timestamp;
        
        private object m_timestampLock;
        
        protected internal MPXClient m_MPXClient;
        
        /// <summary>
        /// The server argument is not kept; the MPX client receives a server in enableMPX.
        /// </summary>
        public CacheManager(Server s) {
            initializeMembers();
        }
        
        public abstract void setAllDirty();
        
        /// <summary>
        /// Returns true if MPX can be used for the given cache and current state.
        /// </summary>
        public virtual bool useMPX(Cache c) {
            return isMPXRunning();
        }
        
        /// <summary>
        /// Returns true if MPX reconcile can be used for the given timestamp.
        /// </summary>
        public virtual bool useMPX(long timestamp) {
            return isMPXRunning();
        }
        
        protected internal abstract MPXClient newMPXClient(Server server, EventHandlerProfile profile);
        
        /// <summary>
        /// Increments and returns the event counter.
        /// </summary>
        public virtual long getTimestamp() {
            lock(m_timestampLock) {
                // Increment and read happen under a dedicated lock so that concurrent callers
                // never get the same timestamp.
                return (++m_timestamp);
            }
        }
        
        /// <summary>
        /// Add and return the number of references that are open on this repository.
        /// </summary>
        public virtual int addRef() {
            // Not synchronized here; CacheManagerCollection calls addRef and release while holding
            // its class lock.
            return ++m_referenceCount;
        }
        
        /// <summary>
        /// Reduce and return the number of references that are open on this repository.
        /// </summary>
        public virtual int release() {
            --m_referenceCount;
            // Going below zero means release() was called more often than addRef().
            if ((m_referenceCount < 0)) {
                Assert.internalError("CacheManager.release()");
            }
            return m_referenceCount;
        }
        
        /// <summary>
        /// Returns the reference count.
        /// </summary>
        public virtual int getReferenceCount() {
            return m_referenceCount;
        }
        
        public virtual void setLastReferenced(long time) {
            m_lastReferenced = time;
        }
        
        public virtual long getLastReferenced() {
            return m_lastReferenced;
        }
        
        public virtual void discard() {
            disableMPX();
        }
        
        /// <summary>
        /// Attempt to connect to the server via an MPX client (ie. up the performance!). 
        /// </summary>
        public virtual void enableMPX(Server server, EventHandlerProfile profile) {
            // A client may exist but be stopped; it is then started again rather than replaced.
            bool started = false;
            lock(this) {
                if ((isMPXEnabled() == false)) {
                    MPXClient mpxClient = m_MPXClient;
                    if ((mpxClient == null)) {
                        // Creation and start happen under the lock so concurrent callers build and start only one client.
                        mpxClient = newMPXClient(server, profile);
                        m_MPXClient = mpxClient;
                    }
                    mpxClient.start();
                    started = true;
                }
            }
            if (started) {
                // While MPX was off, changes could have been missed, so every entry is marked
                // dirty to force a fetch.
                setAllDirty();
            }
        }
        
        /// <summary>
        /// Returns true only if the MPX client is connected and running.
        /// </summary>
        public virtual bool isMPXEnabled() {
            // The field is read once into a local, because disableMPX may null it concurrently.
            MPXClient mpxClient = m_MPXClient;
            return  (
                        (mpxClient != null) 
                        && mpxClient.isStarted());
        }
        
        /// <summary>
        /// Returns true if the MPX client is running.
        /// </summary>
        public virtual bool isMPXRunning() {
            MPXClient mpxClient = m_MPXClient;
            return  (
                        (mpxClient != null) 
                        && mpxClient.isRunning());
        }
        
        /// <summary>
        /// Ask if the MPX client is OK.
        /// </summary>
        public virtual void pingMPXServer() {
            MPXClient mpxClient = m_MPXClient;
            if ((mpxClient != null)) {
                mpxClient.ping();
            }
            else {
                MPXException.throwNotConnectedException();
            }
        }
        
        /// <summary>
        /// Disconnect from the MPX channel.
        /// You may call this method multiple times, it has no effect if you are not
        /// currently connected to the MPX channel.
        /// </summary>
        public virtual void disableMPX() {
            MPXClient mpxClient = m_MPXClient;
            if ((mpxClient != null)) {
                try {
                    mpxClient.stop();
                }
                catch (MPXException) {
                    // wasn't started, etc.
                }
                // The client is dropped even when stop() threw, so the next enableMPX builds a new
                // one.
                m_MPXClient = null;
            }
        }
        
        /// <summary>
        /// Member initializer routine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void initializeMembers() {
            m_referenceCount = 0;
            m_lastReferenced = 0;
            m_timestamp = 0;
            m_timestampLock = new object();
            m_MPXClient = null;
        }
        
        /// <summary>
        /// Forward method calls to java.lang.Object.
        /// </summary>
        protected internal virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
