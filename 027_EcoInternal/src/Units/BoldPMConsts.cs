/*
 * Defines a table of string keys and four classes that fix the order in which related units run
 * their static setup. BoldPMConsts holds `const` keys. Each key is the qualified class path, a
 * colon, then the field's own name. CreateDatabaseSupport, BoldSQLQuery, SelectQuery and
 * BoldPMappersLinkDefault each have a static constructor that calls
 * RuntimeHelpers.RunClassConstructor on the units they rely on, then calls an `Initialize…`
 * method. The first use of one of them sets up its dependencies first. BoldPMappersLinkDefault
 * depends on SelectQuery and BoldSQLQuery, so its setup chains through theirs. Each of those four
 * classes nests a private class of static fields, one per type of that unit.
 */
namespace Eco.Internal.Units {
  /// <summary>
  /// Each key in this table is the string "Eco.Internal.BoldPMConsts:" followed by the exact name
  /// of its field, case included. Field names within a class are distinct, so no two keys collide.
  /// Because the class is sealed, nothing can derive from it. Its static constructor runs only when
  /// a non-const member such as InitializeConstants is touched.
  /// </summary>
  public sealed class BoldPMConsts {
    
    /// <summary>
    /// Example: the field below has the key "Eco.Internal.BoldPMConsts:sAliasHasNoIdKey", which is
    /// the prefix plus the field name. Being `const`, the value is copied into each caller when
    /// that caller is compiled. Changing a key therefore needs callers to be rebuilt. Reading the
    /// field never runs this class's static constructor.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyString]
    public const string sAliasHasNoIdKey = "Eco.Internal.BoldPMConsts:sAliasHasNoIdKey";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sAliasHasCompositeKey = "Eco.Internal.BoldPMConsts:sAliasHasCompositeKey";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sUnknownTypeOfExternalVarValue = "Eco.Internal.BoldPMConsts:sUnknownTypeOfExternalVarValue";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sAbstractError = "Eco.Internal.BoldPMConsts:sAbstractError";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sCallToAbstractMethodOnCustomMapper = "Eco.Internal.BoldPMConsts:sCallToAbstractMethodOnCustomMapper";
    
    /// <summary>
    /// The attribute goes on each key declaration one by one. A new key added without it would
    /// still compile, but it would not carry the marker its neighbours carry.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyString]
    public const string sConditionWrongType = "Eco.Internal.BoldPMConsts:sConditionWrongType";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sSuperClassNotVersioned = "Eco.Internal.BoldPMConsts:sSuperClassNotVersioned";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sSuperClassNotPersistent = "Eco.Internal.BoldPMConsts:sSuperClassNotPersistent";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sObjectListIsEmpty = "Eco.Internal.BoldPMConsts:sObjectListIsEmpty";
    
    /// <summary>
    /// For the sInvalidMapping_ keys, the underscore is part of the field name, so it is kept
    /// unchanged after the colon in the key.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_TypeForAbstractIndeterminable = "Eco.Internal.BoldPMConsts:sInvalidMapping_TypeForAbstractIndeterminable";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_UnableToDetermineTypeForSecondaryKey = "Eco.Internal.BoldPMConsts:sInvalidMapping_UnableToDetermineTypeForSecondaryKey";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_DiscriminatorHasNoDefinedValueForClass = "Eco.Internal.BoldPMConsts:sInvalidMapping_DiscriminatorHasNoDefinedValueForClass";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sKeyHasMultipleImplementationsMappedToAttributes = "Eco.Internal.BoldPMConsts:sKeyHasMultipleImplementationsMappedToAttributes";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_MappingMissingForConcreteMember = "Eco.Internal.BoldPMConsts:sInvalidMapping_MappingMissingForConcreteMember";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_MissingClassDef = "Eco.Internal.BoldPMConsts:sInvalidMapping_MissingClassDef";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_MultiColumnAttributesNotSupportedForIdColumns = "Eco.Internal.BoldPMConsts:sInvalidMapping_MultiColumnAttributesNotSupportedForIdColumns";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_IncompatibleAttributeMappingsForKey = "Eco.Internal.BoldPMConsts:sInvalidMapping_IncompatibleAttributeMappingsForKey";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sKeyHasNoImplementationMappedToAttributes = "Eco.Internal.BoldPMConsts:sKeyHasNoImplementationMappedToAttributes";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_UnsupportedComplexityInSecondaryKey = "Eco.Internal.BoldPMConsts:sInvalidMapping_UnsupportedComplexityInSecondaryKey";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_UnableToFindJoinToMainAlias = "Eco.Internal.BoldPMConsts:sInvalidMapping_UnableToFindJoinToMainAlias";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_TwoMembersStoredInSameColumn = "Eco.Internal.BoldPMConsts:sInvalidMapping_TwoMembersStoredInSameColumn";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_NoMappingForAttribute = "Eco.Internal.BoldPMConsts:sInvalidMapping_NoMappingForAttribute";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_NoMappingForSingleLink = "Eco.Internal.BoldPMConsts:sInvalidMapping_NoMappingForSingleLink";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_NoMappingForLinkObjectLink = "Eco.Internal.BoldPMConsts:sInvalidMapping_NoMappingForLinkObjectLink";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_UnknownAliasForMember = "Eco.Internal.BoldPMConsts:sInvalidMapping_UnknownAliasForMember";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_NoKeysForConcreteClass = "Eco.Internal.BoldPMConsts:sInvalidMapping_NoKeysForConcreteClass";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_NoIdKeyForConcreteClass = "Eco.Internal.BoldPMConsts:sInvalidMapping_NoIdKeyForConcreteClass";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_InvalidSingleLinkKeyDef = "Eco.Internal.BoldPMConsts:sInvalidMapping_InvalidSingleLinkKeyDef";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_InvalidSingleLinkKeyDefClass = "Eco.Internal.BoldPMConsts:sInvalidMapping_InvalidSingleLinkKeyDefClass";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_NonStoredMemberHasMapping = "Eco.Internal.BoldPMConsts:sInvalidMapping_NonStoredMemberHasMapping";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_AttributesUsedAsKeysCanNotAllowNull = "Eco.Internal.BoldPMConsts:sInvalidMapping_AttributesUsedAsKeysCanNotAllowNull";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_TemporalDbWithSecondaryKeyIndices = "Eco.Internal.BoldPMConsts:sInvalidMapping_TemporalDbWithSecondaryKeyIndices";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_ClassWithAutoIncMapperButNoAutoIncKeyImpl = "Eco.Internal.BoldPMConsts:sInvalidMapping_ClassWithAutoIncMapperButNoAutoIncKeyImpl";
    
    /// <summary>
    /// The key reproduces the field name character for character, including the lower-case "and" in
    /// the middle. A lookup by a hand-typed key must match that casing exactly.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_ClassWithAutoIncMapperandMultipleAutoIncKeyImpls = "Eco.Internal.BoldPMConsts:sInvalidMapping_ClassWithAutoIncMapperandMultipleAutoIncKeyImpls";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_ClassWithAutoIncKeyImplsButNoAutoIncKeyMapper = "Eco.Internal.BoldPMConsts:sInvalidMapping_ClassWithAutoIncKeyImplsButNoAutoIncKeyMapper";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_AttributeThatIsIdIsNotMarkedAsFreezeInModel = "Eco.Internal.BoldPMConsts:sInvalidMapping_AttributeThatIsIdIsNotMarkedAsFreezeInModel";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInvalidMapping_DuplicateAliasName = "Eco.Internal.BoldPMConsts:sInvalidMapping_DuplicateAliasName";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sNoKeyMapperFound = "Eco.Internal.BoldPMConsts:sNoKeyMapperFound";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sIdMapperHasInvalidType = "Eco.Internal.BoldPMConsts:sIdMapperHasInvalidType";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sModelErrors = "Eco.Internal.BoldPMConsts:sModelErrors";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sMappingErrors = "Eco.Internal.BoldPMConsts:sMappingErrors";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sMappingIsNotResolved = "Eco.Internal.BoldPMConsts:sMappingIsNotResolved";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sMappingIsNotValidated = "Eco.Internal.BoldPMConsts:sMappingIsNotValidated";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sTriedUpdateColumnMappedAsKey = "Eco.Internal.BoldPMConsts:sTriedUpdateColumnMappedAsKey";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sSomeColumnsNotFoundInTable = "Eco.Internal.BoldPMConsts:sSomeColumnsNotFoundInTable";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sCyclicReferencesInUpdateBlock = "Eco.Internal.BoldPMConsts:sCyclicReferencesInUpdateBlock";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sUnknownMember = "Eco.Internal.BoldPMConsts:sUnknownMember";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sClockLogIsNotEnabled = "Eco.Internal.BoldPMConsts:sClockLogIsNotEnabled";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sCannotCompareNonStoredLink = "Eco.Internal.BoldPMConsts:sCannotCompareNonStoredLink";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sOptimisticLockingOnLinkFailed = "Eco.Internal.BoldPMConsts:sOptimisticLockingOnLinkFailed";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sObjectListNotHomogenous = "Eco.Internal.BoldPMConsts:sObjectListNotHomogenous";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sObjectListContainsMultipleTimeStamps = "Eco.Internal.BoldPMConsts:sObjectListContainsMultipleTimeStamps";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogFetchedIDsForNonEmbeddedLinks = "Eco.Internal.BoldPMConsts:sLogFetchedIDsForNonEmbeddedLinks";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sUnableToFindAJoinBetweenAliases = "Eco.Internal.BoldPMConsts:sUnableToFindAJoinBetweenAliases";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInternalIdInSingleLink = "Eco.Internal.BoldPMConsts:sInternalIdInSingleLink";
    
    /// <summary>
    /// This key differs from the one above only by the trailing "2". Each field is still a separate
    /// entry with its own key, not an alias of the other.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInternalIdInSingleLink2 = "Eco.Internal.BoldPMConsts:sInternalIdInSingleLink2";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInnerLinkWriteNull = "Eco.Internal.BoldPMConsts:sInnerLinkWriteNull";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sInnerLinkReadNull = "Eco.Internal.BoldPMConsts:sInnerLinkReadNull";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogWritingTableNames = "Eco.Internal.BoldPMConsts:sLogWritingTableNames";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogInitializingDefaultPS = "Eco.Internal.BoldPMConsts:sLogInitializingDefaultPS";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogCommittingInitialData = "Eco.Internal.BoldPMConsts:sLogCommittingInitialData";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogCreatingTables = "Eco.Internal.BoldPMConsts:sLogCreatingTables";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogCleaningPS = "Eco.Internal.BoldPMConsts:sLogCleaningPS";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogDeletingTable = "Eco.Internal.BoldPMConsts:sLogDeletingTable";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogKeepingTable = "Eco.Internal.BoldPMConsts:sLogKeepingTable";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogErrorDeletingTable = "Eco.Internal.BoldPMConsts:sLogErrorDeletingTable";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogCreatingTable = "Eco.Internal.BoldPMConsts:sLogCreatingTable";
    
    /// <summary>
    /// Renaming a field does not change its key, because the value is a literal. The field name and
    /// the text after the colon must be edited together to keep the pattern.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogCommitingMetaDataChanges = "Eco.Internal.BoldPMConsts:sLogCommitingMetaDataChanges";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogRollBackMetaDataChanges = "Eco.Internal.BoldPMConsts:sLogRollBackMetaDataChanges";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sNoAttributeMapperFound = "Eco.Internal.BoldPMConsts:sNoAttributeMapperFound";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sNoSingleColumnMappingFound = "Eco.Internal.BoldPMConsts:sNoSingleColumnMappingFound";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sNoTablesDefined = "Eco.Internal.BoldPMConsts:sNoTablesDefined";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sColumnHasNoType = "Eco.Internal.BoldPMConsts:sColumnHasNoType";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sChildMappedClassesNotSupported = "Eco.Internal.BoldPMConsts:sChildMappedClassesNotSupported";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sUnableToJoinAliases = "Eco.Internal.BoldPMConsts:sUnableToJoinAliases";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sCannotFindSQLSymbol = "Eco.Internal.BoldPMConsts:sCannotFindSQLSymbol";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sOrderByArgumentMustBeMember = "Eco.Internal.BoldPMConsts:sOrderByArgumentMustBeMember";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sOrderByArgumentMustHaveOneColumn = "Eco.Internal.BoldPMConsts:sOrderByArgumentMustHaveOneColumn";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sUnknownSortDirection = "Eco.Internal.BoldPMConsts:sUnknownSortDirection";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sAliasesDoesNotShareIdKey = "Eco.Internal.BoldPMConsts:sAliasesDoesNotShareIdKey";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sDBMustBeOpened = "Eco.Internal.BoldPMConsts:sDBMustBeOpened";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sDBNotOpened = "Eco.Internal.BoldPMConsts:sDBNotOpened";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogProcessingClass = "Eco.Internal.BoldPMConsts:sLogProcessingClass";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sRemedyUnsupportedTypes = "Eco.Internal.BoldPMConsts:sRemedyUnsupportedTypes";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sRemedyAddMissingEntries = "Eco.Internal.BoldPMConsts:sRemedyAddMissingEntries";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogNotFoundInParentTable = "Eco.Internal.BoldPMConsts:sLogNotFoundInParentTable";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogTypeMismatch = "Eco.Internal.BoldPMConsts:sLogTypeMismatch";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogNotFoundInChildTable = "Eco.Internal.BoldPMConsts:sLogNotFoundInChildTable";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogLinkObjectDuplicates = "Eco.Internal.BoldPMConsts:sLogLinkObjectDuplicates";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogDanglingLinkObjects = "Eco.Internal.BoldPMConsts:sLogDanglingLinkObjects";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogHalfDanglingLinkObjects = "Eco.Internal.BoldPMConsts:sLogHalfDanglingLinkObjects";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogObjectsHaveInvalidLinks = "Eco.Internal.BoldPMConsts:sLogObjectsHaveInvalidLinks";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogLinkDirectionMissing = "Eco.Internal.BoldPMConsts:sLogLinkDirectionMissing";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogTypeIsWrong = "Eco.Internal.BoldPMConsts:sLogTypeIsWrong";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogCheckingTable = "Eco.Internal.BoldPMConsts:sLogCheckingTable";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogColumnMissing = "Eco.Internal.BoldPMConsts:sLogColumnMissing";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogIndexMissing = "Eco.Internal.BoldPMConsts:sLogIndexMissing";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogNullValuesFound = "Eco.Internal.BoldPMConsts:sLogNullValuesFound";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogTableDoesNotExist = "Eco.Internal.BoldPMConsts:sLogTableDoesNotExist";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogDatabaseValidation = "Eco.Internal.BoldPMConsts:sLogDatabaseValidation";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogInconsistenciesFound = "Eco.Internal.BoldPMConsts:sLogInconsistenciesFound";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLogValidationFailed = "Eco.Internal.BoldPMConsts:sLogValidationFailed";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sOptimisticLockingFailedOnTimeStamp = "Eco.Internal.BoldPMConsts:sOptimisticLockingFailedOnTimeStamp";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sOptimisticLockingFailedOnMissing = "Eco.Internal.BoldPMConsts:sOptimisticLockingFailedOnMissing";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sOptimisticLockingFailedOnColumn = "Eco.Internal.BoldPMConsts:sOptimisticLockingFailedOnColumn";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sFailureIDs = "Eco.Internal.BoldPMConsts:sFailureIDs";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sShortFailingIDs = "Eco.Internal.BoldPMConsts:sShortFailingIDs";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sPMLogFetch = "Eco.Internal.BoldPMConsts:sPMLogFetch";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sPMLogFetchIDs = "Eco.Internal.BoldPMConsts:sPMLogFetchIDs";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sPMLogFetchMissing = "Eco.Internal.BoldPMConsts:sPMLogFetchMissing";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sUnknownConditionType = "Eco.Internal.BoldPMConsts:sUnknownConditionType";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sGetChangePointsNotSupported = "Eco.Internal.BoldPMConsts:sGetChangePointsNotSupported";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sLinkInAliasWithoutIDKeyNotSupported = "Eco.Internal.BoldPMConsts:sLinkInAliasWithoutIDKeyNotSupported";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sErrorReadingQueryField = "Eco.Internal.BoldPMConsts:sErrorReadingQueryField";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sErrorSettingQueryParam = "Eco.Internal.BoldPMConsts:sErrorSettingQueryParam";
    
    /// <summary>
    /// The singular and plural forms here and below (FieldError/FieldErrors,
    /// ParamError/ParamErrors) are four separate keys. A caller picks one by field, not by
    /// computing a suffix.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyString]
    public const string sErrorReadingQueryFields = "Eco.Internal.BoldPMConsts:sErrorReadingQueryFields";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sErrorSettingQueryParams = "Eco.Internal.BoldPMConsts:sErrorSettingQueryParams";
    
    /// <summary>
    /// These last two keys follow the same prefix-plus-name rule as every other key. A key added
    /// below them should too.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyString]
    public const string sErrorString = "Eco.Internal.BoldPMConsts:sErrorString";
    
    [Elrevia.Delphi.TResourceKeyString]
    public const string sMessageString = "Eco.Internal.BoldPMConsts:sMessageString";
    
    /// <summary>
    /// Runs once per application domain, on the first access to a non-const member of this class.
    /// </summary>
    static BoldPMConsts() {
      // This type's own initializer is already in progress on this thread, so this call returns
      // without running the constructor a second time.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMConsts).TypeHandle);
      // Sets up the shared System unit before InitializeConstants runs, so that any static state
      // of that unit is ready first.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      // Runs last, after the dependency above has been initialized.
      InitializeConstants();
    }
    /// <summary>
    /// The body holds no statements. Calling it from outside still forces the static constructor
    /// above to run if it has not yet, which brings in the System unit first.
    /// </summary>
    public static void InitializeConstants() {
   }
  }
  /// <summary>
  /// Sets up, in a fixed order, the units that database creation support relies on. Like the other
  /// such classes in this namespace, all of its static work happens in the static constructor.
  /// </summary>
  public sealed class CreateDatabaseSupport {
    
    /// <summary>
    /// The order matters when units read each other's static state: System, then BoldPMDefs, then
    /// BoldPMConsts, then this class's own `Initialize…` method. RunClassConstructor runs each type
    /// initializer at most once. A unit that has already been initialized is skipped.
    /// </summary>
    static CreateDatabaseSupport() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.CreateDatabaseSupport).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      // BoldPMDefs is set up before BoldPMConsts here. If BoldPMDefs's own initializer reaches
      // back into this class on the same thread, the runtime returns at once rather than looping.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMDefs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMConsts).TypeHandle);
      // Runs only after the three dependency units above have been initialized.
      InitializeDatabaseSupport();
    }
    /// <summary>
    /// The body holds no statements. A call still guarantees the static constructor, and so the
    /// dependency chain, has completed.
    /// </summary>
    public static void InitializeDatabaseSupport() {
   }
    /// <summary>
    /// Private and nested, so only code inside CreateDatabaseSupport can reach this class. Its
    /// fields are private to it as well.
    /// </summary>
    private static class DatabaseSupportTypeRefs {
      /// <summary>
      /// The field is typed by the class named after the same identifier. It is only declared here,
      /// so it keeps its default value of null.
      /// </summary>
      private static Eco.Internal.TBoldCreateDatabaseSupport TBoldCreateDatabaseSupport;
    }
  }
  /// <summary>
  /// Sets up the units that the SQL query types rely on, and names those query types in a nested
  /// private class.
  /// </summary>
  public sealed class BoldSQLQuery {
    
    /// <summary>
    /// Dependency order: System, then BoldPMDefs, then InitializeSqlQuery. BoldPMConsts is not
    /// among them, unlike CreateDatabaseSupport.
    /// </summary>
    static BoldSQLQuery() {
      // This type's own initializer is already running on this thread, so this call returns at
      // once.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMDefs).TypeHandle);
      // Called last, once both dependencies are initialized.
      InitializeSqlQuery();
    }
    /// <summary>
    /// The body holds no statements. Calling it triggers the static constructor, and so the two
    /// dependency units, if they have not run yet.
    /// </summary>
    public static void InitializeSqlQuery() {
   }
    /// <summary>
    /// One private static field per query type, each named exactly like its type. Only code inside
    /// BoldSQLQuery can see this class.
    /// </summary>
    private static class SqlQueryTypeRefs {
      private static Eco.Internal.TBoldSQLQueryMode TBoldSQLQueryMode;
      private static Eco.Internal.TBoldSqlQueryParameter TBoldSqlQueryParameter;
      private static Eco.Internal.TBoldSqlQueryParameterList TBoldSqlQueryParameterList;
      private static Eco.Internal.TBoldSQLJoin TBoldSQLJoin;
      private static Eco.Internal.TBoldSQLAliasReference TBoldSQLAliasReference;
      private static Eco.Internal.TBoldSQLColumnReference TBoldSQLColumnReference;
      /// <summary>
      /// The TBoldSqlWCF field is followed by fields for the WCF variants listed under it: binary,
      /// unary, literals, column refs, joins, subqueries and group functions. Each has its own
      /// field, and their order carries no meaning here.
      /// </summary>
      private static Eco.Internal.TBoldSqlWCF TBoldSqlWCF;
      private static Eco.Internal.TBoldSQLWCFBinary TBoldSQLWCFBinary;
      private static Eco.Internal.TBoldSQLWCFBinaryInfix TBoldSQLWCFBinaryInfix;
      private static Eco.Internal.TBoldSQLWCFBinaryPrefix TBoldSQLWCFBinaryPrefix;
      private static Eco.Internal.TBoldSQLWCFUnary TBoldSQLWCFUnary;
      private static Eco.Internal.TBoldSQLWCFUnaryPrefix TBoldSQLWCFUnaryPrefix;
      private static Eco.Internal.TBoldSQLWCFUnaryPostfix TBoldSQLWCFUnaryPostfix;
      private static Eco.Internal.TBoldSQLWCFString TBoldSQLWCFString;
      private static Eco.Internal.TBoldSQLWCFLiteralString TBoldSQLWCFLiteralString;
      private static Eco.Internal.TBoldSQLWCFInteger TBoldSQLWCFInteger;
      private static Eco.Internal.TBoldSQLWCFFloat TBoldSQLWCFFloat;
      private static Eco.Internal.TBoldSQLWCFDate TBoldSQLWCFDate;
      private static Eco.Internal.TBoldSQLWCFTime TBoldSQLWCFTime;
      private static Eco.Internal.TBoldSQLWCFColumnRef TBoldSQLWCFColumnRef;
      private static Eco.Internal.TBoldSQLWCFJoin TBoldSQLWCFJoin;
      private static Eco.Internal.TBoldSQLWCFWithQuery TBoldSQLWCFWithQuery;
      private static Eco.Internal.TBoldSQLWCFExists TBoldSQLWCFExists;
      private static Eco.Internal.TBoldSQLWCFInQuery TBoldSQLWCFInQuery;
      private static Eco.Internal.TBoldSQLWCFGroupFunction TBoldSQLWCFGroupFunction;
      private static Eco.Internal.TBoldSQLWCFSize TBoldSQLWCFSize;
      private static Eco.Internal.TBoldSQLWCFGroupFunctionWithColumn TBoldSQLWCFGroupFunctionWithColumn;
      private static Eco.Internal.TBoldSQLWCFGenericExpression TBoldSQLWCFGenericExpression;
      private static Eco.Internal.TBoldSQLNameSpace TBoldSQLNameSpace;
      private static Eco.Internal.TBoldSqlOrderByColumn TBoldSqlOrderByColumn;
      /// <summary>
      /// The query class itself and the alias reference list close the set. Neither field is
      /// assigned in this class, so both stay null.
      /// </summary>
      private static Eco.Internal.TBoldSQLQuery TBoldSQLQuery;
      private static Eco.Internal.TBoldSqlAliasReferenceList TBoldSqlAliasReferenceList;
    }
  }
}
namespace Eco.Persistence.Units {
  
  
  /// <summary>
  /// Placed in Eco.Persistence.Units rather than Eco.Internal.Units. Code that refers to it from
  /// the internal namespace, as BoldPMappersLinkDefault does, uses the full path.
  /// </summary>
  public sealed class SelectQuery {
    
    /// <summary>
    /// Sets up System, then BoldPMDefs, then InitializeSelectQuery, which is the same dependency
    /// order as BoldSQLQuery.
    /// </summary>
    static SelectQuery() {
      // Returns at once, because this type's own initializer is the one already running on this
      // thread.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Persistence.Units.SelectQuery).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMDefs).TypeHandle);
      InitializeSelectQuery();
    }
    /// <summary>
    /// The body holds no statements. Its call only guarantees the static constructor above has
    /// completed.
    /// </summary>
    public static void InitializeSelectQuery() {
   }
    /// <summary>
    /// Private to SelectQuery. It holds one field for each of the two types named below.
    /// </summary>
    private static class SelectQueryTypeRefs {
      
      /// <summary>
      /// The field shares its type's name. It is only declared here, so its value stays null.
      /// </summary>
      private static Eco.Persistence.TSelectQuery TSelectQuery;
      
      private static Eco.Persistence.TKeyJoinPair TKeyJoinPair;
    }
  }
}
namespace Eco.Internal.Units {
  
  
  /// <summary>
  /// Ties the default link mapper types to the six units they rely on, four of them defined in this
  /// document. The first non-const use of this class initializes all six before
  /// InitializeLinkDefaultMappers runs.
  /// </summary>
  public sealed class BoldPMappersLinkDefault {
    
    /// <summary>
    /// Order: System, BoldPMDefs, BoldPMappers, SelectQuery, BoldSQLQuery, BoldPMConsts, then the
    /// class's own init method. SelectQuery and BoldSQLQuery each initialize System and BoldPMDefs
    /// again. Those calls are skipped because both have already run.
    /// </summary>
    static BoldPMappersLinkDefault() {
      // This class's own initializer is already in progress on this thread, so the call returns
      // without re-entering it.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappersLinkDefault).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMDefs).TypeHandle);
      // BoldPMappers is initialized before both query units. Any static state it sets is therefore
      // in place before SelectQuery and BoldSQLQuery run.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
      // The full path is needed because SelectQuery lives in Eco.Persistence.Units, not in this
      // namespace.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Persistence.Units.SelectQuery).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSQLQuery).TypeHandle);
      // BoldPMConsts comes last among the dependencies. Only its static constructor runs here,
      // since its keys are constants already copied in at compile time.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMConsts).TypeHandle);
      // Runs only after all six dependency units are initialized.
      InitializeLinkDefaultMappers();
    }
    /// <summary>
    /// The body holds no statements. Calling it forces the full six-unit chain above if that has
    /// not run yet.
    /// </summary>
    public static void InitializeLinkDefaultMappers() {
   }
    /// <summary>
    /// Private and nested, reachable only from BoldPMappersLinkDefault. It lists nine mapper types:
    /// a base link mapper, embedded and non-embedded forms, and direct and indirect single- and
    /// multi-link forms.
    /// </summary>
    private static class LinkDefaultMapperTypeRefs {
      
      /// <summary>
      /// Each field has the same name as its type and is never assigned here, so all nine hold
      /// null.
      /// </summary>
      private static Eco.Internal.TBoldLinkDefaultMapper TBoldLinkDefaultMapper;
      
      private static Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper TBoldEmbeddedSingleLinkDefaultMapper;
      
      private static Eco.Internal.TBoldNonEmbeddedLinkDefaultMapper TBoldNonEmbeddedLinkDefaultMapper;
      
      private static Eco.Internal.TBoldSingleLinkDefaultMapper TBoldSingleLinkDefaultMapper;
      
      private static Eco.Internal.TBoldDirectSingleLinkDefaultMapper TBoldDirectSingleLinkDefaultMapper;
      
      private static Eco.Internal.TBoldIndirectSingleLinkDefaultMapper TBoldIndirectSingleLinkDefaultMapper;
      
      /// <summary>
      /// The multi-link field is followed by its direct and indirect forms, the same split as the
      /// single-link fields above.
      /// </summary>
      private static Eco.Internal.TBoldMultiLinkDefaultMapper TBoldMultiLinkDefaultMapper;
      
      private static Eco.Internal.TBoldDirectMultiLinkDefaultMapper TBoldDirectMultiLinkDefaultMapper;
      
      private static Eco.Internal.TBoldIndirectMultiLinkDefaultMapper TBoldIndirectMultiLinkDefaultMapper;
    }
  }
}
