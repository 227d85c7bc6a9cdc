/**
 * Wrapper type for com.quavavio.starteam.ItemBehavior.
 * 
 * @see com.quavavio.starteam.ItemBehavior
 */
namespace Elrevia.StarTeam {
  using System;
  using com.quavavio.starteam;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary>
  /// Wraps a Java ItemBehavior to give read-only access to its branch settings: FixConfig,
  /// BranchOnChange, BranchState and the view configuration. Four static properties re-expose the
  /// Java BRANCH_STATE constants as plain ints, so BranchState values can be compared with them.
  /// Every accessor calls Java inside a try block and rethrows any Throwable through Wrapper.Wrap.
  /// The static constructor runs SDKWrapper.Init before the type is first used. Wrap and the
  /// implicit conversion turn null into null, and ToString, Equals and GetHashCode defer to the
  /// wrapped Java object.
  /// </summary>
  public class ItemBehavior : IWrapper {
    //
    // static initializer.
    //
    static ItemBehavior() {
      // Runs once before any static BRANCH_STATE property or instance is used, so even constant
      // reads go through SDKWrapper.Init first.
      SDKWrapper.Init();
    }
    //
    // The impl.
    //
    private com.quavavio.starteam.ItemBehavior m_impl = null;

    object IWrapper.Unwrap() {
      return m_impl;
    }
    /**
     * Constructs an ItemBehavior wrapping the specified Java impl.
     * 
     * @param impl the com.quavavio.starteam.ItemBehavior
     */
    public ItemBehavior(com.quavavio.starteam.ItemBehavior impl) {
      // Unlike Wrap, this constructor stores a null impl as given.
      m_impl = impl;
    }
    /**
     * Returns a boxed instance of com.quavavio.starteam.ItemBehavior.
     */
    public static ItemBehavior Wrap(com.quavavio.starteam.ItemBehavior impl) {
      // Casting to System.Object makes this a reference null test, and a null impl yields null,
      // not a wrapper.
      return ((System.Object)impl != null) ? new ItemBehavior(impl) : null;
    }
    //
    // Public static fields.
    //
    public static System.Int32 BRANCH_STATE_BRANCHABLE {
      get {
        try {
          // Even a constant read is wrapped in try so that any Java Throwable reaches callers as a
          // wrapper exception, as with the other accessors.
          return com.quavavio.starteam.ItemBehavior.BRANCH_STATE_BRANCHABLE;
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public static System.Int32 BRANCH_STATE_BRANCHED {
      get {
        try {
          return com.quavavio.starteam.ItemBehavior.BRANCH_STATE_BRANCHED;
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public static System.Int32 BRANCH_STATE_ROOT {
      get {
        try {
          return com.quavavio.starteam.ItemBehavior.BRANCH_STATE_ROOT;
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public static System.Int32 BRANCH_STATE_NOT_SUPPORTED {
      get {
        try {
          return com.quavavio.starteam.ItemBehavior.BRANCH_STATE_NOT_SUPPORTED;
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    //
    // Public properties.
    //
    public System.Boolean FixConfig {
      get {
        try {
          return m_impl.getFixConfig();
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public System.Boolean BranchOnChange {
      get {
        try {
          return m_impl.getBranchOnChange();
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public System.Int32 BranchState {
      get {
        try {
          // Returns the raw Java int, which the BRANCH_STATE properties above name.
          return m_impl.getBranchState();
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public ViewConfiguration Config {
      get {
        try {
          // ViewConfiguration.Wrap turns the Java configuration into its wrapper type.
          return ViewConfiguration.Wrap(m_impl.getConfig());
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    //
    // Public methods.
    //
    public override System.String ToString() {
      return m_impl.ToString();
    }
    public override System.Boolean Equals(System.Object obj) {
      var arg = obj as ItemBehavior;
      // A null argument or one that is not an ItemBehavior gives false; otherwise it is converted
      // to its Java impl and compared with Java equality.
      return ((arg != null) && m_impl.Equals((com.quavavio.starteam.ItemBehavior)arg));
    }
    public override System.Int32 GetHashCode() {
      return m_impl.GetHashCode();
    }
    //
    // User conversion utilities.
    //
    /**
     * Implicit conversion operator to convert wrapped ItemBehavior
     * back to the Java impl object.
     */
    public static implicit operator com.quavavio.starteam.ItemBehavior(ItemBehavior arg) {
      // Returns the stored impl, so converting a wrapper and wrapping it again gives a new wrapper
      // around the same Java object.
      return (arg != null) ? arg.m_impl : null;
    }
  }
}
