/*
 * Has no members beyond its initializer. On first use it forces the System, BoldDefs and
 * BoldCommonConst class constructors, then calls InitializePortTemp, which has no statements.
 * BoldHashIndexes forces this class.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldPortTemp.
/// </summary>
public sealed class BoldPortTemp {
  static BoldPortTemp() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldDefs).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldCommonConst).TypeHandle);
    InitializePortTemp();
  }
  public static void InitializePortTemp() {
  }
} // class
} // Eco.Internal.Units
