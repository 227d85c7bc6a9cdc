using Elrevia.Delphi;
using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// Resource keys for the object representation's error messages. Each value is this class's
    /// qualified name, a colon and the constant's own name; a key that no resource holds resolves
    /// to itself.
    /// </summary>
    public sealed class BORepresentationConst
    {
        /// <summary>
        /// Each value must read Elrevia.Eco.Internal.BORepresentationConst, a colon and the field's
        /// own name. The prefix is not this file's namespace, Eco.Internal.Units, and keys are
        /// matched by the string, so keep it as written. Renaming a field means changing its string
        /// to match.
        /// </summary>
        [TResourceKeyString]
        public const string sAllowObjectDestructionMatchingCallMissing = "Elrevia.Eco.Internal.BORepresentationConst:sAllowObjectDestructionMatchingCallMissing";
        [TResourceKeyString]
        public const string sAtTimeNotHandled = "Elrevia.Eco.Internal.BORepresentationConst:sAtTimeNotHandled";
        [TResourceKeyString]
        public const string sCannotCompareNonSingleRoles = "Elrevia.Eco.Internal.BORepresentationConst:sCannotCompareNonSingleRoles";
        [TResourceKeyString]
        public const string sCannotLinkLinkedSingleLink = "Elrevia.Eco.Internal.BORepresentationConst:sCannotLinkLinkedSingleLink";
        [TResourceKeyString]
        public const string sCannotSetAssociationEndDirectly = "Elrevia.Eco.Internal.BORepresentationConst:sCannotSetAssociationEndDirectly";
        [TResourceKeyString]
        public const string sCannotSetOrderNo_NotAReference = "Elrevia.Eco.Internal.BORepresentationConst:sCannotSetOrderNo_NotAReference";
        [TResourceKeyString]
        public const string sCannotSetOrderNumOnUnassignedLink = "Elrevia.Eco.Internal.BORepresentationConst:sCannotSetOrderNumOnUnassignedLink";
        [TResourceKeyString]
        public const string sCannotUpdateInTransaction = "Elrevia.Eco.Internal.BORepresentationConst:sCannotUpdateInTransaction";
        [TResourceKeyString]
        public const string sCannotValidateRunningSystem = "Elrevia.Eco.Internal.BORepresentationConst:sCannotValidateRunningSystem";
        [TResourceKeyString]
        public const string sCommitTransactionNotStarted = "Elrevia.Eco.Internal.BORepresentationConst:sCommitTransactionNotStarted";
        [TResourceKeyString]
        public const string sCreateByExpressionClassNotFound = "Elrevia.Eco.Internal.BORepresentationConst:sCreateByExpressionClassNotFound";
        [TResourceKeyString]
        public const string sElementNotObject = "Elrevia.Eco.Internal.BORepresentationConst:sElementNotObject";
        [TResourceKeyString]
        public const string sForeignObjectsInUpdateDatabase = "Elrevia.Eco.Internal.BORepresentationConst:sForeignObjectsInUpdateDatabase";
        [TResourceKeyString]
        public const string sIDIsNil = "Elrevia.Eco.Internal.BORepresentationConst:sIDIsNil";
        [TResourceKeyString]
        public const string sInternalIDFromOtherEcoSpace = "Elrevia.Eco.Internal.BORepresentationConst:sInternalIDFromOtherEcoSpace";
        [TResourceKeyString]
        public const string sNoCommonSuperClass = "Elrevia.Eco.Internal.BORepresentationConst:sNoCommonSuperClass";
        [TResourceKeyString]
        public const string sNoPersistenceControllerAvailable = "Elrevia.Eco.Internal.BORepresentationConst:sNoPersistenceControllerAvailable";
        [TResourceKeyString]
        public const string sNoSuchRoleInClass = "Elrevia.Eco.Internal.BORepresentationConst:sNoSuchRoleInClass";
        [TResourceKeyString]
        public const string sNotEnoughMembersInObject = "Elrevia.Eco.Internal.BORepresentationConst:sNotEnoughMembersInObject";
        /// <summary>
        /// sNotImplemented and sNotImplementedYet are separate keys, so each resolves to its own
        /// message.
        /// </summary>
        [TResourceKeyString]
        public const string sNotImplemented = "Elrevia.Eco.Internal.BORepresentationConst:sNotImplemented";
        [TResourceKeyString]
        public const string sNotImplementedYet = "Elrevia.Eco.Internal.BORepresentationConst:sNotImplementedYet";
        [TResourceKeyString]
        public const string sObjectIsDirty = "Elrevia.Eco.Internal.BORepresentationConst:sObjectIsDirty";
        [TResourceKeyString]
        public const string sObjectIsReadOnly = "Elrevia.Eco.Internal.BORepresentationConst:sObjectIsReadOnly";
        [TResourceKeyString]
        public const string sObjectNotAssigned = "Elrevia.Eco.Internal.BORepresentationConst:sObjectNotAssigned";
        [TResourceKeyString]
        public const string sObjectNotDestroyable = "Elrevia.Eco.Internal.BORepresentationConst:sObjectNotDestroyable";
        [TResourceKeyString]
        public const string sRegionLogExpandingParents = "Elrevia.Eco.Internal.BORepresentationConst:sRegionLogExpandingParents";
        [TResourceKeyString]
        public const string sRegionLogExpandingSubregions = "Elrevia.Eco.Internal.BORepresentationConst:sRegionLogExpandingSubregions";
        [TResourceKeyString]
        public const string sRoleNotQualified = "Elrevia.Eco.Internal.BORepresentationConst:sRoleNotQualified";
        [TResourceKeyString]
        public const string sRollbackTransactionNotStarted = "Elrevia.Eco.Internal.BORepresentationConst:sRollbackTransactionNotStarted";
        [TResourceKeyString]
        public const string sStreamTypeMismatch = "Elrevia.Eco.Internal.BORepresentationConst:sStreamTypeMismatch";
        [TResourceKeyString]
        public const string sSystemDestroyInTransaction = "Elrevia.Eco.Internal.BORepresentationConst:sSystemDestroyInTransaction";
        [TResourceKeyString]
        public const string sSystemDestroyRollbackExists = "Elrevia.Eco.Internal.BORepresentationConst:sSystemDestroyRollbackExists";
        [TResourceKeyString]
        public const string sTransactionNotAllowedToCommit = "Elrevia.Eco.Internal.BORepresentationConst:sTransactionNotAllowedToCommit";
        [TResourceKeyString]
        public const string sUnexpectedControllerType = "Elrevia.Eco.Internal.BORepresentationConst:sUnexpectedControllerType";
        [TResourceKeyString]
        public const string sUnknownTypeOfLink = "Elrevia.Eco.Internal.BORepresentationConst:sUnknownTypeOfLink";
        [TResourceKeyString]
        public const string sUnsupportedMode = "Elrevia.Eco.Internal.BORepresentationConst:sUnsupportedMode";
        /// <summary>
        /// Initialize is empty. The constants are compile-time values copied into every caller, so
        /// nothing has to run before they are used. Changing a value takes effect in other
        /// assemblies only when they are recompiled.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
