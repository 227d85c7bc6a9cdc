/*
 * Factory for TBoldCreateDatabaseSupport. The static constructor stores one shared prototype and
 * then forces the outer class's static initialization. The constructor only records the type
 * handle, and the parameterless CreateInstance returns a new TBoldCreateDatabaseSupport as object.
 */
using System;
namespace Eco.Internal
{
  [Elrevia.Delphi.TUnitName("Eco.Internal.CreateDatabaseSupport")]
  public partial class TBoldCreateDatabaseSupport
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CreateDatabaseSupportFactory : Elrevia.Delphi.DelphiClassType
    {
      public CreateDatabaseSupportFactory()
      {
        this.FInstanceTypeHandle = typeof(TBoldCreateDatabaseSupport).TypeHandle;
      }
      static CreateDatabaseSupportFactory()
      {
        CreateDatabaseSupportPrototype = new TBoldCreateDatabaseSupport.CreateDatabaseSupportFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
          typeof(TBoldCreateDatabaseSupport).TypeHandle);
      }
      public virtual object CreateInstance()
      {
        return new TBoldCreateDatabaseSupport();
      }
    }
  }
}
