/*
 * Supplies the class factory for DefaultObject. The factory records DefaultObject's type handle,
 * and its static constructor publishes a shared Instance and then runs DefaultObject's static
 * initialization. CreateInstance returns a new DefaultObject built without arguments.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
  using Elrevia.Vcl.Units;
  internal partial class DefaultObject
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    protected internal partial class DefaultObjectFactory : Elrevia.Delphi.DelphiClassFactoryBase
    {
      public DefaultObjectFactory() : base()
      {
        FInstanceTypeHandle = typeof(DefaultObject).TypeHandle;
      }

      static DefaultObjectFactory()
      {
        Instance = new DefaultObjectFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DefaultObject).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        return new DefaultObject();
      }
    }
  }
}
