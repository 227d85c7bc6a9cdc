/*
 * Holds a 16-bit timer identifier behind a property that is hidden from property browsers. Every
 * other member forwards to TObjectHelper. The instance members pass the object itself to the
 * helper. The static class-level members take a DefaultObjectFactory as Self in place of a class
 * reference.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;

using LCID = System.UInt32;

namespace Elrevia.Vcl
{
  internal partial class  DefaultObject
  {
    internal UInt16 FTimerID;

    /// <summary>
    /// Reads and writes FTimerID directly, with no range check or side effect.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public UInt16 TimerID
    {
      get
      {
        return FTimerID;
      }
      set
      {
        FTimerID = value;
      }
    }
    /// <summary>
    /// The helper receives this instance, so any cleanup it does applies to this object.
    /// </summary>
    public void Free() {TObjectHelper.Free(this);}

    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public DelphiClassFactoryBase ClassType() {return TObjectHelper.ClassType(this);}

    /// <summary>
    /// Each static member here passes the factory on unchanged, so its answer describes the class
    /// that the factory represents.
    /// </summary>
    [TMethod(TMethodKind.mkClassProcedure)]
    public static string ClassName(DefaultObjectFactory Self) {return TObjectHelper.ClassName(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool ClassNameIs(DefaultObjectFactory Self, [In] string Name) {return TObjectHelper.ClassNameIs(Self, Name);}
    [TMethod(TMethodKind.mkClassProcedure)]
    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public static DelphiClassFactoryBase ClassParent(DefaultObjectFactory Self) {return TObjectHelper.ClassParent(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static Type ClassInfo(DefaultObjectFactory Self) {return TObjectHelper.ClassInfo(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool InheritsFrom(DefaultObjectFactory Self, DelphiClassFactoryBase AClass) {return TObjectHelper.InheritsFrom(Self, AClass);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static System.Reflection.MemberInfo MethodAddress(DefaultObjectFactory Self, [In] string AName) {return TObjectHelper.MethodAddress(Self, AName);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static string MethodName(DefaultObjectFactory Self,System.Reflection.MemberInfo ACode) {return TObjectHelper.MethodName(Self,ACode);}

    /// <summary>
    /// Field lookup works by the name string given, not by a typed member.
    /// </summary>
    public object FieldAddress([In] string AName) {return TObjectHelper.FieldAddress(this,AName);}
    public void Dispatch(ref object Message) {TObjectHelper.Dispatch(this,ref Message);}
  }
}
