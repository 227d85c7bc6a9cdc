/*
 * Stores the error code and native error number that EDBEngineError.AddErrorMessage attaches to
 * each message it records. The other members forward to TObjectHelper. The instance members pass
 * this object. The static class-level members take a PlainObjectFactory as Self in place of a
 * class reference. There is no constructor logic here, so both fields start at zero until the
 * caller assigns them.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;

using LCID = System.UInt32;


namespace Elrevia.Vcl
{
  internal partial class DbErrorInfo 
  {
    /// <summary>
    /// The engine's 16-bit code, copied in as it is given.
    /// </summary>
    public UInt16 FErrorCode;
    /// <summary>
    /// The driver-level error number, kept as the caller supplies it.
    /// </summary>
    public Int32 FNativeErr;
    public void Free() {TObjectHelper.Free(this);}
    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public DelphiClassFactoryBase ClassType() {return TObjectHelper.ClassType(this);}

    /// <summary>
    /// Each static helper describes the class that the given factory represents, not any
    /// DbErrorInfo instance.
    /// </summary>
    [TMethod(TMethodKind.mkClassProcedure)]
    public static string ClassName(PlainObjectFactory Self) {return TObjectHelper.ClassName(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool ClassNameIs(PlainObjectFactory Self,[In] string Name) {return TObjectHelper.ClassNameIs(Self,Name);}
    [TMethod(TMethodKind.mkClassProcedure)]
    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public static DelphiClassFactoryBase ClassParent(PlainObjectFactory Self) {return TObjectHelper.ClassParent(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static Type ClassInfo(PlainObjectFactory Self) {return TObjectHelper.ClassInfo(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool InheritsFrom(PlainObjectFactory Self,DelphiClassFactoryBase AClass) {return TObjectHelper.InheritsFrom(Self,AClass);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static System.Reflection.MemberInfo MethodAddress(PlainObjectFactory Self,[In] string AName) {return TObjectHelper.MethodAddress(Self,AName);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static string MethodName(PlainObjectFactory Self,System.Reflection.MemberInfo ACode) {return TObjectHelper.MethodName(Self,ACode);}

    public object FieldAddress([In] string AName) {return TObjectHelper.FieldAddress(this,AName);}
    public void Dispatch(ref object Message) {TObjectHelper.Dispatch(this,ref Message);}
  }
}
