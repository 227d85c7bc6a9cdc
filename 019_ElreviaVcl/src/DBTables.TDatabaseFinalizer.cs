/*
 * Supplies the class factory for TDatabaseFinalizer. The factory records the type handle, and its
 * static constructor publishes a shared Instance before running TDatabaseFinalizer's static
 * initialization. CreateInstance builds a finalizer with no arguments.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
  using Elrevia.Vcl.Units;
  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class TDatabaseFinalizer
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DatabaseFinalizerFactory : Elrevia.Delphi.DelphiClassFactoryBase
    {
      public DatabaseFinalizerFactory() : base()
      {
        FInstanceTypeHandle = typeof(TDatabaseFinalizer).TypeHandle;
      }

      static DatabaseFinalizerFactory()
      {
        Instance = new DatabaseFinalizerFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDatabaseFinalizer).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        return new TDatabaseFinalizer();
      }
    }
  }
}
