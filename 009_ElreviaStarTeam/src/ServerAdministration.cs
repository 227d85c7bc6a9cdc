/*
 * Exposes server-wide administration to .NET callers by forwarding every call to one inner
 * com.quavavio.starteam.ServerAdministration object held in m_impl. Arguments that are .NET types
 * (Hashtable, FileInfo, Stream, DateTime) or other wrappers are turned into their inner
 * counterparts by adapter objects or casts. Results come back through the matching type's static
 * Wrap. Any java.lang.Throwable raised during a call is caught and rethrown as the value
 * Wrapper.Wrap returns, so callers deal only with what that method produces. The class keeps no
 * state besides m_impl and caches nothing, so every property read goes to the inner object again.
 */
namespace Elrevia.StarTeam
{
  using System;
  using Elrevia.StarTeam.Util.JSharp;
  public class ServerAdministration : IWrapper
  {
    /// <summary>
    /// The runtime runs this once, before the first instance is made or any static member such as
    /// UNKNOWN is read, so SDKWrapper.Init has completed before any forwarded call in this class.
    /// </summary>
    static ServerAdministration()
    {
      SDKWrapper.Init();
    }
    /// <summary>
    /// Explicit interface member, so it is reachable only through an IWrapper reference and not as
    /// an ordinary method on the class; it hands back the same inner object that the implicit
    /// conversion below yields.
    /// </summary>
    object IWrapper.Unwrap()
    {
      return m_impl;
    }
    /// <summary>
    /// Delegates to the inner object, so a wrapper built around null throws NullReferenceException
    /// here.
    /// </summary>
    public override string ToString()
    {
      return m_impl.ToString();
    }
    /// <summary>
    /// Two wrappers are equal when their inner objects are equal, and the cast on the argument goes
    /// through the implicit operator below. Anything that is not a ServerAdministration wrapper
    /// compares false, including a bare inner object, so equality here is narrower than in
    /// ServerCommandEventArgs, which unwraps any IWrapper argument.
    /// </summary>
    public override bool Equals(object obj)
    {
      ServerAdministration objWrapper = obj as ServerAdministration;
      if (objWrapper != null)
      {
        return m_impl.Equals((com.quavavio.starteam.ServerAdministration) objWrapper);
      }
      return false;
    }
    /// <summary>
    /// Taken from the inner object so that wrappers that are equal under Equals also share a hash
    /// code.
    /// </summary>
    public override int GetHashCode()
    {
      return m_impl.GetHashCode();
    }
    /// <summary>
    /// Lets a wrapper be passed wherever the inner type is expected; a null wrapper converts to
    /// null instead of throwing.
    /// </summary>
    public static implicit operator com.quavavio.starteam.ServerAdministration(ServerAdministration arg)
    {
      if (arg == null)
      {
        return null;
      }
      return arg.m_impl;
    }
    /// <summary>
    /// This is the only state the class holds; the constructor is the only place that assigns it.
    /// </summary>
    private com.quavavio.starteam.ServerAdministration m_impl = null;
    /// <summary>
    /// Stores impl without a null check, so a wrapper built around null fails on first use; use
    /// Wrap when impl may be null.
    /// </summary>
    public ServerAdministration(com.quavavio.starteam.ServerAdministration impl)
    {
      m_impl = impl;
    }
    /// <summary>
    /// Maps null to null and otherwise builds a new wrapper, so two calls with the same impl give
    /// distinct objects; compare them with Equals, not ==.
    /// </summary>
    public static ServerAdministration Wrap(com.quavavio.starteam.ServerAdministration impl)
    {
      if (impl != null)
      {
        return new ServerAdministration(impl);
      }
      return null;
    }
    /// <summary>
    /// Each of these constant properties returns the same literal on every read and calls nothing
    /// on the inner object, so they can be read before any instance exists.
    /// </summary>
    public static int UNKNOWN
    {
      get
      {
        try
        {
          return -1;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// SERVER_LOCKED, SERVER_UNLOCKED and SERVER_LOCKED_EXCLUSIVELY are 1, 2 and 3, and UNKNOWN is
    /// -1; ServerLockStatus returns a plain int that this class never maps onto these names.
    /// </summary>
    public static int SERVER_LOCKED
    {
      get
      {
        try
        {
          return 1;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public static int SERVER_UNLOCKED
    {
      get
      {
        try
        {
          return 2;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public static int SERVER_LOCKED_EXCLUSIVELY
    {
      get
      {
        try
        {
          return 3;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// LOG_TYPE_SERVER and the LOG_* values below are plain ints. WriteLogFile takes logType and
    /// logMode as ints and passes them on unchanged, so nothing in this class ties its arguments to
    /// these values.
    /// </summary>
    public static int LOG_TYPE_SERVER
    {
      get
      {
        try
        {
          return 0;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public static int LOG_ALL
    {
      get
      {
        try
        {
          return 65535;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public static int LOG_MESSAGES
    {
      get
      {
        try
        {
          return 4097;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public static int LOG_WARNINGS
    {
      get
      {
        try
        {
          return 4098;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public static int LOG_EXCEPTIONS
    {
      get
      {
        try
        {
          return 4100;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public static int LOG_ASSERTIONS
    {
      get
      {
        try
        {
          return 4104;
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// The .NET Hashtable is wrapped in a new HashtableAdapter on each call and cast to
    /// java.util.Hashtable before it reaches the inner method.
    /// </summary>
    public virtual void SetNamedConfigOptions(System.Collections.Hashtable options)
    {
      try
      {
        m_impl.setNamedConfigOptions((java.util.Hashtable) new HashtableAdapter(options));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// This is the parallel-array form: names and values go across unchanged, so pairing them by
    /// index and checking that their lengths match is left to the inner method.
    /// </summary>
    public virtual void SetNamedConfigOptions(string[] names, string[] values)
    {
      try
      {
        m_impl.setNamedConfigOptions(names, values);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// Returns the inner method's array as is; its length and order relative to names are decided
    /// there, not here.
    /// </summary>
    public virtual string[] GetNamedConfigOptions(string[] names)
    {
      try
      {
        return m_impl.getNamedConfigOptions(names);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// servers is converted to a com.quavavio.starteam.ServerInfo[] by cast before the call, and
    /// keys goes across as a single string.
    /// </summary>
    public virtual void UpdateLicenseUsage(string keys, ServerInfoCollection servers)
    {
      try
      {
        m_impl.updateLicenseUsage(keys, (com.quavavio.starteam.ServerInfo[]) servers);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// Looks the account up by numeric id on the inner object and wraps the result with
    /// GroupAccount.Wrap; no lookup table or cache exists in this class.
    /// </summary>
    public virtual GroupAccount FindGroupAccount(int groupID)
    {
      try
      {
        return GroupAccount.Wrap(m_impl.findGroupAccount(groupID));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// Same shape as FindGroupAccount, with the result wrapped by UserAccount.Wrap.
    /// </summary>
    public virtual UserAccount FindUserAccount(int userID)
    {
      try
      {
        return UserAccount.Wrap(m_impl.findUserAccount(userID));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// Forwarded as is; the account state lives in the inner object, and IsRefreshAccountsRequired
    /// reads its flag from that same object.
    /// </summary>
    public virtual void RefreshAccounts()
    {
      try
      {
        m_impl.refreshAccounts();
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void DiscardAccounts()
    {
      try
      {
        m_impl.discardAccounts();
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// permissions goes across unchanged, and the bool comes straight from the inner check.
    /// </summary>
    public virtual bool HasPermission(int permissions)
    {
      try
      {
        return m_impl.hasPermission(permissions);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// RestartServer, ShutdownServer and the three lock calls below each forward one call with no
    /// arguments to the inner object; this class enforces no ordering between them.
    /// </summary>
    public virtual void RestartServer()
    {
      try
      {
        m_impl.restartServer();
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void ShutdownServer()
    {
      try
      {
        m_impl.shutdownServer();
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void UnlockServer()
    {
      try
      {
        m_impl.unlockServer();
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void LockServerExclusively()
    {
      try
      {
        m_impl.lockServerExclusively();
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void LockServer()
    {
      try
      {
        m_impl.lockServer();
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// The FileInfo is wrapped in a FileAdapter and cast to java.io.File, so the inner method
    /// receives the path in its own file type.
    /// </summary>
    public virtual void WriteServerCommandStats(System.IO.FileInfo file)
    {
      try
      {
        m_impl.writeServerCommandStats((java.io.File) new FileAdapter(file));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// The caller's Stream reaches the inner method through an OutputStreamAdapter cast to
    /// java.io.OutputStream; this method neither opens nor closes _out.
    /// </summary>
    public virtual void GetServerCommandStats(System.IO.Stream _out)
    {
      try
      {
        m_impl.getServerCommandStats((java.io.OutputStream) new OutputStreamAdapter(_out));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// The URL, port and flag go across unchanged, and the bool result is returned as is.
    /// </summary>
    public virtual bool TestDirectoryServiceSettings(string URL, int port, bool bUseSecureDirectoryService)
    {
      try
      {
        return m_impl.testDirectoryServiceSettings(URL, port, bUseSecureDirectoryService);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// eventType is passed unchanged, and the returned entries are wrapped by
    /// SecurityLogEntryCollection.Wrap.
    /// </summary>
    public virtual SecurityLogEntryCollection GetSecurityLog(int eventType)
    {
      try
      {
        return SecurityLogEntryCollection.Wrap(m_impl.getSecurityLog(eventType));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// The target file goes through a FileAdapter as in WriteServerCommandStats; logType and
    /// logMode reach the inner method without range checks.
    /// </summary>
    public virtual void WriteLogFile(System.IO.FileInfo _out, int logType, int logMode)
    {
      try
      {
        m_impl.writeLogFile((java.io.File) new FileAdapter(_out), logType, logMode);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// prop is cast to the inner Property type before the call, and enabled goes across unchanged.
    /// </summary>
    public virtual void EnableProperty(Property prop, bool enabled)
    {
      try
      {
        m_impl.enableProperty((com.quavavio.starteam.Property) prop, enabled);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// Like EnableProperty, prop is cast to the inner Property type, and bRequired passes
    /// unchanged.
    /// </summary>
    public virtual void SetFieldRequired(Property prop, bool bRequired)
    {
      try
      {
        m_impl.setFieldRequired((com.quavavio.starteam.Property) prop, bRequired);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// Ex variants take a Translations object for display names, while the plain variant that
    /// follows takes one name string. In both, the enums collection is cast to
    /// com.quavavio.starteam.EnumeratedValue[] and defaultCode goes across unchanged.
    /// </summary>
    public virtual void ModifyEnumeratedFieldEx(Type type, Property prop, bool enabled, Translations names, EnumeratedValueCollection enums, int defaultCode)
    {
      try
      {
        m_impl.modifyEnumeratedFieldEx((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, (com.quavavio.starteam.Translations) names, (com.quavavio.starteam.EnumeratedValue[]) enums, defaultCode);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// Same as ModifyEnumeratedFieldEx except that the display name is one string.
    /// </summary>
    public virtual void ModifyEnumeratedField(Type type, Property prop, bool enabled, string name, EnumeratedValueCollection enums, int defaultCode)
    {
      try
      {
        m_impl.modifyEnumeratedField((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, name, (com.quavavio.starteam.EnumeratedValue[]) enums, defaultCode);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// The Modify* methods act on an existing field passed as prop, while the Add* methods further
    /// down create a field from an sqlname.
    /// </summary>
    public virtual void ModifyUserFieldEx(Type type, Property prop, bool enabled, Translations names)
    {
      try
      {
        m_impl.modifyUserFieldEx((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, (com.quavavio.starteam.Translations) names);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void ModifyUserField(Type type, Property prop, bool enabled, string name)
    {
      try
      {
        m_impl.modifyUserField((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, name);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// defaultValue becomes the inner date type by building an OLEDateAdapter and casting it to
    /// com.quavavio.util.OLEDate. ModifyTimeField and the AddTime* methods use the same conversion.
    /// </summary>
    public virtual void ModifyTimeFieldEx(Type type, Property prop, bool enabled, Translations names, System.DateTime defaultValue)
    {
      try
      {
        m_impl.modifyTimeFieldEx((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, (com.quavavio.starteam.Translations) names, (com.quavavio.util.OLEDate) new Elrevia.StarTeam.Util.OLEDateAdapter(defaultValue));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void ModifyTimeField(Type type, Property prop, bool enabled, string name, System.DateTime defaultValue)
    {
      try
      {
        m_impl.modifyTimeField((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, name, (com.quavavio.util.OLEDate) new Elrevia.StarTeam.Util.OLEDateAdapter(defaultValue));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// The double and integer variants pass defaultValue across as a plain value with no
    /// conversion.
    /// </summary>
    public virtual void ModifyDoubleFieldEx(Type type, Property prop, bool enabled, Translations names, double defaultValue)
    {
      try
      {
        m_impl.modifyDoubleFieldEx((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, (com.quavavio.starteam.Translations) names, defaultValue);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void ModifyDoubleField(Type type, Property prop, bool enabled, string name, double defaultValue)
    {
      try
      {
        m_impl.modifyDoubleField((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, name, defaultValue);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void ModifyIntegerFieldEx(Type type, Property prop, bool enabled, Translations names, int defaultValue)
    {
      try
      {
        m_impl.modifyIntegerFieldEx((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, (com.quavavio.starteam.Translations) names, defaultValue);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void ModifyIntegerField(Type type, Property prop, bool enabled, string name, int defaultValue)
    {
      try
      {
        m_impl.modifyIntegerField((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, name, defaultValue);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// The text variants take no default value, unlike the time, double and integer ones.
    /// </summary>
    public virtual void ModifyTextFieldEx(Type type, Property prop, bool enabled, Translations names)
    {
      try
      {
        m_impl.modifyTextFieldEx((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, (com.quavavio.starteam.Translations) names);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void ModifyTextField(Type type, Property prop, bool enabled, string name)
    {
      try
      {
        m_impl.modifyTextField((com.quavavio.starteam.Type) type, (com.quavavio.starteam.Property) prop, enabled, name);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// Add* methods name the new field by sqlname; no check on that name happens here, so
    /// uniqueness and format are left to the inner object.
    /// </summary>
    public virtual void AddEnumeratedFieldEx(Type type, string sqlname, Translations displayNames, EnumeratedValueCollection enums, int defaultCode)
    {
      try
      {
        m_impl.addEnumeratedFieldEx((com.quavavio.starteam.Type) type, sqlname, (com.quavavio.starteam.Translations) displayNames, (com.quavavio.starteam.EnumeratedValue[]) enums, defaultCode);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddEnumeratedField(Type type, string sqlname, string displayName, EnumeratedValueCollection enums, int defaultCode)
    {
      try
      {
        m_impl.addEnumeratedField((com.quavavio.starteam.Type) type, sqlname, displayName, (com.quavavio.starteam.EnumeratedValue[]) enums, defaultCode);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// The required variants take the same arguments as AddUserFieldEx and AddUserField and differ
    /// only in which inner method they call.
    /// </summary>
    public virtual void AddRequiredUserFieldEx(Type type, string sqlname, Translations displayNames)
    {
      try
      {
        m_impl.addRequiredUserFieldEx((com.quavavio.starteam.Type) type, sqlname, (com.quavavio.starteam.Translations) displayNames);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddRequiredUserField(Type type, string sqlname, string displayName)
    {
      try
      {
        m_impl.addRequiredUserField((com.quavavio.starteam.Type) type, sqlname, displayName);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddUserFieldEx(Type type, string sqlname, Translations displayNames)
    {
      try
      {
        m_impl.addUserFieldEx((com.quavavio.starteam.Type) type, sqlname, (com.quavavio.starteam.Translations) displayNames);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// The plain variant takes one displayName string where the Ex variant takes a Translations
    /// object.
    /// </summary>
    public virtual void AddUserField(Type type, string sqlname, string displayName)
    {
      try
      {
        m_impl.addUserField((com.quavavio.starteam.Type) type, sqlname, displayName);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// defaultValue reaches the inner method unchanged.
    /// </summary>
    public virtual void AddDoubleFieldEx(Type type, string sqlname, Translations displayNames, double defaultValue)
    {
      try
      {
        m_impl.addDoubleFieldEx((com.quavavio.starteam.Type) type, sqlname, (com.quavavio.starteam.Translations) displayNames, defaultValue);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddDoubleField(Type type, string sqlname, string displayName, double defaultValue)
    {
      try
      {
        m_impl.addDoubleField((com.quavavio.starteam.Type) type, sqlname, displayName, defaultValue);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddIntegerFieldEx(Type type, string sqlname, Translations displayNames, int defaultValue)
    {
      try
      {
        m_impl.addIntegerFieldEx((com.quavavio.starteam.Type) type, sqlname, (com.quavavio.starteam.Translations) displayNames, defaultValue);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddIntegerField(Type type, string sqlname, string displayName, int defaultValue)
    {
      try
      {
        m_impl.addIntegerField((com.quavavio.starteam.Type) type, sqlname, displayName, defaultValue);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// defaultTime uses the same OLEDateAdapter conversion as ModifyTimeFieldEx.
    /// </summary>
    public virtual void AddTimeFieldEx(Type type, string sqlname, Translations displayNames, System.DateTime defaultTime)
    {
      try
      {
        m_impl.addTimeFieldEx((com.quavavio.starteam.Type) type, sqlname, (com.quavavio.starteam.Translations) displayNames, (com.quavavio.util.OLEDate) new Elrevia.StarTeam.Util.OLEDateAdapter(defaultTime));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddTimeField(Type type, string sqlname, string displayName, System.DateTime defaultTime)
    {
      try
      {
        m_impl.addTimeField((com.quavavio.starteam.Type) type, sqlname, displayName, (com.quavavio.util.OLEDate) new Elrevia.StarTeam.Util.OLEDateAdapter(defaultTime));
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// maxLength goes across unchanged and no bound is checked here, so zero or negative values
    /// reach the inner method as given.
    /// </summary>
    public virtual void AddRequiredTextFieldEx(Type type, string sqlname, Translations displayNames, int maxLength)
    {
      try
      {
        m_impl.addRequiredTextFieldEx((com.quavavio.starteam.Type) type, sqlname, (com.quavavio.starteam.Translations) displayNames, maxLength);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddRequiredTextField(Type type, string sqlname, string displayName, int maxLength)
    {
      try
      {
        m_impl.addRequiredTextField((com.quavavio.starteam.Type) type, sqlname, displayName, maxLength);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddTextFieldEx(Type type, string sqlname, Translations displayNames, int maxLength)
    {
      try
      {
        m_impl.addTextFieldEx((com.quavavio.starteam.Type) type, sqlname, (com.quavavio.starteam.Translations) displayNames, maxLength);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    public virtual void AddTextField(Type type, string sqlname, string displayName, int maxLength)
    {
      try
      {
        m_impl.addTextField((com.quavavio.starteam.Type) type, sqlname, displayName, maxLength);
      }
      catch (java.lang.Throwable __vjp_exception)
      {
        throw Wrapper.Wrap(__vjp_exception);
      }
    }
    /// <summary>
    /// Each read calls the inner getter again and wraps the result anew, so hold on to the returned
    /// collection rather than reading the property in a loop.
    /// </summary>
    public UserAccountCollection UserAccounts
    {
      get
      {
        try
        {
          return UserAccountCollection.Wrap(m_impl.getUserAccounts());
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public ServerLicenseInfo LicenseInformation
    {
      get
      {
        try
        {
          return ServerLicenseInfo.Wrap(m_impl.getLicenseInformation());
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// Returns the raw int from the inner object, not mapped onto the constants above.
    /// </summary>
    public int ServerLockStatus
    {
      get
      {
        try
        {
          return m_impl.getServerLockStatus();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// The getter wraps the inner ACL, and the setter converts the assigned value to
    /// com.quavavio.starteam.AclEntry[] by cast before handing it over.
    /// </summary>
    public ACL ACL
    {
      get
      {
        try
        {
          return ACL.Wrap(m_impl.getACL());
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
      set
      {
        try
        {
          m_impl.setACL((com.quavavio.starteam.AclEntry[]) value);
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// Returns the inner string with no conversion.
    /// </summary>
    public string Log
    {
      get
      {
        try
        {
          return m_impl.getLog();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public GroupAccountCollection GroupAccounts
    {
      get
      {
        try
        {
          return GroupAccountCollection.Wrap(m_impl.getGroupAccounts());
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// Both accessors go through the inner object: a read wraps a fresh ServerConfiguration, and an
    /// assignment casts value to the inner type before setConfiguration.
    /// </summary>
    public ServerConfiguration Configuration
    {
      get
      {
        try
        {
          return ServerConfiguration.Wrap(m_impl.getConfiguration());
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
      set
      {
        try
        {
          m_impl.setConfiguration((com.quavavio.starteam.ServerConfiguration) value);
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// Same shape as Configuration, using SystemPolicy in both directions.
    /// </summary>
    public SystemPolicy Policy
    {
      get
      {
        try
        {
          return SystemPolicy.Wrap(m_impl.getPolicy());
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
      set
      {
        try
        {
          m_impl.setPolicy((com.quavavio.starteam.SystemPolicy) value);
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// Read from the inner object on each access, so the value can change between reads.
    /// </summary>
    public bool IsRefreshAccountsRequired
    {
      get
      {
        try
        {
          return m_impl.isRefreshAccountsRequired();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public LicenseUsage LicenseUsage
    {
      get
      {
        try
        {
          return LicenseUsage.Wrap(m_impl.getLicenseUsage());
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// Wrapped on each read, like the other object-valued properties.
    /// </summary>
    public HiveManager HiveManager
    {
      get
      {
        try
        {
          return HiveManager.Wrap(m_impl.getHiveManager());
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
  }
}
