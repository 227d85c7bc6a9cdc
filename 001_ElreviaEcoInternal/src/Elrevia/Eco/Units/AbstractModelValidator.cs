using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco.Units { 
/// <summary>
/// Initializations for unit AbstractModelValidator: the units it uses are initialised first.
/// </summary>
public sealed class AbstractModelValidator {
  static AbstractModelValidator() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldUtils).TypeHandle);
  }
} // class
} // Eco.Units
