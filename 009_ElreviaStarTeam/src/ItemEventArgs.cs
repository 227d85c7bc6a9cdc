/**
 * Wrapper type for com.quavavio.starteam.ItemEvent.
 * 
 * @see com.quavavio.starteam.ItemEvent
 */
namespace Elrevia.StarTeam {
  using System;
  using com.quavavio.starteam;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary>
  /// Event data for item events. It can only be built internally, from a Java ItemEvent.
  /// </summary>
  public class ItemEventArgs : EventArgs, IWrapper {
    //
    // static initializer.
    //
    static ItemEventArgs() {
      SDKWrapper.Init();
    }
    //
    // The impl.
    //
    private com.quavavio.starteam.ItemEvent m_impl = null;

    public Object Unwrap() {
      return m_impl;
    }
    /**
     * Constructs an ItemEvent wrapping the specified Java impl.
     * 
     * @param impl the com.quavavio.starteam.ItemEvent
     */
    internal ItemEventArgs(com.quavavio.starteam.ItemEvent impl) {
      m_impl = impl;
    }
    /**
     * Note: Instance can only be created from wrapping the Java impl.
     */
    //
    // Public properties.
    //
    public Item NewItem {
      get {
        try {
          // Item.Wrap is given the Java new item directly, so a null item from Java goes straight
          // to Item.Wrap.
          return Item.Wrap(m_impl.getNewItem());
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public Item OldItem {
      get {
        try {
          return Item.Wrap(m_impl.getOldItem());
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
      // A wrapper argument is unwrapped first, so another ItemEventArgs is compared as its Java
      // event.
      return m_impl.Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj);
    }
    public override Int32 GetHashCode() {
      return m_impl.GetHashCode();
    }
    //
    // User conversion utilities.
    //
    /**
     * Implicit conversion operator to convert wrapped ItemEvent
     * back to the Java impl object.
     */
    public static implicit operator com.quavavio.starteam.ItemEvent(ItemEventArgs arg) {
      // The cast to Object makes this a plain reference null check.
      return (Object)arg != null ? arg.m_impl : null;
    }
  }
}
