/*
 * Shares one SmartSockets server connection among every MPXClient that connects with an equal
 * EventHandlerProfile, and counts those clients. connect and disconnect work on a static list of
 * brokers under a lock on the type. A new broker's constructor starts a daemon thread that opens
 * the connection, reports the result through m_bInitialized and m_InitializationException, and
 * then keeps calling the server's MainLoop until m_server is seen as null. When the last client is
 * released the connection is destroyed and the broker leaves the list. setRunning and setChanging
 * share a small turn-taking state so the message loop and callers making changes do not overlap.
 */
namespace com.quavavio.starteam
{
	
	using TipcSvcClass = Elrevia.StarTeam.Interop.SmartSockets.TipcSvcClass;
	using TipcSrvConn = Elrevia.StarTeam.Interop.SmartSockets.TipcSrvConn;
	using Assert = com.quavavio.util.Assert;
	
	internal class MPXMessageBroker
	{
		/// <summary>
		/// Static registry of live brokers; every read and write happens under the lock on the
		/// MPXMessageBroker type.
		/// </summary>
		private static java.util.Vector m_brokers = new java.util.Vector();
		private EventHandlerProfile m_profile;
		private TipcSrvConn m_server;
		private java.lang.Thread m_thread;
		/// <summary>
		/// Clients holding this broker. A client added twice is also removed one entry at a time,
		/// so it needs two disconnects.
		/// </summary>
		private java.util.Vector m_References;
		/// <summary>
		/// Written by the message thread once the connection attempt has finished, whether it
		/// succeeded or failed; the constructor spins on it.
		/// </summary>
		private bool m_bInitialized;
		private MPXException m_InitializationException;
		/// <summary>
		/// Turn-taking states: m_syncState is the current holder and m_syncPending is a waiter that
		/// has claimed the next turn.
		/// </summary>
		private const int SYNC_FREE = 0;
		private const int SYNC_RUNNING = 1;
		private const int SYNC_CHANGING = 2;
		/// <summary>
		/// Guards only m_syncState and m_syncPending, not the connection fields.
		/// </summary>
		private System.Object m_sync;
		private int m_syncState;
		private int m_syncPending;
		
		public static /*synchronized*/ MPXMessageBroker connect(MPXClient client, EventHandlerProfile profile)
		{
			System.Threading.Monitor.Enter(typeof(MPXMessageBroker));
			try
			{
				MPXMessageBroker broker = null;
				
				//
				// If no connection exists with this profile, create one.
				//
				
				java.util.Enumeration brokers = m_brokers.elements();
				while (brokers.hasMoreElements())
				{
					MPXMessageBroker b = (MPXMessageBroker) brokers.nextElement();
					// The first broker whose profile isEqualTo the given one is reused.
					if (profile.isEqualTo(b.m_profile))
					{
						broker = b;
						break;
					}
				}
				
				if (broker == null)
				{
					// The constructor blocks until the connection attempt ends and throws if it
					// failed, so a failed broker is never added and gets no reference.
					broker = new MPXMessageBroker(profile);
					m_brokers.addElement(broker);
				}
				
				//
				// Add reference to client object.
				//
				
				broker.addRef(client);
				
				return (broker);
			}
			finally
			{
				System.Threading.Monitor.Exit(typeof(MPXMessageBroker));
			}
		}
		
		//
		// Pings the server id to see if it is still there.
		//
		
		public virtual void  ping()
		{
			// Read once into a local so a concurrent release that nulls the field cannot change it
			// between the check and the calls.
			TipcSrvConn server = m_server;
			if (server == null)
				MPXException.throwNotConnectedException();
			
			try
			{
				// A false KeepAlive and a COMException are both reported as not responding; the
				// COMException path also passes its error number and message.
				if (!server.KeepAlive())
					MPXException.throwNotRespondingException();
			}
			catch (System.Runtime.InteropServices.COMException se)
			{
				MPXException.throwNotRespondingException(getTipcErrNum(se), se.Message);
			}
			
			// A null thread means the message loop has ended or the constructor has not finished.
			if (m_thread == null)
				MPXException.throwMessageThreadException();
		}
		
		public virtual /*synchronized*/ void  disconnect(MPXClient client)
		{
			System.Threading.Monitor.Enter(typeof(MPXMessageBroker));
			try
			{
				// Removal from the registry takes the same class lock that connect holds.
				if (release(client) == 0)
					m_brokers.removeElement(this);
			}
			finally
			{
				System.Threading.Monitor.Exit(typeof(MPXMessageBroker));
			}
		}
		
		public virtual TipcSrvConn getServer()
		{
			return (m_server);
		}
		
		protected internal virtual /*synchronized*/ void  addRef(MPXClient client)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				m_References.addElement(client);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Returns the remaining client count. At zero it nulls m_server before destroying the
		/// connection; the message loop sees the null on its next pass and exits.
		/// </summary>
		protected internal virtual /*synchronized*/ int release(MPXClient client)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				m_References.removeElement(client);
				if (m_References.size() == 0)
				{
					if (m_server != null)
					{
						// The field is cleared before Destroy so ping and the message loop see the
						// broker as disconnected even if Destroy is slow or fails.
						TipcSrvConn tmp_server = m_server;
						m_server = null;
						try
						{
							tmp_server.Destroy();
						}
						catch (System.Exception)
						{
							// Just ignore, we're exiting anyway.
						}
					}
					m_profile = null;
				}
				return (m_References.size());
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Starts the message thread and returns only after the connection attempt has finished; a
		/// failure surfaces here as an exception.
		/// </summary>
		private MPXMessageBroker(EventHandlerProfile profile)
		{
			InitBlock();
			m_profile = profile;
			m_server = null;
			m_bInitialized = false;
			m_InitializationException = null;
			
			//
			// Create a thread to handle the network connection.
			//
			
			java.lang.Thread thread = new java.lang.Thread(new AnonymousClassRunnable(this));
			thread.setDaemon(true);
			
			//
			// Set reception thread priority one higher than the current thread priority
			// so that incoming view sync messages are processed in a timely manner.
			//
			
			java.lang.Thread currentThread = java.lang.Thread.currentThread();
			// One above the caller's priority but capped at the thread group's maximum: a caller
			// at 5 in a group capped at 10 gives 6, and with a cap of 5 it stays 5.
			int threadPriority = currentThread.getPriority() + 1;
			int maxThreadPriority = currentThread.getThreadGroup().getMaxPriority();
			if (threadPriority > maxThreadPriority)
				threadPriority = maxThreadPriority;
			thread.setPriority(threadPriority);
			
			//
			// Start the message thread.
			//
			
			thread.start();
			
			//
			// Wait until the connection is established or an error occurs.
			//
			
			try
			{
				// sleep(0) yields while waiting; there is no timeout, so this waits as long as
				// CreateConnection takes.
				while (!m_bInitialized)
				{
					java.lang.Thread.sleep(0L);
				}
			}
			catch (java.lang.InterruptedException)
			{
				// Just ignore; broker will indicate error instead.
			}
			
			//
			// If initialization fails, throw an exception.
			// If the exception was thrown by CreateConnection(), rethrow it.
			// Else throw a "could not connect" exception.
			//
			
			if ((!m_bInitialized) || (m_InitializationException != null))
			{
				// Reaching here with m_bInitialized still false is only possible after an
				// interrupt, which is reported as a plain connect failure.
				if (m_InitializationException != null)
				{
					throw m_InitializationException;
				}
				else
				{
					MPXException.throwConnectException();
				}
			}

			//
			// Cache running MPXMessageBroker thread object (necessary for
			// reentry protection, which is now obsolete).
			//
			
			m_thread = thread;
		}
		
		/// <summary> Try to connect to SmartSockets server.</summary>
		private static TipcSrvConn CreateConnection(EventHandlerProfile profile)
		{
			//
			// Create and initialize the service class.
			//
			TipcSvcClass svc = new TipcSvcClass();
			
			//
			// Now create the server connection class.
			//
			
			TipcSrvConn server = null;
			// Each profile property is passed to the service as an option of the same name;
			// options the service rejects with a COMException are skipped.
			System.String[] propertyNames = profile.getPropertyNames();
			bool bMulticast = false;
			for (int i = 0; i < propertyNames.Length; i++)
			{
				System.String name = propertyNames[i];
				System.Object val = profile.getProperty(name);
				try
				{
					svc.SetOption(name, val.ToString());
				}
				catch (System.Runtime.InteropServices.COMException)
				{
				}
				
				// Is multicast connection
				if (System.String.Equals(name, "server_names") && System.Convert.ToString(val).StartsWith("pgm:", System.StringComparison.Ordinal))
				{
					// A server_names value starting with "pgm:" marks a multicast setup, which
					// selects the multicast exception if opening fails.
					bMulticast = true;
				}
			}
			
			try
			{
				server = svc.TipcSrvConnCreate("", "", "", "");
				
				// if null, failed so throw a disconnected 
				// exception.
				if (server != null)
				{
					server.Open();
				}
				else
				{
					// A null result from the create call counts as a connection failure.
					MPXException.throwConnectException();
				}
			}
			catch (System.Runtime.InteropServices.COMException se)
			{
				// A COMException from either the create or Open lands here.
				if (bMulticast)
				{
					MPXException.throwMulticastNotSupportedException();
				}
				else
				{
					MPXException.throwConnectException(getTipcErrNum(se), se.Message);
				}
			}
			return server;
		}
		
		internal static int getTipcErrNum(System.Runtime.InteropServices.COMException e)
		{
			// Keeps the low nine bits, giving 0 to 511 even for negative codes: ErrorCode
			// 0x80040203 gives 0x203 & 0x1FF = 3.
			return (e.ErrorCode & 511);
		}
		
		private void  setRunning(bool bSet)
		{
			MPXMessageBroker broker = this;
			broker.setSyncState(SYNC_RUNNING, bSet);
		}
		
		/// <summary>
		/// Callers pair setChanging(true) with setChanging(false); while it is held, the message
		/// loop cannot start another MainLoop pass.
		/// </summary>
		public virtual void  setChanging(bool bSet)
		{
			MPXMessageBroker broker = this;
			broker.setSyncState(SYNC_CHANGING, bSet);
		}
		
		/// <summary>
		/// To take a state, the call succeeds when nothing is held and either no one is pending or
		/// it is the pending one; otherwise it claims the pending slot if free, sleeps 100 ms
		/// outside the lock, and retries. For example, while the loop holds RUNNING,
		/// setChanging(true) becomes pending; when the loop releases and calls setRunning(true),
		/// RUNNING is refused because CHANGING is pending, so the changer gets the next turn.
		/// </summary>
		private void  setSyncState(int state, bool bSet)
		{
			while (true)
			{
				System.Threading.Monitor.Enter(this.m_sync);
				try
				{
					if (bSet && m_syncState == SYNC_FREE)
					{
						if (m_syncPending == SYNC_FREE || m_syncPending == state)
						{
							m_syncState = state;
							m_syncPending = SYNC_FREE;
							break;
						}
					}
					else if (!bSet)
					{
						if (m_syncState != state)
						{
							// Releasing a state other than the one held is reported through
							// Assert.internalError.
							Assert.internalError("MPXMessageBroker.setSyncState(), " + state + " != " + m_syncState);
						}
						m_syncState = SYNC_FREE;
						break;
					}
					
					if (bSet && m_syncPending == SYNC_FREE)
					{
						m_syncPending = state;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this.m_sync);
				}
				
				// Workaround for server deadlock.
				try
				{
					// The sleep happens after the lock is released so the current holder can give
					// up its state meanwhile.
					java.lang.Thread.sleep(100L);
				}
				catch (java.lang.InterruptedException)
				{
					// Just ignore the interrupt.
				}
			}
		}
		/// <summary>
		/// Sets every field to its starting value; the constructor calls it before anything else.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_profile = null;
			m_server = null;
			m_thread = null;
			m_References = new java.util.Vector();
			m_bInitialized = false;
			m_InitializationException = null;
			m_sync = new System.Object();
			m_syncState = SYNC_FREE;
			m_syncPending = SYNC_FREE;
		}
		
		/// <summary>
		/// Body of the message thread: it connects first, then runs the receive loop.
		/// </summary>
		internal class AnonymousClassRunnable : java.lang.Runnable
		{
			private MPXMessageBroker enclosingInstance;
			
			/// <summary>
			/// True only after a successful connection; it turns false when m_server is found null.
			/// </summary>
			bool bRunning = false;
			public virtual void  run()
			{
				try
				{
					enclosingInstance.m_server = CreateConnection(enclosingInstance.m_profile);
					bRunning = true; // Connection successful.
				}
				catch (MPXException e)
				{
					enclosingInstance.m_InitializationException = e;
				}
				catch (System.Exception)
				{
					// Any other failure is turned into a connect MPXException by throwing one and
					// catching it, so the constructor has an MPXException to rethrow.
					try
					{
						MPXException.throwConnectException();
					}
					catch (MPXException ce)
					{
						enclosingInstance.m_InitializationException = ce;
					}
				}
				// Set only after m_server or the exception is stored, which the constructor's wait
				// relies on.
				enclosingInstance.m_bInitialized = true;
				
				while (bRunning)
				{
					// RUNNING is held around a single MainLoop call and released in the finally
					// block, so setChanging callers get a turn between passes.
					enclosingInstance.setRunning(true);
					try
					{
						TipcSrvConn server = enclosingInstance.m_server;
						if (server != null)
						{
							try
							{
								server.MainLoop(1.0);
							}
							catch (System.Runtime.InteropServices.COMException e)
							{
								// A COMException from MainLoop is printed and the loop keeps
								// going.
								System.Console.Out.WriteLine(e.Message);
							}
						}
						else
						{
							bRunning = false;
						}
					}
					finally
					{
						enclosingInstance.setRunning(false);
					}
				}
				
				// Marks the loop as finished; ping reports this as a message thread failure.
				enclosingInstance.m_thread = null;
			}
			public AnonymousClassRunnable(MPXMessageBroker enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(MPXMessageBroker enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}
	}
}
