/*
 * Caches query definitions by type and passes server query events on to the cache and to
 * registered marshalers. handleMPXQueryEvent is synchronized on the cache. Depending on the event
 * verb it flags the ID list, one object or everything as dirty, then posts a MarshalerInvoker to
 * each event queue of the parent cache manager. When a queue runs the invoker, the event reaches
 * the registered marshalers bound to that queue. fetchAll loads a type's public and private query
 * lists with two commands and joins them, newCacheRef wraps each entry as a QueryInfo, and
 * updateInPlace clears new-data state after a refresh.
 */
namespace com.quavavio.starteam {
    using System.ComponentModel;
    using System;
    using System.Runtime.CompilerServices;
    using Component = System.ComponentModel.Component;
    using Socket = System.Net.Sockets.Socket;
    using ActionEvent = System.EventArgs;
    using Exception = System.Exception;
    using Cloneable = System.ICloneable;
    using NullReferenceException = System.NullReferenceException;
    using Attribute = System.Attribute;
    using StringBuilder = System.Text.StringBuilder;
    using List = System.Collections.IList;
    using Console = System.Console;
    using Marshal = System.Runtime.InteropServices.Marshal;
    using Stream = System.IO.Stream;
    using ArgumentException = System.ArgumentException;
    using StackTraceElement = System.Diagnostics.StackFrame;
    using HashMap = System.Collections.Hashtable;
    using Process = System.Diagnostics.Process;
    using Throwable = System.Exception;
    using System.IO;
    using System.Collections;
    using com.quavavio.starteam.vts.comm;
    using Assert = com.quavavio.util.Assert;
    using System.Threading;
    using LocalMessagePeeker = System.Threading.Monitor;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/MPXQueryEvent_Source;")]
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class QueryInfo_Cache : SimpleSecureResourceCache, MPXQueryEvent_Source {
        /// <summary>
        /// Registered marshalers. Each read or change locks this vector itself, and InitBlock
        /// creates it during construction.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal java.util.Vector m_MPXQueryEventMarshalers;

        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal QueryInfo_Cache(Server_CacheManager mgr, int nInitialSize) : 
            base(mgr, nInitialSize)
        {
            InitBlock();
        }

        /// <summary>
        /// Synchronized on this cache, so concurrent events update dirty state one at a time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void handleMPXQueryEvent(MPXQueryEvent @event) {
            System.String eventVerb = ((MPXEvent) @event).getEventVerb();

            // New and Delete flag the ID list as modified, Modify marks only that object dirty,
            // and any other verb marks the whole cache dirty.
            if (com.ms.vjsharp.lang.StringImpl.equals(eventVerb, "New"))
                OnQueryAdded(@event);
            else {
                if (com.ms.vjsharp.lang.StringImpl.equals(eventVerb, "Modify"))
                    OnQueryChanged(@event);
                else {
                    if (com.ms.vjsharp.lang.StringImpl.equals(eventVerb, "Delete"))
                        OnQueryDeleted(@event);
                    else
                        setAllDirty();
                }
            }

            // Delivery to marshalers is not done in this call; each queue receives its own
            // runnable that carries the queue and the event.
            MPXEventQueue[] eventQueues = getEventQueues();
            int i = 0;

            while (i < eventQueues.Length) {
                MPXEventQueue q = eventQueues[i];

                q.postEvent(new QueryInfo_Cache.MarshalerInvoker(this, q, @event));

                ++i;
            }
        }

        /// <summary>
        /// Adding or deleting a query changes which IDs exist, so the ID list is flagged rather
        /// than a single object.
        /// </summary>
        private void OnQueryAdded(MPXQueryEvent @event) {
            setIDsModified();
        }

        /// <summary>
        /// A change affects one query, so only the object with the event's ID is marked dirty.
        /// </summary>
        private void OnQueryChanged(MPXQueryEvent @event) {
            setObjectDirty(@event.getObjectID());
        }

        private void OnQueryDeleted(MPXQueryEvent @event) {
            setIDsModified();
        }

        private MPXEventQueue[] getEventQueues() {
            // The parent is cast to Server_CacheManager, which owns the queues.
            return ((Server_CacheManager) getParent()).getEventQueues();
        }

        /// <summary>
        /// Called from a MarshalerInvoker. It calls only the marshalers whose queue is the same
        /// object as Q, compared by reference, and holds the list lock throughout.
        /// </summary>
        private void invokeMPXQueryEventMarshalers(MPXEventQueue Q, MPXQueryEvent @event) {
            object lockObject = m_MPXQueryEventMarshalers;

            global::System.Threading.Monitor.Enter(lockObject);

            try {
                java.util.Enumeration listeners = m_MPXQueryEventMarshalers.elements();

                while (listeners.hasMoreElements()) {
                    MPXQueryEvent_Marshaler l = (MPXQueryEvent_Marshaler) listeners.nextElement();

                    if (l.getEventQueue() == Q)
                        l.handleMPXQueryEvent(@event);
                }
            } finally {
                global::System.Threading.Monitor.Exit(lockObject);
            }
        }

        /// <summary>
        /// Duplicates are not checked, so a marshaler added twice is called twice for each event on
        /// its queue.
        /// </summary>
        public virtual void addMPXQueryEventMarshaler(MPXQueryEvent_Marshaler m) {
            object lockObject = m_MPXQueryEventMarshalers;

            global::System.Threading.Monitor.Enter(lockObject);

            try {
                m_MPXQueryEventMarshalers.addElement(m);
            } finally {
                global::System.Threading.Monitor.Exit(lockObject);
            }
        }

        /// <summary>
        /// Removes the first matching entry; removing a marshaler that was never added leaves the
        /// list unchanged.
        /// </summary>
        public virtual void removeMPXQueryEventMarshaler(MPXQueryEvent_Marshaler m) {
            object lockObject = m_MPXQueryEventMarshalers;

            global::System.Threading.Monitor.Enter(lockObject);

            try {
                m_MPXQueryEventMarshalers.removeElement(m);
            } finally {
                global::System.Threading.Monitor.Exit(lockObject);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override Cacheable[] fetchAll(object repository) {
            // Only a Type repository is handled; any other kind is reported as an internal error
            // and null is returned.
            if (repository is Type) {
                Type pType = (Type) repository;
                Server s = pType.getServer();
                int pTypeClassID = pType.getClassID();
                // The first command, run with true, fills publicQueryInfos; the second, run with
                // false, fills privateQueryInfos. They run one after the other against the type's
                // server.
                CmdQueryGetList cmd1 = new CmdQueryGetList(s, pTypeClassID, true);

                cmd1.execute();

                QueryInfo_Data[] publicQueryInfos = cmd1.getResult();
                CmdQueryGetList cmd = new CmdQueryGetList(s, pTypeClassID, false);

                cmd.execute();

                QueryInfo_Data[] privateQueryInfos = cmd.getResult();
                // Public entries come first, then private ones. For example, 3 public and 2
                // private give 5 entries, with the private ones at indexes 3 and 4.
                int length = publicQueryInfos.Length + privateQueryInfos.Length;

                if (length < 0)
                    throw new java.lang.NegativeArraySizeException();
                else {
                    // Created as a QueryInfo_Data array, so arraycopy's store checks accept both
                    // source arrays.
                    Cacheable[] all = new QueryInfo_Data[length];

                    java.lang.System.arraycopy(
                        (System.Object) publicQueryInfos, 
                        0, 
                        (System.Object) all, 0, 
                        publicQueryInfos.Length
                    );

                    java.lang.System.arraycopy(
                        (System.Object) privateQueryInfos, 
                        0, 
                        (System.Object) all, 
                        publicQueryInfos.Length, 
                        privateQueryInfos.Length
                    );

                    return all;
                }
            } else {
                Assert.internalError("QueryInfo_Cache.fetchAll(), class=" + com.ms.vjsharp.lang.ObjectImpl.getClass(repository).getName());
                return null;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override CacheRef newCacheRef(object repository, Cacheable obj) {
            // Wraps one fetched entry as a QueryInfo bound to the type; obj has to be a
            // QueryInfo_Data or the cast throws.
            if (repository is Type) {
                Type pType = (Type) repository;

                return new QueryInfo(pType, (QueryInfo_Data) obj);
            } else {
                Assert.internalError("QueryInfo_Cache.fetchAll(), class=" + com.ms.vjsharp.lang.ObjectImpl.getClass(repository).getName());
                return null;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected internal override void updateInPlace(object repository, java.util.Vector refs, Cacheable[] objs) {
            // The base update runs first. Each ref is then cast to QueryInfo and has clearNewData
            // called on it, so every entry in refs must be a QueryInfo.
            base.updateInPlace(repository, refs, objs);

            java.util.Enumeration elements = refs.elements();

            while (elements.hasMoreElements()) {
                QueryInfo q = (QueryInfo) elements.nextElement();

                q.clearNewData();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32770)]
        private void InitBlock() {
            m_MPXQueryEventMarshalers = new java.util.Vector();
        }

        /// <summary>
        /// Runnable posted to one event queue that, when run, passes its stored event to the
        /// cache's marshalers for that same queue.
        /// </summary>
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        internal class MarshalerInvoker : java.lang.Runnable {
            private QueryInfo_Cache m_cache;

            [com.ms.vjsharp.cor.JavaFlags(16)]
            internal MPXEventQueue m_queue;

            [com.ms.vjsharp.cor.JavaFlags(16)]
            internal MPXQueryEvent m_event;

            public virtual void run() {
                // Dispatches through the cache so that the marshaler list lock is taken at the
                // moment the queue runs this item.
                m_cache.invokeMPXQueryEventMarshalers(m_queue, m_event);
            }

            public MarshalerInvoker(QueryInfo_Cache cache, MPXEventQueue queue, MPXQueryEvent @event) {
                m_cache = cache;
                com.ms.vjsharp.lang.ObjectImpl.getClass(cache);
                m_queue = queue;
                m_event = @event;
            }

            [com.ms.vjsharp.cor.JavaFlags(32772)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            protected internal virtual System.Object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(32769)]
            public override System.String ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
