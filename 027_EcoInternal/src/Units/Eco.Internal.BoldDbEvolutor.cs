/*
 * Defines the resource keys for database evolution messages, a helper that expands prefix tokens
 * in generated SQL names, small state structs and delegates, and a family of SQL operator symbols
 * used to turn expressions into SQL conditions. The unit holder classes force their dependencies'
 * static constructors to run in a fixed order, then call their own registration hook. Each
 * operator symbol class has a nested factory. The factory's static constructor creates a prototype
 * and links it to the parent factory's prototype, which mirrors the class chain from TBSS_Symbol
 * through BinarySymbol and ComparisonSymbol down to the concrete operators. BinarySymbol first
 * builds an infix condition from its two operands, then wraps any operand subqueries around that
 * condition as EXISTS conditions.
 */
using System;
using System.Runtime.InteropServices;

namespace Eco.Internal.Units
{
/// <summary>
/// Resource keys for the evolutor's log lines, warnings and progress messages. The attribute marks
/// each value as a lookup key, not display text.
/// </summary>
public sealed class DBEvolutorConst
{
    /// <summary>
    /// Every key here uses the same pattern: the full class name, a colon, then the constant's own
    /// name. Keep that pattern when adding a key so that keys stay unique and can be traced back to
    /// their field.
    /// </summary>
    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogAddTable = "Eco.Internal.DBEvolutorConst:sLogAddTable";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogAddColumn = "Eco.Internal.DBEvolutorConst:sLogAddColumn";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogCommittingChanges = "Eco.Internal.DBEvolutorConst:sLogCommittingChanges";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogRollbackChanges = "Eco.Internal.DBEvolutorConst:sLogRollbackChanges";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogAddInstances = "Eco.Internal.DBEvolutorConst:sLogAddInstances";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogMoveData = "Eco.Internal.DBEvolutorConst:sLogMoveData";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogDeleteInstances = "Eco.Internal.DBEvolutorConst:sLogDeleteInstances";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogWarning_UnsafeDelete = "Eco.Internal.DBEvolutorConst:sLogWarning_UnsafeDelete";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogDropIndex = "Eco.Internal.DBEvolutorConst:sLogDropIndex";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogDropColumn = "Eco.Internal.DBEvolutorConst:sLogDropColumn";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogDropTable = "Eco.Internal.DBEvolutorConst:sLogDropTable";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sCannotCompareTypes = "Eco.Internal.DBEvolutorConst:sCannotCompareTypes";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sLogHeader = "Eco.Internal.DBEvolutorConst:sLogHeader";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sMapperChangedDataLoss = "Eco.Internal.DBEvolutorConst:sMapperChangedDataLoss";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sColumnDataLoss = "Eco.Internal.DBEvolutorConst:sColumnDataLoss";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sClassNoLongerExists = "Eco.Internal.DBEvolutorConst:sClassNoLongerExists";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sClassIsRenamed = "Eco.Internal.DBEvolutorConst:sClassIsRenamed";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sNotNullWithNoDefaultValue = "Eco.Internal.DBEvolutorConst:sNotNullWithNoDefaultValue";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sMapperChangedAllowNull = "Eco.Internal.DBEvolutorConst:sMapperChangedAllowNull";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sMapperChangedLength = "Eco.Internal.DBEvolutorConst:sMapperChangedLength";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sMapperChangedDefaultValue = "Eco.Internal.DBEvolutorConst:sMapperChangedDefaultValue";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sAddingAutoIncOnEvolve = "Eco.Internal.DBEvolutorConst:sAddingAutoIncOnEvolve";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sChangedVersionedSettingForClassOnEvolve = "Eco.Internal.DBEvolutorConst:sChangedVersionedSettingForClassOnEvolve";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sNewStateAttributeWithNoDefaultDbValue = "Eco.Internal.DBEvolutorConst:sNewStateAttributeWithNoDefaultDbValue";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sNewAttributeWithInitialValueButNoDefaultDbValue = "Eco.Internal.DBEvolutorConst:sNewAttributeWithInitialValueButNoDefaultDbValue";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sNewStateAttributeWithAllowNull = "Eco.Internal.DBEvolutorConst:sNewStateAttributeWithAllowNull";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sAddingTables = "Eco.Internal.DBEvolutorConst:sAddingTables";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sAddingColumns = "Eco.Internal.DBEvolutorConst:sAddingColumns";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sAddingInstances = "Eco.Internal.DBEvolutorConst:sAddingInstances";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sMovingData = "Eco.Internal.DBEvolutorConst:sMovingData";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sDeletingOldInstances = "Eco.Internal.DBEvolutorConst:sDeletingOldInstances";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sDroppingOldColumns = "Eco.Internal.DBEvolutorConst:sDroppingOldColumns";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sDroppingOldTables = "Eco.Internal.DBEvolutorConst:sDroppingOldTables";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sOptimizingScript = "Eco.Internal.DBEvolutorConst:sOptimizingScript";

    [Elrevia.Delphi.TResourceKeyStringAttribute]
    public const System.String sDetectingTypeClash = "Eco.Internal.DBEvolutorConst:sDetectingTypeClash";

    /// <summary>
    /// Runs once, on first use of the class. It initializes the system unit before RegisterUnit
    /// runs, so registration can rely on it.
    /// </summary>
    static DBEvolutorConst()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBEvolutorConst).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RegisterUnit();
    }

    /// <summary>
    /// Called last from the static constructor. Work placed here runs once and only after the units
    /// initialized above are ready.
    /// </summary>
    public static void RegisterUnit()
    {
    }
}

/// <summary>
/// Unit holder for the evolution script types.
/// </summary>
public sealed class BoldDbEvolutorScript
{
    /// <summary>
    /// Initializes the system, persistence-definition and message-constant units, in that order,
    /// before RegisterScriptUnit. The constants must be ready before any script text is built from
    /// them.
    /// </summary>
    static BoldDbEvolutorScript()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldDbEvolutorScript).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldPMDefs).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBEvolutorConst).TypeHandle);
        RegisterScriptUnit();
    }

    public static void RegisterScriptUnit()
    {
    }

    /// <summary>
    /// Static fields typed by each script operation class. They range from the base operation
    /// through single-table, two-table and two-column operations up to the whole evolution script.
    /// </summary>
    private static class EvolutionScriptOperations
    {
        private static Eco.Internal.TBoldScriptOperation TBoldScriptOperation;
        private static Eco.Internal.TBoldTableOperation TBoldTableOperation;
        private static Eco.Internal.TBoldAddTable TBoldAddTable;
        private static Eco.Internal.TBoldDropTable TBoldDropTable;
        private static Eco.Internal.TBoldDeleteInstances TBoldDeleteInstances;
        private static Eco.Internal.TBoldAddColumn TBoldAddColumn;
        private static Eco.Internal.TBoldDropColumn TBoldDropColumn;
        private static Eco.Internal.TBoldDropIndex TBoldDropIndex;
        private static Eco.Internal.TBoldTwoTableOperation TBoldTwoTableOperation;
        private static Eco.Internal.TBoldCopyInstances TBoldCopyInstances;
        private static Eco.Internal.TBoldTwoColumnOperation TBoldTwoColumnOperation;
        private static Eco.Internal.TBoldMoveData TBoldMoveData;
        private static Eco.Internal.TBoldDataBaseEvolutorScript TBoldDataBaseEvolutorScript;
    }
}

/// <summary>
/// Unit holder for the evolutor. The evolutor depends on the script unit, the mappers, the
/// persistence definitions and the message constants.
/// </summary>
public sealed class BoldDbEvolutor
{
    /// <summary>
    /// Runs the script unit's initialization before the mapper unit's, so script operation types
    /// are set up before mapping-driven evolution code can touch them. Registration runs last.
    /// </summary>
    static BoldDbEvolutor()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldDbEvolutor).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldDbEvolutorScript).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldPMappers).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldPMDefs).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBEvolutorConst).TypeHandle);
        RegisterEvolutorUnit();
    }

    public static void RegisterEvolutorUnit()
    {
    }

    /// <summary>
    /// Static fields typed by the member-pair callback, a string array and the evolutor class.
    /// </summary>
    private static class EvolutorTypeCache
    {
        private static Eco.Internal.TBoldMemberMappingPairAction TBoldMemberMappingPairAction;
        private static System.String[] TStringArray;
        private static Eco.Internal.TBoldDataBaseEvolutor TBoldDataBaseEvolutor;
    }
}

/*! <summary>BoldNameExpander provides functionality for expanding
 * text with expandable symbols of the form '&lt;xxx&gt;'</summary>*/
public sealed class BoldNameExpander
{
    /// <summary>
    /// Process-wide switches, false by default. Because they are public static fields, a change
    /// made by any caller applies to every later caller in the same AppDomain.
    /// </summary>
    public static Boolean BoldNameExpanderMapAnsiCharacters = false;
    public static Boolean BoldSQLNameExpanderUpperCaseNames = false;

    /// <summary>
    /// Runs the persistence-definition unit's initialization before registration, because the
    /// expander belongs to that unit's naming support.
    /// </summary>
    static BoldNameExpander()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldNameExpander).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldPMDefs).TypeHandle);
        RegisterNameExpanderUnit();
    }

    /// <summary>
    /// Replaces every "&lt;Prefix&gt;" token in S with c.Prefix. It handles the first token, then
    /// recurses on the text after it. The inserted prefix is never rescanned, so a prefix that
    /// itself contains the token is not expanded again.
    /// </summary>
    internal static System.String ExpandPrefixTokens(ref NamePrefixContext c, /* const */ System.String S)
    {
      // Eight is the length of "<Prefix>", so any shorter string cannot contain a token and is
      // returned as is. A null S has length 0 and comes back as null.
      if ((S != null ? S.Length : 0) < 8)
        return S;
      // The exact-case search runs first. The fallback searches an invariant upper-case copy, so
      // "<prefix>" or "<PREFIX>" also match. The index found in the copy is then used to cut the
      // original string.
      System.Int32 Index = S.IndexOf("<Prefix>", System.StringComparison.Ordinal);
      if (Index == -1)
        Index = S.ToUpper(System.Globalization.CultureInfo.InvariantCulture).IndexOf("<PREFIX>", System.StringComparison.Ordinal);
      // Example with prefix "P": "T_<prefix>_<PREFIX>" matches at 2 and gives "T_" + "P" +
      // expand("_<PREFIX>"). That inner call matches at 1 and gives "_" + "P" + expand(""). Length
      // 0 is below 8, so "" comes back, and the result is "T_P_P".
      if (Index != -1)
        return System.String.Concat(S.Substring(0, Index), c.Prefix, ExpandPrefixTokens(ref c, S.Substring(Index + 8)));
      return S;
    }

    /// <summary>
    /// Public entry point: expands prefix tokens in value, then applies the identifier length
    /// limit. Truncation comes after expansion, so MaxIdentifierLength bounds the final name
    /// including the inserted prefix.
    /// </summary>
    public static System.String BoldExpandPrefix(System.String value, /* const */ System.String Prefix, System.Int32 MaxIdentifierLength)
    {
      // Only Prefix is set, because ExpandPrefixTokens reads nothing else from the context.
      NamePrefixContext PrefixStringReplacement;
      PrefixStringReplacement.Prefix = Prefix;
      InternalSupport support;
      System.String Result = ExpandPrefixTokens(ref PrefixStringReplacement, value);
      support = new InternalSupport();
      // The expanded name, not the raw value, goes to TruncateName. A short template can still
      // exceed the limit once a long prefix is substituted.
      Result = support.TruncateName(Result, MaxIdentifierLength);
      return Result;
    }

    public static void RegisterNameExpanderUnit()
    {
    }
}
}

namespace Eco.Persistence.Internal.Units
{
/// <summary>
/// Unit holder for the database persistence handle. Its static constructor brings up every
/// persistence unit the handle builds on.
/// </summary>
public sealed class AbstractPersistenceHandleDB
{
    /// <summary>
    /// Initialization order: the system unit, persistence definitions and the default persistence
    /// controller first. Then the structure and data validators, the mappers and the evolutor, then
    /// the database constants, and the general validator last. RegisterPersistenceUnit runs only
    /// after all of them.
    /// </summary>
    static AbstractPersistenceHandleDB()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AbstractPersistenceHandleDB).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMDefs).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPersistenceControllerDefault).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbStructureValidator).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbDataValidator).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbEvolutor).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDBConst).TypeHandle);
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbValidator).TypeHandle);
        RegisterPersistenceUnit();
    }

    public static void RegisterPersistenceUnit()
    {
    }

    /// <summary>
    /// Holds a static field typed by the handle's own unit class.
    /// </summary>
    private static class PersistenceHandleTypeCache
    {
        private static Eco.Persistence.Internal.Units.AbstractPersistenceHandleDB AbstractPersistenceHandleDB;
    }
}
}

namespace Eco.Internal
{
    using Eco.Internal.Units;

    /// <summary>
    /// Auto layout lets the runtime reorder fields. This struct and the others below have no fixed
    /// byte layout, cannot be marshaled to native code, and should only be used from managed code.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct DatabaseConfigHolder
    {
        /// <summary>
        /// Single-field holder that lets a database configuration be carried as one value.
        /// </summary>
        public Eco.Persistence.Configuration.SqlDatabaseConfig config;
    }

    /// <summary>
    /// Groups the owning utility with three ID collections, so deleted, modified and new objects
    /// can be passed around together as one value.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct ObjectIdChanges
    {
        public Eco.Internal.DefaultImpl.InternalUtility Owner;
        public Eco.DataRepresentation.ObjectIdCollection DeletedObjectIDList;
        public Eco.DataRepresentation.ObjectIdCollection ModifiedObjectIDList;
        public Eco.DataRepresentation.ObjectIdCollection NewObjectIDList;
    }

    /// <summary>
    /// Context passed by reference into ExpandPrefixTokens. Its recursive calls share this one
    /// value, so the prefix is set once and read at every level.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct NamePrefixContext
    {
        public System.String Prefix;
    }

    /// <summary>
    /// Single-field holder for the name used in place of another during name handling.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct ReplacementNameHolder
    {
        public System.String ReplacementName;
    }

    /// <summary>
    /// Bundles the databases to query, the ID list being filled, the SQL name space and the source
    /// IDs, so a query step can receive its inputs and output as one value.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct DatabaseQueryState
    {
        public Eco.Persistence.Connection.IDatabaseCollection Databases;
        public Eco.DataRepresentation.ObjectIdList ResultList;
        public TBoldSQLNameSpace NameSpace;
        public Eco.DataRepresentation.ObjectIdCollection SourceList;
    }

    /// <summary>
    /// Single-field holder for a class identifier.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct ClassIdHolder
    {
        public System.Int32 ClassId;
    }

    /// <summary>
    /// Single-field holder for a list of object mappers.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct ExtendingMapperHolder
    {
        public TBoldObjectPersistenceMapperList ExtendingMappers;
    }

    /// <summary>
    /// Splits the members being fetched into a custom list and a default list, alongside the member
    /// IDs being requested.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct FetchMemberState
    {
        public TBoldMemberPersistenceMapperList CustomFetchMemberList;
        public TBoldMemberPersistenceMapperList DefaultFetchMemberList;
        public System.Int32[] MemberIdList;
    }

    /// <summary>
    /// Inputs and outputs of a member fetch. The value space and fetch mode sit next to the
    /// near-end and remote-end ID lists, the ID translation list, the failure block and the objects
    /// not yet processed.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct MemberFetchState
    {
        public Eco.DataRepresentation.Datablock ValueSpace;
        public System.Int32 FetchMode;
        public System.Int32 MemberID;
        public Eco.DataRepresentation.ObjectIdList ListOfClosestEnd;
        public Eco.DataRepresentation.ObjectIdList ListOfRemoteEnd;
        public Eco.DataRepresentation.IdTranslationList TranslationList;
        public Eco.DataRepresentation.Datablock FailureList;
        public Eco.DataRepresentation.ObjectIdCollection UnprocessedObjects;
    }

    /// <summary>
    /// Shared inputs for ID translation: the translation list, the value space it applies to, and
    /// the databases consulted.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct IdTranslationState
    {
        public Eco.DataRepresentation.IdTranslationList TranslationList;
        public Eco.DataRepresentation.Datablock ValueSpace;
        public TDatabaseCollection Databases;
    }

    /// <summary>
    /// Single-field holder for an SQL name space.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct NameSpaceHolder
    {
        public TBoldSQLNameSpace NameSpace;
    }

    /// <summary>
    /// Pairs an OCL condition with a second query built alongside it.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Auto)]
    internal struct OclQueryState
    {
        public TBoldOclCondition OclCondition;
        public Eco.Persistence.Connection.IQuery SecondQuery;
    }

    /// <summary>
    /// Callback for one pair of member mappings. It receives the new and old class definitions, the
    /// new and old member definitions, and an untyped Param that the caller passes through
    /// unchanged.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Internal.BoldDbEvolutor")]
    public delegate void TBoldMemberMappingPairAction(Eco.Persistence.ORMapping.ClassDefinition NewClassDef, Eco.Persistence.ORMapping.ClassDefinition OldClassDef, Eco.Persistence.ORMapping.StructuralFeatureDefinition NewMemberMapping, Eco.Persistence.ORMapping.StructuralFeatureDefinition OldMemberMapping, System.Object Param);

    /// <summary>
    /// Callback given the system persistence mapper before its database types are set up.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Internal.BoldPMappers")]
    public delegate void TBoldPreInitializeBoldDbType(TBoldSystemPersistenceMapper SystemSQLMapper);

    /// <summary>
    /// Byte-sized enum of the four statement kinds an SQL query can be built as.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Internal.BoldSQLQuery")]
    public enum TBoldSQLQueryMode : byte
    {
        qmSelect = 0,
        qmInsert = 1,
        qmUpdate = 2,
        qmDelete = 3,
        /// <summary>
        /// Select is an alias with the same value 0 as qmSelect. Switching on both names in one
        /// switch would be a duplicate case.
        /// </summary>
        Select = qmSelect
    }

internal partial class AddSymbol : BinarySymbol
{
    /// <summary>
    /// Overrides the name derived from the type name with the literal SQL operator, so the symbol's
    /// name is the operator text.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ "+";
        return Result;
    }

    static AddSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public AddSymbol() {}

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class AddSymbolFactory : BinarySymbol.BinarySymbolFactory
    {
        /// <summary>
        /// Records the type this factory produces and chains the factory to BinarySymbol's
        /// prototype, so the factory hierarchy matches the class hierarchy.
        /// </summary>
        public AddSymbolFactory()
        {
            FInstanceTypeHandle = typeof(AddSymbol).TypeHandle;
            FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype;
        }

        /// <summary>
        /// Creates the shared prototype before anything reads it. It then forces AddSymbol's own
        /// static constructor, which initializes the symbols unit.
        /// </summary>
        static AddSymbolFactory()
        {
            AddSymbolPrototype = new AddSymbol.AddSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AddSymbol).TypeHandle);
        }

        /// <summary>
        /// Each call returns a new AddSymbol, not the prototype.
        /// </summary>
        public virtual System.Object NewInstance()
        {
            return new AddSymbol();
        }
    }
}

internal partial class BinarySymbol : TBSS_Symbol
{
    /// <summary>
    /// Turns the source node's subquery into an EXISTS condition on the destination node. The
    /// destination's current condition becomes part of that subquery, and the EXISTS replaces it.
    /// Both values are relinquished, so the source no longer holds its query and the destination no
    /// longer holds its old condition.
    /// </summary>
    protected void ConvertQueryToWCF(TBoldSqlNode SourceNode, TBoldSqlNode DestNode)
    {
      // After this call the source node no longer owns the query, which is why it can be nested
      // inside the new condition.
      TBoldSQLQuery SubQuery = SourceNode.RelinquishQuery();
      // Moving the destination's condition into the subquery keeps it in force. It is now tested
      // inside EXISTS rather than at the outer level.
      SubQuery.AddWCF(DestNode.RelinquishWCF());
      // A subquery with its own main alias uses that alias. Otherwise the alias comes from the
      // source node via MainAliasRef.
      if (SubQuery.MainAlias != null)
        DestNode.WCF = new TBoldSQLWCFExists(SubQuery, SubQuery.MainAlias);
      else
        DestNode.WCF = new TBoldSQLWCFExists(SubQuery, SourceNode.MainAliasRef(SubQuery));
    }

    /// <summary>
    /// Wraps the second operand's subquery first, then the first operand's. With both present, the
    /// first ends up outermost: EXISTS(q0 ... EXISTS(q1 ... a op b)). Swapping the order swaps the
    /// nesting.
    /// </summary>
    protected void CollectArgWCFs(TBoldSqlOperation OpNode)
    {
      if (OpNode.Args[1].HasQuery)
        ConvertQueryToWCF(OpNode.Args[1], OpNode);
      if (OpNode.Args[0].HasQuery)
        ConvertQueryToWCF(OpNode.Args[0], OpNode);
    }

    /// <summary>
    /// Builds the infix condition "arg0 op arg1" from both operands' conditions and stores it on
    /// the node. Any operand subqueries are then wrapped around it. The infix must exist before
    /// CollectArgWCFs runs, because that step moves the node's current condition into each
    /// subquery.
    /// </summary>
    public override void BuildWCFOrQuery(TBoldSqlOperation OperationNode, TBoldSQLNameSpace NameSpace)
    {
      TBoldSqlOperation OpNode = OperationNode;
      // Both operand conditions are relinquished, so the operands no longer hold them once they
      // are part of the infix.
      TBoldSqlWCF Arg0WCF = OperationNode.Args[0].RelinquishWCF();
      TBoldSqlWCF Arg1WCF = OperationNode.Args[1].RelinquishWCF();
      System.String OP = SQLName;
      // The last argument is false only when the operation is associative and its parent is the
      // same operation. For a+b inside (a+b)+c it is false; for a-b, or a+b under a *, it is true.
      OpNode.WCF = new TBoldSQLWCFBinaryInfix(Arg0WCF, Arg1WCF, OP, !(OperationNode.IsAssociative && OperationNode.ParentIsSameOperation));
      CollectArgWCFs(OperationNode);
    }

    static BinarySymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public BinarySymbol() {}

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class BinarySymbolFactory : TBSS_Symbol.SymbolFactory
    {
        /// <summary>
        /// Chains to the base symbol prototype. Factories below BinarySymbol chain to
        /// BinarySymbolPrototype, which this static constructor creates.
        /// </summary>
        public BinarySymbolFactory()
        {
            FInstanceTypeHandle = typeof(BinarySymbol).TypeHandle;
            FClassParent = TBSS_Symbol.SymbolFactory.SymbolPrototype;
        }

        /// <summary>
        /// BinarySymbolPrototype must be set here, before any child factory's constructor reads it
        /// as its parent.
        /// </summary>
        static BinarySymbolFactory()
        {
            BinarySymbolPrototype = new BinarySymbol.BinarySymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BinarySymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new BinarySymbol();
        }
    }
}

[Elrevia.Delphi.TUnitNameAttribute("Eco.Internal.BoldSqlSymbols")]
public partial class TBSS_Symbol : TBoldSqlSymbol
{
    /// <summary>
    /// Derives the name from the runtime type name and caches it in fName. It drops the first five
    /// characters and cuts at the first '$'. For example, "TBSS_Foo" gives "Foo" and "TBSS_Bar$1"
    /// gives "Bar".
    /// </summary>
    public override System.String get_Name()
    {
        System.Int32 i;
        // The cache check is on empty as well as null. A name that comes out empty is recomputed
        // on every call.
        if (System.String.IsNullOrEmpty(fName))
        {
          System.String TypeName = GetType().Name;
          // Names of five characters or fewer yield "" rather than throwing from Substring.
          fName = TypeName.Length > 5 ? TypeName.Substring(5) : "";
          i = fName.IndexOf('$');
          if (i != -1)
            fName = fName.Substring(0, i);
        }
        return fName;
    }

    static TBSS_Symbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public TBSS_Symbol() {}

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class SymbolFactory : TBoldSqlSymbol.SqlSymbolFactory
    {
        /// <summary>
        /// Root of the symbol factory chain in this document. Its parent is the general SQL symbol
        /// prototype.
        /// </summary>
        public SymbolFactory()
        {
            FInstanceTypeHandle = typeof(TBSS_Symbol).TypeHandle;
            FClassParent = TBoldSqlSymbol.SqlSymbolFactory.SqlSymbolPrototype;
        }

        /// <summary>
        /// SymbolPrototype is created here and read by BinarySymbolFactory's constructor, so this
        /// static constructor must complete first.
        /// </summary>
        static SymbolFactory()
        {
            SymbolPrototype = new TBSS_Symbol.SymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBSS_Symbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new TBSS_Symbol();
        }
    }
}

internal partial class EqualSymbol : ComparisonSymbol
{
    /// <summary>
    /// Equality uses the single "=" of SQL, not the C# operator.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ "=";
        return Result;
    }

    static EqualSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public EqualSymbol() {}

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class EqualSymbolFactory : ComparisonSymbol.ComparisonSymbolFactory
    {
        /// <summary>
        /// Chains to ComparisonSymbolPrototype, so equality sits under the comparison factory, not
        /// directly under the binary one.
        /// </summary>
        public EqualSymbolFactory()
        {
            FInstanceTypeHandle = typeof(EqualSymbol).TypeHandle;
            FClassParent = ComparisonSymbol.ComparisonSymbolFactory.ComparisonSymbolPrototype;
        }

        /// <summary>
        /// Creates EqualSymbolPrototype, then forces EqualSymbol's static constructor.
        /// </summary>
        static EqualSymbolFactory()
        {
            EqualSymbolPrototype = new EqualSymbol.EqualSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EqualSymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new EqualSymbol();
        }
    }
}

internal partial class ComparisonSymbol : BinarySymbol
{
    /// <summary>
    /// Groups the comparison operators. It adds nothing to BinarySymbol here, so comparisons build
    /// their conditions the same way as arithmetic.
    /// </summary>
    static ComparisonSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public ComparisonSymbol() {}

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ComparisonSymbolFactory : BinarySymbol.BinarySymbolFactory
    {
        /// <summary>
        /// Chains to BinarySymbolPrototype. Its own prototype then becomes the parent of all six
        /// comparison factories.
        /// </summary>
        public ComparisonSymbolFactory()
        {
            FInstanceTypeHandle = typeof(ComparisonSymbol).TypeHandle;
            FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype;
        }

        /// <summary>
        /// ComparisonSymbolPrototype must exist before any comparison factory's constructor reads
        /// it.
        /// </summary>
        static ComparisonSymbolFactory()
        {
            ComparisonSymbolPrototype = new ComparisonSymbol.ComparisonSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComparisonSymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new ComparisonSymbol();
        }
    }
}

internal partial class NotEqualSymbol : ComparisonSymbol
{
    /// <summary>
    /// "&lt;&gt;" is the SQL inequality operator.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ "<>";
        return Result;
    }

    static NotEqualSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public NotEqualSymbol() {}

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class NotEqualSymbolFactory : ComparisonSymbol.ComparisonSymbolFactory
    {
        /// <summary>
        /// Chains to the comparison prototype, like equality.
        /// </summary>
        public NotEqualSymbolFactory()
        {
            FInstanceTypeHandle = typeof(NotEqualSymbol).TypeHandle;
            FClassParent = ComparisonSymbol.ComparisonSymbolFactory.ComparisonSymbolPrototype;
        }

        static NotEqualSymbolFactory()
        {
            NotEqualSymbolPrototype = new NotEqualSymbol.NotEqualSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NotEqualSymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new NotEqualSymbol();
        }
    }
}

internal partial class MinusSymbol : BinarySymbol
{
    /// <summary>
    /// Subtraction is not associative, so the infix flag stays true even when the parent is also a
    /// subtraction.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ "-";
        return Result;
    }

    static MinusSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public MinusSymbol() {}

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MinusSymbolFactory : BinarySymbol.BinarySymbolFactory
    {
        /// <summary>
        /// Arithmetic factories chain straight to BinarySymbolPrototype, not to the comparison
        /// branch.
        /// </summary>
        public MinusSymbolFactory()
        {
            FInstanceTypeHandle = typeof(MinusSymbol).TypeHandle;
            FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype;
        }

        static MinusSymbolFactory()
        {
            MinusSymbolPrototype = new MinusSymbol.MinusSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MinusSymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new MinusSymbol();
        }
    }
}

internal partial class MultiplySymbol : BinarySymbol
{
    /// <summary>
    /// Multiplication operator text as written into SQL.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ "*";
        return Result;
    }

    static MultiplySymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public MultiplySymbol() {}

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MultiplySymbolFactory : BinarySymbol.BinarySymbolFactory
    {
        public MultiplySymbolFactory()
        {
            FInstanceTypeHandle = typeof(MultiplySymbol).TypeHandle;
            FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype;
        }

        static MultiplySymbolFactory()
        {
            MultiplySymbolPrototype = new MultiplySymbol.MultiplySymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MultiplySymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new MultiplySymbol();
        }
    }
}

internal partial class DivideSymbol : BinarySymbol
{
    /// <summary>
    /// Division operator text as written into SQL.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ "/";
        return Result;
    }

    static DivideSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public DivideSymbol() {}

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class DivideSymbolFactory : BinarySymbol.BinarySymbolFactory
    {
        /// <summary>
        /// Chains to the binary prototype, like the other arithmetic operators.
        /// </summary>
        public DivideSymbolFactory()
        {
            FInstanceTypeHandle = typeof(DivideSymbol).TypeHandle;
            FClassParent = BinarySymbol.BinarySymbolFactory.BinarySymbolPrototype;
        }

        static DivideSymbolFactory()
        {
            DivideSymbolPrototype = new DivideSymbol.DivideSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DivideSymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new DivideSymbol();
        }
    }
}

internal partial class LessThanSymbol : ComparisonSymbol
{
    /// <summary>
    /// Strict less-than operator text.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ "<";
        return Result;
    }

    static LessThanSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public LessThanSymbol() {}

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class LessThanSymbolFactory : ComparisonSymbol.ComparisonSymbolFactory
    {
        /// <summary>
        /// Chains to the comparison prototype.
        /// </summary>
        public LessThanSymbolFactory()
        {
            FInstanceTypeHandle = typeof(LessThanSymbol).TypeHandle;
            FClassParent = ComparisonSymbol.ComparisonSymbolFactory.ComparisonSymbolPrototype;
        }

        static LessThanSymbolFactory()
        {
            LessThanSymbolPrototype = new LessThanSymbol.LessThanSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LessThanSymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new LessThanSymbol();
        }
    }
}

internal partial class GreaterThanSymbol : ComparisonSymbol
{
    /// <summary>
    /// Strict greater-than operator text.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ ">";
        return Result;
    }

    static GreaterThanSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public GreaterThanSymbol() {}

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class GreaterThanSymbolFactory : ComparisonSymbol.ComparisonSymbolFactory
    {
        public GreaterThanSymbolFactory()
        {
            FInstanceTypeHandle = typeof(GreaterThanSymbol).TypeHandle;
            FClassParent = ComparisonSymbol.ComparisonSymbolFactory.ComparisonSymbolPrototype;
        }

        static GreaterThanSymbolFactory()
        {
            GreaterThanSymbolPrototype = new GreaterThanSymbol.GreaterThanSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GreaterThanSymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new GreaterThanSymbol();
        }
    }
}

internal partial class LessOrEqualSymbol : ComparisonSymbol
{
    /// <summary>
    /// Two-character SQL operator for less than or equal.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ "<=";
        return Result;
    }

    static LessOrEqualSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public LessOrEqualSymbol() {}

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class LessOrEqualSymbolFactory : ComparisonSymbol.ComparisonSymbolFactory
    {
        public LessOrEqualSymbolFactory()
        {
            FInstanceTypeHandle = typeof(LessOrEqualSymbol).TypeHandle;
            FClassParent = ComparisonSymbol.ComparisonSymbolFactory.ComparisonSymbolPrototype;
        }

        static LessOrEqualSymbolFactory()
        {
            LessOrEqualSymbolPrototype = new LessOrEqualSymbol.LessOrEqualSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LessOrEqualSymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new LessOrEqualSymbol();
        }
    }
}

internal partial class GreaterOrEqualSymbol : ComparisonSymbol
{
    /// <summary>
    /// Two-character SQL operator for greater than or equal.
    /// </summary>
    public override System.String get_Name()
    {
        const System.String Result = /* const */ ">=";
        return Result;
    }

    static GreaterOrEqualSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public GreaterOrEqualSymbol() {}

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class GreaterOrEqualSymbolFactory : ComparisonSymbol.ComparisonSymbolFactory
    {
        public GreaterOrEqualSymbolFactory()
        {
            FInstanceTypeHandle = typeof(GreaterOrEqualSymbol).TypeHandle;
            FClassParent = ComparisonSymbol.ComparisonSymbolFactory.ComparisonSymbolPrototype;
        }

        static GreaterOrEqualSymbolFactory()
        {
            GreaterOrEqualSymbolPrototype = new GreaterOrEqualSymbol.GreaterOrEqualSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GreaterOrEqualSymbol).TypeHandle);
        }

        public virtual System.Object NewInstance()
        {
            return new GreaterOrEqualSymbol();
        }
    }
}

internal partial class LogicalSymbol : BinaryPrefixSymbol
{
    /// <summary>
    /// Logical operators derive from BinaryPrefixSymbol, not BinarySymbol, so they do not use
    /// BinarySymbol's infix and EXISTS building shown above.
    /// </summary>
    static LogicalSymbol()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldSqlSymbols).TypeHandle);
    }

    public LogicalSymbol() {}

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class LogicalSymbolFactory : BinaryPrefixSymbol.BinaryPrefixFactory
    {
        /// <summary>
        /// Chains to BinaryPrefixPrototype, placing logical operators on their own branch of the
        /// factory chain.
        /// </summary>
        public LogicalSymbolFactory()
        {
            FInstanceTypeHandle = typeof(LogicalSymbol).TypeHandle;
            FClassParent = BinaryPrefixSymbol.BinaryPrefixFactory.BinaryPrefixPrototype;
        }

        /// <summary>
        /// Creates LogicalSymbolPrototype, then forces LogicalSymbol's static constructor, which
        /// initializes the symbols unit.
        /// </summary>
        static LogicalSymbolFactory()
        {
            LogicalSymbolPrototype = new LogicalSymbol.LogicalSymbolFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogicalSymbol).TypeHandle);
        }

        /// <summary>
        /// Each call returns a new LogicalSymbol.
        /// </summary>
        public virtual System.Object NewInstance()
        {
            return new LogicalSymbol();
        }
    }
}
}
