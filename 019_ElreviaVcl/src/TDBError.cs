/*
 * Describes one database-engine error: a 16-bit code, a native error number and a message, all
 * fixed at construction and read through properties. The code is split into a category (its high
 * byte) and a sub-code (its low byte). Each instance adds itself to the FErrors list of its owning
 * EDBEngineError. That owner frees it when it is disposed. The remaining members forward to
 * TObjectHelper, using DbErrorFactory as the class reference.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;

using LCID = System.UInt32;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class TDBError
  {
    internal UInt16 FErrorCode;
    internal Int32 FNativeError;
    internal string FMessage;
    internal Byte GetCategory()
    {
      // Shifting right by 8 keeps the high byte. For example, 0x2104 gives a category of 0x21.
      return (Byte)(FErrorCode >> 8);
    }
    internal Byte GetSubCode()
    {
      // Masking with 0xff keeps the low byte. For example, 0x2104 gives a sub-code of 0x04.
      return (Byte)(FErrorCode & 0xff);
    }

    public TDBError(EDBEngineError Owner, UInt16 ErrorCode, Int32 NativeError, string Message)
    {
      // Registration comes first, so Owner and its FErrors list must already exist. A null Owner
      // raises a NullReferenceException before any field is set.
      Owner.FErrors.Add(this as Object);
      FErrorCode = ErrorCode;
      FNativeError = NativeError;
      FMessage = Message;
    }

    /// <summary>
    /// Computed on each read from FErrorCode, so it always agrees with ErrorCode and SubCode.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public Byte Category
    {
      get
      {
        return GetCategory();
      }
    }
    [System.ComponentModel.Browsable(false)]
    public UInt16 ErrorCode
    {
      get
      {
        return FErrorCode;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public Byte SubCode
    {
      get
      {
        return GetSubCode();
      }
    }
    /// <summary>
    /// Returns the message text exactly as it was passed to the constructor, which may be null or
    /// empty.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public String Message
    {
      get
      {
        return FMessage;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public Int32 NativeError
    {
      get
      {
        return FNativeError;
      }
    }
    /// <summary>
    /// Freeing here does not take the object out of the owner's FErrors list.
    /// </summary>
    public void Free() {TObjectHelper.Free(this);}
    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public DelphiClassFactoryBase ClassType() {return TObjectHelper.ClassType(this);}

    [TMethod(TMethodKind.mkClassProcedure)]
    public static string ClassName(DbErrorFactory Self) {return TObjectHelper.ClassName(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool ClassNameIs(DbErrorFactory Self,[In] string Name) {return TObjectHelper.ClassNameIs(Self,Name);}
    [TMethod(TMethodKind.mkClassProcedure)]
    [return: TAliasType(typeof(DelphiClassFactoryBase))]
    public static DelphiClassFactoryBase ClassParent(DbErrorFactory Self) {return TObjectHelper.ClassParent(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static Type ClassInfo(DbErrorFactory Self) {return TObjectHelper.ClassInfo(Self);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static bool InheritsFrom(DbErrorFactory Self,DelphiClassFactoryBase AClass) {return TObjectHelper.InheritsFrom(Self,AClass);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static System.Reflection.MemberInfo MethodAddress(DbErrorFactory Self,[In] string AName) {return TObjectHelper.MethodAddress(Self,AName);}
    [TMethod(TMethodKind.mkClassProcedure)]
    public static string MethodName(DbErrorFactory Self,System.Reflection.MemberInfo ACode) {return TObjectHelper.MethodName(Self,ACode);}

    public object FieldAddress([In] string AName) {return TObjectHelper.FieldAddress(this,AName);}
    public void Dispatch(ref object Message) {TObjectHelper.Dispatch(this,ref Message);}
  }
}
