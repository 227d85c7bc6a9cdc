/**
 * Adapter type for com.quavavio.starteam.ISecurable and vis versa.
 * 
 * @see com.quavavio.starteam.ISecurable
 */
namespace Elrevia.StarTeam {
  using System;
  using com.quavavio.starteam;

  /// <summary>
  /// Adapts between the .NET ISecurable interface and the Java ISecurable interface in either
  /// direction. Each constructor fills two fields: m_in is the Java-facing view and m_out the
  /// .NET-facing view. One of them is the argument itself and the other is a private Wrapper or
  /// Unwrapper built around that same argument. Every explicit interface member forwards to the
  /// field of its own side, so calls made through either interface reach one underlying object.
  /// Wrapper turns .NET calls into Java getters and setters, Unwrapper does the reverse, and ACL
  /// values are converted to or from AclEntry arrays on each call.
  /// </summary>
  public class ISecurableAdapter : ISecurable, com.quavavio.starteam.ISecurable {
    /*
     * Private members
     */
    private com.quavavio.starteam.ISecurable m_in = null;
    /// <summary>
    /// Serves all .NET ISecurable members; m_in serves all Java ones.
    /// </summary>
    private ISecurable m_out = null;
    /**
     * Wraps a com.quavavio.starteam.ISecurable.
     */
    public ISecurableAdapter(com.quavavio.starteam.ISecurable arg) {
      m_in = arg;
      // The Java object is used directly for Java calls and behind a Wrapper for .NET calls.
      m_out = new Wrapper(arg);
    }
    /**
     * Wraps an ISecurable to be usable as com.quavavio.starteam.ISecurable.
     */
    public ISecurableAdapter(ISecurable arg) {
      // The mirror case: the .NET object serves .NET calls directly, and an Unwrapper exposes it
      // to Java.
      m_in = new Unwrapper(arg);
      m_out = arg;
    }
    /**
     * Used to wrap a com.quavavio.starteam.ISecurable
     */
    private class Wrapper : ISecurable {
      private com.quavavio.starteam.ISecurable m_arg = null;
      public Wrapper(com.quavavio.starteam.ISecurable arg) {
        m_arg = arg;
      }
      public System.Boolean HasPermission(System.Int32 permissions) {
        return m_arg.hasPermission(permissions);
      }
      public Type Type {
        get {
          // A new Type wrapper is built on every read, so two reads return distinct objects.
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
          // The ACL is cast to an AclEntry array because the Java setter takes entries, not the
          // wrapper.
          m_arg.setACL((com.quavavio.starteam.AclEntry[])value);
        }
      }
    }
    /**
     * Used to wrap ISecurable.
     */
    private class Unwrapper : com.quavavio.starteam.ISecurable {
      private ISecurable m_arg = null;
      public Unwrapper(ISecurable arg) {
        m_arg = arg;
      }
      public System.Boolean hasPermission(System.Int32 permissions) {
        return m_arg.HasPermission(permissions);
      }
      public com.quavavio.starteam.Type getType() {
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
