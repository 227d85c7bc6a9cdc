/*
 * Has no members beyond its initializer. Its static constructor forces the System, BoldIndex,
 * BoldPortTemp and BoldUtils class constructors in that order, and BoldPortTemp in turn forces
 * BoldDefs and BoldCommonConst. Only after these does InitializeHashIndexes, which has no
 * statements, run.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldHashIndexes.
/// </summary>
public sealed class BoldHashIndexes {
  static BoldHashIndexes() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldIndex).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldPortTemp).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
    InitializeHashIndexes();
  }
  public static void InitializeHashIndexes() {
  }
} // class
} // Eco.Internal.Units
