/*
 * Holds bit-flag constants and a static identity helper. On first use it runs the class
 * constructor of Elrevia.Delphi.Units.System and then calls InitializeBase, which has no
 * statements.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldBase.
/// </summary>
public sealed class BoldBase {
  /// <summary>
  /// Each flag is 1 shifted left by its number, so flags combine with bitwise OR. The declared type
  /// widens from byte to ushort to uint as the value grows. In C#, OR-ing them yields at least int,
  /// e.g. BoldElementFlag1 | BoldElementFlag8 = 2 | 256 = 258 as an int.
  /// </summary>
  public const byte BoldElementFlag0 = 1;
  public const byte BoldElementFlag1 = 2;
  public const byte BoldElementFlag2 = 4;
  public const byte BoldElementFlag3 = 8;
  public const byte BoldElementFlag4 = 16;
  public const byte BoldElementFlag5 = 32;
  public const byte BoldElementFlag6 = 64;
  public const byte BoldElementFlag7 = 128;
  public const ushort BoldElementFlag8 = 256;
  public const ushort BoldElementFlag9 = 512;
  public const ushort BoldElementFlag10 = 1024;
  public const ushort BoldElementFlag11 = 2048;
  public const ushort BoldElementFlag12 = 4096;
  public const ushort BoldElementFlag13 = 8192;
  public const ushort BoldElementFlag14 = 16384;
  public const ushort BoldElementFlag15 = 32768;
  public const uint BoldElementFlag16 = 65536;
  public const uint BoldElementFlag17 = 131072;
  public const uint BoldElementFlag18 = 262144;
  public const uint BoldElementFlag19 = 524288;
  public const uint BoldElementFlag20 = 1048576;
  public const uint BoldElementFlag21 = 2097152;
  public const uint BoldElementFlag22 = 4194304;
  public const uint BoldElementFlag23 = 8388608;
  static BoldBase() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    InitializeBase();
  }
  /// <summary>
  /// Returns the argument unchanged, typed as object, so null in gives null out.
  /// </summary>
  public static object ObjectForInterface(object @int) {
    object result;
    object value;
    value = @int;
    result = value;
    return result;
  }
  public static void InitializeBase() {
  }
} // class
} // Eco.Internal.Units
