/*
 * Tracks every session in a thread list. Each access locks the list and unlocks it in a finally
 * block, so exceptions cannot leave it locked. The first session added is marked as the default,
 * which decides how its handle is later released. Lookups by name ignore case, and an empty name
 * resolves to DB.Session. Finalize callbacks are stored in two lists, chosen by
 * TFinalizeNotifyKind. The constructor also creates the shared DB.FCSect object, and Dispose frees
 * it after closing all sessions.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;

using LCID = System.UInt32;
using DB = Elrevia.Vcl.Units.DBTables;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class TSessionList : IDisposable
  {
    /// <summary>
    /// Both callback lists start null and are created on the first registration of their kind.
    /// </summary>
    internal TList FBeforeFinalizeList;
    internal TList FAfterFinalizeList;
    internal TThreadList FSessions;
    /// <summary>
    /// Created and freed with the list, but not used by any member shown.
    /// </summary>
    internal TBits FSessionNumbers;
    protected internal bool Disposed_;

    internal void AddSession(TSession ASession)
    {
      TList List = FSessions.LockList();
      try
      {
        // Only a session added to an empty list becomes the default. Later sessions keep whatever
        // the flag already holds.
        if (List.Count == 0) ASession.FHandle.FDefault = true;
        List.Add(ASession);
      }
      finally
      {
        FSessions.UnlockList();
      }
    }
    internal void CloseAll()
    {
      TList List = FSessions.LockList();
      try
      {
        // Walking from the end keeps the remaining indexes valid if freeing a session removes it
        // from this list.
        for (int i = List.Count - 1; i >= 0; i--)
          (List.get_Items(i) as TSession).Free();
      }
      finally
      {
        FSessions.UnlockList();
      }
    }
    internal int GetCount()
    {
      TList List = FSessions.LockList();
      try
      {
        // The count is read under the lock, but it may change as soon as the lock is released.
        return List.Count;
      }
      finally
      {
        FSessions.UnlockList();
      }
    }
    internal TSession GetSession(int Index)
    {
      TList List = FSessions.LockList();
      try
      {
        return List.get_Items(Index) as TSession;
      }
      finally
      {
        FSessions.UnlockList();
      }
    }
    internal TSession GetCurrentSession()
    {
      TList List = FSessions.LockList();
      try
      {
        // The current handle comes from BDE while the list is locked. The first session whose
        // Handle equals it is returned, and null if none does.
        DB.Check(BDE.DbiGetCurrSession(out IntPtr Handle));
        for (int I = 0; I <= List.Count - 1; I++)
          if ((List.get_Items(I) as TSession).Handle.Equals(Handle))
            return List.get_Items(I) as TSession;
        return null;
      }
      finally
      {
        FSessions.UnlockList();
      }
    }
    internal TSession GetSessionByName([In] string SessionName)
    {
      TSession Result;
      // An empty or null name maps to DB.Session. An unknown name leads to DatabaseErrorFmt with
      // SInvalidSessionName.
      if (string.IsNullOrEmpty(SessionName)) 
        Result = DB.Session;
      else
        Result = FindSession(SessionName);
      if (Result == null)
        Db.DatabaseErrorFmt(BDEConst.SInvalidSessionName, new Object[] {SessionName}, null);
      return Result;
    }
    internal void SetCurrentSession(TSession Value)
    {
      // Uses the engine handle held by the session's finalizer object. A null Value raises a
      // NullReferenceException.
      DB.Check(BDE.DbiSetCurrSession(Value.FHandle.FHandle));
    }

    public TSessionList()
    {
      FSessions = new TThreadList();
      FSessionNumbers = new TBits();
		  // Every new session list replaces the shared DB.FCSect object.
		  DB.FCSect = new Object();
    }
    
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        // Sessions are closed before the lock object and the session list are freed, so CloseAll
        // still has a list to lock.
        CloseAll();
        TObjectHelper.Free(DB.FCSect);
        FSessionNumbers.Free();
        FSessions.Free();
        GC.SuppressFinalize(this);
        Disposed_ = true;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public TSession CurrentSession
    {
      get
      {
        return GetCurrentSession();
      }
      set
      {
        SetCurrentSession(value);
      }
    }

    public TSession FindSession([In] string SessionName)
    {
      TSession Result;
      if (string.IsNullOrEmpty(SessionName)) 
        Result = DB.Session;
      else
      {
        TList List = FSessions.LockList();
        try
        {
          // Returns the first match, comparing with case ignored. For example, "Main" matches a
          // session named "MAIN", because string.Compare returns 0.
          for (int I = 0; I <= List.Count - 1; I++)
          {
            Result = List.get_Items(I) as TSession;
            string sessionName = Result.SessionName;
            int SessionResult = string.Compare(sessionName, SessionName, true);
            if (SessionResult == 0)
              return Result;
          }
          Result = null;
        }
	      finally
        {
          FSessions.UnlockList();
        }
      }
      return Result;
    }
    public void GetSessionNames(TStrings List)
    {
      // BeginUpdate and EndUpdate bracket the clear and the refill. EndUpdate runs even if reading
      // the sessions fails.
      List.BeginUpdate();
      try
      {
        List.Clear();
        TSession Session;
        TList SessList = FSessions.LockList();
        try
        {
          // Names are added in the order the sessions sit in the list, duplicates included.
          for (int I = 0; I <= SessList.Count - 1; I++) 
          {
            Session = SessList.get_Items(I) as TSession;
            List.Add( Session.SessionName);
          }
        }
        finally
        {
          FSessions.UnlockList();
        }
      }
      finally
      {
        List.EndUpdate();
      }
    }

    public TSession OpenSession([In] string SessionName)
    {
      // An existing session is reused. Otherwise a new one is created with no owner and given the
      // requested name. In both cases it is then activated.
      TSession Result = FindSession(SessionName);
      if (Result == null) 
      {
        Result = new TSession(null);
        Result.SessionName = SessionName;
      }
      Result.SetActive(true);
      return Result;
    }
    public void RegisterFinalizeNotify(TFinalizeNotifyProc NotifyProc, TFinalizeNotifyKind Kind)
    {
      // Any kind other than fnBeforeFinalizeList goes to the after-finalize list.
      if (Kind == TFinalizeNotifyKind.fnBeforeFinalizeList)
      {
        if (FBeforeFinalizeList == null)
          FBeforeFinalizeList = new TList();
        FBeforeFinalizeList.Add(NotifyProc as Object);
      }
      else
      {
        if (FAfterFinalizeList == null)
          FAfterFinalizeList = new TList();
        FAfterFinalizeList.Add(NotifyProc as Object);
      }
    }
    public void UnregisterFinalizeNotify(TFinalizeNotifyProc NotifyProc, TFinalizeNotifyKind Kind)
    {
      // Removal uses the same kind test as registration, so a procedure must be unregistered with
      // the kind it was registered under.
      if (Kind == TFinalizeNotifyKind.fnBeforeFinalizeList)
      {
        if (FBeforeFinalizeList != null)
          FBeforeFinalizeList.Remove(NotifyProc as Object);
      }
      else
      {
        if (FAfterFinalizeList != null)
          FAfterFinalizeList.Remove(NotifyProc as Object);
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int Count
    {
      get
      {
        return GetCount();
      }
    }
    [System.Runtime.CompilerServices.IndexerName("Sessions")]
    [System.ComponentModel.Browsable(false)]
    public TSession this[int Index]
    {
      get
      {
        return GetSession(Index);
      }
    }
    /// <summary>
    /// Looks up a session by name through GetSessionByName, so empty names and unknown names are
    /// handled the same way as there.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public TSession get_List([In] string SessionName)
    {
      return GetSessionByName(SessionName);
    }

    public void Free() {TObjectHelper.Free(this);}
    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public DelphiClassFactoryBase ClassType() {return TObjectHelper.ClassType(this);}

    [TMethod(TMethodKind.mkClassProcedure)]
    public static string ClassName(SessionListFactory Self) {return TObjectHelper.ClassName(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool ClassNameIs(SessionListFactory Self,[In] string Name) {return TObjectHelper.ClassNameIs(Self,Name);}
    [TMethod(TMethodKind.mkClassProcedure)]
    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public static DelphiClassFactoryBase ClassParent(SessionListFactory Self) {return TObjectHelper.ClassParent(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static Type ClassInfo(SessionListFactory Self) {return TObjectHelper.ClassInfo(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool InheritsFrom(SessionListFactory Self,DelphiClassFactoryBase AClass) {return TObjectHelper.InheritsFrom(Self,AClass);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static System.Reflection.MemberInfo MethodAddress(SessionListFactory Self,[In] string AName) {return TObjectHelper.MethodAddress(Self,AName);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static string MethodName(SessionListFactory Self,System.Reflection.MemberInfo ACode) {return TObjectHelper.MethodName(Self,ACode);}

    public object FieldAddress([In] string AName) {return TObjectHelper.FieldAddress(this,AName);}
    public void Dispatch(ref object Message) {TObjectHelper.Dispatch(this,ref Message);}
  }
}
