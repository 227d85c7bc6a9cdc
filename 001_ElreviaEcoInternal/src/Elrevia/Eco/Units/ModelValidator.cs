using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco.Units { 
/// <summary>
/// Initializations for unit ModelValidator: the units it uses are initialised first.
/// </summary>
public sealed class ModelValidator {
  static ModelValidator() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldUtils).TypeHandle);
  }
} // class
} // Eco.Units
