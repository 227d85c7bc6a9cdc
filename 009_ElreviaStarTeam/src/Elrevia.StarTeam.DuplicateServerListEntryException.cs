/*
 * A .NET exception around a Java DuplicateServerListEntryException. It adopts an existing one
 * through Wrap or builds one from a message. ToString, equality and hashing forward to the Java
 * object.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;

	public class DuplicateServerListEntryException : System.Exception, IWrapper
	{
		#region Implementation Details
		static DuplicateServerListEntryException() { SDKWrapper.Init(); }
		Object IWrapper.Unwrap() { return( m_impl ); }
		public override string ToString() { return( m_impl.ToString() ); }
		public override bool Equals(Object obj) 
		{ 
			DuplicateServerListEntryException impl = obj as DuplicateServerListEntryException; 
			return( impl != null && this.m_impl.Equals( (com.quavavio.starteam.DuplicateServerListEntryException)impl ) );
		}
		public override int GetHashCode() { return( m_impl.GetHashCode() ); }
		public static implicit operator com.quavavio.starteam.DuplicateServerListEntryException( DuplicateServerListEntryException arg ) { return( arg != null ? arg.m_impl : null ); }
		private com.quavavio.starteam.DuplicateServerListEntryException m_impl = null;
		/// <summary>
		/// This constructor stores impl even when null, while Wrap maps null to null.
		/// </summary>
		public DuplicateServerListEntryException( com.quavavio.starteam.DuplicateServerListEntryException impl ) { m_impl = impl; }
		public static DuplicateServerListEntryException Wrap( com.quavavio.starteam.DuplicateServerListEntryException impl )
		{ 
			return( impl != null ? new DuplicateServerListEntryException( impl ) : null );
		}
		#endregion
	
		/// <summary>
		/// The message goes only to the Java object, so the inherited System.Exception.Message
		/// keeps its default while ToString shows the Java text.
		/// </summary>
		public DuplicateServerListEntryException( System.String message )
		{
			m_impl = new com.quavavio.starteam.DuplicateServerListEntryException( (string)message );
		}
	}
}
