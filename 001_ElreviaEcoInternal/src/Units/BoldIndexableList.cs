/*
 * On first use it forces the class constructors of System and six Eco units, then calls
 * InitializeIndexableList, which has no statements. Besides that it offers one helper that stores
 * a position into a caller's variable.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldIndexableList.
/// </summary>
public sealed class BoldIndexableList {
  static BoldIndexableList() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldIndex).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldBase).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldCommonConst).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldIndexableListConsts).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldDefs).TypeHandle);
    InitializeIndexableList();
  }
  /// <summary>
  /// Writes through ref, so the caller's own int changes. For example, a variable holding 0 passed
  /// with GivenPosition 5 holds 5 afterwards; no range check is made.
  /// </summary>
  public static void SetIndexVariable(ref int Index, int GivenPosition) {
    Index = GivenPosition;
  }
  public static void InitializeIndexableList() {
  }
} // class
} // Eco.Internal.Units
