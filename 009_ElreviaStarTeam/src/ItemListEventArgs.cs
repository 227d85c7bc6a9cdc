/**
 * Wrapper type for com.quavavio.starteam.ItemListEvent.
 * 
 * @see com.quavavio.starteam.ItemListEvent
 */
namespace Elrevia.StarTeam {
  using System;
  using com.quavavio.starteam;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary>
  /// Event data for item list events: the item type and the folder. It can only be built
  /// internally.
  /// </summary>
  public class ItemListEventArgs : EventArgs, IWrapper {
    //
    // static initializer.
    //
    static ItemListEventArgs() {
      SDKWrapper.Init();
    }
    //
    // The impl.
    //
    private com.quavavio.starteam.ItemListEvent m_impl = null;

    public object Unwrap() {
      return m_impl;
    }
    /**
     * Constructs an ItemListEvent wrapping the specified Java impl.
     * 
     * @param impl the com.quavavio.starteam.ItemListEvent
     */
    internal ItemListEventArgs(com.quavavio.starteam.ItemListEvent impl) {
      m_impl = impl;
    }
    /**
     * Note: Instance can only be created from wrapping the Java impl.
     */
    //
    // Public properties.
    //
    public Type Type {
      get {
        try {
          return Elrevia.StarTeam.Type.Wrap(m_impl.getType());
        }
        catch(java.lang.Throwable _t) { throw Wrapper.Wrap(_t); }
      }
    }
    public Folder Folder {
      get {
        try {
          // The Java folder goes straight to Folder.Wrap, so a null folder is handled by
          // Folder.Wrap.
          return Elrevia.StarTeam.Folder.Wrap(m_impl.getFolder());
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
      // Uses Java equality with a wrapper argument unwrapped, like the other event wrappers.
      return m_impl.Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj);
    }
    public override Int32 GetHashCode() {
      return m_impl.GetHashCode();
    }
    //
    // User conversion utilities.
    //
    /**
     * Implicit conversion operator to convert wrapped ItemListEvent
     * back to the Java impl object.
     */
    public static implicit operator com.quavavio.starteam.ItemListEvent(ItemListEventArgs arg) {
      return (Object)arg != null ? arg.m_impl : null;
    }
  }
}
