/*
 * Defines BOLDCRLF as a two-character carriage return plus line feed. On first use it forces the
 * class constructors of System and then BoldUtils, and then calls InitializeDefs, which has no
 * statements.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldDefs.
/// </summary>
public sealed class BoldDefs {
  public const string BOLDCRLF = "\r\n";
  static BoldDefs() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BoldUtils).TypeHandle);
    InitializeDefs();
  }
  public static void InitializeDefs() {
  }
} // class
} // Eco.Internal.Units
