using System;
namespace com.quavavio.starteam
{
	/// <summary>
	/// This is the interface for marshaling all MPX events to the user interface or a
	/// utility function, or any other (non-MPX) thread.
	/// </summary>
    public interface MPXEventMarshaler
    {
		/// <summary>Retrieve the event queue.</summary>
		MPXEventQueue getEventQueue();
		/// <summary>Marshal a Java exception to the user interface thread.</summary>
		void onUncaughtEventHandlerException(java.lang.Throwable ex);
		/// <summary>Marshal a C# exception to the user interface thread.</summary>
		void onUncaughtEventHandlerException(System.Exception ex);
	}

    /// <summary>
    /// The default handlers write to standard output and do not rethrow, so a failing handler does
    /// not end the event thread.
    /// </summary>
    internal abstract class MPXEventMarshalerImpl : MPXEventMarshaler
    {
		/// <summary>The Server object that needs an event queue.</summary>
		internal Server m_server;
		public MPXEventMarshalerImpl(Server server)
		{
			initFields();
			m_server = server;
		}
		public virtual MPXEventQueue getEventQueue()
		{
			// The queue belongs to the server; this marshaler only forwards to it.
			return m_server.getEventQueue();
		}
		public virtual void  onUncaughtEventHandlerException(java.lang.Throwable ex)
		{
			java.lang.System.@out.println(Res.getString(ResIDs.UNCAUGHT_EXCEPTION_IN_EVENT_HANDLER));
			java.lang.System.@out.println(ex.getMessage());
			ex.printStackTrace();
		}
        public virtual void onUncaughtEventHandlerException(System.Exception ex)
		{
			java.lang.System.@out.println(Res.getString(ResIDs.UNCAUGHT_EXCEPTION_IN_EVENT_HANDLER));
			java.lang.System.@out.println(ex.Message);
			java.lang.System.@out.println(ex.StackTrace);
		}

        private void initFields()
        {
            m_server =                     null;
        }
    }
}
