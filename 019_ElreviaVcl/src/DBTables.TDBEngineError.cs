/*
 * Supplies the class factory for EDBEngineError, chained beneath the database-error factory so
 * that class lookups can reach the parent.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
  using Elrevia.Vcl.Units;
  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class EDBEngineError : EDatabaseError, System.IDisposable
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class EngineErrorFactory : EDatabaseError.DatabaseErrorFactoryBase
    {
      public EngineErrorFactory() : base()
      {
        FInstanceTypeHandle = typeof(EDBEngineError).TypeHandle;
        // Reading the base factory's static Instance runs that factory's static constructor first,
        // so the parent link receives the published instance.
        FClassParent = EDatabaseError.DatabaseErrorFactoryBase.Instance;
      }

      static EngineErrorFactory()
      {
        Instance = new EngineErrorFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EDBEngineError).TypeHandle);
      }

      /// <summary>
      /// Builds the exception from a 16-bit engine error code.
      /// </summary>
      public virtual object CreateInstance(ushort ErrorCode)
      {
        return new EDBEngineError(ErrorCode);
      }
    }
  }
}
