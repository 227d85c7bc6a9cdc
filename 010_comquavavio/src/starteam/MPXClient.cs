/*
 * Keeps one event-subscription client for a repository's subject tree on a messaging connection
 * obtained from MPXMessageBroker, and moves it through the ordered states UNINITIALIZED, DISABLED,
 * PAUSED and RUNNING. The constructor builds the subject strings, lets subclasses register binary
 * message handlers through addMPXMessageCb, derives an RC4 key from a server event-handler
 * property and connects to the broker, leaving the client DISABLED. setRunningState moves one
 * state at a time. Entering PAUSED subscribes and registers the error, server-control and
 * subscribe-status callbacks, entering RUNNING registers the per-subject message callbacks, and
 * going down undoes each step in reverse until shutdown disconnects. Nested callback classes turn
 * incoming messages into decrypted payloads, server-control events or transmitter online/offline
 * changes, all routed back into the client.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace com.quavavio.starteam
{
	using System;

	public class MPXClient : System.Object
	{
		/// <summary>
		/// Receives each message payload after BinaryMessageProcessCb has RC4-decrypted it in
		/// place; a handler is bound to a subject through addMPXMessageCb.
		/// </summary>
		public interface MPXBinaryMessageCb
		{
			/// <exception cref="com.quavavio.starteam.MPXException">
			/// </exception>
			void  handle(sbyte[] msg);
		}

		// member variables
        private static readonly System.String SERVER_SUBJECT_BASE = "/QuavavioServer_";

        // utility variables
        private System.String m_strSubjectBase;
        /// <summary>
        /// Subject base plus a trailing wildcard, for example /STEvent/ABC/ becomes
        /// /STEvent/ABC/..., so one subscription covers the whole tree while the client is PAUSED
        /// or RUNNING.
        /// </summary>
        private System.String m_strRootSubject;
        /// <summary>
        /// Watched through the monitor while subscribed; subscribe-status messages for this subject
        /// tell whether the transmitter went up or down.
        /// </summary>
        private System.String m_strServerSubject;
        /// <summary>
        /// Null before the constructor connects and again after shutdown; getServer dereferences
        /// it, so every server call needs a live broker.
        /// </summary>
        private com.quavavio.starteam.MPXMessageBroker m_broker;
        /// <summary>
        /// Cleared by fatal connection errors and by subscribe-status messages; isRunning and ping
        /// both consult it.
        /// </summary>
        private bool m_bIsOnLine;   // is the EventTransmitter up or down


        // some state variables
        protected internal const int UNINITIALIZED = 0;
        protected internal const int DISABLED = 1;      // process not subscribed, no callbacks
        protected internal const int PAUSED = 2;   // subscribe is on and server control cb, but cbs not consumed
        protected internal const int RUNNING = 3;     // normal subscribe state and consumption of cbs on
        /// <summary>
        /// Only setRunningState, internalPause, internalResume and shutdown change this after
        /// construction.
        /// </summary>
        private int m_nCurrentState;

        // callback variables
        private System.Collections.ArrayList m_callbacks = null;     // vector of cbs
        /// <summary>
        /// Parallel to m_callbacks: entry i is the full wildcard subject for callback i.
        /// </summary>
        private System.Collections.ArrayList m_subjects = null;       // vector of Subjects
        /// <summary>
        /// Null means the process callbacks are not registered; a non-null list holds one handle
        /// per callback, in the same order.
        /// </summary>
        private System.Collections.ArrayList m_callbackHandles = null;  // vector of handles, same length as m_callbacks, m_subjects
        /// <summary>
        /// Each nullable handle is null while its callback is unregistered, which makes enabling
        /// and disabling repeatable without duplicates.
        /// </summary>
        private System.Int32? m_ServerControlCb = null;   // integer (could be null)
        private System.Int32? m_SubjectSubscribeCb = null;
        private System.Int32? m_errorCb = null;    // for fatal connection errors

        // cryptography variables
        private sbyte[] m_encryptionKey;



        /// <summary>
        /// The subject must have the form made by getSubjectForRepository or
        /// getSubjectForWorkstation, starting with /STEvent/ and ending with a slash.
        /// </summary>
        public MPXClient(System.String strSubject, com.quavavio.starteam.Server server, com.quavavio.starteam.EventHandlerProfile profile)
        {
            initFields();

            // Make sure we have a root repository subject
            if (!strSubject.StartsWith("/STEvent/", System.StringComparison.Ordinal))
            {
                // Without the /STEvent/ prefix the root subject would not lie in the event tree,
                // so this is reported as an internal error.
                com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("MPXClient.MPXClient(), 1. strSubject=").Append(strSubject).ToString());
            }

            // The trailing slash is required because addProcessCb and enableServerControlCb append
            // names straight after the base.
            if (!strSubject.EndsWith("/", System.StringComparison.Ordinal))
            {
                com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("MPXClient.MPXClient(), 2. strSubject=").Append(strSubject).ToString());
            }

            m_strSubjectBase = strSubject;

            // Plain string concatenation: the base already ends in a slash, so the result ends in
            // /... .
            m_strRootSubject = new System.Text.StringBuilder().Append(m_strSubjectBase).Append("...").ToString();

            // Track server disappearance and appearance in Subject Subscription message
            m_strServerSubject = getServerSubject(server);
            // Runs before any handles exist, as addProcessCb requires; a subclass override
            // registers its handlers here through addMPXMessageCb.
            addMPXMessageCbs();

            // Executes a server command to fetch the transmitter key, so the server connection
            // must already be usable at construction.
            setEncryptionKey(server);

            // The broker receives this client so that it can later be disconnected with the same
            // object in shutdown.
            m_broker = com.quavavio.starteam.MPXMessageBroker.connect(this, profile);

            // The client ends construction connected but not subscribed; start() then climbs from
            // here to RUNNING.
            m_nCurrentState = DISABLED;    // establishes the desired state

            // Set internal state
            m_bIsOnLine = true;
        }

        public static System.String getSubjectForRepository(com.quavavio.starteam.Server server)
        {
            com.quavavio.util.GUID repID = server.getRepositoryID();
            // Builds /STEvent/ + canonical repository GUID + /, e.g. GUID text X gives
            // /STEvent/X/.
            return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("/STEvent/").Append(repID.canonicalFormat()).ToString()).Append("/").ToString();
        }

        public static System.String getSubjectForWorkstation(com.quavavio.starteam.Server server)
        {
            ClientContext cc = server.getClientContext();
            com.quavavio.util.GUID wID = cc.getWorkStationID();
            // Nests the workstation GUID under the repository subject, e.g. /STEvent/X/W/, still
            // ending in a slash for the constructor check.
            return new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(getSubjectForRepository(server)).Append(wID.canonicalFormat()).ToString()).Append("/").ToString();
        }

        private static System.String getServerSubject(com.quavavio.starteam.Server server)
        {
            com.quavavio.util.GUID repID = server.getRepositoryID();
            // The server prefix plus the repository GUID, with no trailing slash;
            // handleSubjectSubscribeMsg compares incoming subjects against this exact string.
            return new System.Text.StringBuilder().Append(SERVER_SUBJECT_BASE).Append(repID.canonicalFormat()).ToString();
        }

        /// <summary>
        /// Empty hook; subclasses override it to register message handlers during construction.
        /// </summary>
        protected internal virtual void addMPXMessageCbs()
        {
        }

        protected internal virtual void handleMPXServerControlEvent(MPXServerControlEvent controlEvent)
        {
            // Only function 2 is acted on here; other codes, including the synthesized transmitter
            // online/offline codes, are left for overrides.
            int controlFunction = controlEvent.getControlFunction();

            switch (controlFunction)
            {
                case 2:    // pausing
                    try
                    {
                        // A pause failure is passed to handleMPXException, and the key is still
                        // cleared afterwards.
                        internalPause();
                    }
                    catch (MPXException e)
                    {
                        handleMPXException(e);
                    }

                    // With the key cleared, getEncryptionKey reports an internal error for any
                    // binary message decrypted later.
                    setEncryptionKey(null);
                    break;
            }
        }

        protected internal virtual bool handleMPXException(MPXException exception)
        {
            // Returning false here means the exception is not handled; overrides return their own
            // result.
            return false;
        }

        public virtual void start()
        {
            // From DISABLED this subscribes, registers the paused-state callbacks and then the
            // message callbacks in one call.
            setRunningState(RUNNING);
        }

        public virtual bool isStarted()
        {
            // True for PAUSED and RUNNING because the states are ordered numerically.
            return m_nCurrentState >= PAUSED;
        }

        public virtual bool isRunning()
        {
            // A RUNNING client whose transmitter went offline is not counted as running.
            return m_bIsOnLine && m_nCurrentState == RUNNING;
        }

        public virtual void stop()
        {
            // Walks RUNNING or PAUSED down through DISABLED to shutdown, leaving the client
            // UNINITIALIZED.
            setRunningState(UNINITIALIZED);
        }

        public virtual void ping()
        {
            // Without a broker there is no connection to ping, so the not-connected helper on
            // MPXException is called instead.
            if (m_broker != null)
            {
                m_broker.ping();
            }
            else
            {
                com.quavavio.starteam.MPXException.throwNotConnectedException();
            }

            // The broker may answer while the transmitter is offline, so the online flag is
            // checked separately.
            if (!m_bIsOnLine)
            {
                com.quavavio.starteam.MPXException.throwEventTransmitterNotRespondingException();
            }
        }

        protected internal virtual Elrevia.StarTeam.Interop.SmartSockets.ITipcSrvConn getServer()
        {
            // Requires m_broker to be set; after shutdown this dereferences null.
            return m_broker.getServer();
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual void  setRunningState(int nState)
        {
            // Transitions are serialized on this instance; the lock is reentrant, which shutdown
            // relies on when it calls back in here.
            lock (this)
            {
                // Requesting the current state is a no-op and skips the checks below.
                if (m_nCurrentState == nState)
                {
                    return ;
                }
                // Once UNINITIALIZED, no further transition is allowed, so a stopped client cannot
                // be started again.
                if (m_nCurrentState <= UNINITIALIZED)
                {
                    com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("MPXClient.setRunningState(), m_nCurrentState=").Append(m_nCurrentState).ToString());
                }
                if (m_broker == null)
                {
                    com.quavavio.util.Assert.internalError("MPXClient.setRunningState(), m_broker=null");
                }
                if (m_strRootSubject.Length <= 0)
                {
                    com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("MPXClient.setRunningState(), m_strRootSubject.length()=").Append(m_strRootSubject.Length).ToString());
                }

                // A local copy is kept because shutdown sets m_broker to null, and the finally
                // block must still clear the changing flag on the same broker.
                com.quavavio.starteam.MPXMessageBroker broker = m_broker;
                broker.setChanging(true);
                try
                {
                    // Upward moves run step by step: DISABLED to RUNNING first subscribes and
                    // becomes PAUSED, then the second test sees PAUSED and resumes.
                    if (m_nCurrentState < nState)
                    {
                        if (m_nCurrentState == DISABLED && nState >= PAUSED)
                        {
                            subscribe(true);
                            enablePausedStateCallbacks(true);
                            m_nCurrentState = PAUSED;
                        }

                        if (m_nCurrentState == PAUSED && nState >= RUNNING)
                        {
                            internalResume();
                        }
                    }
                    else
                    {
                        // Downward moves peel off one layer per test, e.g. RUNNING to
                        // UNINITIALIZED pauses, then unsubscribes to DISABLED, then shuts down.
                        if (m_nCurrentState == RUNNING && nState <= PAUSED)
                        {
                            internalPause();
                        }

                        if (m_nCurrentState == PAUSED && nState <= DISABLED)
                        {
                            enablePausedStateCallbacks(false);
                            subscribe(false);
                            m_nCurrentState = DISABLED;
                        }

                        // shutdown itself sets the state to UNINITIALIZED and disconnects the
                        // broker.
                        if (m_nCurrentState == DISABLED && nState <= UNINITIALIZED)
                        {
                            shutdown();
                        }
                    }
                }
                finally
                {
                    broker.setChanging(false);
                }
            }
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        private void  internalPause()
        {
            // The state is set only after the callbacks are removed, so a failed removal leaves
            // the state unchanged.
            lock (this)
            {
                enableRunningStateCallbacks(false);
                m_nCurrentState = PAUSED;
            }
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        private void  internalResume()
        {
                // The state becomes RUNNING only if registering every message callback succeeded.
                lock (this)
                {
                    enableRunningStateCallbacks(true);
                    m_nCurrentState = RUNNING;
                }
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual void  subscribe(bool bEnable)
        {
            try
            {
                Elrevia.StarTeam.Interop.SmartSockets.ITipcSrvConn server = getServer();
                // A fresh monitor object is created on each call to set or clear the watch.
                Elrevia.StarTeam.Interop.SmartSockets.ITipcSrvMon mon = server.TipcSrvMonCreate();
                if (bEnable)
                {
                    // Subscribing comes first and unwatching comes first on disable, so each undo
                    // runs in the reverse order of the set-up.
                    server.SubjectSetSubscribe(m_strRootSubject, true);
                    mon.SubscribeSetWatch(m_strServerSubject, true);
                }
                else
                {
                    mon.SubscribeSetWatch(m_strServerSubject, false);
                    server.SubjectSetSubscribe(m_strRootSubject, false);
                }
                // Flushing sends the pending subscription changes to the server before the method
                // returns.
                server.Flush();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COM failures from the connection become MPXException with the broker-derived
                // error number.
                throwTipcException(e);
            }
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual void  enablePausedStateCallbacks(bool bEnable)
        {
            // The error callback is added first and removed last, so fatal connection errors are
            // caught whenever any other paused-state callback is registered.
            if (bEnable)
            {
                enableErrorCb(true);
            }
            enableServerControlCb(bEnable);
            enableSubjectSubscribeStatusCb(bEnable);
            if (!bEnable)
            {
                enableErrorCb(false);
            }
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual void  enableRunningStateCallbacks(bool bEnable)
        {
            // RUNNING differs from PAUSED only by the per-subject message callbacks registered
            // here.
            enableProcessCbs(bEnable);
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual void  shutdown()
        {
            lock (this)
            {
                // From PAUSED or RUNNING this calls setRunningState, which steps down and calls
                // back into shutdown once DISABLED; the reentrant lock allows the nesting.
                if (m_nCurrentState > DISABLED)
                {
                    setRunningState(UNINITIALIZED);
                }
                else if (m_nCurrentState == DISABLED)
                {
                    if (m_broker == null)
                    {
                        com.quavavio.util.Assert.internalError("MPXClient.shutdown(), m_nCurrentState == DISABLED, m_broker == null");
                    }

                    // The client is marked offline before disconnecting, so isRunning and ping
                    // stop reporting it as available.
                    m_bIsOnLine = false;
                    m_broker.disconnect(this);
                    m_broker = null;

                    m_nCurrentState = UNINITIALIZED;
                }
                // After either branch the client must be UNINITIALIZED with no broker, otherwise
                // an internal error is reported.
                if (m_nCurrentState != UNINITIALIZED)
                {
                    com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append("MPXClient.shutdown(),  m_nCurrentState=").Append(m_nCurrentState).ToString());
                }

                if (m_broker != null)
                {
                    com.quavavio.util.Assert.internalError("MPXClient.shutdown(), m_broker!=null");
                }
            }
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        private static void  throwTipcException(System.Runtime.InteropServices.COMException e)
        {
            // The broker maps the COM exception to a numeric error code; the exception message is
            // kept as the text.
            com.quavavio.starteam.MPXException.throwMPXException(com.quavavio.starteam.MPXMessageBroker.getTipcErrNum(e), e.Message);
        }

        protected internal virtual void  addMPXMessageCb(MPXBinaryMessageCb handler, System.String subject)
        {
            // Wraps the handler so that incoming binary messages are decrypted before it sees
            // them.
            addProcessCb(new BinaryMessageProcessCb(this, handler), subject);
        }

        private void  addProcessCb(Elrevia.StarTeam.Interop.SmartSockets.ITipcProcessCb cb, System.String strSubject)
        {
            // Handlers can only be added while process callbacks are unregistered; a later
            // addition would have no handle and break the equal-length rule.
            if (m_callbackHandles != null)
            {
                com.quavavio.util.Assert.internalError("MPXClient.addProcessCb(), m_callbackHandles != null");
            }

            // The subject is made relative to the base, e.g. base /STEvent/X/ and Foo give
            // /STEvent/X/Foo/... .
            strSubject = new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(m_strSubjectBase).Append(strSubject).ToString()).Append("/...").ToString();

            m_callbacks.Add(cb);
            m_subjects.Add(strSubject);
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual void  enableProcessCbs(bool bEnable)
        {
            // The two lists are appended together in addProcessCb, so their counts must always
            // match.
            if (m_callbacks.Count != m_subjects.Count)
            {
                com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("MPXClient.enableProcessCbs(), m_callbacks.size() != m_subjects.size(), m_callbacks.size()=").Append(m_callbacks.Count).ToString()).Append(", m_subjects.size()=").ToString()).Append(m_subjects.Count).ToString());
            }
            if (bEnable)
            {
                // Already registered handles are left as they are, so enabling twice creates no
                // duplicates.
                if (m_callbackHandles == null)
                {
                    Elrevia.StarTeam.Interop.SmartSockets.ITipcSrvConn itsc = getServer();

                    m_callbackHandles = new System.Collections.ArrayList();

                    System.Collections.IEnumerator cbs = m_callbacks.GetEnumerator();
                    System.Collections.IEnumerator subjs = m_subjects.GetEnumerator();

                    // Both enumerators advance together, pairing callback i with subject i.
                    while (cbs.MoveNext())
                    {
                        subjs.MoveNext();
                        Elrevia.StarTeam.Interop.SmartSockets.ITipcProcessCb cb = (Elrevia.StarTeam.Interop.SmartSockets.ITipcProcessCb)cbs.Current;
                        System.String subj = (System.String)subjs.Current;
                        // One subject callback per pair; its integer handle is kept for CbDestroy
                        // when disabling.
                        int cbHandle = itsc.SubjectCbCreate(cb, subj, null, (short)1, null);
                        m_callbackHandles.Add(cbHandle);
                    }
                    if (m_callbacks.Count != m_callbackHandles.Count)
                    {
                        com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("MPXClient.enableProcessCbs(), m_callbackHandles == null, m_callbacks.size()=").Append(m_callbacks.Count).ToString()).Append(", m_callbackHandles.size()=").ToString()).Append(m_callbackHandles.Count).ToString());
                    }
                }
            }
            else if (m_callbackHandles != null)
            {
                // Each handle was created for one callback, so a count mismatch means the lists
                // were changed while registered.
                if (m_callbacks.Count != m_callbackHandles.Count)
                {
                    com.quavavio.util.Assert.internalError(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("MPXClient.enableProcessCbs(), m_callbackHandles != null, m_callbacks.size() != m_callbackHandles.size(), m_callbacks.size()=").Append(m_callbacks.Count).ToString()).Append(", m_callbackHandles.size()=").ToString()).Append(m_callbackHandles.Count).ToString());
                }
                Elrevia.StarTeam.Interop.SmartSockets.ITipcSrvConn server = getServer();
                System.Collections.IEnumerator e = m_callbackHandles.GetEnumerator();
                while (e.MoveNext())
                {
                    // Handles were stored boxed in the ArrayList and are unboxed here.
                    System.Int32 handle = (System.Int32)e.Current;
                    try
                    {
                        // If destroying one handle fails, the error goes through
                        // throwTipcException and the handle list is not cleared.
                        server.CbDestroy(handle);
                    }
                    catch (System.Runtime.InteropServices.COMException t)
                    {
                        throwTipcException(t);
                    }
                }
                // Null marks the callbacks as unregistered so that a later enable re-creates them.
                m_callbackHandles = null;
            }
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual void  enableServerControlCb(bool bEnable)
        {
            if (bEnable)
            {
                if (m_ServerControlCb == null)
                {
                    // Covers every subject under ServerControl/ in this client's tree, e.g.
                    // /STEvent/X/ServerControl/... .
                    System.String strSubject = new System.Text.StringBuilder().Append(m_strSubjectBase).Append("ServerControl/...").ToString();
                    m_ServerControlCb = getServer().SubjectCbCreate(new ServerControlProcessCb(this), strSubject, null, (short)1, null);
                }
            }
            else if (m_ServerControlCb != null)
            {
                try
                {
                    getServer().CbDestroy(m_ServerControlCb.Value);
                }
                catch (System.Runtime.InteropServices.COMException t)
                {
                    throwTipcException(t);
                }
                m_ServerControlCb = null;
            }
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual void  enableSubjectSubscribeStatusCb(bool bEnable)
        {
            if (bEnable)
            {
                if (m_SubjectSubscribeCb == null)
                {
                    try
                    {
                        // The message type is looked up by number and passed to ProcessCbCreate,
                        // so this callback fires for every message of that type, not just one
                        // subject.
                        int control_msg_type = -409;
                        Elrevia.StarTeam.Interop.SmartSockets.ITipcSvc itsm = new Elrevia.StarTeam.Interop.SmartSockets.TipcSvcClass();
                        Elrevia.StarTeam.Interop.SmartSockets.TipcMt type = itsm.MtLookupByNum(control_msg_type);
                        m_SubjectSubscribeCb = getServer().ProcessCbCreate(new SubjectSubscribeProcessCb(this), type, (short)1, null);
                    }
                    catch (System.Runtime.InteropServices.COMException t)
                    {
                        throwTipcException(t);
                    }
                }
            }
            else if (m_SubjectSubscribeCb != null)
            {
                try
                {
                    getServer().CbDestroy(m_SubjectSubscribeCb.Value);
                }
                catch (System.Runtime.InteropServices.COMException t)
                {
                    throwTipcException(t);
                }
                m_SubjectSubscribeCb = null;
            }
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        private void  handleSubjectSubscribeMsg(Elrevia.StarTeam.Interop.SmartSockets.TipcMsg msg)
        {
            try
            {
                // verify that the subject is the server subject for a particular repository
                System.String strSubject = msg.NextStr();
                // Message fields are read in order; only a subject equal to this repository's
                // server subject is processed further.
                if (System.String.Equals(m_strServerSubject, strSubject))
                {
                    // the server is either coming up or down
                    System.String[] patterns = null;
                    int count = 0;
                    // The pattern array, then the up subject and down subject, must be read in
                    // this sequence to advance the message cursor correctly.
                    msg.NextStrArray(ref patterns, out count);
                    System.String upSubject = msg.NextStr();
                    System.String downSubject = msg.NextStr();

                    // Defaults to offline, so a subject matching neither the up or down subject
                    // nor any pattern counts as going offline.
                    bool transmitterOnline = false;
                    // the event transmitter may or may not be coming up
                    if (System.String.Equals(strSubject, upSubject))
                    {
                        // the transmitter is coming online
                        transmitterOnline = true;
                    }
                    else if (System.String.Equals(strSubject, downSubject))
                    {
                        // the transmitter is going offline
                        transmitterOnline = false;
                    }
                    else
                    {
                        int i;
                        // An exact match with any listed pattern counts as the transmitter being
                        // online.
                        for (i = 0; i < count; i++)
                        {
                            System.String pattern = patterns[i];

                            if (System.String.Equals(strSubject, pattern))
                            {
                                transmitterOnline = true;
                                break;
                            }
                        }
                    }
                    // Only a change from the current flag triggers a notification, so repeated
                    // status messages are ignored.
                    if (transmitterOnline != m_bIsOnLine)
                    {
                        if (transmitterOnline)
                            onTransmitterOnline();
                        else
                            onTransmitterOffline();
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throwTipcException(e);
            }
        }

        private void  onTransmitterOnline()
        {
            // The flag is set before the synthesized event is dispatched, so a handler that
            // queries isRunning already sees the new status.
            m_bIsOnLine = true;

            // Pretend we received a transmitter status event
            int controlFunction = 11;    // transmitter on line
            // A synthesized event carries control function 11; since the base handler acts only on
            // function 2, any response comes from an override.
            MPXServerControlEvent evt = new MPXServerControlEvent(controlFunction);
            handleMPXServerControlEvent(evt);
        }

        private void  onTransmitterOffline()
        {
            m_bIsOnLine = false;

            // Pretend we received a transmitter status event
            int controlFunction = 12;    // transmitter off line
            // Control function 12 is synthesized the same way for the offline case.
            MPXServerControlEvent evt = new MPXServerControlEvent(controlFunction);
            handleMPXServerControlEvent(evt);
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual void  enableErrorCb(bool bEnable)
        {
            if (bEnable)
            {
                if (m_errorCb == null)
                {
                    // Registered while PAUSED or RUNNING; a fatal connection error reported
                    // through it marks the transmitter offline.
                    m_errorCb = getServer().ErrorCbCreate(new FatalErrorCb(this), (short)-1, null);
                }
            }
            else if (m_errorCb != null)
            {
                try
                {
                    getServer().CbDestroy(m_errorCb.Value);
                }
                catch (System.Runtime.InteropServices.COMException t)
                {
                    throwTipcException(t);
                }
                m_errorCb = null;
            }
        }

        private void  handleFatalConnectionError(int cErr, int osErr, int socketErr, int ssErr, System.Object arg)
        {
            // The error codes are ignored; every fatal error is handled as the transmitter going
            // offline.
            onTransmitterOffline();
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual sbyte[] getMessage(Elrevia.StarTeam.Interop.SmartSockets.TipcMsg msg)
        {
            sbyte[] data = null;
            try
            {
                byte[] dataBytes = null;
                int length = 0;

                // Reads the next binary field; length gives the number of valid bytes in
                // dataBytes.
                msg.NextBinary(ref dataBytes, out length);
                data = new sbyte[length];

                // Each byte is reinterpreted as signed, e.g. 200 becomes -56, with the bit pattern
                // unchanged.
                for (int i = 0; i < length; i++)
                    data[i] = (sbyte)dataBytes[i];
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throwTipcException(e);
            }
            return data;
        }

        /// <exception cref="com.quavavio.starteam.MPXException">
        /// </exception>
        protected internal virtual System.String getText(Elrevia.StarTeam.Interop.SmartSockets.TipcMsg msg)
        {
            System.String text = null;
            try
            {
                // Reads the next string field of the message, used as the server-control event
                // text.
                text = msg.NextStr();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throwTipcException(e);
            }
            return text;
        }

        protected internal virtual sbyte[] getEncryptionKey()
        {
            // The key is null after a pause control event; reading it then is reported as an
            // internal error.
            if (m_encryptionKey == null)
            {
                com.quavavio.util.Assert.internalError("MPXClient.getEncryptionKey(), m_encryptionKey == null");
            }
            return m_encryptionKey;
        }

        protected internal virtual void setEncryptionKey(com.quavavio.starteam.Server server)
        {
            if (server != null)
            {
                // A non-null server causes a fresh key fetch; null clears the key.
                m_encryptionKey = getMPXKey(server);
            }
            else
            {
                m_encryptionKey = null;
            }
        }

        private sbyte[] getMPXKey(com.quavavio.starteam.Server server)
        {
            System.String[] propList = new System.String[1];
            propList[0] = "key";

            // Requests only the key property of the transmitter event handler from the server.
            com.quavavio.starteam.PropertyValues pvs = getEventProperties(server, "QuavavioMPX Transmitter", propList);
            sbyte[] tempKey = (sbyte[])pvs.get("key");

            com.quavavio.util.MD5 mdk = new com.quavavio.util.MD5();
            mdk.computeBufferMD5(tempKey);
            // The key is 16 bytes long: the first five come from the MD5 digest of the fetched
            // property, and bytes 5 to 15 keep their default value.
            sbyte[] ret = new sbyte[16];
            sbyte[] data = mdk.getData();
            for (int i = 0; i < 5; i++)
                ret[i] = data[i];
            return ret;
        }

        private com.quavavio.starteam.PropertyValues getEventProperties(com.quavavio.starteam.Server s, System.String name, System.String[] props)
        {
            // The command runs synchronously, and its property values are read after execute
            // returns.
            com.quavavio.starteam.CmdGetEventHandlerProps cmd = new com.quavavio.starteam.CmdGetEventHandlerProps(s, name, props);
            cmd.execute();
            return cmd.getPropertyValues();
        }

        private void initFields()
        {
            // Resets every field, so construction starts from UNINITIALIZED with empty callback
            // lists and no handles.
            m_strSubjectBase = null;
            m_strRootSubject = null;
            m_strServerSubject = null;
            m_broker = null;
            m_bIsOnLine = false;
            m_nCurrentState = UNINITIALIZED;
            m_callbacks = new System.Collections.ArrayList();
            m_subjects = new System.Collections.ArrayList();
            m_callbackHandles = null;
            m_ServerControlCb = null;
            m_SubjectSubscribeCb = null;
            m_errorCb = null;
            m_encryptionKey = null;

        }

        /// <summary>
        /// Adapts a process callback to MPXBinaryMessageCb by extracting, decrypting and forwarding
        /// the payload.
        /// </summary>
        internal class BinaryMessageProcessCb :  System.Object, Elrevia.StarTeam.Interop.SmartSockets.TipcProcessCb
        {
            private MPXClient client;
            internal readonly MPXBinaryMessageCb handler;

            public BinaryMessageProcessCb(MPXClient client, MPXBinaryMessageCb handler)
            {
                this.client = client;
                this.handler = handler;
            }

            /// <exception cref="com.quavavio.starteam.MPXException">
            /// </exception>
            public virtual void TipcMsg(System.Object reserved, Elrevia.StarTeam.Interop.SmartSockets.TipcMsg msg, System.Object arg)
            {
                try
                {
                    sbyte[] data = client.getMessage(msg);
                    // The key is read for every message, so a pause that cleared it affects all
                    // later messages.
                    sbyte[] key = client.getEncryptionKey();
                    RC4.Key rc4Key = new RC4.Key(key);
                    // RC4 decrypts the buffer in place over its full length before the handler
                    // receives it.
                    RC4.rc4(data, data.Length, rc4Key);
                    handler.handle(data);
                }
                catch (com.quavavio.starteam.MPXException e)
                {
                    // Failures in extraction or in the handler go to the client's exception hook
                    // instead of back into the messaging library.
                    client.handleMPXException(e);
                }
            }
        }

        internal class ServerControlProcessCb :  System.Object, Elrevia.StarTeam.Interop.SmartSockets.TipcProcessCb
        {
            private MPXClient client;

            public ServerControlProcessCb(MPXClient client)
            {
                this.client = client;
            }

            public virtual void TipcMsg(System.Object reserved, Elrevia.StarTeam.Interop.SmartSockets.TipcMsg msg, System.Object arg)
            {
                try
                {
                    // The message text is turned into a control event and passed to the client's
                    // overridable handler.
                    MPXServerControlEvent evt = new MPXServerControlEvent(client.getText(msg));
                    client.handleMPXServerControlEvent(evt);
                }
                catch (com.quavavio.starteam.MPXException e)
                {
                    client.handleMPXException(e);
                }
            }
        }

        internal class SubjectSubscribeProcessCb :  System.Object, Elrevia.StarTeam.Interop.SmartSockets.TipcProcessCb
        {
            private MPXClient client;

            public SubjectSubscribeProcessCb(MPXClient client)
            {
                this.client = client;
            }

            /// <exception cref="com.quavavio.starteam.MPXException">
            /// </exception>
            public virtual void TipcMsg(System.Object reserved, Elrevia.StarTeam.Interop.SmartSockets.TipcMsg msg, System.Object arg)
            {
                try
                {
                    // All the parsing and the online/offline decision happen in the client; this
                    // class only routes the message there.
                    client.handleSubjectSubscribeMsg(msg);
                }
                catch (com.quavavio.starteam.MPXException e)
                {
                    client.handleMPXException(e);
                }
            }
        }

        internal class FatalErrorCb :  System.Object, Elrevia.StarTeam.Interop.SmartSockets.TipcErrorCb
        {
            private MPXClient client;

            public FatalErrorCb(MPXClient client)
            {
                this.client = client;
            }

            public virtual void TipcError(int cErr, int osErr, int socketErr, int ssErr, System.Object arg)
            {
                // Forwards every error code to the client, which treats all of them as the
                // transmitter going offline.
                client.handleFatalConnectionError(cErr, osErr, socketErr, ssErr, arg);
            }
        }
    }
}
