using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldHandlesConst: the resource keys of the messages about an
/// EcoSpace's start.
/// </summary>
public sealed class BoldHandlesConst {
  [Elrevia.Delphi.TResourceKeyString]
  public const string sInitializationError = "Elrevia.Eco.Internal.BoldHandlesConst:sInitializationError";
  static BoldHandlesConst() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }
} // class
} // Eco.Internal.Units
