/*
 * Read-only wrapper around a Java ContainerACLSecLogID that exposes its container ID, class ID and
 * object ID as Int32 values. Each getter forwards to the Java object and rethrows any Java
 * throwable through Wrapper.Wrap. Equality, hashing and the string form all come from the wrapped
 * object.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;

	public class ContainerACLSecLogID : IWrapper
	{
		#region Implementation Details
		static ContainerACLSecLogID() { SDKWrapper.Init(); }
		Object IWrapper.Unwrap() { return( m_impl ); }
		public override string ToString() { return( m_impl.ToString() ); }
		public override bool Equals(Object obj) 
		{ 
			ContainerACLSecLogID impl = obj as ContainerACLSecLogID; 
			// Equality compares the unwrapped Java objects, so two wrappers of equal IDs are equal
			// even when they are different instances.
			return( impl != null && this.m_impl.Equals( (com.quavavio.starteam.ContainerACLSecLogID)impl ) );
		}
		public override int GetHashCode() { return( m_impl.GetHashCode() ); }
		public static implicit operator com.quavavio.starteam.ContainerACLSecLogID( ContainerACLSecLogID arg ) { return( arg != null ? arg.m_impl : null ); }
		private com.quavavio.starteam.ContainerACLSecLogID m_impl = null;
		/// <summary>
		/// The public constructor stores impl even when it is null; Wrap maps null to null.
		/// </summary>
		public ContainerACLSecLogID( com.quavavio.starteam.ContainerACLSecLogID impl ) { m_impl = impl; }
		public static ContainerACLSecLogID Wrap( com.quavavio.starteam.ContainerACLSecLogID impl )
		{
			return( impl != null ? new ContainerACLSecLogID( impl ) : null );
		}
		#endregion
	
        public System.Int32 ContainerID
        {
			// The Java values pass through unchanged, with no range check.
			get { try { return (System.Int32)( m_impl.getContainerID() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public System.Int32 ClassID
        {
			get { try { return (System.Int32)( m_impl.getClassID() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public System.Int32 ObjectID
        {
			get { try { return (System.Int32)( m_impl.getObjectID() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }
	}
}
