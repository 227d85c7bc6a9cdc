/*
 * Declares string constants tagged with TResourceKeyString, named after error and status
 * conditions. On first use it runs System's class constructor and then calls
 * InitializeCommonConst, which has no statements. BoldIndexableList, BoldLogHandler,
 * BoldLogHandlerSimple and BoldPortTemp force this class's constructor during their own
 * initialization.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldCommonConst.
/// </summary>
public sealed class BoldCommonConst {
  /// <summary>
  /// Every value follows one pattern: the qualified unit name Elrevia.Eco.Internal.BoldCommonConst,
  /// a colon, then the constant's own identifier. So each key here is distinct, and the identifier
  /// can be read back from the value; a new constant should keep that pattern. Because these are
  /// const, C# copies the values into calling code at compile time, so changing a value requires
  /// rebuilding every assembly that uses it.
  /// </summary>
  [Elrevia.Delphi.TResourceKeyString]
  public const string sAbstractError = "Elrevia.Eco.Internal.BoldCommonConst:sAbstractError";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sNotImplemented = "Elrevia.Eco.Internal.BoldCommonConst:sNotImplemented";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sFailureUnknown = "Elrevia.Eco.Internal.BoldCommonConst:sFailureUnknown";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sInternalError = "Elrevia.Eco.Internal.BoldCommonConst:sInternalError";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sOperationNotSupported = "Elrevia.Eco.Internal.BoldCommonConst:sOperationNotSupported";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sVariablesMayOnlyBeReferencedOnce = "Elrevia.Eco.Internal.BoldCommonConst:sVariablesMayOnlyBeReferencedOnce";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sParseMethodNotFound = "Elrevia.Eco.Internal.BoldCommonConst:sParseMethodNotFound";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sCannotRemoveLastIndex = "Elrevia.Eco.Internal.BoldCommonConst:sCannotRemoveLastIndex";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sNilPointersNotSupported = "Elrevia.Eco.Internal.BoldCommonConst:sNilPointersNotSupported";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sCannotSetNonEmptyIndex = "Elrevia.Eco.Internal.BoldCommonConst:sCannotSetNonEmptyIndex";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sUnknownDeleteAction = "Elrevia.Eco.Internal.BoldCommonConst:sUnknownDeleteAction";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sIllegalBooleanString = "Elrevia.Eco.Internal.BoldCommonConst:sIllegalBooleanString";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sUnknownTableMapping = "Elrevia.Eco.Internal.BoldCommonConst:sUnknownTableMapping";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sUnknownOptimisticLockingMode = "Elrevia.Eco.Internal.BoldCommonConst:sUnknownOptimisticLockingMode";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sUnknownAssociationEndDefaultRegionMode = "Elrevia.Eco.Internal.BoldCommonConst:sUnknownAssociationEndDefaultRegionMode";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sTryingToAbort = "Elrevia.Eco.Internal.BoldCommonConst:sTryingToAbort";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sProcessStopped = "Elrevia.Eco.Internal.BoldCommonConst:sProcessStopped";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sLogStarting = "Elrevia.Eco.Internal.BoldCommonConst:sLogStarting";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sInvalidEvent = "Elrevia.Eco.Internal.BoldCommonConst:sInvalidEvent";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sInvalidID = "Elrevia.Eco.Internal.BoldCommonConst:sInvalidID";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sUnmatchedCallToCommitTransaction = "Elrevia.Eco.Internal.BoldCommonConst:sUnmatchedCallToCommitTransaction";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sCannotCommit_SubtransactionRolledBack = "Elrevia.Eco.Internal.BoldCommonConst:sCannotCommit_SubtransactionRolledBack";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sUnmatchedCallToRollbackTransaction = "Elrevia.Eco.Internal.BoldCommonConst:sUnmatchedCallToRollbackTransaction";
  /// <summary>
  /// RuntimeHelpers.RunClassConstructor runs a type's static constructor at most once. Repeated
  /// forcing of this class from several other units therefore has no further effect after the first
  /// time.
  /// </summary>
  static BoldCommonConst() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
    InitializeCommonConst();
  }
  /// <summary>
  /// Has no statements. Since it is public and static, calling it directly only triggers this
  /// class's static constructor on first access.
  /// </summary>
  public static void InitializeCommonConst() {
  }
} // class
} // Eco.Internal.Units
