/*
 * Gives the list connector classes the same metaclass pattern: a singleton per class, created in
 * its static constructor, storing the described type handle and a link to its parent's singleton.
 * Each also has a factory override that builds its class for an owner. TListConnector's metaclass
 * derives from TCustomListConnector's, which links to TCustomConnector's metaclass as its parent.
 */
using System;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ADONETDb")]
  public partial class TCustomListConnector : TCustomConnector
  {
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [CLSCompliant(false)]
    public class MetaTCustomListConnector : TCustomConnector.MetaTCustomConnector
    {
      public static MetaTCustomListConnector Instance;

      static MetaTCustomListConnector()
      {
        Instance = new MetaTCustomListConnector();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomListConnector).TypeHandle);
      }

      public MetaTCustomListConnector()
      {
        FInstanceTypeHandle = typeof(TCustomListConnector).TypeHandle;
        // Reading the parent's Instance here makes the runtime run that metaclass's static
        // constructor first if it has not run yet.
        FClassParent = TCustomConnector.MetaTCustomConnector.Instance;
      }

      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        return new TCustomListConnector(AOwner);
      }
    }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ADONETDb")]
  public partial class TListConnector : TCustomListConnector
  {
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [CLSCompliant(false)]
    public class MetaTListConnector : TCustomListConnector.MetaTCustomListConnector
    {
      public static new MetaTListConnector Instance;

      static MetaTListConnector()
      {
        Instance = new MetaTListConnector();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListConnector).TypeHandle);
      }

      public MetaTListConnector()
      {
        FInstanceTypeHandle = typeof(TListConnector).TypeHandle;
        FClassParent = TCustomListConnector.MetaTCustomListConnector.Instance;
      }

      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        // Builds the most derived type instead of deferring to the base override, so creation
        // through this metaclass yields a TListConnector.
        return new TListConnector(AOwner);
      }
    }
  }
}
