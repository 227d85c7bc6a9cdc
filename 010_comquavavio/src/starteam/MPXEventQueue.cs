namespace com.quavavio.starteam
{
	/// <summary>
	/// This class marshals events to its own thread.
	/// </summary>
	/// <seealso cref="MPXEventMarshaler">
	/// </seealso>
	public class MPXEventQueue
	{
		private java.util.Vector m_events;
		private EventThread m_thread;
		private int m_nReferences;
		/// <summary> The Server_CacheManager that owns this queue.</summary>
		private Server_CacheManager m_source;

		/// <summary> Construct an event queue from the given Server_CacheManager.</summary>
		public MPXEventQueue(Server_CacheManager mgr)
		{
			initFields();
			m_source = mgr;
		}
		
		/// <summary> Start the event queue, if it's not already running.  The number of calls
		/// to start() is counted; there must be an equal number of calls to stop() before the
		/// queue stops.  User code does not normally call this method. 
		/// </summary>
		/// <seealso cref="stop">
		/// </seealso>
		public virtual void  start()
		{
			// Start and stop lock the same object, so the reference count and thread creation
			// cannot interleave.
			lock(this)
			{
				// Once killed, m_source is null and the queue can never be restarted.
				if (m_source != null)
				{
					if (m_thread == null)
					{
						m_thread = new EventThread(this);
						// A daemon thread lets the process exit even if stop() is never called.
						m_thread.setDaemon(true); // allows program to exit without explicit calls to Disconnect or Logoff
						m_thread.start();
						m_source.addEventQueue(this);
					}
					m_nReferences++;
				}
			}
		}
		
		/// <summary>Stop the event queue only after as many calls to this method as calls
		/// to start().  User code does not normally call this method. 
		/// </summary>
		/// <seealso cref="start">
		/// </seealso>
		public virtual void  stop()
		{
			lock(this)
			{
				// Extra stop() calls past zero are ignored instead of driving the count negative.
				if (m_nReferences > 0)
				{
					if ((--m_nReferences) == 0)
					{
						kill();
					}
				}
			}
		}
		
		/// <summary>This method immediately stops the event queue. User code does not
		/// normally call this method.
		/// </summary>
		/// <seealso cref="stop">
		/// </seealso>
		internal virtual void  kill()
		{
			// The thread is signalled under its own monitor so a waiting getEvent wakes up, sees
			// m_bRunning false and returns null.
			lock(this)
			{
			    if (m_source != null)
			    {
				    m_source.removeEventQueue(this);
				    m_source = null;
			    }
			    if (m_thread != null)
			    {
			        lock (m_thread)
			        {
				    m_thread.m_bRunning = false;
				    com.ms.vjsharp.lang.ObjectImpl.notify(m_thread);
				    m_thread = null;
			        }
			    }
			}
		}
		
		/// <summary>Marshal a Runnable to this event queue.</summary>
		public virtual void  postEvent(java.lang.Runnable r)
		{
			// The event is added under the vector's lock, then the thread's monitor is notified so
			// a waiting worker wakes up.
			lock(this)
			{
				lock(m_events)
				{
					m_events.addElement(r);
				}
				if (m_thread != null)
				{
				    lock(m_thread)
				    {
					com.ms.vjsharp.lang.ObjectImpl.notify(m_thread);
				    }
				}
			}
		}
		
		/// <summary> The marshaler thread.</summary>
		internal class EventThread:java.lang.Thread
		{
			private MPXEventQueue enclosingInstance;
			/// <summary> Cleared when the thread should stop. </summary>
			internal bool m_bRunning;						
			
			/// <summary>
			/// The head of the queue is taken first, giving FIFO order; null is returned only after
			/// the thread has been told to stop.
			/// </summary>
			private java.lang.Runnable getEvent()
			{
				java.lang.Runnable r = null;
				while (m_bRunning)
				{
					lock(enclosingInstance.m_events)
					{
						if (enclosingInstance.m_events.size() > 0)
						{
							r = ((java.lang.Runnable) enclosingInstance.m_events.elementAt(0));
							enclosingInstance.m_events.removeElementAt(0);
							return r;
						}
					}
					lock(this)
					{
						// Size is checked again under the thread's monitor; postEvent notifies
						// under that same monitor, so an event added after the first check but
						// before the wait is not missed.
						if (enclosingInstance.m_events.size() == 0)
						{
							try
							{
								com.ms.vjsharp.lang.ObjectImpl.wait(this);
							}
							catch (java.lang.InterruptedException)
							{
							}
						}
					}
				}

				return r;
			}

			/// <summary>
			/// Runs the posted events in order until the queue is killed; a failing event is
			/// reported and does not end the thread.
			/// </summary>
			public override void run()
			{
				java.lang.Runnable r;
				while ((r = getEvent()) != null)
				{
					try
					{
						r.run();
					}
					catch (System.Exception ex)
					{
						java.lang.System.@out.println(Res.getString(ResIDs.UNCAUGHT_EXCEPTION_IN_EVENT_HANDLER));
						java.lang.System.@out.println(ex.Message);
					}
				}
			}

			internal EventThread(MPXEventQueue a)
			{
				enclosingInstance = a;
				initFields();
			}
			private void  initFields()
			{
				m_bRunning = true;
			}
		}

        private void initFields()
        {
            m_events =                     new java.util.Vector();
            m_thread =                     null;
            m_nReferences =                    0;
            m_source =                     null;
        }
    }
}
