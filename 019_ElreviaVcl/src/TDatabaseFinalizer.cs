using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Holds a database's engine handle. While registered with a session, the session's finalizer
  /// calls it before the engine session closes, and the handle is closed then.
  /// </summary>
  public partial class TDatabaseFinalizer
  {
    internal IntPtr FHandle;
    internal TSession FSession;
    private TFinalizeNotifyProc FNotify;

    public TDatabaseFinalizer()
    {
      FNotify = new TFinalizeNotifyProc(FinalizeNotify);
    }

    /// <summary>Asks the session to close this handle before the session itself goes away.</summary>
    internal void Register(TSession Session)
    {
      Unregister();
      FSession = Session;
      if (FSession != null && FSession.FHandle != null)
        FSession.FHandle.RegisterFinalizeNotify(FNotify);
    }

    internal void Unregister()
    {
      if (FSession != null && FSession.FHandle != null)
        FSession.FHandle.UnregisterFinalizeNotify(FNotify);
      FSession = null;
    }

    private void FinalizeNotify()
    {
      if (FHandle != IntPtr.Zero)
        BDE.DbiCloseDatabase(ref FHandle);
      FSession = null;
    }

    public void Free() {TObjectHelper.Free(this);}
  }
}
