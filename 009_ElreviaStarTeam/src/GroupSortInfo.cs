namespace Elrevia.StarTeam
{
  using System;
  using Elrevia.StarTeam.Util.JSharp;

  /// <summary/>
  public class GroupSortInfo : IWrapper
  {
    /// <summary>
    /// The static constructor runs SDKWrapper.Init before any member of this type is used, so the
    /// runtime set-up is done even when this is the first SDK type touched.
    /// </summary>
    static GroupSortInfo(){
      SDKWrapper.Init();
    }


    #region JSharp interop
    /// <summary>
    /// The returned object is the delegate itself, so changes made through it are seen by this
    /// wrapper.
    /// </summary>
    object IWrapper.Unwrap() {
      return this.m_impl;
    }

    /// <summary>
    /// Returns the result of calling <tt>ToString()</tt> on the underlying
    /// JVM instance.
    /// </summary>
    public override string ToString()
    {
      // A wrapper built with a null delegate throws NullReferenceException here and in Equals and
      // GetHashCode.
      return this.m_impl.ToString();
    }

    /// <summary>
    /// Returns true if <tt>obj</tt> is also an instance of <tt>GroupSortInfo</tt>
    /// which wraps an underlying JVM instance which equals the JVM instance
    /// wrapped by this instance.
    /// </summary>
    public override bool Equals(object obj)
    {
      GroupSortInfo gGroupSortInfo = obj as GroupSortInfo;
      if (gGroupSortInfo == null) 
      {
        return false;
      }

      // Equality is decided by the delegates, so two separate wrappers around equal delegates
      // compare equal, consistent with GetHashCode below.
      return this.m_impl.Equals((com.quavavio.starteam.GroupSortInfo) gGroupSortInfo);
    }

    /// <summary>
    /// Returns the hash code of the JVM instance used to implement this type.
    /// </summary>
    public override int GetHashCode()
    {
      return this.m_impl.GetHashCode();
    }

    /// <summary>
    /// Casting operator to convert a GroupSortInfo into its
    /// corresponding <tt>com.quavavio.starteam.GroupSortInfo</tt>
    /// instance.
    /// </summary>
    public static implicit operator com.quavavio.starteam.GroupSortInfo (GroupSortInfo arg) {
      // A null wrapper converts to a null delegate instead of throwing.
      return (arg == null) ? null : arg.m_impl;
    }
    #endregion


    /// <summary>The internal delegate instance.</summary>
    private com.quavavio.starteam.GroupSortInfo m_impl = null;

    /// <summary>
    /// Constructs a new GroupSortInfo wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    public GroupSortInfo(com.quavavio.starteam.GroupSortInfo impl) {
      this.m_impl = impl;
    }
    /// <summary>
    /// Constructs a new GroupSortInfo wrapping
    /// the supplied delegate instance.
    /// </summary>
    /// <param name="impl">The delegate instance.</param>
    /// <returns>
    /// A new GroupSortInfo wrapping the supplied delegate
    /// instance.
    /// </returns>
    public static GroupSortInfo Wrap(com.quavavio.starteam.GroupSortInfo impl) {
      // Null in gives null out, so no wrapper with a null delegate is made through this factory.
      return (impl==null) ? null : new GroupSortInfo(impl);
    }

    /// <summary>Constructs a new GroupSortInfo together with its underlying JVM instance.</summary>
    public GroupSortInfo(bool group, int propertyID, bool ascending) {
      this.m_impl = new com.quavavio.starteam.GroupSortInfo(group, propertyID, ascending);
    }

    /// <summary>Generated from <tt>isByDateOnly()</tt></summary>
    public bool IsByDateOnly {
      get {
        try {
          return this.m_impl.isByDateOnly();
        }
        catch(java.lang.Throwable e) {
          // Any exception from the delegate is rethrown as the .NET exception that Wrapper.Wrap
          // maps it to, so callers catch .NET types, not Java ones.
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setByDateOnly(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>getPropertyID()</tt></summary>
    public int PropertyID {
      get {
        try {
          return this.m_impl.getPropertyID();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setPropertyID(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>isGroup()</tt></summary>
    public bool IsGroup {
      // IsGroup has no setter; the value is fixed by the group argument given at construction.
      get {
        try {
          return this.m_impl.isGroup();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>isCaseSensitive()</tt></summary>
    public bool IsCaseSensitive {
      get {
        try {
          return this.m_impl.isCaseSensitive();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setCaseSensitive(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>isAscending()</tt></summary>
    public bool IsAscending {
      get {
        try {
          return this.m_impl.isAscending();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setAscending(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>isSort()</tt></summary>
    public bool IsSort {
      // IsSort is read-only here; no setter for it is offered.
      get {
        try {
          return this.m_impl.isSort();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>isByTextValue()</tt></summary>
    public bool IsByTextValue {
      get {
        try {
          return this.m_impl.isByTextValue();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
      set {
        try {
          this.m_impl.setByTextValue(value);
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }

    /// <summary>Generated from <tt>toDebugString()</tt></summary>
    public string DebugString {
      get {
        try {
          return this.m_impl.toDebugString();
        }
        catch(java.lang.Throwable e) {
          throw Wrapper.Wrap(e);
        }
      }
    }
  }
}
