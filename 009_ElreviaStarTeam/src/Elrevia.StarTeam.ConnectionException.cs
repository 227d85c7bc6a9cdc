/*
 * Extends the CommandException wrapper for a Java ConnectionException. It passes the same Java
 * object to the base and keeps its own typed reference, so it can report how many reconnect
 * attempts were made and the I/O exceptions those attempts raised.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
    using com.quavavio.starteam.vts.comm;

	public class ConnectionException : CommandException
	{
		#region Implementation Details
		public static implicit operator com.quavavio.starteam.vts.comm.ConnectionException( ConnectionException arg ) { return( arg != null ? arg.m_impl : null ); }
		private com.quavavio.starteam.vts.comm.ConnectionException m_impl = null;
		/// <summary>
		/// The base receives impl so inherited members act on the same Java object.
		/// </summary>
		public ConnectionException( com.quavavio.starteam.vts.comm.ConnectionException impl ) : base( impl ) { m_impl = impl; }
		public static ConnectionException Wrap( com.quavavio.starteam.vts.comm.ConnectionException impl )
		{ 
			return( impl != null ? new ConnectionException( impl ) : null );
		}
		#endregion
	
        public System.Int32 ReconnectAttemptCount
        {
			get { try { return (System.Int32)( m_impl.getReconnectAttemptCount() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public IOExceptionCollection ReconnectExceptions
        {
			// A null Java array gives a null collection, not an empty one.
			get { try { return IOExceptionCollection.Wrap( m_impl.getReconnectExceptions() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }
	}
}
