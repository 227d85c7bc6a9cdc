/**
 * Wrapper type for com.quavavio.starteam.IPRange.
 * 
 * @see com.quavavio.starteam.IPRange
 */
namespace Elrevia.StarTeam {
  using System;
  using com.quavavio.starteam;
  using com.quavavio.starteam.vts.comm;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary>
  /// Wraps a Java IPRange object so .NET code can read and change its minimum address, its maximum
  /// address and its required encryption algorithm. Each property accessor forwards to the matching
  /// Java getter or setter and rethrows any Java Throwable through Wrapper.Wrap, so callers see
  /// wrapper exceptions. The static constructor runs SDKWrapper.Init before the type is first used.
  /// Wrap and the implicit conversion turn null into null in both directions, and ToString, Equals
  /// and GetHashCode defer to the wrapped object.
  /// </summary>
  public class IPRange : IWrapper {
    //
    // static initializer.
    //
    static IPRange() {
      // The runtime runs a static constructor once, before the first instance is created or static
      // member is used, so every IPRange path goes through SDKWrapper.Init first.
      SDKWrapper.Init();
    }
    //
    // The impl.
    //
    private com.quavavio.starteam.IPRange m_impl = null;

    object IWrapper.Unwrap() {
      return m_impl;
    }
    /**
     * Constructs an IPRange wrapping the specified Java impl.
     * 
     * @param impl the com.quavavio.starteam.IPRange
     */
    public IPRange(com.quavavio.starteam.IPRange impl) {
      // Unlike Wrap, this constructor stores whatever it is given, including null.
      m_impl = impl;
    }
    /**
     * Returns a boxed instance of com.quavavio.starteam.IPRange.
     */
    public static IPRange Wrap(com.quavavio.starteam.IPRange impl) {
      // Casting to System.Object makes the null test a plain reference comparison, so no
      // user-defined equality on the Java type takes part.
      return ((System.Object)impl != null) ? new IPRange(impl) : null;
    }
    //
    // Constructors.
    //
    public IPRange(System.String min, System.String max, EncryptionAlgorithm required) {
      // The wrapper EncryptionAlgorithm is cast to its Java counterpart, and the Java constructor
      // builds the impl from the two address strings and that value.
      m_impl = new com.quavavio.starteam.IPRange(min, max, (com.quavavio.starteam.vts.comm.EncryptionAlgorithm)required);
    }
    //
    // Public properties.
    //
    public EncryptionAlgorithm Algorithm {
      get {
        try {
          // The Java result is passed through EncryptionAlgorithm.Wrap, so callers get the wrapper
          // type and not the Java object.
          return EncryptionAlgorithm.Wrap(m_impl.getAlgorithm());
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
      set {
        try {
          m_impl.setAlgorithm((com.quavavio.starteam.vts.comm.EncryptionAlgorithm)value);
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public System.String MaxIP {
      get {
        try {
          return m_impl.getMaxIP();
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
      set {
        try {
          m_impl.setMaxIP(value);
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public System.String MinIP {
      get {
        try {
          return m_impl.getMinIP();
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
      set {
        try {
          m_impl.setMinIP(value);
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
      var arg = obj as IPRange;
      // A null argument or one that is not an IPRange gives false without calling Java; otherwise
      // arg is converted to its Java impl by the implicit operator and compared with Java
      // equality.
      return ((arg != null) && m_impl.Equals((com.quavavio.starteam.IPRange)arg));
    }
    public override System.Int32 GetHashCode() {
      return m_impl.GetHashCode();
    }
    //
    // User conversion utilities.
    //
    /**
     * Implicit conversion operator to convert wrapped IPRange
     * back to the Java impl object.
     */
    public static implicit operator com.quavavio.starteam.IPRange(IPRange arg) {
      return (arg != null) ? arg.m_impl : null;
    }
  }
}
