namespace Elrevia.StarTeam
{
  using System;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary/>
  public class HiveManager : IWrapper
  {
    /// <summary>
    /// The static constructor runs SDKWrapper.Init before any member of this type is used.
    /// </summary>
    static HiveManager(){
      SDKWrapper.Init();
    }


    #region JSharp interop
    object IWrapper.Unwrap() {
      return this.m_impl;
    }

    /// <summary>
    /// Returns the result of calling <tt>ToString()</tt> on the underlying
    /// JVM instance.
    /// </summary>
    public override string ToString()
    {
      return this.m_impl.ToString();
    }

    /// <summary>
    /// Returns true if <tt>obj</tt> is also an instance of <tt>HiveManager</tt>
    /// which wraps an underlying JVM instance which equals the JVM instance
    /// wrapped by this instance.
    /// </summary>
    public override bool Equals(object obj)
    {
      HiveManager gHiveManager = obj as HiveManager;
      if (gHiveManager == null) 
      {
        return false;
      }

      return this.m_impl.Equals((com.quavavio.starteam.HiveManager) gHiveManager);
    }

    /// <summary>
    /// Returns the hash code of the JVM instance used to implement this type.
    /// </summary>
    public override int GetHashCode()
    {
      return this.m_impl.GetHashCode();
    }

    /// <summary>
    /// Casting operator to convert a HiveManager into its
    /// corresponding <tt>com.quavavio.starteam.HiveManager</tt>
    /// instance.
    /// </summary>
    public static implicit operator com.quavavio.starteam.HiveManager (HiveManager arg) {
      return (arg == null) ? null : arg.m_impl;
    }
    #endregion


    /// <summary>The internal delegate instance.</summary>
    private com.quavavio.starteam.HiveManager m_impl = null;

    /// <summary>
    /// Constructs a new HiveManager wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    public HiveManager(com.quavavio.starteam.HiveManager impl) {
      this.m_impl = impl;
    }
    /// <summary>
    /// Constructs a new HiveManager wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    /// <returns>
    /// A new HiveManager wrapping the supplied delegate
    /// instance.
    /// </returns>
    public static HiveManager Wrap(com.quavavio.starteam.HiveManager impl) {
      return (impl==null) ? null : new HiveManager(impl);
    }

    /// <summary>Constructs a new HiveManager for the given server together with its underlying JVM instance.</summary>
    public HiveManager(Server server) {
      // The Server argument goes through its conversion to the delegate type, and the delegate
      // manager is made for that server.
      this.m_impl = new com.quavavio.starteam.HiveManager(server);
    }

    /// <summary>Generated from <tt>getHiveInfo()</tt></summary>
    public HiveInfoCollection HiveInfo {
      get {
        try {
          // A null array from the server comes back as null, not as an empty collection.
          return HiveInfoCollection.Wrap(this.m_impl.getHiveInfo());
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          // The cast writes any pending edits into the delegate array before it is sent; a null
          // value throws NullReferenceException in that conversion.
          this.m_impl.setHiveInfo((com.quavavio.starteam.HiveInfo[]) value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }
  }
}
