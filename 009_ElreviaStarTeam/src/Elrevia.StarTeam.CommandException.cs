/*
 * Presents a Java CommandException as a .NET exception. It keeps the Java object, forwards
 * ToString, equality and hashing to it, and adapts the Java I/O exception it carries to
 * System.IO.IOException.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;
    using com.quavavio.starteam.vts.comm;

	public class CommandException : System.Exception, IWrapper
	{
		#region Implementation Details
		
		static CommandException() { SDKWrapper.Init(); }
		Object IWrapper.Unwrap() { return( m_impl ); }
		public override string ToString() { return( m_impl.ToString() ); }
		public override bool Equals(Object obj) 
		{ 
			CommandException impl = obj as CommandException; 
			return( impl != null && this.m_impl.Equals( (com.quavavio.starteam.vts.comm.CommandException)impl ) );
		}
		public override int GetHashCode() { return( m_impl.GetHashCode() ); }
		public static implicit operator com.quavavio.starteam.vts.comm.CommandException( CommandException arg ) { return( arg != null ? arg.m_impl : null ); }
		/// <summary>
		/// This field is private, so ConnectionException keeps its own typed field holding the same
		/// Java object.
		/// </summary>
		private com.quavavio.starteam.vts.comm.CommandException m_impl = null;
		public CommandException( com.quavavio.starteam.vts.comm.CommandException impl ) { m_impl = impl; }
		public static CommandException Wrap( com.quavavio.starteam.vts.comm.CommandException impl )
		{ 
			// This Wrap goes through the general Wrapper.Wrap and casts the result, so it throws
			// InvalidCastException if that call returns any other type.
			return( impl != null ? (CommandException)Wrapper.Wrap( impl ) : null );
		}
		#endregion
	
        public System.IO.IOException IOException
        {
			// A new IOExceptionAdapter is created on every read.
			get { try { return (System.IO.IOException)new IOExceptionAdapter( m_impl.getIOException() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }
	}
}
