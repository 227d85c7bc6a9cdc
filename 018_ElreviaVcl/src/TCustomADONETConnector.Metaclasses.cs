/*
 * Builds one singleton metaclass per connector class. Each records the component type it describes
 * and links to its parent class's metaclass, so the chain mirrors inheritance from
 * TCustomConnector downward. Each also overrides a factory method that constructs its own
 * component type for a given owner, so code holding only a metaclass can create the matching
 * component.
 */
using System;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ADONETDb")]
  public partial class TCustomADONETConnector : TCustomConnector
  {
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [CLSCompliant(false)]
    public class MetaTCustomADONETConnector : TCustomConnector.MetaTCustomConnector
    {
      public static MetaTCustomADONETConnector Instance;

      static MetaTCustomADONETConnector()
      {
        Instance = new MetaTCustomADONETConnector();
        // Once the singleton exists, the described component class's static constructor is forced
        // to run, so that class's static setup is done before other code reaches Instance.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomADONETConnector).TypeHandle);
      }

      public MetaTCustomADONETConnector()
      {
        FInstanceTypeHandle = typeof(TCustomADONETConnector).TypeHandle;
        FClassParent = TCustomConnector.MetaTCustomConnector.Instance;
      }

      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        return new TCustomADONETConnector(AOwner);
      }
    }
  }

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ADONETDb")]
  public partial class TADONETConnector : TCustomADONETConnector
  {
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [CLSCompliant(false)]
    public class MetaTADONETConnector : TCustomADONETConnector.MetaTCustomADONETConnector
    {
      /// <summary>
      /// Hides the base metaclass's Instance, so each level keeps its own singleton rather than
      /// overwriting its parent's.
      /// </summary>
      public static new MetaTADONETConnector Instance;

      static MetaTADONETConnector()
      {
        Instance = new MetaTADONETConnector();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADONETConnector).TypeHandle);
      }

      public MetaTADONETConnector()
      {
        FInstanceTypeHandle = typeof(TADONETConnector).TypeHandle;
        FClassParent = TCustomADONETConnector.MetaTCustomADONETConnector.Instance;
      }

      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        return new TADONETConnector(AOwner);
      }
    }
  }
}
