namespace Elrevia.StarTeam
{
  using System;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary/>
  public class HiveInfo : IWrapper
  {
    /// <summary>
    /// The static constructor runs SDKWrapper.Init before any member of this type is used.
    /// </summary>
    static HiveInfo(){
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
    /// Returns true if <tt>obj</tt> is also an instance of <tt>HiveInfo</tt>
    /// which wraps an underlying JVM instance which equals the JVM instance
    /// wrapped by this instance.
    /// </summary>
    public override bool Equals(object obj)
    {
      HiveInfo gHiveInfo = obj as HiveInfo;
      if (gHiveInfo == null) 
      {
        return false;
      }

      // Equality is decided by the delegates' Equals; IsEqualTo below is a separate delegate
      // method and may compare differently.
      return this.m_impl.Equals((com.quavavio.starteam.HiveInfo) gHiveInfo);
    }

    /// <summary>
    /// Returns the hash code of the JVM instance used to implement this type.
    /// </summary>
    public override int GetHashCode()
    {
      return this.m_impl.GetHashCode();
    }

    /// <summary>
    /// Casting operator to convert a HiveInfo into its
    /// corresponding <tt>com.quavavio.starteam.HiveInfo</tt>
    /// instance.
    /// </summary>
    public static implicit operator com.quavavio.starteam.HiveInfo (HiveInfo arg) {
      return (arg == null) ? null : arg.m_impl;
    }
    #endregion


    /// <summary>The internal delegate instance.</summary>
    private com.quavavio.starteam.HiveInfo m_impl = null;

    /// <summary>
    /// Constructs a new HiveInfo wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    public HiveInfo(com.quavavio.starteam.HiveInfo impl) {
      this.m_impl = impl;
    }
    /// <summary>
    /// Constructs a new HiveInfo wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    /// <returns>
    /// A new HiveInfo wrapping the supplied delegate
    /// instance.
    /// </returns>
    public static HiveInfo Wrap(com.quavavio.starteam.HiveInfo impl) {
      return (impl==null) ? null : new HiveInfo(impl);
    }

    /// <summary>Constructs a new HiveInfo together with its underlying JVM instance.</summary>
    public HiveInfo(int hiveType, string name, string rootDirectory, string cacheDirectory, string archiveDirectory, string rootCacheAgentArchiveDirectory, bool bAllowNewArchives, int storageLimitThreshold, long maxCacheSize, int cacheCleanupInterval) {
      // Every argument is passed straight to the delegate constructor with no checks here, so
      // range and null rules are those of the delegate.
      this.m_impl = new com.quavavio.starteam.HiveInfo(hiveType, name, rootDirectory, cacheDirectory, archiveDirectory, rootCacheAgentArchiveDirectory, bAllowNewArchives, storageLimitThreshold, maxCacheSize, cacheCleanupInterval);
    }

    /// <summary>Generated from <tt>isEqualTo(com.quavavio.starteam.HiveInfo arg0)</tt></summary>
    virtual public bool IsEqualTo(HiveInfo other) {
      try {
        // The argument goes through the implicit conversion, so a null other reaches the delegate
        // as null.
        return this.m_impl.isEqualTo(other);
      }
      catch(java.lang.Throwable e) {
        throw Wrapper.Wrap(e);
      }
    }

    /// <summary>Generated from <tt>getAllowNewArchives()</tt></summary>
    public bool AllowNewArchives {
      get {
        try {
          return this.m_impl.getAllowNewArchives();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setAllowNewArchives(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getArchiveDirectory()</tt></summary>
    public string ArchiveDirectory {
      get {
        try {
          return this.m_impl.getArchiveDirectory();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setArchiveDirectory(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getCacheCleanupInterval()</tt></summary>
    public int CacheCleanupInterval {
      get {
        try {
          return this.m_impl.getCacheCleanupInterval();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setCacheCleanupInterval(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getID()</tt></summary>
    public int ID {
      // ID is read-only; it is set by the delegate, not through this wrapper.
      get {
        try {
          return this.m_impl.getID();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getCacheDirectory()</tt></summary>
    public string CacheDirectory {
      get {
        try {
          return this.m_impl.getCacheDirectory();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setCacheDirectory(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getMaxCacheSize()</tt></summary>
    public long MaxCacheSize {
      get {
        try {
          return this.m_impl.getMaxCacheSize();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setMaxCacheSize(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getType()</tt></summary>
    public int Type {
      // Type is read-only after construction; its values are the constants on HiveType below.
      get {
        try {
          return this.m_impl.getType();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getRootDirectory()</tt></summary>
    public string RootDirectory {
      get {
        try {
          return this.m_impl.getRootDirectory();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setRootDirectory(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getStorageLimitThreshold()</tt></summary>
    public int StorageLimitThreshold {
      get {
        try {
          return this.m_impl.getStorageLimitThreshold();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setStorageLimitThreshold(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getRootCacheAgentArchiveDirectory()</tt></summary>
    public string RootCacheAgentArchiveDirectory {
      get {
        try {
          return this.m_impl.getRootCacheAgentArchiveDirectory();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setRootCacheAgentArchiveDirectory(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getName()</tt></summary>
    public string Name {
      get {
        try {
          return this.m_impl.getName();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setName(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }
    /// <summary/>
    public class HiveType : IWrapper
    {
      /// <summary>
      /// HiveType is only a holder for integer constants; its constructor is internal, so callers
      /// use the static properties rather than instances.
      /// </summary>
      static HiveType(){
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
      /// Returns true if <tt>obj</tt> is also an instance of <tt>HiveInfo.HiveType</tt>
      /// which wraps an underlying JVM instance which equals the JVM instance
      /// wrapped by this instance.
      /// </summary>
      public override bool Equals(object obj)
      {
        HiveType gHiveType = obj as HiveType;
        if (gHiveType == null) 
        {
          return false;
        }

        return this.m_impl.Equals((com.quavavio.starteam.HiveInfo.HiveType) gHiveType);
      }

      /// <summary>
      /// Returns the hash code of the JVM instance used to implement this type.
      /// </summary>
      public override int GetHashCode()
      {
        return this.m_impl.GetHashCode();
      }

      /// <summary>
      /// Casting operator to convert a HiveInfo.HiveType into its
      /// corresponding <tt>com.quavavio.starteam.HiveInfo.HiveType</tt>
      /// instance.
      /// </summary>
      public static implicit operator com.quavavio.starteam.HiveInfo.HiveType (HiveType arg) {
        return (arg == null) ? null : arg.m_impl;
      }
      #endregion


      /// <summary>The internal delegate instance.</summary>
      private com.quavavio.starteam.HiveInfo.HiveType m_impl = null;

      /// <summary>
      /// Constructs a new HiveInfo.HiveType wrapping
      /// the supplied delegate instance.
      /// </summary>
      /// <param name="impl">The delegate instance.</param>
      internal HiveType(com.quavavio.starteam.HiveInfo.HiveType impl) {
        this.m_impl = impl;
      }
      /// <summary>Generated from constant HiveType.UNKNOWN.</summary>
      public static int eUNKNOWN {
        // These constants are read from the delegate type on each access, not copied into this
        // wrapper.
        get {
          try {
            return com.quavavio.starteam.HiveInfo.HiveType.eUNKNOWN;
          }
          catch(java.lang.Throwable e) {
            throw Wrapper.Wrap(e);
          }
        }
      }

      /// <summary>Generated from constant HiveType.PVCS.</summary>
      public static int ePVCS {
        get {
          try {
            return com.quavavio.starteam.HiveInfo.HiveType.ePVCS;
          }
          catch(java.lang.Throwable e) {
            throw Wrapper.Wrap(e);
          }
        }
      }

      /// <summary>Generated from constant HiveType.VSS.</summary>
      public static int eVSS {
        get {
          try {
            return com.quavavio.starteam.HiveInfo.HiveType.eVSS;
          }
          catch(java.lang.Throwable e) {
            throw Wrapper.Wrap(e);
          }
        }
      }

      /// <summary>Generated from constant HiveType.NativeII.</summary>
      public static int eNativeII {
        get {
          try {
            return com.quavavio.starteam.HiveInfo.HiveType.eNativeII;
          }
          catch(java.lang.Throwable e) {
            throw Wrapper.Wrap(e);
          }
        }
      }
    }
  }
}
