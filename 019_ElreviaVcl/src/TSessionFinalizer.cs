/*
 * Controls the engine handle of one session and the callbacks that run when sessions are
 * finalized. The constructor registers FinalizeNotify with the TSessionList, to run before that
 * list finalizes. FinalizeNotify then releases the handle through FreeHandle and drops the list
 * reference. The default session shuts down the whole engine, and does so only when the DLL is not
 * detaching. Any other session just closes its own handle. Callbacks registered here are kept in a
 * list that is created when first needed. CallNotifyProcs runs them and then frees that list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

using LCID = System.UInt32;
using DB = Elrevia.Vcl.Units.DBTables;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class TSessionFinalizer
  {
    internal Boolean FDefault;
    internal Boolean FDLLDetach;
    internal TFinalizeNotifyProc FFinalizeNotify;
    internal IntPtr FHandle;
    internal TList FNotifyList;
    internal TSessionList FSessionList;
    internal void FreeHandle()
    {
      // With a zero handle nothing is released, and the handle is reset afterwards. A second call
      // is therefore harmless.
      if (FHandle != IntPtr.Zero)
      {
        if (FDefault) 
        {
          // While the DLL is detaching, no engine exit calls are made for the default session.
          if (!FDLLDetach)
          {
            // A library first clears its detach-notify callback and calls DbiDLLExit, and only
            // then calls DbiExit.
            if (Elrevia.Delphi.Units.System.IsLibrary())
            {
              BDE.DbiRegisterCallBack(IntPtr.Zero, CBType.cbDETACHNOTIFY, 0, 0, IntPtr.Zero, null);
              BDE.DbiDLLExit();
            }
            BDE.DbiExit();
          }
        }
        else
          DB.Check(BDE.DbiCloseSession(FHandle));
        // The handle is cleared only after release succeeds. If DB.Check raises for a failed
        // close, FHandle keeps its value.
        FHandle = IntPtr.Zero;
      }
    }
    internal void FinalizeNotify()
    {
      FreeHandle();
      // After this the finalizer no longer refers to the session list it was registered with.
      FSessionList = null;
    }
    protected void CallNotifyProcs()
    {
      if (FNotifyList != null)
      {
        int I = 0;
        int stop = FNotifyList.Count - 1;
        if (stop >= I)
          do {
            (FNotifyList.get_Items(I) as TFinalizeNotifyProc)();
          } while (I++ != stop);
        // The list is passed through an object variable so that FreeAndNil can free it and null
        // it. A later registration then creates a fresh list.
        Object obj = FNotifyList; SysUtils.FreeAndNil(ref obj); FNotifyList = obj as TList;
      }
    }
    public TSessionFinalizer(TSessionList SessionList)
    {
      // The delegate is kept in a field so the same instance stays registered with the session
      // list.
      FFinalizeNotify = new TFinalizeNotifyProc(FinalizeNotify);
      FSessionList = SessionList;
      FSessionList.RegisterFinalizeNotify(FFinalizeNotify, TFinalizeNotifyKind.fnBeforeFinalizeList);
    }
    public void RegisterFinalizeNotify(TFinalizeNotifyProc NotifyProc)
    {
      if (FNotifyList == null)
        FNotifyList = new TList();
      // Nothing stops duplicates, so a procedure added twice is called twice.
      FNotifyList.Add(NotifyProc as Object);
    }
    public void UnregisterFinalizeNotify(TFinalizeNotifyProc NotifyProc)
    {
      // Does nothing if no procedure was ever registered, or if the list has already been freed by
      // CallNotifyProcs.
      if (FNotifyList != null)
        FNotifyList.Remove(NotifyProc as Object);
    }

    public void Free() {TObjectHelper.Free(this);}
    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public DelphiClassFactoryBase ClassType() {return TObjectHelper.ClassType(this);}

    [TMethod(TMethodKind.mkClassProcedure)]
    public static string ClassName(SessionFinalizerFactory Self) {return TObjectHelper.ClassName(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool ClassNameIs(SessionFinalizerFactory Self,[In] string Name) {return TObjectHelper.ClassNameIs(Self,Name);}
    [TMethod(TMethodKind.mkClassProcedure)]
    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public static DelphiClassFactoryBase ClassParent(SessionFinalizerFactory Self) {return TObjectHelper.ClassParent(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static Type ClassInfo(SessionFinalizerFactory Self) {return TObjectHelper.ClassInfo(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool InheritsFrom(SessionFinalizerFactory Self,DelphiClassFactoryBase AClass) {return TObjectHelper.InheritsFrom(Self,AClass);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static System.Reflection.MemberInfo MethodAddress(SessionFinalizerFactory Self,[In] string AName) {return TObjectHelper.MethodAddress(Self,AName);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static string MethodName(SessionFinalizerFactory Self,System.Reflection.MemberInfo ACode) {return TObjectHelper.MethodName(Self,ACode);}

    public object FieldAddress([In] string AName) {return TObjectHelper.FieldAddress(this,AName);}
    public void Dispatch(ref object Message) {TObjectHelper.Dispatch(this,ref Message);}
  }
}
