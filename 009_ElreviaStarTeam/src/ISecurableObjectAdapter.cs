/**
 * Adapter type for com.quavavio.starteam.ISecurableObject and vis versa.
 * 
 * @see com.quavavio.starteam.ISecurableObject
 */
namespace Elrevia.StarTeam {
  using System;
  using com.quavavio.starteam;

  /// <summary>
  /// Adapts between the .NET ISecurableObject interface and its Java counterpart in either
  /// direction. It adds ownership, through AcquireOwnership and Owner, to the permission, type,
  /// parent container and ACL members. Each constructor keeps the argument on its own side and
  /// builds a private Wrapper or Unwrapper around it for the other side: m_in serves Java callers
  /// and m_out serves .NET callers. The inherited members are implemented explicitly under
  /// ISecurable, which the language allows only because ISecurableObject takes in ISecurable. All
  /// of these members forward to m_out or m_in. As in the other adapters, ACL values are converted
  /// to or from AclEntry arrays on each call.
  /// </summary>
  public class ISecurableObjectAdapter : ISecurableObject, com.quavavio.starteam.ISecurableObject {
    /*
     * Private members
     */
    private com.quavavio.starteam.ISecurableObject m_in = null;
    /// <summary>
    /// After either constructor runs, this field and m_in refer to one object, directly or through
    /// a nested view.
    /// </summary>
    private ISecurableObject m_out = null;
    /**
     * Wraps a com.quavavio.starteam.ISecurableObject.
     */
    public ISecurableObjectAdapter(com.quavavio.starteam.ISecurableObject arg) {
      m_in = arg;
      // The Java object answers Java calls itself, and Wrapper presents it to .NET callers.
      m_out = new Wrapper(arg);
    }
    /**
     * Wraps an ISecurableObject to be usable as com.quavavio.starteam.ISecurableObject.
     */
    public ISecurableObjectAdapter(ISecurableObject arg) {
      // The .NET object answers .NET calls itself, and Unwrapper presents it to Java callers.
      m_in = new Unwrapper(arg);
      m_out = arg;
    }
    /**
     * Used to wrap a com.quavavio.starteam.ISecurableObject
     */
    private class Wrapper : ISecurableObject {
      private com.quavavio.starteam.ISecurableObject m_arg = null;
      public Wrapper(com.quavavio.starteam.ISecurableObject arg) {
        m_arg = arg;
      }
      public void AcquireOwnership() {
        // The .NET AcquireOwnership maps to the Java acquireOwnership; Unwrapper below maps it
        // back.
        m_arg.acquireOwnership();
      }
      public System.Int32 Owner {
        get {
          // The owner is returned as the Java int, with no wrapping.
          return m_arg.getOwner();
        }
      }
      public System.Boolean HasPermission(System.Int32 permissions) {
        return m_arg.hasPermission(permissions);
      }
      public Type Type {
        get {
          // A new Type wrapper is built around the Java type on every read.
          return new Type(m_arg.getType());
        }
      }
      public ISecurableContainer ParentContainer {
        get {
          return (ISecurableContainer)m_arg.getParentContainer();
        }
      }
      public ACL ACL {
        get {
          return new ACL(m_arg.getACL());
        }
        set {
          // The ACL is cast to an AclEntry array because the Java setter takes entries.
          m_arg.setACL((com.quavavio.starteam.AclEntry[])value);
        }
      }
    }
    /**
     * Used to wrap ISecurableObject.
     */
    private class Unwrapper : com.quavavio.starteam.ISecurableObject {
      private ISecurableObject m_arg = null;
      public Unwrapper(ISecurableObject arg) {
        m_arg = arg;
      }
      public void acquireOwnership() {
        m_arg.AcquireOwnership();
      }
      public System.Int32 getOwner() {
        return m_arg.Owner;
      }
      public System.Boolean hasPermission(System.Int32 permissions) {
        return m_arg.HasPermission(permissions);
      }
      public com.quavavio.starteam.Type getType() {
        // The .NET Type is cast to the Java Type before it is returned to Java.
        return (com.quavavio.starteam.Type)m_arg.Type;
      }
      public com.quavavio.starteam.ISecurableContainer getParentContainer() {
        return (com.quavavio.starteam.ISecurableContainer)m_arg.ParentContainer;
      }
      public com.quavavio.starteam.AclEntry[] getACL() {
        return (com.quavavio.starteam.AclEntry[])m_arg.ACL;
      }
      public void setACL(com.quavavio.starteam.AclEntry[] value) {
        // The Java entries are turned into a new ACL before the .NET property is assigned.
        m_arg.ACL = new ACL(value);
      }
    }
    //
    // Interface Methods.
    //
    void ISecurableObject.AcquireOwnership() {
        // The ownership call forwards through m_out, so a Java-backed adapter reaches Java through
        // Wrapper.
        m_out.AcquireOwnership();
    }
    //
    // Interface Properties.
    //
    System.Int32 ISecurableObject.Owner {
        get {
            return m_out.Owner;
        }
    }
    /// <summary>
    /// This member is implemented under ISecurable, not ISecurableObject, because HasPermission is
    /// declared on ISecurable.
    /// </summary>
    System.Boolean ISecurable.HasPermission(System.Int32 permissions) {
        return m_out.HasPermission(permissions);
    }
    //
    // Interface Properties.
    //
    Type ISecurable.Type {
        get {
            return m_out.Type;
        }
    }
    ISecurableContainer ISecurable.ParentContainer {
        get {
            return m_out.ParentContainer;
        }
    }
    ACL ISecurable.ACL {
        get {
            return m_out.ACL;
        }
        set {
            m_out.ACL = value;
        }
    }
    //
    // Interface Methods.
    //
    void com.quavavio.starteam.ISecurableObject.acquireOwnership() {
        m_in.acquireOwnership();
    }
    //
    // Interface Properties.
    //
    System.Int32 com.quavavio.starteam.ISecurableObject.getOwner() {
        return m_in.getOwner();
    }
    /// <summary>
    /// Java permission checks go through m_in, which is either the Java object itself or an
    /// Unwrapper over the .NET one.
    /// </summary>
    System.Boolean com.quavavio.starteam.ISecurable.hasPermission(System.Int32 permissions) {
        return m_in.hasPermission(permissions);
    }
    //
    // Interface Properties.
    //
    com.quavavio.starteam.Type com.quavavio.starteam.ISecurable.getType() {
        return m_in.getType();
    }
    com.quavavio.starteam.ISecurableContainer com.quavavio.starteam.ISecurable.getParentContainer() {
        return m_in.getParentContainer();
    }
    com.quavavio.starteam.AclEntry[] com.quavavio.starteam.ISecurable.getACL() {
        return m_in.getACL();
    }
    void com.quavavio.starteam.ISecurable.setACL(com.quavavio.starteam.AclEntry[] value) {
        m_in.setACL(value);
    }
  }
}
