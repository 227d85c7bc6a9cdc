/*
 * Supplies the class factory for TDBError: it records the type handle, publishes a shared Instance
 * and runs TDBError's static initialization.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
  using Elrevia.Vcl.Units;
  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class TDBError
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DbErrorFactory : Elrevia.Delphi.DelphiClassFactoryBase
    {
      public DbErrorFactory() : base()
      {
        FInstanceTypeHandle = typeof(TDBError).TypeHandle;
      }

      static DbErrorFactory()
      {
        Instance = new DbErrorFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBError).TypeHandle);
      }

      /// <summary>
      /// Passes the owning EDBEngineError, the engine code, the native error code and the message
      /// unchanged to the TDBError constructor.
      /// </summary>
      public virtual object CreateInstance(EDBEngineError Owner, ushort ErrorCode, int NativeError, string Message)
      {
        return new TDBError(Owner, ErrorCode, NativeError, Message);
      }
    }
  }
}
