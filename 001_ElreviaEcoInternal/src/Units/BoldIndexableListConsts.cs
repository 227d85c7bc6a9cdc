/*
 * Declares three TResourceKeyString-tagged string constants named after traverser operations. On
 * first use it runs System's class constructor before calling InitializeIndexableListConsts, which
 * has no statements.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldIndexableListConsts.
/// </summary>
public sealed class BoldIndexableListConsts {
  /// <summary>
  /// Each value is the qualified unit name, a colon and the constant's identifier, the same form
  /// BoldCommonConst uses. Because the unit name differs, keys from the two classes cannot
  /// coincide.
  /// </summary>
  [Elrevia.Delphi.TResourceKeyString]
  public const string sTraverserGetItemIllegal = "Elrevia.Eco.Internal.BoldIndexableListConsts:sTraverserGetItemIllegal";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sTraverserNextIllegal = "Elrevia.Eco.Internal.BoldIndexableListConsts:sTraverserNextIllegal";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sTraverserGetEolIllegal = "Elrevia.Eco.Internal.BoldIndexableListConsts:sTraverserGetEolIllegal";
  static BoldIndexableListConsts() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    InitializeIndexableListConsts();
  }
  public static void InitializeIndexableListConsts() {
  }
} // class
} // Eco.Internal.Units
