using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldSystemRT (the run-time type system); the units it uses are
/// initialised first.
/// </summary>
public sealed class BoldSystemRT {
  static BoldSystemRT() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(RTModelConst).TypeHandle);
    InitializeSystemRT();
  }
  public static void InitializeSystemRT() {
  }
} // class
} // Eco.Internal.Units
