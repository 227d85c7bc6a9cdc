/*
 * Supplies the class factory for TDatabase, chained beneath the connection factory base, which it
 * also overrides for instance creation.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
  using Elrevia.Vcl.Units;
  [TUnitName("Elrevia.Vcl.DBTables")]
  public partial class TDatabase : TCustomConnection
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DatabaseFactory : TCustomConnection.ConnectionFactoryBase
    {
      public DatabaseFactory() : base()
      {
        FInstanceTypeHandle = typeof(TDatabase).TypeHandle;
        // The parent link reads the base factory's static Instance, which runs that factory's
        // static constructor first.
        FClassParent = TCustomConnection.ConnectionFactoryBase.Instance;
      }

      static DatabaseFactory()
      {
        Instance = new DatabaseFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDatabase).TypeHandle);
      }

      /// <summary>
      /// Overrides the base connection factory's creation method, so the factory system builds a
      /// TDatabase owned by AOwner.
      /// </summary>
      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        return new TDatabase(AOwner);
      }
    }
  }
}
