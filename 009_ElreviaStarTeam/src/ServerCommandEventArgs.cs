/*
 * Carries the details of one server command event to .NET handlers by wrapping a
 * ServerCommandEvent and forwarding each property read to it. Only code in this assembly can
 * create an instance, because the constructor is internal. As in ServerAdministration, the static
 * constructor runs SDKWrapper.Init first, and any java.lang.Throwable from a getter is rethrown as
 * the value of Wrapper.Wrap.
 */
namespace Elrevia.StarTeam
{
  using System;
  using com.quavavio.starteam.vts.comm;
  using Elrevia.StarTeam.Util.JSharp;

  public class ServerCommandEventArgs : EventArgs, IWrapper
  {
    static ServerCommandEventArgs()
    {
      SDKWrapper.Init();
    }
    /// <summary>
    /// Public here, unlike the explicit IWrapper.Unwrap in ServerAdministration, so callers can
    /// reach the inner event directly.
    /// </summary>
    public object Unwrap()
    {
      return m_impl;
    }
    public override string ToString()
    {
      return m_impl.ToString();
    }
    /// <summary>
    /// A wrapper argument is unwrapped first, so the result follows the Java object's own
    /// equality rule.
    /// </summary>
    public override bool Equals(object obj)
    {
      return m_impl.Equals(obj is IWrapper ? ((IWrapper)obj).Unwrap() : obj);
    }
    public override int GetHashCode()
    {
      return m_impl.GetHashCode();
    }
    /// <summary>
    /// A null argument maps to null; otherwise the stored event is returned.
    /// </summary>
    public static implicit operator ServerCommandEvent(ServerCommandEventArgs arg)
    {
      if (arg == null)
      {
        return null;
      }
      return arg.m_impl;
    }
    private ServerCommandEvent m_impl = null;
    /// <summary>
    /// Instances are built inside this assembly from an existing event, and impl is stored without
    /// a null check.
    /// </summary>
    internal ServerCommandEventArgs(ServerCommandEvent impl)
    {
      m_impl = impl;
    }
    public string CommandName
    {
      get
      {
        try
        {
          return m_impl.getCommandName();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public int CommandCount
    {
      get
      {
        try
        {
          return m_impl.getCommandCount();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public bool IsCommandFinished
    {
      get
      {
        try
        {
          return m_impl.isCommandFinished();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// Each read builds a new ThrowableAdapter around getError() and casts it to Exception; nothing
    /// is cached, so each read gives a separate object.
    /// </summary>
    public Exception Error
    {
      get
      {
        try
        {
          return (Exception) new ThrowableAdapter(m_impl.getError());
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public int SessionID
    {
      get
      {
        try
        {
          return m_impl.getSessionID();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    /// <summary>
    /// BytesReceived, BytesSent and CommandTime come across as long values with no unit conversion.
    /// </summary>
    public long BytesReceived
    {
      get
      {
        try
        {
          return m_impl.getBytesReceived();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public long CommandTime
    {
      get
      {
        try
        {
          return m_impl.getCommandTime();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public int PendingCommandCount
    {
      get
      {
        try
        {
          return m_impl.getPendingCommandCount();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public int CommandID
    {
      get
      {
        try
        {
          return m_impl.getCommandID();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public long BytesSent
    {
      get
      {
        try
        {
          return m_impl.getBytesSent();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
    public bool IsSuccessful
    {
      get
      {
        try
        {
          return m_impl.isSuccessful();
        }
        catch (java.lang.Throwable __vjp_exception)
        {
          throw Wrapper.Wrap(__vjp_exception);
        }
      }
    }
  }
}
