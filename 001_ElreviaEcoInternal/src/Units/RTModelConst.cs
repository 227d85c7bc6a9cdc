using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit RTModelConst: the resource keys of the messages of the run-time
/// type system.
/// </summary>
public sealed class RTModelConst {
  /// <summary>
  /// Each value is a resource key, not message text: the unit's qualified name, a colon, then the
  /// constant's own name.
  /// </summary>
  [Elrevia.Delphi.TResourceKeyString]
  public const string sTypeNotFound = "Elrevia.Eco.Internal.RTModelConst:sTypeNotFound";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sConflictingLoopBackIndexes = "Elrevia.Eco.Internal.RTModelConst:sConflictingLoopBackIndexes";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sInvalidAssociation = "Elrevia.Eco.Internal.RTModelConst:sInvalidAssociation";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sArgumentNonConform = "Elrevia.Eco.Internal.RTModelConst:sArgumentNonConform";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sUnknownAttributeType = "Elrevia.Eco.Internal.RTModelConst:sUnknownAttributeType";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sRegionSyntaxError = "Elrevia.Eco.Internal.RTModelConst:sRegionSyntaxError";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sRegionUnknownClass = "Elrevia.Eco.Internal.RTModelConst:sRegionUnknownClass";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sRegionUnknownMember = "Elrevia.Eco.Internal.RTModelConst:sRegionUnknownMember";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sRegionNotARole = "Elrevia.Eco.Internal.RTModelConst:sRegionNotARole";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sRegionDefinedTwice = "Elrevia.Eco.Internal.RTModelConst:sRegionDefinedTwice";
  static RTModelConst() {
    // Runs the class constructor of the System unit whenever this class is initialized, so that
    // unit's initialization has been done first. RunClassConstructor runs a class constructor at
    // most once, so repeated runs cost nothing.
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }
} // class
} // Eco.Internal.Units
