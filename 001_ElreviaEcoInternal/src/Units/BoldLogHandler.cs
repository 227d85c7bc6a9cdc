/*
 * Lazily creates and hands out one shared TBoldLogHandler through BoldLog. The class first forces
 * the System, BoldUtils and BoldCommonConst class constructors.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldLogHandler.
/// </summary>
public sealed class BoldLogHandler {
  #region Initializations
  static BoldLogHandler() {
    Instance = null;
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldCommonConst).TypeHandle);
    InitializeLogHandler();
  }
  #endregion
  /// <summary>
  /// Internal, so code in this assembly may replace it or set it to null. After a null, the next
  /// BoldLog call builds a fresh instance.
  /// </summary>
  internal static TBoldLogHandler Instance;
  public static TBoldLogHandler BoldLog() {
    if (Instance == null) {
      Instance = new TBoldLogHandler();
    }
    return Instance;
  }
  public static void InitializeLogHandler() {
  }
} // class
} // Eco.Internal.Units
