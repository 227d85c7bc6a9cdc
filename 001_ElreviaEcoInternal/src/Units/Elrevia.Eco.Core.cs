/*
 * Holds resource-key constants for OCL messages and errors, plus a BoldSystem class with
 * bit-layout constants and two static lookups into value spaces. The two key classes hold only
 * const strings, each built from a fixed class prefix, a colon and the constant's own name.
 * BoldSystem.GetFreeStandingContents finds the free-standing contents for an object by the
 * ObjectId read from its locator. If none exist, it creates them and copies the object's existence
 * and persistence states into the new entry. GetBoldValueByObjectId reads one member value by
 * index from a value space, returning null when the space holds no contents for that id.
 */
using Elrevia.Delphi;
using Eco.DataRepresentation;
using Eco.Internal;
using Eco.ObjectRepresentation;

namespace Eco.Internal.Units
{
    /// <summary>
    /// Each constant is a resource key, not message text. The value is
    /// "Elrevia.Eco.Internal.BoldOclConst:" followed by the constant's own name. The prefix is not
    /// this class's namespace, so the keys stay the same wherever the class lives, and a renamed
    /// constant must keep its old value to find the same entry.
    /// </summary>
    public sealed class BoldOclConst
    {
        /// <summary>
        /// Because these are const, each value is compiled into every assembly that reads it, so a
        /// changed string reaches callers only after they are rebuilt. The part after the colon
        /// repeats the constant's name letter for letter: sMissingOCLType's key is the shared
        /// prefix, a colon, then sMissingOCLType.
        /// </summary>
        [TResourceKeyString]
        public const string sMissingOCLType = "Elrevia.Eco.Internal.BoldOclConst:sMissingOCLType";

        [TResourceKeyString]
        public const string sAssignNotSupported = "Elrevia.Eco.Internal.BoldOclConst:sAssignNotSupported";

        [TResourceKeyString]
        public const string sSetAsObjectNotSupported = "Elrevia.Eco.Internal.BoldOclConst:sSetAsObjectNotSupported";

        [TResourceKeyString]
        public const string sIComparableNotImplemented = "Elrevia.Eco.Internal.BoldOclConst:sIComparableNotImplemented";

        [TResourceKeyString]
        public const string sUnknownTypeOfMemberOf = "Elrevia.Eco.Internal.BoldOclConst:sUnknownTypeOfMemberOf";

        [TResourceKeyString]
        public const string sUnknownTypeOfMember = "Elrevia.Eco.Internal.BoldOclConst:sUnknownTypeOfMember";

        [TResourceKeyString]
        public const string sTypesDoNotConform = "Elrevia.Eco.Internal.BoldOclConst:sTypesDoNotConform";

        [TResourceKeyString]
        public const string sResultMustBeObjectList = "Elrevia.Eco.Internal.BoldOclConst:sResultMustBeObjectList";

        [TResourceKeyString]
        public const string sCannotPerformPSEvalWithoutSystem = "Elrevia.Eco.Internal.BoldOclConst:sCannotPerformPSEvalWithoutSystem";

        [TResourceKeyString]
        public const string sCollectionLiteralsNotSupported = "Elrevia.Eco.Internal.BoldOclConst:sCollectionLiteralsNotSupported";

        [TResourceKeyString]
        public const string sPersistentMembersRequired = "Elrevia.Eco.Internal.BoldOclConst:sPersistentMembersRequired";

        [TResourceKeyString]
        public const string sMethodsNotSuported = "Elrevia.Eco.Internal.BoldOclConst:sMethodsNotSuported";

        [TResourceKeyString]
        public const string sBooleanOperatorRequired = "Elrevia.Eco.Internal.BoldOclConst:sBooleanOperatorRequired";

        [TResourceKeyString]
        public const string sCannotCompareBooleanToLiteral = "Elrevia.Eco.Internal.BoldOclConst:sCannotCompareBooleanToLiteral";

        [TResourceKeyString]
        public const string sEnumNameNotValid = "Elrevia.Eco.Internal.BoldOclConst:sEnumNameNotValid";

        [TResourceKeyString]
        public const string sIllegalEnumComparison = "Elrevia.Eco.Internal.BoldOclConst:sIllegalEnumComparison";

        [TResourceKeyString]
        public const string sTypeNotSupportedOnOLW = "Elrevia.Eco.Internal.BoldOclConst:sTypeNotSupportedOnOLW";

        [TResourceKeyString]
        public const string sIllegalTypeForLoopVar = "Elrevia.Eco.Internal.BoldOclConst:sIllegalTypeForLoopVar";

        [TResourceKeyString]
        public const string sOnlyRolesMayBeQualified = "Elrevia.Eco.Internal.BoldOclConst:sOnlyRolesMayBeQualified";

        [TResourceKeyString]
        public const string sRoleNotQualified = "Elrevia.Eco.Internal.BoldOclConst:sRoleNotQualified";

        [TResourceKeyString]
        public const string sNoDeduceMethod = "Elrevia.Eco.Internal.BoldOclConst:sNoDeduceMethod";

        [TResourceKeyString]
        public const string sSameTypeAsLoopVar = "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsLoopVar";

        [TResourceKeyString]
        public const string sSameTypeAsArg1 = "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsArg1";

        [TResourceKeyString]
        public const string sSameTypeAsListElemOfArg1 = "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsListElemOfArg1";

        [TResourceKeyString]
        public const string sSameTypeAsArg2 = "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsArg2";

        [TResourceKeyString]
        public const string sSameTypeAsArg3 = "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsArg3";

        [TResourceKeyString]
        public const string sLeastCommonSuperTypeArg1Arg2 = "Elrevia.Eco.Internal.BoldOclConst:sLeastCommonSuperTypeArg1Arg2";

        [TResourceKeyString]
        public const string sLeastCommonSuperTypeArg2Arg3 = "Elrevia.Eco.Internal.BoldOclConst:sLeastCommonSuperTypeArg2Arg3";

        [TResourceKeyString]
        public const string sSameTypeAsListElemOfArg2 = "Elrevia.Eco.Internal.BoldOclConst:sSameTypeAsListElemOfArg2";

        [TResourceKeyString]
        public const string sTypeIsObjectList = "Elrevia.Eco.Internal.BoldOclConst:sTypeIsObjectList";

        [TResourceKeyString]
        public const string sTypeIsMetaType = "Elrevia.Eco.Internal.BoldOclConst:sTypeIsMetaType";

        [TResourceKeyString]
        public const string sTypeIsArg2 = "Elrevia.Eco.Internal.BoldOclConst:sTypeIsArg2";

        [TResourceKeyString]
        public const string sArg1AsaOrderedSet = "Elrevia.Eco.Internal.BoldOclConst:sArg1AsaOrderedSet";

        [TResourceKeyString]
        public const string sArg1AsaBag = "Elrevia.Eco.Internal.BoldOclConst:sArg1AsaBag";

        [TResourceKeyString]
        public const string sArg1AsaSequence = "Elrevia.Eco.Internal.BoldOclConst:sArg1AsaSequence";

        [TResourceKeyString]
        public const string sArg1AsaSet = "Elrevia.Eco.Internal.BoldOclConst:sArg1AsaSet";

        [TResourceKeyString]
        public const string sListWithTypeOfArg2 = "Elrevia.Eco.Internal.BoldOclConst:sListWithTypeOfArg2";

        [TResourceKeyString]
        public const string sNotAllowedForSQLEvaluation = "Elrevia.Eco.Internal.BoldOclConst:sNotAllowedForSQLEvaluation";

        [TResourceKeyString]
        public const string sExpressionNotComplete = "Elrevia.Eco.Internal.BoldOclConst:sExpressionNotComplete";

        [TResourceKeyString]
        public const string sOclSyntaxError = "Elrevia.Eco.Internal.BoldOclConst:sOclSyntaxError";

        [TResourceKeyString]
        public const string sEvaluatorUnfitForEvaluation = "Elrevia.Eco.Internal.BoldOclConst:sEvaluatorUnfitForEvaluation";

        [TResourceKeyString]
        public const string sVariablelacksType = "Elrevia.Eco.Internal.BoldOclConst:sVariablelacksType";

        [TResourceKeyString]
        public const string sArgumentsDoNotConform = "Elrevia.Eco.Internal.BoldOclConst:sArgumentsDoNotConform";
    }

    public sealed class BoldOclTricks
    {
        public static void SetAllowDuplicates(IElementCollection Collection)
        {
        }
    }

    /// <summary>
    /// Uses the same key scheme as BoldOclConst, with the prefix
    /// "Elrevia.Eco.Internal.BoldOclError:". Two constants that shared a value would fetch the
    /// same resource entry.
    /// </summary>
    public sealed class BoldOclError
    {
        /// <summary>
        /// These values are also consts inlined into callers. Every name here, whether it starts
        /// with boe or borte, shares the one BoldOclError prefix, so only the part after the colon
        /// tells two entries apart. No key here can equal a BoldOclConst key, because the prefixes
        /// differ.
        /// </summary>
        [TResourceKeyString]
        public const string boeUserSpecifiedCollections = "Elrevia.Eco.Internal.BoldOclError:boeUserSpecifiedCollections";

        [TResourceKeyString]
        public const string boeTimeExpressionsUnIMpl = "Elrevia.Eco.Internal.BoldOclError:boeTimeExpressionsUnIMpl";

        [TResourceKeyString]
        public const string boeUserSpecifiedEnumsUnImpl = "Elrevia.Eco.Internal.BoldOclError:boeUserSpecifiedEnumsUnImpl";

        [TResourceKeyString]
        public const string boePackageSpecUnImpl = "Elrevia.Eco.Internal.BoldOclError:boePackageSpecUnImpl";

        [TResourceKeyString]
        public const string boeConversionError = "Elrevia.Eco.Internal.BoldOclError:boeConversionError";

        [TResourceKeyString]
        public const string boeInvalidMemberName = "Elrevia.Eco.Internal.BoldOclError:boeInvalidMemberName";

        [TResourceKeyString]
        public const string boeInvalidMethodName = "Elrevia.Eco.Internal.BoldOclError:boeInvalidMethodName";

        [TResourceKeyString]
        public const string boeInvalidLoopVariable = "Elrevia.Eco.Internal.BoldOclError:boeInvalidLoopVariable";

        [TResourceKeyString]
        public const string boeOperationWithOutContext = "Elrevia.Eco.Internal.BoldOclError:boeOperationWithOutContext";

        [TResourceKeyString]
        public const string boeInvalidQualifier = "Elrevia.Eco.Internal.BoldOclError:boeInvalidQualifier";

        [TResourceKeyString]
        public const string boeInvalidTimeSpecifier = "Elrevia.Eco.Internal.BoldOclError:boeInvalidTimeSpecifier";

        [TResourceKeyString]
        public const string boeOperationNotDefinedOnArgTypes = "Elrevia.Eco.Internal.BoldOclError:boeOperationNotDefinedOnArgTypes";

        [TResourceKeyString]
        public const string boeNoConform = "Elrevia.Eco.Internal.BoldOclError:boeNoConform";

        [TResourceKeyString]
        public const string boeSystemAsOperationArgument = "Elrevia.Eco.Internal.BoldOclError:boeSystemAsOperationArgument";

        [TResourceKeyString]
        public const string boeUndefinedOperation = "Elrevia.Eco.Internal.BoldOclError:boeUndefinedOperation";

        [TResourceKeyString]
        public const string boeWrongNumberOfArgs = "Elrevia.Eco.Internal.BoldOclError:boeWrongNumberOfArgs";

        [TResourceKeyString]
        public const string boeInvalidOperationOnAttr = "Elrevia.Eco.Internal.BoldOclError:boeInvalidOperationOnAttr";

        [TResourceKeyString]
        public const string boeMethodsNotImplemented = "Elrevia.Eco.Internal.BoldOclError:boeMethodsNotImplemented";

        [TResourceKeyString]
        public const string boeUnknownClass = "Elrevia.Eco.Internal.BoldOclError:boeUnknownClass";

        [TResourceKeyString]
        public const string boeUnknownMember = "Elrevia.Eco.Internal.BoldOclError:boeUnknownMember";

        [TResourceKeyString]
        public const string boeUnknownMemberType = "Elrevia.Eco.Internal.BoldOclError:boeUnknownMemberType";

        [TResourceKeyString]
        public const string boeNotAnOperation = "Elrevia.Eco.Internal.BoldOclError:boeNotAnOperation";

        [TResourceKeyString]
        public const string boeUnknownVariable = "Elrevia.Eco.Internal.BoldOclError:boeUnknownVariable";

        [TResourceKeyString]
        public const string boeOperationWithLoopvar = "Elrevia.Eco.Internal.BoldOclError:boeOperationWithLoopvar";

        [TResourceKeyString]
        public const string boeNonListArgumentToCopyArg1Elem = "Elrevia.Eco.Internal.BoldOclError:boeNonListArgumentToCopyArg1Elem";

        [TResourceKeyString]
        public const string boeNoCommonSuperClass = "Elrevia.Eco.Internal.BoldOclError:boeNoCommonSuperClass";

        [TResourceKeyString]
        public const string boeNoRootElement = "Elrevia.Eco.Internal.BoldOclError:boeNoRootElement";

        [TResourceKeyString]
        public const string boeUnKnownRoot = "Elrevia.Eco.Internal.BoldOclError:boeUnKnownRoot";

        [TResourceKeyString]
        public const string boeExpressionNeedsContext = "Elrevia.Eco.Internal.BoldOclError:boeExpressionNeedsContext";

        [TResourceKeyString]
        public const string boeExpressionNeedsRoot = "Elrevia.Eco.Internal.BoldOclError:boeExpressionNeedsRoot";

        [TResourceKeyString]
        public const string boeVariableNotAssigned = "Elrevia.Eco.Internal.BoldOclError:boeVariableNotAssigned";

        [TResourceKeyString]
        public const string boeSubscribeBeforeEval = "Elrevia.Eco.Internal.BoldOclError:boeSubscribeBeforeEval";

        [TResourceKeyString]
        public const string boeCollectionNotValidLiteral = "Elrevia.Eco.Internal.BoldOclError:boeCollectionNotValidLiteral";

        [TResourceKeyString]
        public const string boeElementnotConformToCollection = "Elrevia.Eco.Internal.BoldOclError:boeElementnotConformToCollection";

        [TResourceKeyString]
        public const string boeRangeMustBeInt = "Elrevia.Eco.Internal.BoldOclError:boeRangeMustBeInt";

        [TResourceKeyString]
        public const string boeInvalidCharacter = "Elrevia.Eco.Internal.BoldOclError:boeInvalidCharacter";

        [TResourceKeyString]
        public const string boeUnMatchedParentesis = "Elrevia.Eco.Internal.BoldOclError:boeUnMatchedParentesis";

        [TResourceKeyString]
        public const string boeunterminatedQoute = "Elrevia.Eco.Internal.BoldOclError:boeunterminatedQoute";

        [TResourceKeyString]
        public const string boeUnKnownIterator = "Elrevia.Eco.Internal.BoldOclError:boeUnKnownIterator";

        [TResourceKeyString]
        public const string boeUnknownContext = "Elrevia.Eco.Internal.BoldOclError:boeUnknownContext";

        [TResourceKeyString]
        public const string boeUnKnownTypeOfLoopVar = "Elrevia.Eco.Internal.BoldOclError:boeUnKnownTypeOfLoopVar";

        [TResourceKeyString]
        public const string boeModelIsNoModel = "Elrevia.Eco.Internal.BoldOclError:boeModelIsNoModel";

        [TResourceKeyString]
        public const string boeInvalidTypeNameName = "Elrevia.Eco.Internal.BoldOclError:boeInvalidTypeNameName";

        [TResourceKeyString]
        public const string boeunknownType = "Elrevia.Eco.Internal.BoldOclError:boeunknownType";

        [TResourceKeyString]
        public const string boeunknownTypeButMember = "Elrevia.Eco.Internal.BoldOclError:boeunknownTypeButMember";

        [TResourceKeyString]
        public const string boeMemberofType = "Elrevia.Eco.Internal.BoldOclError:boeMemberofType";

        [TResourceKeyString]
        public const string boeMemberofAttr = "Elrevia.Eco.Internal.BoldOclError:boeMemberofAttr";

        [TResourceKeyString]
        public const string boeEnvSizeError = "Elrevia.Eco.Internal.BoldOclError:boeEnvSizeError";

        [TResourceKeyString]
        public const string boeunknownExprtypeinDeduce = "Elrevia.Eco.Internal.BoldOclError:boeunknownExprtypeinDeduce";

        [TResourceKeyString]
        public const string boeOperationNotOclable = "Elrevia.Eco.Internal.BoldOclError:boeOperationNotOclable";

        /// <summary>
        /// The names switch to borte here and mix the two forms further on, but the key prefix does
        /// not change, so the name prefix has no effect on which entry a key fetches.
        /// </summary>
        [TResourceKeyString]
        public const string borteAtIndexOutOfBounds = "Elrevia.Eco.Internal.BoldOclError:borteAtIndexOutOfBounds";

        [TResourceKeyString]
        public const string borteDivisionByZero = "Elrevia.Eco.Internal.BoldOclError:borteDivisionByZero";

        [TResourceKeyString]
        public const string borteInvalidCast = "Elrevia.Eco.Internal.BoldOclError:borteInvalidCast";

        [TResourceKeyString]
        public const string borteOperationNotDefinedOnArgTypes = "Elrevia.Eco.Internal.BoldOclError:borteOperationNotDefinedOnArgTypes";

        [TResourceKeyString]
        public const string borteNonClassAttribute = "Elrevia.Eco.Internal.BoldOclError:borteNonClassAttribute";

        [TResourceKeyString]
        public const string bortePadStringEmpty = "Elrevia.Eco.Internal.BoldOclError:bortePadStringEmpty";

        [TResourceKeyString]
        public const string boeArgrtIsNotList = "Elrevia.Eco.Internal.BoldOclError:boeArgrtIsNotList";

        [TResourceKeyString]
        public const string boeArgrtIsNottype = "Elrevia.Eco.Internal.BoldOclError:boeArgrtIsNottype";

        [TResourceKeyString]
        public const string boertRangeNotAssigned = "Elrevia.Eco.Internal.BoldOclError:boertRangeNotAssigned";

        [TResourceKeyString]
        public const string boertEnumLiteralComparision = "Elrevia.Eco.Internal.BoldOclError:boertEnumLiteralComparision";

        [TResourceKeyString]
        public const string boertBadEnumLiteral = "Elrevia.Eco.Internal.BoldOclError:boertBadEnumLiteral";

        [TResourceKeyString]
        public const string boertCantGetAllInstances = "Elrevia.Eco.Internal.BoldOclError:boertCantGetAllInstances";

        [TResourceKeyString]
        public const string boertCantGetAllLoadedObjects = "Elrevia.Eco.Internal.BoldOclError:boertCantGetAllLoadedObjects";

        [TResourceKeyString]
        public const string boertAllInstancesAtTimeOnlyOnClasses = "Elrevia.Eco.Internal.BoldOclError:boertAllInstancesAtTimeOnlyOnClasses";

        [TResourceKeyString]
        public const string boeParameterIsNotTOclType = "Elrevia.Eco.Internal.BoldOclError:boeParameterIsNotTOclType";

        [TResourceKeyString]
        public const string boeExplicitTypesNotAllowed = "Elrevia.Eco.Internal.BoldOclError:boeExplicitTypesNotAllowed";
    }

    public sealed class BoldSystemPersistenceHandler
    {
    }

    /// <summary>
    /// Every member is const or static, so nothing here depends on an instance. The constants
    /// describe one packed flags word, and the two methods read object contents out of a value
    /// space through an ObjectId.
    /// </summary>
    public sealed class BoldSystem
    {
        /// <summary>
        /// The persistence state uses the bits that BoldPersistenceStateMask covers: 50331648 is 3
        /// shifted left by 24, which is bits 24 and 25. A value taken out with the mask and shifted
        /// right by BoldPSShift therefore lies in 0 to 3. Storing state 2 means setting 2 &lt;&lt;
        /// 24, which is 33554432.
        /// </summary>
        public const byte BoldPSShift = 24;
        public const uint BoldPersistenceStateMask = 50331648U;
        /// <summary>
        /// The existence state uses the next two bits up: 201326592 is 3 &lt;&lt; 26, which is bits
        /// 26 and 27, directly above the persistence field, so the two fields do not overlap. State
        /// 1 is stored as 1 &lt;&lt; 26, which is 67108864, and it also reads back in 0 to 3.
        /// </summary>
        public const byte BoldESShift = 26;
        public const uint BoldExistenceStateMask = 201326592U;
        /// <summary>
        /// Each bef value is a single bit, running from 4 at bit 2 to 1024 at bit 10. All of them
        /// lie below bit 24, so none collides with either state field, and no flag here takes bit 0
        /// or bit 1.
        /// </summary>
        public const byte befPersistent = 4;
        public const byte befTouched = 8;
        public const byte befInDirtyList = 16;
        public const byte befMemberModified = 32;
        public const byte befMemberModifiedKnown = 64;
        public const byte befObjectReadOnly = 128;
        /// <summary>
        /// These three are above 255, the largest byte value, so they are declared ushort. They
        /// continue the single-bit sequence at bits 8, 9 and 10.
        /// </summary>
        public const ushort befObjectWasCreatedNew = 256;
        public const ushort befStoresTimeStamp = 512;
        public const ushort befHasOldValues = 1024;
        /// <summary>
        /// Being internal and static, this is one counter shared across the whole assembly, and it
        /// starts at -1.
        /// </summary>
        internal static int ObjectCounter = -1;

        /// <summary>
        /// Returns the free-standing contents for TheObject inside Space, creating them on the
        /// first request. Entries are matched by the ObjectId its locator yields, so two objects
        /// whose locators give the same id get the same entry.
        /// </summary>
        internal static TBoldFreeStandingObjectContents GetFreeStandingContents(TBoldObject TheObject, TBoldFreeStandingValueSpace Space)
        {
            TBoldFreeStandingObjectContents result = null;
            // TheObject must be non-null, because its locator is read before Space is touched at
            // all.
            ObjectId Id = TLocatorHelper.GetBoldObjectId(TheObject.BoldObjectLocator);
            result = Space.GetFSObjectContentsByObjectId(Id);
            // Only a freshly created entry gets its states from TheObject. An entry already in
            // Space is returned as found, so this method never copies later changes to the
            // object's existence or persistence state into it.
            if (result == null)
            {
                // The ensured lookup runs only after the plain lookup came back null, which keeps
                // the state copy below limited to new entries. Calling it first would hide whether
                // the entry had just been added.
                result = Space.GetEnsuredFSObjectContentsByObjectId(Id);
                // Both states are read from TheObject at this moment, so the new entry mirrors the
                // object as it stands when first requested.
                result.BoldExistenceState = TheObject.BoldExistenceState;
                result.BoldPersistenceState = TheObject.BoldPersistenceState;
            }
            return result;
        }

        /// <summary>
        /// Looks up one member value of the object that ObjectId names in TheValueSpace. When the
        /// space holds no contents for that id, result keeps its default, which for the interface
        /// type IBoldValue is null, so callers must handle a null return.
        /// </summary>
        internal static IBoldValue GetBoldValueByObjectId(IBoldValueSpace TheValueSpace, ObjectId ObjectId, int MemberIndex)
        {
            IBoldValue result = default(IBoldValue);

            IBoldObjectContents RetrievedObjectContents = TheValueSpace.get_ObjectContentsByObjectId(ObjectId);
            // This method checks no range on MemberIndex; the index goes unchanged to
            // get_ValueByIndex on the contents that were found.
            if (RetrievedObjectContents != null) 
                result = RetrievedObjectContents.get_ValueByIndex(MemberIndex);
            // For an id with contents and MemberIndex 0, the value at index 0 comes back. For an
            // id with no contents, null comes back and get_ValueByIndex is never called.
            return result;
        }
    }

    public sealed class DefaultCacheAndFrontsideLocator
    {
    }

    public sealed class BoldUndoHandler
    {
    }
}
