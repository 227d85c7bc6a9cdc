using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco.Internal.Units { 
/// <summary>
/// Initializations for unit BoldMoldConsts: the resource keys of the messages about the model
/// (what Boldify and the validators report).
/// </summary>
public sealed class BoldMoldConsts {
  /// <summary>
  /// Each value must read Elrevia.Eco.Internal.BoldMoldConsts, a colon and the field's own name.
  /// The prefix differs from this file's namespace, Eco.Internal.Units, and keys are matched by the
  /// string. Renaming a field means changing its string to match.
  /// </summary>
  [Elrevia.Delphi.TResourceKeyString]
  public const string sValidationMessage = "Elrevia.Eco.Internal.BoldMoldConsts:sValidationMessage";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sValidationError = "Elrevia.Eco.Internal.BoldMoldConsts:sValidationError";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sValidationWarning = "Elrevia.Eco.Internal.BoldMoldConsts:sValidationWarning";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sValidationHint = "Elrevia.Eco.Internal.BoldMoldConsts:sValidationHint";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sClassHasNoName = "Elrevia.Eco.Internal.BoldMoldConsts:sClassHasNoName";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sDuplicateClassName = "Elrevia.Eco.Internal.BoldMoldConsts:sDuplicateClassName";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sSuperClassNotInModel = "Elrevia.Eco.Internal.BoldMoldConsts:sSuperClassNotInModel";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sCircularInheritance = "Elrevia.Eco.Internal.BoldMoldConsts:sCircularInheritance";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sAssociationEndMissing = "Elrevia.Eco.Internal.BoldMoldConsts:sAssociationEndMissing";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sAssociationEndHasNoClass = "Elrevia.Eco.Internal.BoldMoldConsts:sAssociationEndHasNoClass";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sInvalidMultiplicity = "Elrevia.Eco.Internal.BoldMoldConsts:sInvalidMultiplicity";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sMemberHasNoName = "Elrevia.Eco.Internal.BoldMoldConsts:sMemberHasNoName";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sDuplicateMemberName = "Elrevia.Eco.Internal.BoldMoldConsts:sDuplicateMemberName";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sDuplicateLoopbackIndex = "Elrevia.Eco.Internal.BoldMoldConsts:sDuplicateLoopbackIndex";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sAttributeHasNoType = "Elrevia.Eco.Internal.BoldMoldConsts:sAttributeHasNoType";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sRoleHasNoAssociation = "Elrevia.Eco.Internal.BoldMoldConsts:sRoleHasNoAssociation";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sUnknownAttributeType = "Elrevia.Eco.Internal.BoldMoldConsts:sUnknownAttributeType";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sAbstractClassWithoutSubclasses = "Elrevia.Eco.Internal.BoldMoldConsts:sAbstractClassWithoutSubclasses";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sNameNotAnIdentifier = "Elrevia.Eco.Internal.BoldMoldConsts:sNameNotAnIdentifier";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sDerivedWithoutDerivation = "Elrevia.Eco.Internal.BoldMoldConsts:sDerivedWithoutDerivation";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sCompositeBothEnds = "Elrevia.Eco.Internal.BoldMoldConsts:sCompositeBothEnds";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sNameTooLongForDatabase = "Elrevia.Eco.Internal.BoldMoldConsts:sNameTooLongForDatabase";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sNameIsReservedWord = "Elrevia.Eco.Internal.BoldMoldConsts:sNameIsReservedWord";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sRoleTypeMismatch = "Elrevia.Eco.Internal.BoldMoldConsts:sRoleTypeMismatch";
  [Elrevia.Delphi.TResourceKeyString]
  public const string sOclExpressionInvalid = "Elrevia.Eco.Internal.BoldMoldConsts:sOclExpressionInvalid";
  /// <summary>
  /// The explicit static constructor runs when a static member other than a const is first used. It
  /// first forces the class constructor of Elrevia.Delphi.Units.System, which runs at most once, so
  /// that unit's initialization precedes anything here. Reading one of the constants is compiled in
  /// as a value and does not trigger this constructor.
  /// </summary>
  static BoldMoldConsts() {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
  }
} // class
} // Eco.Internal.Units
