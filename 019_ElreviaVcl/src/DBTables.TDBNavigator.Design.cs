/*
 * Supplies PlainObjectFactory, the class factory for DbErrorInfo. It records DbErrorInfo's type
 * handle, publishes a shared Instance, runs DbErrorInfo's static initialization and creates
 * instances without arguments.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
  using Elrevia.Vcl.Units;
  internal partial class DbErrorInfo
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    protected internal partial class PlainObjectFactory : Elrevia.Delphi.DelphiClassFactoryBase
    {
      public PlainObjectFactory() : base()
      {
        FInstanceTypeHandle = typeof(DbErrorInfo).TypeHandle;
      }

      static PlainObjectFactory()
      {
        Instance = new PlainObjectFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DbErrorInfo).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        return new DbErrorInfo();
      }
    }
  }
}
