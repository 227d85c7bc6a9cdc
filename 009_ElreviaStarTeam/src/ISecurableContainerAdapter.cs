/**
 * Adapter type for com.quavavio.starteam.ISecurableContainer and vis versa.
 * 
 * @see com.quavavio.starteam.ISecurableContainer
 */
namespace Elrevia.StarTeam {
  using System;
  using com.quavavio.starteam;

  /// <summary>
  /// Adapts between the .NET ISecurableContainer interface and its Java counterpart in either
  /// direction, for per-type permission checks and container-level ACLs. Each constructor stores
  /// the argument in the field of its own side and builds a private Wrapper or Unwrapper around it
  /// for the other side: m_in serves Java callers and m_out serves .NET callers. Explicit interface
  /// members only forward to the field of their side, so both interfaces reach one object. Every
  /// container method takes a typeName string, which is passed through unchanged in both
  /// directions. ACL values are converted to or from AclEntry arrays on each call.
  /// </summary>
  public class ISecurableContainerAdapter : ISecurableContainer, com.quavavio.starteam.ISecurableContainer {
    /*
     * Private members
     */
    private com.quavavio.starteam.ISecurableContainer m_in = null;
    /// <summary>
    /// Holds either the original .NET container or a Wrapper around the Java one, depending on
    /// which constructor ran.
    /// </summary>
    private ISecurableContainer m_out = null;
    /**
     * Wraps a com.quavavio.starteam.ISecurableContainer.
     */
    public ISecurableContainerAdapter(com.quavavio.starteam.ISecurableContainer arg) {
      m_in = arg;
      // Java calls go straight to arg, while .NET calls go through Wrapper, which translates
      // method names and ACL types.
      m_out = new Wrapper(arg);
    }
    /**
     * Wraps an ISecurableContainer to be usable as com.quavavio.starteam.ISecurableContainer.
     */
    public ISecurableContainerAdapter(ISecurableContainer arg) {
      // The .NET container serves .NET calls as is, and Unwrapper exposes it to Java callers.
      m_in = new Unwrapper(arg);
      m_out = arg;
    }
    /**
     * Used to wrap a com.quavavio.starteam.ISecurableContainer
     */
    private class Wrapper : ISecurableContainer {
      private com.quavavio.starteam.ISecurableContainer m_arg = null;
      public Wrapper(com.quavavio.starteam.ISecurableContainer arg) {
        m_arg = arg;
      }
      public System.Boolean HasPermission(System.Int32 permissions, System.String typeName) {
        return m_arg.hasPermission(permissions, typeName);
      }
      public void SetContainerLevelACL(ACL acl, System.String typeName) {
        // The ACL is cast to an AclEntry array for the Java setter, and typeName is passed on
        // unchanged.
        m_arg.setContainerLevelACL((com.quavavio.starteam.AclEntry[])acl, typeName);
      }
      public ACL GetContainerLevelACL(System.String typeName) {
        // A new ACL is built around the Java entries for the given typeName on each call.
        return new ACL(m_arg.getContainerLevelACL(typeName));
      }
      public ISecurableContainer ParentContainer {
        get {
          return (ISecurableContainer)m_arg.getParentContainer();
        }
      }
    }
    /**
     * Used to wrap ISecurableContainer.
     */
    private class Unwrapper : com.quavavio.starteam.ISecurableContainer {
      private ISecurableContainer m_arg = null;
      public Unwrapper(ISecurableContainer arg) {
        m_arg = arg;
      }
      public System.Boolean hasPermission(System.Int32 permissions, System.String typeName) {
        return m_arg.HasPermission(permissions, typeName);
      }
      public void setContainerLevelACL(com.quavavio.starteam.AclEntry[] acl, System.String typeName) {
        // Here the Java entries are turned into an ACL with ACL.Wrap, while the .NET Wrapper above
        // uses the ACL constructor instead.
        m_arg.SetContainerLevelACL(ACL.Wrap(acl), typeName);
      }
      public com.quavavio.starteam.AclEntry[] getContainerLevelACL(System.String typeName) {
        // The .NET ACL is cast to an AclEntry array, passed through ACL.Wrap and cast back to an
        // AclEntry array before it is returned to Java.
        return (com.quavavio.starteam.AclEntry[])ACL.Wrap((com.quavavio.starteam.AclEntry[])m_arg.GetContainerLevelACL(typeName));
      }
      public com.quavavio.starteam.ISecurableContainer getParentContainer() {
        return (com.quavavio.starteam.ISecurableContainer)m_arg.ParentContainer;
      }
    }
    //
    // Interface Methods.
    //
    System.Boolean ISecurableContainer.HasPermission(System.Int32 permissions, System.String typeName) {
        return m_out.HasPermission(permissions, typeName);
    }
    //
    // Interface Methods.
    //
    void ISecurableContainer.SetContainerLevelACL(ACL acl, System.String typeName) {
        // Forwarding keeps the ACL in wrapper form; conversion to Java entries happens only inside
        // Wrapper when m_out is one.
        m_out.SetContainerLevelACL(acl, typeName);
    }
    ACL ISecurableContainer.GetContainerLevelACL(System.String typeName) {
        return m_out.GetContainerLevelACL(typeName);
    }
    //
    // Interface Properties.
    //
    ISecurableContainer ISecurableContainer.ParentContainer {
        get {
            return m_out.ParentContainer;
        }
    }
    //
    // Interface Methods.
    //
    System.Boolean com.quavavio.starteam.ISecurableContainer.hasPermission(System.Int32 permissions, System.String typeName) {
        return m_in.hasPermission(permissions, typeName);
    }
    //
    // Interface Methods.
    //
    void com.quavavio.starteam.ISecurableContainer.setContainerLevelACL(com.quavavio.starteam.AclEntry[] acl, System.String typeName) {
        // Java callers reach either the original Java container or the Unwrapper, and the
        // Unwrapper converts the entries to an ACL.
        m_in.setContainerLevelACL(acl, typeName);
    }
    com.quavavio.starteam.AclEntry[] com.quavavio.starteam.ISecurableContainer.getContainerLevelACL(System.String typeName) {
        return m_in.getContainerLevelACL(typeName);
    }
    //
    // Interface Properties.
    //
    com.quavavio.starteam.ISecurableContainer com.quavavio.starteam.ISecurableContainer.getParentContainer() {
        return m_in.getParentContainer();
    }
  }
}
