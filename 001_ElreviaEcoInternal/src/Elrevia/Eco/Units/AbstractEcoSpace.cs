using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco.Units { 
/// <summary>
/// Initializations for unit AbstractEcoSpace: the units it uses are initialised first.
/// </summary>
public sealed class AbstractEcoSpace {
  static AbstractEcoSpace() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldUtils).TypeHandle);
  }
} // class
} // Eco.Units
