/**
 * Wrapper type for com.quavavio.starteam.ItemIDEvent.
 * 
 * @see com.quavavio.starteam.ItemIDEvent
 */
namespace Elrevia.StarTeam {
  using System;
  using com.quavavio.starteam;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary>
  /// Event data holding only an item ID, built internally from a Java ItemIDEvent.
  /// </summary>
  public class ItemIDEventArgs : EventArgs, IWrapper {
    //
    // static initializer.
    //
    static ItemIDEventArgs() {
      SDKWrapper.Init();
    }
    //
    // The impl.
    //
    private com.quavavio.starteam.ItemIDEvent m_impl = null;

    public object Unwrap() {
      return m_impl;
    }
    /**
     * Constructs an ItemIDEvent wrapping the specified Java impl.
     * 
     * @param impl the com.quavavio.starteam.ItemIDEvent
     */
    internal ItemIDEventArgs(com.quavavio.starteam.ItemIDEvent impl) {
      m_impl = impl;
    }
    /**
     * Note: Instance can only be created from wrapping the Java impl.
     */
    //
    // Public properties.
    //
    public System.Int32 ItemID {
      get {
        try {
          // The ID is returned as it is, with no lookup of the item.
          return m_impl.getItemID();
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    //
    // Public methods.
    //
    public override String ToString() {
      return m_impl.ToString();
    }
    public override Boolean Equals(System.Object obj) {
      // A wrapper argument is unwrapped before the Java Equals.
      return m_impl.Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj);
    }
    public override Int32 GetHashCode() {
      return m_impl.GetHashCode();
    }
    //
    // User conversion utilities.
    //
    /**
     * Implicit conversion operator to convert wrapped ItemIDEvent
     * back to the Java impl object.
     */
    public static implicit operator com.quavavio.starteam.ItemIDEvent(ItemIDEventArgs arg) {
      // A null wrapper gives a null Java event.
      return (Object)arg != null ? arg.m_impl : null;
    }
  }
}
