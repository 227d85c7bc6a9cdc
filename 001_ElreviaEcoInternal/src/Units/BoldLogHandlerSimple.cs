/*
 * Has no members beyond its initializer. On first use it forces System, BoldLogHandler, BoldDefs,
 * BoldUtils and BoldCommonConst in order, then calls InitializeUnit, which has no statements.
 * Forcing BoldLogHandler only sets its Instance to null and creates no handler.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldLogHandlerSimple.
/// </summary>
public sealed class BoldLogHandlerSimple {
  static BoldLogHandlerSimple() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldLogHandler).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldDefs).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldCommonConst).TypeHandle);
    InitializeUnit();
  }
  public static void InitializeUnit() {
  }
}
} // Eco.Internal.Units
