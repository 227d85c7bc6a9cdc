/*
 * Extends the ACE wrapper for a Java EffectiveACE with read-only properties. Some report where an
 * effective access-control entry comes from: object or container ACL, group privileges, object
 * ownership, a missing ACE or ACL, or whether it is implied or explicit. Others report the user or
 * group, object type, object, container and description it concerns. Each getter forwards to the
 * Java object, wraps or adapts the result, and rethrows Java throwables through Wrapper.Wrap.
 */
namespace Elrevia.StarTeam
{
	using System;
	using Elrevia.StarTeam.Util.JSharp;

	public class EffectiveACE : ACE
	{
		#region Implementation Details
		public static implicit operator com.quavavio.starteam.EffectiveACE( EffectiveACE arg ) { return( arg != null ? arg.m_impl : null ); }
		private com.quavavio.starteam.EffectiveACE m_impl = null;
		/// <summary>
		/// The base gets the same Java object so inherited ACE members work on it; the typed field
		/// here is needed for the EffectiveACE-only calls.
		/// </summary>
		public EffectiveACE( com.quavavio.starteam.EffectiveACE impl ) : base( impl ) { m_impl = impl; }
		public static EffectiveACE Wrap( com.quavavio.starteam.EffectiveACE impl )
		{
			return( impl != null ? new EffectiveACE( impl ) : null );
		}
		#endregion
	
        public bool IsFromObjectACL
        {
			get { try { return (bool)( m_impl.isFromObjectACL() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public Elrevia.StarTeam.Type ObjectType
        {
			// Inside namespace Elrevia.StarTeam, Type resolves to Elrevia.StarTeam.Type ahead of
			// System.Type from the using directive.
			get { try { return Type.Wrap( m_impl.getObjectType() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public System.String UserOrGroupName
        {
			get { try { return (System.String)( m_impl.getUserOrGroupName() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public bool IsFromGroupPrivileges
        {
			get { try { return (bool)( m_impl.isFromGroupPrivileges() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public Elrevia.StarTeam.ISecurable Object
        {
			// A new ISecurableAdapter is created on every read, so two reads give different
			// instances.
			get { try { return new ISecurableAdapter( m_impl.getObject() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public System.String Description
        {
			get { try { return (System.String)( m_impl.getDescription() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public Elrevia.StarTeam.ISecurableContainer Container
        {
			// As with Object, each read creates a new adapter.
			get { try { return new ISecurableContainerAdapter( m_impl.getContainer() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public bool IsFromMissingACE
        {
			get { try { return (bool)( m_impl.isFromMissingACE() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public Elrevia.StarTeam.User User
        {
			// User.Wrap and Group.Wrap turn the Java results into their .NET wrappers.
			get { try { return Elrevia.StarTeam.User.Wrap( m_impl.getUser() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public bool IsFromObjectOwnership
        {
			get { try { return (bool)( m_impl.isFromObjectOwnership() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public bool IsFromContainerACL
        {
			get { try { return (bool)( m_impl.isFromContainerACL() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public bool IsImpliedACE
        {
			get { try { return (bool)( m_impl.isImpliedACE() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public bool IsExplicitACE
        {
			get { try { return (bool)( m_impl.isExplicitACE() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public Elrevia.StarTeam.Group Group
        {
			get { try { return Elrevia.StarTeam.Group.Wrap( m_impl.getGroup() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }

        public bool IsFromMissingACL
        {
			get { try { return (bool)( m_impl.isFromMissingACL() ); } catch (java.lang.Throwable e) { throw Wrapper.Wrap( e ); } }
        }
	}
}
