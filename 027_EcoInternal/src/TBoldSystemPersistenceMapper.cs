/*
 * Turns object-level persistence requests into per-class mapper calls and direct SQL against one
 * or more databases. The constructor checks the type system, the database configs and the OR
 * mapping, and creates one object mapper per persistent class, indexed by class id. It then
 * registers the bookkeeping tables, cross-checks member and key mappings, and ranks classes into
 * generations from their constrained embedded links. PMUpdate reserves ids and gives each database
 * a new logical timestamp. It then runs PerformUpdate, either directly or through a transaction
 * manager. PerformUpdate checks optimistic locking, inserts new objects by ascending generation,
 * updates modified ones and deletes by descending generation.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Eco.Collections;
using Eco.DataRepresentation;
using Eco.Exceptions;
using Eco.Framework;
using Eco.Internal.DefaultImpl;
using Eco.Internal.Units;
using Eco.Interfaces;
using Eco.Persistence;
using Eco.Persistence.Connection;
using Eco.Persistence.ORMapping;
using Eco.Services;
using Eco.Support;
using Eco.UmlRt;
using Elrevia.Delphi;

namespace Eco.Internal
{
    /// <summary>
    /// Holds the per-class mapper array plus the shared bookkeeping table and column definitions
    /// that the other methods read. All of these are built once in the constructor, in the order
    /// InitializePSDescriptions, BuildMappingStructs, CalculateStaticConstraintOrder. PMUpdate
    /// hands this object and an InternalUtility bundle to the transaction manager when one is
    /// present; PerformUpdate unpacks that bundle and writes its results back into it.
    /// </summary>
    [TUnitNameAttribute("Eco.Internal.BoldPMappers")]
    public class TBoldSystemPersistenceMapper : ITransactionable
    {

        #region Fields
        /// <summary>
        /// Smallest gap between the last logged clock and the current time that makes
        /// GetNewTimeStamp write a clock log row. At its default of zero, any strictly later clock
        /// reading produces a row.
        /// </summary>
        private TimeSpan fClockLogGranularity;
        /// <summary>
        /// Clock log and last-clock column definitions are filled by InitializePSDescriptions only
        /// when UseClockLog is on, and stay null otherwise. The clock queries in GetNewTimeStamp,
        /// PMTimeForTimestamp and PMTimestampForTime run only under that same setting.
        /// </summary>
        private ColumnDefinition fClockLogTableLastClockColumn;
        private ColumnDefinition fClockLogTableLastTimeStampColumn;
        private ColumnDefinition fClockLogTableThisClockColumn;
        private ColumnDefinition fClockLogTableThisTimeStampColumn;
        private ColumnDefinition fLastClockTableLastClockColumn;
        private ColumnDefinition fLastClockTableLastTimeStampColumn;
        /// <summary>
        /// Indexed by class id, parallel to TypeSystem.AllClasses. Entries for non-persistent
        /// classes are null. Loops over the whole array skip those nulls, while lookups by an
        /// object's ClassId expect a persistent class.
        /// </summary>
        private TBoldObjectPersistenceMapper[] fObjectPersistenceMappers;
        /// <summary>
        /// Single optional clock source read by GetCorrectTime. The event accessor replaces it
        /// rather than combining delegates.
        /// </summary>
        private GetDateTimeDelegate fOnGetCurrentTime;
        private TBoldPreInitializeBoldDbType fOnPreInitializeBoldDbType;
        /// <summary>
        /// The mapper at index 0 of the array. PMFetch and the timestamp comparison in
        /// EnsureOptimisticLocking start their polymorphic calls from it.
        /// </summary>
        private TBoldObjectPersistenceMapper fRootClassObjectPMapper;
        private ColumnDefinition fTimeStampTableTimeStampColumn;
        private ORMappingDefinition fMapping;
        private AliasCollection fAliases;
        /// <summary>
        /// Largest equivalence-group generation found by CalculateStaticConstraintOrder.
        /// PerformUpdate walks generations from 0 up to this value for inserts and back down for
        /// deletes.
        /// </summary>
        private int fHighestGeneration;
        /// <summary>
        /// Set only through the HasSecondaryKeyLinks property. When it is false, PMUpdate skips the
        /// secondary-key prefetch completely.
        /// </summary>
        private bool fHasSecondaryKeyLinks;
        /// <summary>
        /// Mapping problems that do not stop BuildMappingStructs at once. The constructor throws
        /// them all together as one InvalidMappingException, joined by line breaks.
        /// </summary>
        private StringCollection fMappingErrors;
        private IEcoTypeSystem fTypeSystem;
        /// <summary>
        /// Table definitions registered by InitializePSDescriptions. The timestamp table is
        /// registered only with UseTimestampTable, and the last-clock and clock-log tables only
        /// when UseClockLog is also on.
        /// </summary>
        private TableDefinition fTableTable;
        private TableDefinition fTimeStampTable;
        private TableDefinition fLastClockTable;
        private TableDefinition fClockLogTable;

        #endregion


        #region Methods

        private void AddMappingError(string msg)
        {
            // Only collects the message; the constructor decides when the collected errors become
            // an exception.
            fMappingErrors.Add(msg);
        }

        /// <summary>
        /// Splits IdList into batches by the mapper of its class id and gives each batch to that
        /// mapper's PMCreate. Each round picks the mapper of an arbitrary id, and that id always
        /// goes into ProcessNow, so the list shrinks every round and the loop ends. Example: ids of
        /// classes A, B, A give one call with both A ids and one with the B id, in whichever order
        /// Any picks.
        /// </summary>
        private void fPMCreate(TDatabaseCollection Databases, ObjectIdCollection IdList, Datablock ValueSpace, IdTranslationList TranslationList)
        {

            ObjectIdCollection ProcessNow;
            ObjectIdCollection ProcessLater;
            while (!IdList.IsEmpty)
            {
                ProcessNow = new ObjectIdCollection();
                ProcessLater = new ObjectIdCollection();
                TBoldObjectPersistenceMapper ObjectMapper = SplitOnClassId(IdList, ProcessNow, ProcessLater);
                ObjectMapper.PMCreate(Databases, ProcessNow, ValueSpace, TranslationList);
                IdList = ProcessLater;
            }
        }

        /// <summary>
        /// Same class-by-class batching as fPMCreate, with Old_Values passed through. PerformUpdate
        /// passes null for it when no sync sink is set.
        /// </summary>
        private void fPMDelete(TDatabaseCollection Databases, ObjectIdCollection IdList, Datablock ValueSpace, Datablock Old_Values, IdTranslationList TranslationList)
        {
            ObjectIdCollection ProcessNow;
            ObjectIdCollection ProcessLater;
            while (!IdList.IsEmpty)
            {
                ProcessNow = new ObjectIdCollection();
                ProcessLater = new ObjectIdCollection();
                TBoldObjectPersistenceMapper ObjectMapper = SplitOnClassId(IdList, ProcessNow, ProcessLater);
                ObjectMapper.PMDelete(Databases, ProcessNow, ValueSpace, Old_Values, TranslationList);
                IdList = ProcessLater;
            }
        }

        /// <summary>
        /// Same class-by-class batching for modified objects, each batch going to its own mapper's
        /// PMUpdate.
        /// </summary>
        private void fPMUpdate(TDatabaseCollection Databases, ObjectIdCollection IdList, Datablock ValueSpace, Datablock Old_Values, IdTranslationList TranslationLIst)
        {
            ObjectIdCollection ProcessNow;
            ObjectIdCollection ProcessLater;
            while (!IdList.IsEmpty)
            {
                ProcessNow = new ObjectIdCollection();
                ProcessLater = new ObjectIdCollection();
                TBoldObjectPersistenceMapper ObjectMapper = SplitOnClassId(IdList, ProcessNow, ProcessLater);
                ObjectMapper.PMUpdate(Databases, ProcessNow, ValueSpace, Old_Values, TranslationLIst);
                IdList = ProcessLater;
            }
        }

        // Builds up the mapping datastructures used internaly by the Persistence Mapper
        // Also collects up stuff about static constraints.
        private void BuildMappingStructs(IDatabaseCollection Databases)
        {
            // Runs four passes over the mappers. The later passes read the ColumnReferences and
            // key structures produced by the first two, so their order must stay as it is. Pass
            // one lets each persistent object mapper bind to its ClassDefinition and to the
            // database named by its DbName.
            int i;
            for (i = 0; i <= ObjectPersistenceMappers.Length - 1; i++)
            {
                TBoldObjectPersistenceMapper Mapper = ObjectPersistenceMappers[i];
                if (Mapper != null)
                {
                    // Mapping.Classes is looked up by ExpressionName and may give no definition
                    // for a class; pass two decides whether that is an error.
                    Mapper.BuildMappingStructs(fMapping.Classes[Mapper.ExpressionName], Databases.GetDatabase(Mapper.DbName));
                }
            }

            // Pass two handles each mapper in turn. It checks id key consistency across the
            // subclass tree and binds every mapped feature to its member mapper. It rejects two
            // members stored in the same non-key column, and it deals with members that received
            // no mapping.
            for (i = 0; i <= ObjectPersistenceMappers.Length - 1; i++)
            {
                TBoldObjectPersistenceMapper Mapper = ObjectPersistenceMappers[i];
                if (Mapper != null)
                {
                    // Stays true only if every mapper in AllSubClassesIncludingSelf has an IdKey
                    // equal to this one. A single mismatch clears it, and the loop keeps running
                    // with no early exit.
                    Mapper.AllSubclassesHasSameKeyDef = true;
                    for (int j = 0; j <= Mapper.AllSubClassesIncludingSelf.Count() - 1; j++)
                    {
                        if (!object.Equals(Mapper.AllSubClassesIncludingSelf[j].IdKey, Mapper.IdKey))
                        {
                            Mapper.AllSubclassesHasSameKeyDef = false;
                        }
                    }

                    ClassDefinition BoldClass = fMapping.Classes[Mapper.ExpressionName];
                    // A class without its own definition is an error only when its superclass has
                    // one. If neither has one, the feature loop below is skipped for this class.
                    if (BoldClass == null && Mapper.SuperClass != null &&
                        fMapping.Classes[Mapper.SuperClass.ExpressionName] != null)
                    {
                        throw new InvalidMappingException(String.Format(BoldPMConsts.sInvalidMapping_MissingClassDef, Mapper.ExpressionName));
                    }

                    // KeyAttributeList collects every column used by any key of any alias of this
                    // class. Key columns may be shared by several members, so they are left out of
                    // the duplicate check. AttributeList maps each non-key column reference to the
                    // first member that claimed it.
                    Hashtable AttributeList = new Hashtable();
                    Hashtable KeyAttributeList = new Hashtable();
                    foreach (AliasDefinition Alias in Mapper.Aliases)
                    {
                        foreach (KeyImplementation Key in Alias.Keys)
                        {
                            for (int ik = 0; ik <= Key.KeyColumns.Count - 1; ik++)
                            {
                                if (!KeyAttributeList.ContainsKey(Key.KeyColumns[ik].Column))
                                {
                                    KeyAttributeList.Add(Key.KeyColumns[ik].Column, Key.KeyColumns[ik].Column);
                                }
                            }
                        }
                    }
                    if (BoldClass != null)
                    {
                        foreach (StructuralFeatureDefinition BoldFeature in BoldClass.AllFeatures)
                        {
                            TBoldMemberPersistenceMapper Member;
                            // Pseudo features are looked up by name among the pseudo members. Real
                            // features go through the UML class, and a name the class does not
                            // know aborts with sUnknownMember.
                            if (BoldFeature.Pseudo)
                            {
                                Member = Mapper.MemberPersistenceMappers.GetPseudoMember(BoldFeature.Name);
                            }
                            else
                            {
                                IStructuralFeature Feature = Mapper.UmlClass.AllStructuralFeatures.GetItemByName(BoldFeature.Name);
                                if (Feature == null)
                                {
                                    throw new InvalidMappingException(String.Format(CultureInfo.CurrentCulture,
                                                                                    BoldPMConsts.sUnknownMember,
                                                                                    Mapper.UmlClass.Name,
                                                                                    BoldFeature.Name));
                                }
                                // The mapper indexer turns a position in AllStructuralFeatures
                                // into a position in MemberPersistenceMappers, with -1 meaning the
                                // feature has no member mapper. Such features are skipped without
                                // error.
                                int Index = Mapper[Feature.IndexInAllStructuralFeatures];
                                if (Index != -1)
                                {
                                    Member = Mapper.MemberPersistenceMappers[Index];
                                }
                                else
                                {
                                    Member = null;
                                }
                            }
                            if (Member != null)
                            {
                                // Binding gives the member its ColumnReferences, which the
                                // duplicate check below and pass three both read.
                                Member.BuildMappingStructs(BoldFeature, Databases);

                                for (int j = 0; j <= Member.ColumnReferences.Count - 1; j++)
                                {
                                    // Example: members Name and Title both stored in a non-key
                                    // column NAME of this class raise
                                    // sInvalidMapping_TwoMembersStoredInSameColumn. The message
                                    // names both members, the class and the SQL column. The key
                                    // exclusion tests the column, while AttributeList is keyed by
                                    // the column reference object.
                                    if (!KeyAttributeList.ContainsKey(Member.ColumnReferences[j].Column))
                                    {
                                        if (AttributeList.ContainsKey(Member.ColumnReferences[j]))
                                        {
                                            throw new InvalidMappingException(String.Format(BoldPMConsts.sInvalidMapping_TwoMembersStoredInSameColumn,
                                                                                            Member.ExpressionName, ((TBoldMemberPersistenceMapper)AttributeList[Member.ColumnReferences[j]]).ExpressionName, Mapper.ExpressionName,
                                                                                            Member.ColumnReferences[j].Column.SqlName));
                                        }
                                        AttributeList.Add(Member.ColumnReferences[j], Member);
                                    }
                                }
                            }

                        }
                    }


                    // A member that is not custom-fetched and got no mapping struct from any
                    // feature above is fatal on a concrete class. On an abstract class it only
                    // sets fHasAbstractMembers.
                    for (int j = 0; j <= Mapper.MemberPersistenceMappers.Count() - 1; j++)
                    {
                        TBoldMemberPersistenceMapper Member = Mapper.MemberPersistenceMappers[j];
                        if (Member != null && Member.CustomFetch == false && !Member.HasMappingStruct)
                        {
                            if (!Mapper.IsAbstract)
                            {
                                // throw exception - no mapping found
                                throw new InvalidMappingException(String.Format(BoldPMConsts.sInvalidMapping_MappingMissingForConcreteMember, Mapper.ExpressionName, Member.ExpressionName));
                            }
                            else
                            {
                                Mapper.fHasAbstractMembers = true;
                            }

                        }
                    }
                }
            }

            // Pass three decides which member owns each column. It then ties every key
            // implementation's columns to members, building the per-key MemberIndexColumnIndex
            // lists that GenerateNewIds and ReplaceSecondaryKeyReferences later read through
            // MemberIndexListForKeyDefinition.
            for (i = 0; i <= ObjectPersistenceMappers.Length - 1; i++)
            {
                TBoldObjectPersistenceMapper Mapper = ObjectPersistenceMappers[i];
                if (ObjectPersistenceMappers[i] != null)
                {
                    Mapper.fMemberIndexListForKeyDefinition = new Hashtable();

                    Hashtable AttributeDictionary = new Hashtable();
                    for (int j = 0; j <= Mapper.MemberPersistenceMappers.Count() - 1; j++)
                    {
                        TBoldMemberPersistenceMapper Mapping = Mapper.MemberPersistenceMappers[j];
                        // Members whose ColumnReferences is null own no column in the dictionary.
                        if (Mapping.ColumnReferences != null)
                        {
                            for (int k = 0; k <= Mapping.ColumnReferences.Count - 1; k++)
                            {
                                ColumnDefinition Column = Mapping.ColumnReferences[k].Column;
                                // When two members share a column, the rules are as follows. A
                                // db-assigned existing owner gives way to the newcomer, and a
                                // db-assigned newcomer leaves the existing owner in place.
                                // Otherwise a generic attribute mapper newcomer takes over, and in
                                // any other case the first member stays. Example: db-assigned
                                // member first and plain member second, the plain one wins;
                                // reversed, the plain first one still wins.
                                TBoldMemberPersistenceMapper ExistingMapping = (TBoldMemberPersistenceMapper)AttributeDictionary[Column];
                                if (ExistingMapping == null)
                                {
                                    AttributeDictionary[Column] = Mapping;
                                }
                                else
                                {
                                    if (ExistingMapping.IsDbAssigned)
                                    {
                                        AttributeDictionary[Column] = Mapping;
                                    }
                                    else if (Mapping.IsDbAssigned)
                                    {
                                        AttributeDictionary[Column] = ExistingMapping;
                                    }
                                    else if (Mapping is TBoldAbstractGenericAttributeMapper)
                                    {
                                        AttributeDictionary[Column] = Mapping;
                                    }
                                }
                            }
                        }
                    }

                    // A discriminator column with an owning member marks that member's columns as
                    // covered by the discriminator.
                    foreach (AliasDefinition Alias in Mapper.Aliases)
                    {
                        foreach (DiscriminatorImplementation Disc in Alias.Discriminators)
                        {
                            TBoldMemberPersistenceMapper Map = (TBoldMemberPersistenceMapper)AttributeDictionary[Disc.ColumnRef.Column];
                            if (Map != null)
                            {
                                Map.fColumnsCoveredByDiscriminator = true;
                            }
                        }
                        // Walks each key implementation's columns in order. j is both the column
                        // position and the index into Key.Key.Attributemappings, so the two lists
                        // are taken position by position.
                        foreach (KeyImplementation Key in Alias.Keys)
                        {
                            ArrayList CurrentList = null;
                            for (int j=0; j<=Key.KeyColumns.Count-1; j++)
                            {
                                TBoldMemberPersistenceMapper mapping = (TBoldMemberPersistenceMapper)AttributeDictionary[Key.KeyColumns[j].Column];
                                if (mapping != null)
                                {
                                    // A single-column generic attribute member must use a mapping
                                    // compatible with the key's attribute mapping at that
                                    // position. Embedded single links are accepted as they are,
                                    // and any other member kind is rejected as unsupported for id
                                    // columns.
                                    if (mapping is TBoldGenericSingleColumnAttributeMapper)
                                    {
                                        TBoldGenericSingleColumnAttributeMapper GAM = (TBoldGenericSingleColumnAttributeMapper)mapping;
                                        ISingleColumnAttributemapping AM = (ISingleColumnAttributemapping)Key.Key.Attributemappings[j];
                                        if (!GAM.UsesCompatibleMapping(AM))
                                        {
                                            throw new InvalidMappingException(String.Format(BoldPMConsts.sInvalidMapping_IncompatibleAttributeMappingsForKey,
                                                                                            Mapper.ExpressionName, mapping.ExpressionName, Key.Key.Name, GAM.Mapping.GetType().FullName,
                                                                                            AM.GetType().FullName));
                                        }
                                    }
                                    else if (!(mapping is TBoldEmbeddedSingleLinkDefaultMapper))
                                    {
                                        throw new InvalidMappingException(String.Format(BoldPMConsts.sInvalidMapping_MultiColumnAttributesNotSupportedForIdColumns,
                                            Mapper.ExpressionName, mapping.ExpressionName, Key.Key.Name));
                                    }

                                    // A generic attribute member that allows null cannot back a
                                    // key column.
                                    if ((mapping is TBoldAbstractGenericAttributeMapper) && mapping.AllowNull)
                                    {
                                        throw new InvalidMappingException(String.Format(BoldPMConsts.sInvalidMapping_AttributesUsedAsKeysCanNotAllowNull,
                                                                                        Mapper.ExpressionName, mapping.ExpressionName, Key.Key.Name));
                                    }

                                    // Copies this column's SqlType to the same position in every
                                    // implementation of the key, so all aliases implementing the
                                    // key end up with one column type there.
                                    foreach (KeyImplementation Impl in Key.Key.KeyImplementations)
                                    {
                                        Impl.KeyColumns[j].Column.SqlType = Key.KeyColumns[j].Column.SqlType;
                                    }

                                    mapping.fColumnsCoveredByKey = true;
                                    // A member backing a non-auto-inc key must be frozen,
                                    // db-assigned or an embedded link. Otherwise the problem is
                                    // only recorded, and the constructor reports it after this
                                    // method returns.
                                    if (!Key.Key.IsAutoInc && !mapping.IsFrozen &&
                                        !mapping.IsDbAssigned && !(mapping is TBoldEmbeddedSingleLinkDefaultMapper))
                                    {
                                        AddMappingError(string.Format(BoldPMConsts.sInvalidMapping_AttributeThatIsIdIsNotMarkedAsFreezeInModel, Mapper.ExpressionName, mapping.ExpressionName, Key.Key.Name));
                                    }

                                    // Coverage is written once per mapped column, so the last
                                    // mapped column decides. It becomes kcCompleteByDb if that
                                    // member is db-assigned, and kcComplete otherwise.
                                    if (mapping.IsDbAssigned)
                                    {
                                        Key.ColumnsCoveredByMember = KeyCoverage.kcCompleteByDb;
                                    }
                                    else
                                    {
                                        Key.ColumnsCoveredByMember = KeyCoverage.kcComplete;
                                    }

                                    if (CurrentList == null)
                                    {
                                        CurrentList = new ArrayList();
                                    }
                                    // index is this key column's position within the member's own
                                    // ColumnReferences, or -1 if it is missing; if the column
                                    // appears twice, the last position is kept. DetermineObjectId
                                    // is set only when the column is the order column of an
                                    // embedded link.
                                    int index = -1;
                                    for (int k = 0; k <= mapping.ColumnReferences.Count - 1; k++)
                                    {
                                        if (object.Equals(mapping.ColumnReferences[k].Column, Key.KeyColumns[j].Column))
                                        {
                                            index = k;
                                        }
                                    }
                                    bool DetermineObjectId = false;
                                    if (mapping is TBoldEmbeddedSingleLinkDefaultMapper)
                                    {
                                        TBoldEmbeddedSingleLinkDefaultMapper link = (TBoldEmbeddedSingleLinkDefaultMapper)mapping;
                                        DetermineObjectId = (link.OrderColumn != null && object.Equals(Key.KeyColumns[j].Column, link.OrderColumn.Column));
                                    }
                                    // Example: a key on columns (A, B) owned by members 3 and 5
                                    // gives the list [(3, position of A), (5, position of B)]. Key
                                    // columns with no owning member add nothing.
                                    CurrentList.Add(new MemberIndexColumnIndex(mapping.MemberIndex, index, DetermineObjectId));
                                }
                            }
                            // Two implementations of the same key both mapped to members is an
                            // error. A key with no mapped column gets no entry at all.
                            if (CurrentList != null)
                            {
                                if (Mapper.fMemberIndexListForKeyDefinition.ContainsKey(Key.Key))
                                {
                                    throw new InvalidMappingException(String.Format(BoldPMConsts.sKeyHasMultipleImplementationsMappedToAttributes, Mapper.ExpressionName, Key.Key.Name));
                                }
                                Mapper.fMemberIndexListForKeyDefinition.Add(Key.Key, CurrentList);
                            }
                        }
                    }

                    // Two kinds of key must have a list. The first is any non-id key that is not
                    // auto-increment. The second is the id key when its mapper allocates in
                    // amPreUpdate mode, because GenerateNewIds builds those ids from attributes.
                    // The && binds tighter than the ||.
                    foreach (KeyDefinition Key in Mapper.KeyDefinitions)
                    {
                        if (!Key.IsId && !Key.IsAutoInc || Key.IsId && Mapper.IdMapper.GetIdAllocationMode() == IdAllocationMode.amPreUpdate)
                        {
                            if (!Mapper.fMemberIndexListForKeyDefinition.ContainsKey(Key))
                            {
                                throw new InvalidMappingException(String.Format(BoldPMConsts.sKeyHasNoImplementationMappedToAttributes, Key.Name, Mapper.ExpressionName));
                            }
                        }
                    }
                }
            }

            // Pass four checks that auto-increment id mappers and auto-increment key
            // implementations agree, for each mapper that introduces its own id mapper.
            for (i = 0; i <= ObjectPersistenceMappers.Length - 1; i++)
            {
                TBoldObjectPersistenceMapper Mapper = ObjectPersistenceMappers[i];
                if (Mapper != null && Mapper.IntroducesIdMapper)
                {
                    int j=0;
                    int k;
                    // j counts the auto-increment implementations of the id key. An
                    // IAutoIncIdMapper needs IdKey.IsAutoInc and at most one such implementation,
                    // and any other id mapper needs none. Example: an auto-inc mapper with two
                    // auto-inc implementations fails, and so does a non-auto-inc mapper with one.
                    for (k = 0; k <= Mapper.IdKey.KeyImplementations.Count - 1; k++)
                    {
                        if (Mapper.IdKey.KeyImplementations[k].AutoInc)
                        {
                            j++;
                        }
                    }
                    if (Mapper.IdMapper is IAutoIncIdMapper && !Mapper.IdKey.IsAutoInc)
                    {
                        throw new InvalidMappingException(String.Format(BoldPMConsts.sInvalidMapping_ClassWithAutoIncMapperButNoAutoIncKeyImpl, Mapper.ExpressionName));
                    }
                    if (Mapper.IdMapper is IAutoIncIdMapper && j > 1)
                    {
                        throw new InvalidMappingException(String.Format(BoldPMConsts.sInvalidMapping_ClassWithAutoIncMapperandMultipleAutoIncKeyImpls, Mapper.ExpressionName));
                    }
                    else if (!(Mapper.IdMapper is IAutoIncIdMapper) && j > 0)
                    {
                        throw new InvalidMappingException(String.Format(BoldPMConsts.sInvalidMapping_ClassWithAutoIncKeyImplsButNoAutoIncKeyMapper, Mapper.IdKey.Name, Mapper.ExpressionName));
                    }
                }
            }
        }

        // Handles a CPCondition and fills up the ResultList
        private void HandleChangePointsCondition(IDatabaseCollection Databases, ChangePointCondition aCPCond, ObjectIdList ResultList, int MaxResults, int Offset)
        {
            // Only storable ids are queried; the others are dropped. The rest are processed one
            // class mapper at a time, each batch against its mapper's database with a fresh name
            // space.
            TBoldObjectPersistenceMapper OPMapper;
            ObjectIdCollection ProcessNow;
            ObjectIdCollection ProcessLater;
            ObjectIdCollection Remaining = new ObjectIdCollection();
            foreach (ObjectId o in aCPCond.ObjectIds)
            {
                if (o.IsStorable)
                {
                    Remaining.Add(o);
                }
            }
            while (!Remaining.IsEmpty)
            {
                ProcessNow = new ObjectIdCollection();
                ProcessLater = new ObjectIdCollection();
                OPMapper = SplitOnClassId(Remaining, ProcessNow, ProcessLater);
                IDatabase Database = Databases.GetDatabase(OPMapper.DbName);
                TBoldSQLNameSpace NameSpace = new TBoldSQLNameSpace(Database);
                IQuery query = Database.GetQuery();
                try
                {
                    // Builds the change-point query for this batch's version range and adds its
                    // result rows to ResultList. It then lets the mapper add further change
                    // points. The query is released in finally whether or not these calls throw.
                    OPMapper.GetChangePointsQuery(query, ProcessNow, aCPCond.StartVersion, aCPCond.EndVersion, NameSpace);
                    OPMapper.GetListUsingQuery(Databases, ResultList, query, -1, MaxResults, Offset, null);
                    OPMapper.GetChangePoints(Databases, ProcessNow, ResultList, aCPCond, NameSpace);
                    Remaining = ProcessLater;
                }
                finally
                {
                    Database.ReleaseQuery(query);
                }
            }

            // Several batches can add the same id, so the final step removes duplicates and puts
            // the list in order.
            SortAndFilterChangePointsList(ResultList);
        }

        /// <summary>
        /// Removes duplicates by using the ids as Hashtable keys, so sameness follows ObjectId's
        /// Equals and GetHashCode. The Hashtable gives no order, so the KeyComparer sort alone sets
        /// it. IdList is then refilled in place. Example: ids x, y, x come back as x and y in
        /// KeyComparer order.
        /// </summary>
        private void SortAndFilterChangePointsList(ObjectIdList IdList)
        {
            Hashtable IdTable = new Hashtable(IdList.Count);
            foreach (ObjectId Id in IdList)
            {
                IdTable[Id] = Id;
            }
            ArrayList SortedIds = new ArrayList();
            foreach (ObjectId Id in IdTable.Values)
            {
                SortedIds.Add(Id);
            }
            SortedIds.Sort(new KeyComparer());
            IdList.Clear();
            foreach (ObjectId Id in SortedIds)
            {
                IdList.Add(Id);
            }
        }


        // Ensures optimistic locking
        private OptimisticLockingResult EnsureOptimisticLocking(IDatabaseCollection Databases, OptimisticLockingPrecondition Precondition, IdTranslationList TranslationList)
        {
            // Three phases fill aResult.Conflicts. First comes a member comparison, grouped by
            // mapper and assigned-member set. Then comes one timestamp comparison through the root
            // mapper. Last, each conflict found is refetched normally.
            OptimisticLockingResult aResult = new OptimisticLockingResult();
            ObjectContents OC;
            int i;
            MappedMemberList Key;
            ArrayList Memberlist;
            int[] MemberlistArr = null;
            ObjectIdCollection CheckIdList;
            ObjectIdCollection UnassignedTimestampIds = new ObjectIdCollection();
            Hashtable ConflictCheckInfos = new Hashtable();
            TBoldObjectPersistenceMapper OPMapper;
            // The indices of each object's assigned members form its comparison set. Objects whose
            // Timestamp is not -1 also go into UnassignedTimestampIds for the timestamp check.
            foreach (object Item in (Precondition.Datablock))
            {
                OC = Item as ObjectContents;
                if (OC != null)
                {
                    Memberlist = new ArrayList();
                    if (OC.Timestamp != -1)
                    {
                        UnassignedTimestampIds.Add(OC.ObjectId);
                    }
                    for (i = 0; i <= OC.MemberCount - 1; i++)
                    {
                        if (OC.IsMemberAssigned(i))
                        {
                            Memberlist.Add(i);
                        }
                    }

                    // An object is queued for member comparison when it has assigned members or
                    // its Timestamp is -1. Objects with the same mapper and member list share one
                    // ConflictCheckInfos entry through MappedMemberList as the Hashtable key.
                    // Example: two class-A objects with members 1 and 4 assigned are compared in
                    // one fetch.
                    if (Memberlist.Count > 0 || OC.Timestamp == -1)
                    {
                        OPMapper = ObjectPersistenceMappers[OC.ObjectId.ClassId];
                        Key = new MappedMemberList(OPMapper, Memberlist);
                        CheckIdList = (ObjectIdCollection)ConflictCheckInfos[Key];
                        if (CheckIdList == null)
                        {
                            CheckIdList = new ObjectIdCollection();
                            ConflictCheckInfos[Key] = CheckIdList;
                        }
                        CheckIdList.Add(OC.ObjectId);
                    }

                }
            }

            foreach (MappedMemberList current in ConflictCheckInfos.Keys)
            {
                MemberlistArr = new int[current.MemberList.Count];
                current.MemberList.CopyTo(MemberlistArr);
                CheckIdList = (ObjectIdCollection)ConflictCheckInfos[current];
                // One fmCompare fetch per group, with no result limit and fsModifiedOnly.
                // Mismatches are written into aResult.Conflicts.
                current.Mapper.PMMultiPurposeRetrieveExactIdList(Databases, CheckIdList, Precondition.Datablock, MemberlistArr, BoldPMappers.fmCompare, TranslationList, aResult.Conflicts, int.MaxValue, FetchStrategy.fsModifiedOnly);
            }

            if (!UnassignedTimestampIds.IsEmpty)
            {
                Memberlist = new ArrayList();
                // The member list holds the single value -2. It is passed with fmTimestampCompare
                // through the root mapper's polymorphic retrieve, so ids of any class go in one
                // call.
                i = -2;
                Memberlist.Add(i);
                MemberlistArr = new int[Memberlist.Count];
                Memberlist.CopyTo(MemberlistArr);
                RootClassObjectPersistenceMapper.PMMultiPurposeRetrievePolymorphIdList(Databases, UnassignedTimestampIds, Precondition.Datablock, MemberlistArr, BoldPMappers.fmTimestampCompare, TranslationList, aResult.Conflicts, int.MaxValue,
                                                                                       FetchStrategy.fsModifiedOnly);
            }
            // Each conflict is refetched one id at a time in fmNormal mode, for the members
            // assigned in its conflict entry, with aResult.Conflicts as both the source and the
            // target block.
            foreach (object Item in (aResult.Conflicts))
            {
                OC = Item as ObjectContents;
                if (OC != null)
                {
                    Memberlist = new ArrayList();
                    for (i = 0; i <= OC.MemberCount - 1; i++)
                    {
                        if (OC.IsMemberAssigned(i))
                        {
                            Memberlist.Add(i);
                        }
                    }

                    CheckIdList = new ObjectIdCollection();
                    CheckIdList.Add(OC.ObjectId);
                    OPMapper = ObjectPersistenceMappers[OC.ObjectId.ClassId];
                    MemberlistArr = new int[Memberlist.Count];
                    Memberlist.CopyTo(MemberlistArr);
                    OPMapper.PMMultiPurposeRetrieveExactIdList(Databases, CheckIdList, aResult.Conflicts, MemberlistArr, BoldPMappers.fmNormal, TranslationList, aResult.Conflicts, int.MaxValue, FetchStrategy.fsModifiedOnly);
                }
            }
            return aResult;
        }

        //  If the precondition is an OptimisticLockingPrecondition this is called, otherwise does nothing.
        private UpdateResult EnsurePrecondition(IDatabaseCollection Databases, UpdatePrecondition Precondition, IdTranslationList TranslationList)
        {
            UpdateResult Result;
            // Any other precondition type, including null, gives an OkResult, and the update goes
            // ahead.
            if (Precondition is OptimisticLockingPrecondition)
            {
                Result = EnsureOptimisticLocking(Databases, (OptimisticLockingPrecondition)Precondition, TranslationList);
            }
            else
            {
                Result = new OkResult();
            }
            return Result;
        }

        private int GetNewTimeStamp(IDatabase Database)
        {
            int Result;
            // Increments the counter row in the timestamp table and reads it back. This happens
            // inside the caller's transaction, or else in its own transaction that it commits or
            // rolls back. Example: a stored 41 becomes 42, and 42 is returned.
            bool wasintransaction = Database.InTransaction;
            if (!wasintransaction)
            {
                Database.StartTransaction();
            }
            try
            {
                bool Found;
                IQuery query = Database.GetQuery();
                IExecQuery execquery = Database.GetExecQuery();
                // Updating first and then reading in the same transaction makes the SELECT see
                // this call's increment.
                execquery.AssignSqlText(string.Format("UPDATE {0} SET {1} = {2} + 1", Database.Config.QuoteName(TimeStampTable.SqlName),
                                                      Database.Config.QuoteName(TimeStampTableTimeStampColumn.SqlName), Database.Config.QuoteName(TimeStampTableTimeStampColumn.SqlName)));
                execquery.ExecSql();
                try
                {
                    query.AssignSqlText(string.Format("SELECT {0} FROM {1}", Database.Config.QuoteName(TimeStampTableTimeStampColumn.SqlName), Database.Config.QuoteName(TimeStampTable.SqlName)));
                    query.Open();
                    Found = false;
                    try
                    {
                        // If the table has no row, the UPDATE changed nothing. The result is 0 and
                        // a row holding 0 is inserted, so the next call returns 1.
                        if (!query.Eof)
                        {
                            Result = query[0].AsInt32;
                            Found = true;
                        }
                        else
                        {
                            Result = 0;
                        }
                    }
                    finally
                    {
                        query.Close();
                    }
                    if (!Found)
                    {
                        execquery.AssignSqlText(string.Format("INSERT INTO {0} ({1}) VALUES (0)", Database.Config.QuoteName(TimeStampTable.SqlName), Database.Config.QuoteName(TimeStampTableTimeStampColumn.SqlName)));
                        execquery.ExecSql();
                    }
                    // The last-clock row holds the timestamp and clock of the last logged entry.
                    // If it is missing, a row with timestamp 0 and DefaultDateTime is inserted,
                    // and that becomes the starting point for the interval below.
                    if (Database.Config.UseClockLog)
                    {
                        query.AssignSqlText(string.Format("SELECT {0}, {1} FROM {2}", Database.Config.QuoteName(LastClockTableLastTimeStampColumn.SqlName), Database.Config.QuoteName(LastClockTableLastClockColumn.SqlName),
                                                          Database.Config.QuoteName(LastClockTable.SqlName)));
                        query.Open();
                        Found = false;
                        int LastTimeStamp = 0;
                        DateTime LastClock = Database.Config.DefaultDateTime;
                        try
                        {
                            if (!query.Eof)
                            {
                                LastTimeStamp = query[0].AsInt32;
                                LastClock = (DateTime)query[1].Value;
                                Found = true;
                            }
                        }
                        finally
                        {
                            query.Close();
                        }
                        if (!Found)
                        {
                            execquery.AssignSqlText(string.Format("INSERT INTO {0} ({1}, {2}) VALUES (:FIRSTTIMESTAMP, :FIRSTCLOCK)", Database.Config.QuoteName(LastClockTable.SqlName), Database.Config.QuoteName(BoldPMDefs.LASTTIMESTAMPCOLUMN_NAME), Database.Config.QuoteName(BoldPMDefs.LASTCLOCKCOLUMN_NAME)));
                            SetExecQueryParam(execquery, "FIRSTTIMESTAMP", DbType.Int32, LastTimeStamp);
                            SetExecQueryParam(execquery, "FIRSTCLOCK", DbType.DateTime, LastClock);
                            execquery.ExecSql();
                        }
                        // A clock log row is written only when now is more than
                        // fClockLogGranularity past the last logged clock. Example: with a
                        // one-minute granularity and last clock 10:00, nothing is logged at
                        // 10:00:30. At 10:01:30 the last-clock row becomes (Result, 10:01:30) and
                        // the row (old timestamp, Result, 10:00, 10:01:30) is appended.
                        DateTime ThisClock = GetCorrectTime();
                        if (ThisClock.Subtract(LastClock) > fClockLogGranularity)
                        {
                            execquery.AssignSqlText(string.Format("UPDATE {0} SET {1} = :NEWTIMESTAMP, {2} = :NEWCLOCK", Database.Config.QuoteName(LastClockTable.SqlName), Database.Config.QuoteName(LastClockTableLastTimeStampColumn.SqlName),
                                                                  Database.Config.QuoteName(LastClockTableLastClockColumn.SqlName)));
                            SetExecQueryParam(execquery, "NEWTIMESTAMP", DbType.Int32, Result);
                            SetExecQueryParam(execquery, "NEWCLOCK", DbType.DateTime, ThisClock);
                            execquery.ExecSql();

                            execquery.AssignSqlText(string.Format("INSERT INTO {0} ({1}, {2}, {3}, {4}) VALUES (:LASTTIMESTAMP, :THISTIMESTAMP, :LASTCLOCK, :THISCLOCK)", Database.Config.QuoteName(ClockLogTable.SqlName),
                                                                  Database.Config.QuoteName(ClockLogTableLastTimeStampColumn.SqlName), Database.Config.QuoteName(ClockLogTableThisTimeStampColumn.SqlName),
                                                                  Database.Config.QuoteName(ClockLogTableLastClockColumn.SqlName), Database.Config.QuoteName(ClockLogTableThisClockColumn.SqlName)));
                            SetExecQueryParam(execquery, "LASTTIMESTAMP", DbType.Int32, LastTimeStamp);
                            SetExecQueryParam(execquery, "THISTIMESTAMP", DbType.Int32, Result);
                            SetExecQueryParam(execquery, "LASTCLOCK", DbType.DateTime, LastClock);
                            SetExecQueryParam(execquery, "THISCLOCK", DbType.DateTime, ThisClock);
                            execquery.ExecSql();
                        }

                    }


                }
                finally
                {
                    // Both queries are released before the commit. Commit and rollback happen only
                    // when this method started the transaction, and the exception is rethrown
                    // unchanged.
                    Database.ReleaseQuery(query);
                    Database.ReleaseExecQuery(execquery);
                }
                if (!wasintransaction)
                {
                    Database.Commit();
                }
            }
            catch (Exception)
            {
                if (!wasintransaction)
                {
                    Database.RollBack();
                }
                throw;
            }
            return Result;
        }

        private void InitializePSDescriptions(IDatabaseCollection Databases)
        {
            // Runs once for each database definition in the mapping. The fields are overwritten
            // each time, so with several definitions they describe the last one enumerated.
            foreach (DatabaseDefinition Database in Mapping.Databases)
            {
                IDatabase db = Databases.GetDatabase(Database.Name);
                // Column types come from each database's own type mappings: string at
                // DefaultStringLength for table names, int with length -1 for timestamps, and
                // DateTime for clocks.
                ISingleColumnAttributemapping scm = db.Config.PersistenceMappers.GetMapperDictionary().FindEnsuredSingleColumnMappingByType(typeof(string));
                string stringcolumntype = scm.ColumnType(db.Config.DefaultStringLength);
                fTableTable = EnsureTableDefinition(Database, BoldPMDefs.TABLETABLE_NAME, db);
                EnsureColumnDefinition(TableTable, BoldPMDefs.TABLENAMECOLUMN_NAME, stringcolumntype, false, "");
                if (db.Config.UseTimestampTable)
                {
                    // timestamp column
                    scm = db.Config.PersistenceMappers.GetMapperDictionary().FindEnsuredSingleColumnMappingByType(typeof(int));
                    string timestampcolumntype = scm.ColumnType(-1);
                    fTimeStampTable = EnsureTableDefinition(Database, BoldPMDefs.TIMESTAMPTABLE_NAME, db);
                    fTimeStampTableTimeStampColumn = EnsureColumnDefinition(TimeStampTable, BoldPMDefs.TIMESTAMPCOLUMN_NAME, timestampcolumntype, false, "0");
                    // Clock columns default to DefaultDateTime formatted with the database's
                    // DateTimeFormat. This is the same DefaultDateTime that GetNewTimeStamp writes
                    // when the last-clock row is missing.
                    string defaultclockstring = db.Config.DefaultDateTime.ToString(db.Config.DateTimeFormat);

                    if (db.Config.UseClockLog)
                    {
                        // date column
                        scm = db.Config.PersistenceMappers.GetMapperDictionary().FindEnsuredSingleColumnMappingByType(typeof(DateTime));
                        string datecolumntype = scm.ColumnType(-1);

                        fLastClockTable = EnsureTableDefinition(Database, BoldPMDefs.LASTCLOCKTABLE_NAME, db);
                        fLastClockTableLastTimeStampColumn = EnsureColumnDefinition(LastClockTable, BoldPMDefs.LASTTIMESTAMPCOLUMN_NAME,
                                                                          timestampcolumntype, false, "0");
                        fLastClockTableLastClockColumn = EnsureColumnDefinition(LastClockTable, BoldPMDefs.LASTCLOCKCOLUMN_NAME, datecolumntype, false,
                                                                      defaultclockstring);

                        fClockLogTable = EnsureTableDefinition(Database, BoldPMDefs.CLOCKLOGTABLE_NAME, db);
                        fClockLogTableLastTimeStampColumn = EnsureColumnDefinition(ClockLogTable, BoldPMDefs.LASTTIMESTAMPCOLUMN_NAME,
                                                                         timestampcolumntype, false, "0");
                        fClockLogTableThisTimeStampColumn = EnsureColumnDefinition(ClockLogTable, BoldPMDefs.THISTIMESTAMPCOLUMN_NAME,
                                                                         timestampcolumntype, false, "0");
                        fClockLogTableLastClockColumn = EnsureColumnDefinition(ClockLogTable, BoldPMDefs.LASTCLOCKCOLUMN_NAME, datecolumntype,
                                                                     false, defaultclockstring);
                        fClockLogTableThisClockColumn = EnsureColumnDefinition(ClockLogTable, BoldPMDefs.THISCLOCKCOLUMN_NAME, datecolumntype,
                                                                     false, defaultclockstring);
                    }
                }
            }
        }

        // Calculates the relative strength of the different classes
        private void CalculateStaticConstraintOrder()
        {
            // Order Classes 
            for (int i = 0; i <= ObjectPersistenceMappers.Length - 1; i++)
            {
                // Each persistent mapper starts a depth-first walk with only itself on the stack.
                // Mappers already given a group by an earlier walk return at once inside
                // BuildEquivalenceGroup, so each mapper is expanded only once.
                if (ObjectPersistenceMappers[i] != null)
                {
                    TBoldObjectPersistenceMapperList Stack = new TBoldObjectPersistenceMapperList();
                    Stack.Add(ObjectPersistenceMappers[i]);
                    BuildEquivalenceGroup(this, ObjectPersistenceMappers[i], Stack);
                }
            }
            // Find max strength
            fHighestGeneration = 0;
            // The maximum over all groups becomes the upper bound of the generation loops in
            // PerformUpdate.
            for (int i = 0; i <= ObjectPersistenceMappers.Length - 1; i++)
            {
                if (ObjectPersistenceMappers[i] != null && ObjectPersistenceMappers[i].EquivalenceGroup.Generation > fHighestGeneration)
                {
                    fHighestGeneration = ObjectPersistenceMappers[i].EquivalenceGroup.Generation;
                }
            }
        }

        // Extracts the objects that can be processed now, i.e. have no unassigned embedded links to unassigned objects.
        // Used to get the new objects in the right order
        private void FindNonDependent(ObjectIdCollection TempList, ObjectIdCollection DependentObjects, ObjectIdCollection NonDependentObjects, Datablock ValueSpace, IdTranslationList TranslationList)
        {
            int i;
            ObjectContents OC;
            object member;
            ObjectId NewId;
            ObjectContents RelatedObjectContents;
            TBoldObjectPersistenceMapper mapper;
            TBoldEmbeddedSingleLinkDefaultMapper singlelinkmapper;
            bool dependent;
            SingleAssociationEnd link;
            // An object is dependent when any assigned single link with a constrained mapper
            // points, after id translation, to an object in ValueSpace that is still esUnassigned.
            // Links without a translation, or to objects missing from ValueSpace, leave it
            // independent.
            foreach (ObjectId updateid in TempList)
            {
                OC = ValueSpace.GetObjectContents(updateid);
                mapper = ObjectPersistenceMappers[updateid.ClassId];
                dependent = false;
                for (i = 0; i <= OC.MemberCount - 1; i++)
                {
                    if (OC.IsMemberAssigned(i))
                    {
                        member = OC.GetMember(i);
                        // check if singlelink
                        if (member is SingleAssociationEnd)
                        {
                            link = (SingleAssociationEnd)member;
                            // mapper[i] turns member index i into a member mapper index. A
                            // SingleAssociationEnd member is cast to an embedded single link
                            // mapper, and the cast throws if it is anything else.
                            singlelinkmapper = (TBoldEmbeddedSingleLinkDefaultMapper)mapper.MemberPersistenceMappers[mapper[i]];
                            if (link.Id != null && singlelinkmapper.IsConstrained)
                            {
                                NewId = TranslationList.TranslateToNewId(link.Id);
                                if (NewId != null)
                                {
                                    RelatedObjectContents = ValueSpace.GetObjectContents(NewId);
                                    if (RelatedObjectContents != null)
                                    {
                                        // it is not really an error since it can be referencing an unassigned (new + unassigned) part
                                        if ((RelatedObjectContents.ExistenceState == ExistenceState.esUnassigned))
                                        {
                                            dependent = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (dependent)
                {
                    DependentObjects.Add(updateid);
                }
                else
                {
                    NonDependentObjects.Add(updateid);
                }
            }
        }
        #endregion

        #region " Internal Methods "
        internal TBoldObjectPersistenceMapper SplitOnClassId(ObjectIdCollection SourceList, ObjectIdCollection ProcessNow, ObjectIdCollection ProcessLater)
        {
            // The mapper of an arbitrary id from Any is the pivot. That id and every id with the
            // same mapper go to ProcessNow, and the rest go to ProcessLater. Any is read before
            // the loop, and every caller here checks that the list is non-empty first.
            TBoldObjectPersistenceMapper vResult = ObjectPersistenceMappers[SourceList.Any.ClassId];
            foreach (ObjectId Id in SourceList)
            {
                if (object.Equals(ObjectPersistenceMappers[Id.ClassId], vResult))
                {
                    ProcessNow.Add(Id);
                }
                else
                {
                    ProcessLater.Add(Id);
                }
            }
            return vResult;
        }
        internal int SplitOnTimeStamp(ObjectIdCollection SourceList, ObjectIdCollection ProcessNow, ObjectIdCollection ProcessLater)
        {
            // Same split as SplitOnClassId, but on the Timestamp of an arbitrary id. Example:
            // timestamps 5, 7, 5 put both 5s in ProcessNow and return 5.
            int vResult = SourceList.Any.Timestamp;
            foreach (ObjectId Id in SourceList)
            {
                if (Id.Timestamp == vResult)
                {
                    ProcessNow.Add(Id);
                }
                else
                {
                    ProcessLater.Add(Id);
                }
            }
            return vResult;
        }
        /// <summary>
        /// For classes flagged HasSecondaryKeyLinks, collects the targets of assigned embedded
        /// single links that use a non-id key. Duplicates are removed through the Hashtable.
        /// PMUpdate fetches these targets into a separate block so that
        /// ReplaceSecondaryKeyReferences can read their key attributes.
        /// </summary>
        internal ObjectIdList FindModifiedSecondaryKeyLinks(ObjectIdList IdList, Datablock ValueSpace)
        {
            TBoldMemberPersistenceMapper mapping;
            int i;
            TBoldObjectPersistenceMapper mapper;
            ObjectIdList vResult = new ObjectIdList();
            ObjectContents OC;
            object member;
            TBoldEmbeddedSingleLinkDefaultMapper emap;
            Hashtable IDSet = new Hashtable();
            for (int j = 0; j <= IdList.Count - 1; j++)
            {
                mapper = ObjectPersistenceMappers[IdList[j].ClassId];
                if (mapper.HasSecondaryKeyLinks)
                {
                    OC = ValueSpace.GetObjectContents(IdList[j]);
                    for (i = 0; i <= mapper.MemberPersistenceMappers.Count() - 1; i++)
                    {
                        mapping = mapper.MemberPersistenceMappers[i];
                        if (mapping is TBoldEmbeddedSingleLinkDefaultMapper)
                        {
                            emap = (TBoldEmbeddedSingleLinkDefaultMapper)mapping;
                            if (!emap.Key.IsId && OC.IsMemberAssigned(mapping.MemberIndex))
                            {
                                member = OC.GetMember(mapping.MemberIndex);
                                if (member is SingleAssociationEnd)
                                {
                                    SingleAssociationEnd link = (SingleAssociationEnd)member;
                                    if (link.Id != null)
                                    {
                                        IDSet[link.Id] = link.Id;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            foreach (ObjectId Id in IDSet.Keys)
            {
                vResult.Add(Id);
            }
            return vResult;
        }

        /// <summary>
        /// Rewrites each assigned non-id-key link in place. The new id is built from the target's
        /// key attributes and applied through a translation list that holds only that one link's
        /// entry.
        /// </summary>
        internal void ReplaceSecondaryKeyReferences(ObjectIdCollection IdList, Datablock Valuespace, Datablock SecKeyDatablock, IdTranslationList TranslationList)
        {
            TBoldMemberPersistenceMapper mapping;
            int i;
            TBoldObjectPersistenceMapper mapper;
            ObjectContents OC;
            ObjectContents relatedContents;
            object member;
            TBoldEmbeddedSingleLinkDefaultMapper emap;
            SingleAssociationEnd link;
            IKeyMapper keymapper;
            ObjectId newkey;
            IdTranslationList tl;
            foreach (ObjectId Id in (IdList))
            {
                mapper = ObjectPersistenceMappers[Id.ClassId];
                if (mapper.HasSecondaryKeyLinks)
                {
                    OC = Valuespace.GetObjectContents(Id);
                    for (i = 0; i <= mapper.MemberPersistenceMappers.Count() - 1; i++)
                    {
                        mapping = mapper.MemberPersistenceMappers[i];
                        if (mapping is TBoldEmbeddedSingleLinkDefaultMapper)
                        {
                            emap = (TBoldEmbeddedSingleLinkDefaultMapper)mapping;
                            if (!emap.Key.IsId
                                && OC.IsMemberAssigned(mapping.MemberIndex))
                            {
                                member = OC.GetMember(mapping.MemberIndex);
                                if (member is SingleAssociationEnd)
                                {
                                    link = (SingleAssociationEnd)member;
                                    if (link.Id != null)
                                    {
                                        keymapper = emap.Key.KeyMapper;
                                        relatedContents = Valuespace.GetObjectContents(link.Id);
                                        if ((relatedContents == null) || (relatedContents.ExistenceState == ExistenceState.esAssigned)) // assigned because it might have changed because we did something in this method below
                                        {
                                            // Target contents come from Valuespace unless they are
                                            // missing or already esAssigned; in those cases
                                            // SecKeyDatablock is used. If neither block holds
                                            // them, the link is left unchanged.
                                            relatedContents = SecKeyDatablock.GetObjectContents(link.Id);
                                        }
                                        if (relatedContents != null)
                                        {
                                            tl = new IdTranslationList();
                                            // The key's own mapper builds the id from the target's
                                            // attributes. It uses the member index list that
                                            // BuildMappingStructs built for that key on the other
                                            // end's class.
                                            newkey = keymapper.NewIdFromAttributes(relatedContents,
                                                                                   emap.OtherEndObjectMapper.MemberIndexListForKeyDefinition(
                                                                                       emap.Key), TranslationList);
                                            tl.AddTranslation(link.Id, newkey);
                                            link.ApplyTranslationList(tl);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion " Internal Methods "

        public TBoldSystemPersistenceMapper(ITypeSystemService TypeSystemService, ORMappingDefinition Mapping, IDatabaseCollection Databases)
        {
            // Checks happen in this order: a runnable type system, a valid config for every
            // database, and a validated mapping without errors. Any failure throws before a single
            // mapper is created.
            this.fTypeSystem = TypeSystemService.TypeSystem;
            if (!TypeSystem.IsRunnable)
            {
                throw new EcoException(BoldPMConsts.sModelErrors + "\r\n" + TypeSystem.NonRunnableReason);
            }

            foreach (IDatabase Database in Databases)
            {
                if (!Database.Config.ConfigValid)
                {
                    throw new InvalidOperationException(InterfacesStringRes.sSQLConfigEmpty);
                }
            }
            fMapping = Mapping;
            if (!Mapping.IsValidated)
            {
                throw new EcoException(BoldPMConsts.sMappingIsNotValidated);
            }
            if (Mapping.HasErrors)
            {
                throw new InvalidMappingException(BoldPMConsts.sMappingErrors + "\r\n" +
                                                  EcoSupport.SeparateStringCollection(Mapping.Messages, "\r\n", "", ""));
            }
            fMappingErrors = new StringCollection();
            // The array length equals AllClasses.Count, so a class id indexes the array directly.
            // The ClassDefinition passed in may be null for classes that the mapping does not
            // list.
            this.fObjectPersistenceMappers = new TBoldObjectPersistenceMapper[TypeSystem.AllClasses.Count];
            fAliases = new AliasCollection();
            // create an object persistence mapper for each persistent class
            int i;
            for (i = 0; i <= TypeSystem.AllClasses.Count - 1; i++)
            {
                IClass BoldClass = TypeSystem.AllClasses[i];
                ClassDefinition c = Mapping.Classes[BoldClass.Name];
                if (BoldClass.Persistent)
                {
                    ObjectPersistenceMappers[i] = new TBoldObjectPersistenceMapper(BoldClass, c, this, Databases);
                }
                else
                {
                    ObjectPersistenceMappers[i] = null;
                }
            }

            // Index 0 of the array is taken as the root mapper.
            this.fRootClassObjectPMapper = this.ObjectPersistenceMappers[0];
            // Bookkeeping tables are registered before mapping structs are built. The constraint
            // order is computed only after all mapping checks pass, including the errors gathered
            // in fMappingErrors.
            InitializePSDescriptions(Databases);
            BuildMappingStructs(Databases);
            if (fMappingErrors.Count > 0)
            {
                throw new InvalidMappingException(EcoSupport.SeparateStringCollection(fMappingErrors, "\r\n", "", ""));
            }
            CalculateStaticConstraintOrder();
        }

        public TBoldObjectPersistenceMapper CommonSuperClassObjectMapper(ObjectIdList IdList)
        {
            // Folds LeastCommonSuperClassMapper over the list, starting from the first id's
            // mapper. Example: ids of A, its subclass B and an unrelated C under root R give A,
            // then A, then R. An empty list throws ArgumentException.
            if (IdList.Count == 0)
            {
                throw new ArgumentException(BoldPMConsts.sObjectListIsEmpty);
            }

            TBoldObjectPersistenceMapper vResult = ObjectPersistenceMappers[IdList[0].ClassId];
            for (int i = 1; i <= IdList.Count - 1; i++)
            {
                vResult = vResult.LeastCommonSuperClassMapper(ObjectPersistenceMappers[IdList[i].ClassId]);
            }
            return vResult;
        }

        public DateTime GetCorrectTime()
        {
            DateTime vResult;
            // Uses the delegate when one is set and local DateTime.Now otherwise. Clock log
            // entries use this value, and PMTimeForTimestamp uses it as a fallback.
            if (get_OnGetCurrentTime() != null)
            {
                vResult = get_OnGetCurrentTime()();
            }
            else
            {
                vResult = DateTime.Now;
            }
            return vResult;
        }

        // Recreates new database with empty tables
        public void CreatePersistentStorage(IDatabase Database, IConfigureCleanPS configureCleanPS)
        {
            // The base storage, including the table-name table, is created first. Then each
            // persistent class mapper creates its own storage, in class id order.
            TBoldCreateDatabaseSupport.CreatePersistentStorage(TBoldCreateDatabaseSupport.CreateDatabaseSupportFactory.Instance, Database, configureCleanPS, Mapping.DefaultDatabase, ((IDatabase) Database).Config, TableTable);

            // Create storage for all Mappers.
            for (int i = 0; i <= ObjectPersistenceMappers.Length - 1; i++)
            {
                if (ObjectPersistenceMappers[i] != null)
                {
                    ObjectPersistenceMappers[i].CreatePersistentStorage(Database);
                }
            }
        }

        // Generates the script for creating the database
        virtual public void GenerateDatabaseScript(StringCollection Script, IDatabase Database)
        {
            // Same order as CreatePersistentStorage: the base script lines are appended first,
            // then each persistent mapper's lines in class id order.
            TBoldCreateDatabaseSupport.GenerateDatabaseScript(TBoldCreateDatabaseSupport.CreateDatabaseSupportFactory.Instance, Mapping.DefaultDatabase, ((IDatabase) Database).Config, Script, TableTable);

            // Create script for all mappers.
            for (int i = 0; i <= ObjectPersistenceMappers.Length - 1; i++)
            {
                if (ObjectPersistenceMappers[i] != null)
                {
                    ObjectPersistenceMappers[i].GenerateDatabaseScript(Script);
                }
            }
        }

        // Fetches a set of objects
        public void PMFetch(IDatabaseCollection Databases, ObjectIdList IdList, Datablock ValueSpace, int[] MemberIdList, IdTranslationList TranslationList, FetchStrategy fetchStrategy)
        {
            if (MemberIdList != null)
            {
                // The array is copied so that the caller's array is not shared with the fetch
                // chain.
                MemberIdList = (int[])MemberIdList.Clone();
            }
            ArrayList InternalCommitModes;
            IDatabase Database;
            ObjectIdCollection unretrievedItems = new ObjectIdCollection(IdList);
            InternalCommitModes = new ArrayList();
            // Remembers the databases that have no open transaction. Afterwards, any of them now
            // in a transaction is committed, even if the fetch threw, so transactions opened by
            // the fetch do not stay open.
            foreach (object Item in Databases)
            {
                Database = Item as IDatabase;
                if (!Database.InTransaction)
                {
                    InternalCommitModes.Add(Database);
                }
            }
            try
            {
                // All ids go in one polymorphic call from the root mapper, whatever their classes.
                RootClassObjectPersistenceMapper.PMFetchPolymorphIdList(Databases, unretrievedItems, ValueSpace, MemberIdList, BoldPMappers.fmNormal, TranslationList, fetchStrategy);
            }
            finally
            {
                foreach (object Item in InternalCommitModes)
                {
                    Database = Item as IDatabase;
                    if (Database.InTransaction)
                    {
                        Database.Commit();
                    }
                }
            }
        }

        // Fetches a set of ids using a boldcondition
        public virtual void PMFetchClassWithCondition(IDatabaseCollection Databases, out ObjectIdList ResultList, AbstractCondition BoldCondition, int MaxResults, int Offset)
        {
            ResultList = new ObjectIdList();
            // OCL conditions are compiled to SQL. Nodes are built and resolved, each variable
            // binding and then the root are visited by the query generator, and external bindings
            // get id restrictions. The generated SQL and its parameters then run on the class
            // mapper's database.
            if (BoldCondition is TBoldOclCondition)
            {
                TBoldSqlNodeMaker sqlnodemaker = null;
                TBoldSqlNodeResolver sqlnoderesolver = null;
                TBoldSQLNameSpace nameSpace = null;
                TBoldSqlQueryGenerator sqlquerygenerator = null;
                StringCollection SqlText = new StringCollection();
                IDatabase Database = null;
                OclQueryState FetchInfo = new OclQueryState();
                FetchInfo.OclCondition = (TBoldOclCondition)BoldCondition;
                try
                {
                    sqlnodemaker = new TBoldSqlNodeMaker(FetchInfo.OclCondition);
                    sqlnodemaker.Execute();
                    sqlnoderesolver = new TBoldSqlNodeResolver(this, sqlnodemaker.RootNode, sqlnodemaker.SQLVarBindings);
                    sqlnoderesolver.Execute();
                    TBoldObjectPersistenceMapper mapper = ObjectPersistenceMappers[FetchInfo.OclCondition.ClassId];

                    Database = Databases.GetDatabase(mapper.DbName);
                    nameSpace = new TBoldSQLNameSpace(Database);
                    FetchInfo.SecondQuery = Database.GetQuery();
                    sqlquerygenerator = new TBoldSqlQueryGenerator(nameSpace, Database.Config);

                    // i also numbers the parameter prefix, so binding 0 gets P0 and binding 1 gets
                    // P1, which keeps the bindings' parameters apart.
                    for (int i = 0; i <= sqlnodemaker.SQLVarBindings.Count - 1; i++)
                    {
                        sqlnodemaker.SQLVarBindings[i].AcceptVisitor(sqlquerygenerator);
                        AddExternalBindingRestriction(ref FetchInfo, (TBoldSqlVariableBinding)sqlnodemaker.SQLVarBindings[i], FetchInfo.OclCondition.Context, nameSpace, i);
                    }
                    sqlnodemaker.RootNode.AcceptVisitor(sqlquerygenerator);
                    sqlnodemaker.RootNode.Query.GenerateSQL(SqlText);
                    FetchInfo.SecondQuery.AssignSqlText(EcoSupport.StringsToLines(SqlText));
                    IParameterized Params = FetchInfo.SecondQuery;
                    // Parameters gathered by the root query move onto SecondQuery. SecondQuery
                    // also carries the parameters added by AddExternalBindingRestriction.
                    sqlnodemaker.RootNode.Query.Params.TransferParams(Params);
                    Params = null;
                    ObjectPersistenceMappers[FetchInfo.OclCondition.ClassId].GetListUsingQuery(Databases, ResultList, FetchInfo.SecondQuery, int.MaxValue, MaxResults, Offset, null);
                }
                finally
                {
                    // The query is released only if one was obtained. Database stays null when
                    // node making or resolving threw.
                    if (Database != null && FetchInfo.SecondQuery != null)
                    {
                        Database.ReleaseQuery(FetchInfo.SecondQuery);
                    }
                }
            }
            else if (BoldCondition is ChangePointCondition)
            {
                ChangePointCondition ChangePointCond = (ChangePointCondition)BoldCondition;
                HandleChangePointsCondition(Databases, ChangePointCond, ResultList, MaxResults, Offset);
            }
            else if (BoldCondition is AllInstancesCondition)
            {
                // All-instances conditions go straight to the mapper of their class. Any other
                // condition type throws sConditionWrongType.
                TBoldObjectPersistenceMapper mapper = ObjectPersistenceMappers[BoldCondition.ClassId];
                mapper.PMFetchWithCondition(Databases, ResultList, BoldCondition, MaxResults, Offset);
            }
            else
            {
                throw new EcoException(String.Format(CultureInfo.CurrentCulture, BoldPMConsts.sConditionWrongType, GetType().Name, BoldCondition.GetType().Name));
            }
        }

        // Determines the clock time for a specific logical timestamp
        public void PMTimeForTimestamp(IDatabase Database, int Timestamp, out DateTime ClockTime)
        {
            // Needs the clock log. It returns the LastClock of the row whose range from
            // LastTimeStamp to below ThisTimeStamp holds Timestamp. Example: for a row (10, 15,
            // 09:00, 09:05), timestamps 10 to 14 give 09:00. With no matching row, the result is
            // GetCorrectTime.
            if (!Database.Config.UseClockLog)
            {
                throw new InvalidOperationException(BoldPMConsts.sClockLogIsNotEnabled);
            }
            IQuery q = Database.GetQuery();
            try
            {
                q.AssignSqlText(String.Format("SELECT {0} FROM {1} WHERE :TIME1 >= {2} and :TIME2 < {3}", Database.Config.QuoteName(ClockLogTableLastClockColumn.SqlName), Database.Config.QuoteName(ClockLogTable.SqlName), Database.Config.QuoteName(ClockLogTableLastTimeStampColumn.SqlName), Database.Config.QuoteName(ClockLogTableThisTimeStampColumn.SqlName)));
                // The same value is bound twice because the SQL compares it against both bounds.
                SetQueryParam(q, "TIME1", DbType.Int32, Timestamp);
                SetQueryParam(q, "TIME2", DbType.Int32, Timestamp);
                q.Open();
                try
                {
                    if (!q.Eof)
                    {
                        ClockTime = (DateTime)q[0].Value;
                    }
                    else
                    {
                        ClockTime = GetCorrectTime();
                    }
                }
                finally
                {
                    q.Close();
                }
            }
            finally
            {
                Database.ReleaseQuery(q);
            }
        }

        // Determines the logical timestamp for a specific clock time
        public void PMTimestampForTime(IDatabase Database, DateTime ClockTime, out int Timestamp)
        {
            // Returns the ThisTimeStamp of the row whose interval, from just after LastClock up to
            // ThisClock, contains ClockTime. Example: for a row (10, 15, 09:00, 09:05), 09:03
            // gives 15, but 09:00 itself does not match that row. With no match, the result is
            // int.MaxValue.
            if (!Database.Config.UseClockLog)
            {
                throw new InvalidOperationException(BoldPMConsts.sClockLogIsNotEnabled);
            }

            IQuery q = Database.GetQuery();
            try
            {
                q.AssignSqlText(String.Format("SELECT {0} FROM {1} WHERE :TIME1 > {2} and :TIME2 <= {3}", Database.Config.QuoteName(ClockLogTableThisTimeStampColumn.SqlName),
                                              Database.Config.QuoteName(ClockLogTable.SqlName), Database.Config.QuoteName(ClockLogTableLastClockColumn.SqlName),
                                              Database.Config.QuoteName(ClockLogTableThisClockColumn.SqlName)));
                SetQueryDateTimeParam(q, "TIME1", DbType.DateTime, ClockTime);
                SetQueryDateTimeParam(q, "TIME2", DbType.DateTime, ClockTime);
                q.Open();
                try
                {
                    if (!q.Eof)
                    {
                        Timestamp = q[0].AsInt32;
                    }
                    else
                    {
                        Timestamp = int.MaxValue;
                    }
                }
                finally
                {
                    q.Close();
                }
            }
            finally
            {
                Database.ReleaseQuery(q);
            }
        }

        public bool PerformUpdate(object OperationParams)
        {
            // Runs one update inside whatever transaction the caller set up. All inputs come from
            // the InternalUtility bundle, and aResult and aSyncVersion are written back to it. It
            // returns false only when the precondition fails, before anything is written.
            ObjectIdChanges Changes = new ObjectIdChanges();
            Changes.Owner = (InternalUtility)OperationParams;
            Changes.Owner.aResult = EnsurePrecondition(Changes.Owner.Databases, Changes.Owner.Precondition, Changes.Owner.TranslationList);
            if (Changes.Owner.aResult.Failed)
            {
                return false;
            }

            Datablock OldValues;
            // Old values are gathered only when there is a sync sink to receive them in the commit
            // block.
            if (Changes.Owner.SyncSink == null)
            {
                OldValues = null;
            }
            else
            {
                OldValues = new Datablock();
            }
            Changes.DeletedObjectIDList = new ObjectIdCollection();
            Changes.NewObjectIDList = new ObjectIdCollection();
            Changes.ModifiedObjectIDList = new ObjectIdCollection();
            // Objects are sorted by existence state: esDeleted goes to delete, esUnassigned goes
            // to new, and every other state goes to modified.
            foreach (object Item in Changes.Owner.IdList)
            {
                ObjectId Id = Item as ObjectId;
                ObjectContents OC = Changes.Owner.ValueSpace.GetObjectContents(Id);
                if (OC.ExistenceState == ExistenceState.esDeleted)
                {
                    Changes.DeletedObjectIDList.Add(Id);
                }
                else if (OC.ExistenceState == ExistenceState.esUnassigned)
                {
                    Changes.NewObjectIDList.Add(Id);
                }
                else
                {
                    Changes.ModifiedObjectIDList.Add(Id);
                }
            }

            // New objects are inserted by ascending generation of their class's equivalence group;
            // deletes below use the reverse order.
            for (int Generation = 0; Generation <= fHighestGeneration; Generation++)
            {
                ObjectIdCollection Acyclic = new ObjectIdCollection();
                ObjectIdCollection Cyclic = new ObjectIdCollection();
                foreach (object Item in Changes.NewObjectIDList)
                {
                    ObjectId Id = Item as ObjectId;
                    StaticDependencyEquivalenceGroup Group = ObjectPersistenceMappers[Id.ClassId].EquivalenceGroup;
                    if (Group.Generation == Generation)
                    {
                        if (Group.ContainsCycles)
                        {
                            Cyclic.Add(Id);
                        }
                        else
                        {
                            Acyclic.Add(Id);
                        }
                    }
                }
                // Within a batch, secondary-key references are rewritten first, then
                // attribute-based ids are generated, resurrected ids are moved to modified, and
                // the rest are created.
                ReplaceSecondaryKeyReferences(Acyclic, Changes.Owner.ValueSpace, Changes.Owner.SecKeyDatablock, Changes.Owner.TranslationList);
                GenerateNewIds(Changes.Owner.Databases, Changes.Owner.ValueSpace, Acyclic, Changes.Owner.TranslationList);
                // This must follow GenerateNewIds, because it compares translated ids against the
                // deleted list. Example: if new object t translates to id 7 and 7 is also being
                // deleted, t is updated instead and 7 is not deleted.
                MoveTranslatedNewToModified(ref Changes, Acyclic);
                fPMCreate(Changes.Owner.DatabasesRT, Acyclic, Changes.Owner.ValueSpace, Changes.Owner.TranslationList);
                // Cyclic groups are peeled in rounds. Each round creates the objects with no
                // constrained link to a still-unassigned object. A round that finds none throws
                // sCyclicReferencesInUpdateBlock.
                while (!Cyclic.IsEmpty)
                {
                    ObjectIdCollection NonDependent = new ObjectIdCollection();
                    ObjectIdCollection Dependent = new ObjectIdCollection();
                    FindNonDependent(Cyclic, Dependent, NonDependent, Changes.Owner.ValueSpace, Changes.Owner.TranslationList);
                    if (NonDependent.IsEmpty)
                    {
                        throw new InvalidOperationException(BoldPMConsts.sCyclicReferencesInUpdateBlock);
                    }
                    ReplaceSecondaryKeyReferences(NonDependent, Changes.Owner.ValueSpace, Changes.Owner.SecKeyDatablock, Changes.Owner.TranslationList);
                    GenerateNewIds(Changes.Owner.Databases, Changes.Owner.ValueSpace, NonDependent, Changes.Owner.TranslationList);
                    MoveTranslatedNewToModified(ref Changes, NonDependent);
                    fPMCreate(Changes.Owner.DatabasesRT, NonDependent, Changes.Owner.ValueSpace, Changes.Owner.TranslationList);
                    Cyclic = Dependent;
                }
            }

            // Modified objects, including those moved over from the new list, are written after
            // all inserts, with their secondary-key references rewritten first.
            if (!Changes.ModifiedObjectIDList.IsEmpty)
            {
                ReplaceSecondaryKeyReferences(Changes.ModifiedObjectIDList, Changes.Owner.ValueSpace, Changes.Owner.SecKeyDatablock, Changes.Owner.TranslationList);
                fPMUpdate(Changes.Owner.DatabasesRT, Changes.ModifiedObjectIDList, Changes.Owner.ValueSpace, OldValues, Changes.Owner.TranslationList);
            }

            // Deletes run from the highest generation down to 0, one batch per generation that has
            // ids.
            for (int Generation = fHighestGeneration; Generation >= 0; Generation--)
            {
                ObjectIdCollection ToDelete = new ObjectIdCollection();
                foreach (object Item in Changes.DeletedObjectIDList)
                {
                    ObjectId Id = Item as ObjectId;
                    if (ObjectPersistenceMappers[Id.ClassId].EquivalenceGroup.Generation == Generation)
                    {
                        ToDelete.Add(Id);
                    }
                }
                if (!ToDelete.IsEmpty)
                {
                    fPMDelete(Changes.Owner.DatabasesRT, ToDelete, Changes.Owner.ValueSpace, OldValues, Changes.Owner.TranslationList);
                }
            }

            // With a sync sink, the value space first gets the id translations applied. It is then
            // submitted with the old values as one CommitBlock while the sink's SyncRoot is
            // locked. Without a sink, aSyncVersion is SyncVersion.None.
            if (Changes.Owner.SyncSink != null)
            {
                lock (Changes.Owner.SyncSink.SyncRoot)
                {
                    Changes.Owner.ValueSpace.ApplyTranslationList(Changes.Owner.TranslationList);
                    Changes.Owner.aSyncVersion = Changes.Owner.SyncSink.Submit(new CommitBlock(Changes.Owner.ValueSpace, OldValues));
                }
            }
            else
            {
                Changes.Owner.aSyncVersion = SyncVersion.None;
            }
            return true;
        }

        public void PMUpdate(IDatabaseCollection Databases, ObjectIdList IdList, Datablock ValueSpace, UpdatePrecondition Precondition, IdTranslationList TranslationList, ref int TimeStamp, out UpdateResult aResult, out SyncVersion aSyncVersion, ISyncSink SyncSink)
        {
            // An empty list does nothing. It yields a null result and a default sync version, and
            // TimeStamp keeps the caller's value.
            if (IdList.Count != 0)
            {
                TDatabaseCollection DatabasesRT = new TDatabaseCollection(Databases);
                Datablock SecKeyDatablock = null;
                // Secondary-key targets are fetched before any id is reserved, into their own
                // block, with an empty member list and fsModifiedOnly.
                if (HasSecondaryKeyLinks)
                {
                    ObjectIdList SecKeyIds = FindModifiedSecondaryKeyLinks(IdList, ValueSpace);
                    if (SecKeyIds.Count > 0)
                    {
                        SecKeyDatablock = new Datablock();
                        PMFetch(Databases, SecKeyIds, SecKeyDatablock, new int[0], TranslationList, FetchStrategy.fsModifiedOnly);
                    }
                }
                // Ids in reserved mode are translated here, before the transaction. Ids in
                // pre-update mode are translated later, inside PerformUpdate.
                ReserveNewIds(Databases, ValueSpace, IdList, TranslationList);
                // Each database with a timestamp table gets a fresh timestamp, and the others get
                // -1. TimeStamp ends up as the value of the last such database enumerated.
                foreach (object Item in DatabasesRT)
                {
                    TDatabaseRT DatabaseRT = Item as TDatabaseRT;
                    if (DatabaseRT.Database.Config.UseTimestampTable)
                    {
                        DatabaseRT.CurrentTimeStamp = GetNewTimeStamp(DatabaseRT.Database);
                        TimeStamp = DatabaseRT.CurrentTimeStamp;
                    }
                    else
                    {
                        DatabaseRT.CurrentTimeStamp = -1;
                    }
                }

                InternalUtility Params = new InternalUtility();
                Params.Databases = Databases;
                Params.IdList = IdList;
                Params.ValueSpace = ValueSpace;
                Params.Precondition = Precondition;
                Params.TranslationList = TranslationList;
                Params.TimeStamp = TimeStamp;
                Params.SyncSink = SyncSink;
                Params.SecKeyDatablock = SecKeyDatablock;
                Params.DatabasesRT = DatabasesRT;
                // With a transaction manager, PerformUpdate runs through it; otherwise it is
                // called directly, with no transaction handling here. Either way the results are
                // copied back from the bundle.
                if (Databases.TransactionManager != null)
                {
                    Databases.TransactionManager.PerformOperationInTransaction(Params, this, Databases);
                }
                else
                {
                    PerformUpdate(Params);
                }
                TimeStamp = Params.TimeStamp;
                aResult = Params.aResult;
                aSyncVersion = Params.aSyncVersion;
            }
            else
            {
                aResult = null;
                aSyncVersion = default(SyncVersion);
            }
        }

        public void ReserveNewIds(IDatabaseCollection Databases, Datablock ValueSpace, ObjectIdList IdList, IdTranslationList TranslationList)
        {
            // Sorts the caller's IdList in place. The first pass calls ReserveId once for each
            // non-storable id whose mapper is in amReserved mode. Only the second pass draws ids
            // with NewIdPreUpdate and records the translations. Example: three new objects of one
            // reserved-mode class cause three ReserveId calls before the first NewIdPreUpdate.
            IdList.Sort();
            IKeyMapper KeyMapper;
            foreach (object Item in IdList)
            {
                ObjectId Id = Item as ObjectId;
                if (!Id.IsStorable)
                {
                    KeyMapper = ObjectPersistenceMappers[Id.ClassId].IdMapper;
                    if (KeyMapper.GetIdAllocationMode() == IdAllocationMode.amReserved)
                    {
                        KeyMapper.ReserveId();
                    }
                }
            }
            foreach (object Item in IdList)
            {
                ObjectId Id = Item as ObjectId;
                if (!Id.IsStorable)
                {
                    TBoldObjectPersistenceMapper Mapper = ObjectPersistenceMappers[Id.ClassId];
                    KeyMapper = Mapper.IdMapper;
                    if (KeyMapper.GetIdAllocationMode() == IdAllocationMode.amReserved)
                    {
                        ObjectId NewId = KeyMapper.NewIdPreUpdate(Databases.GetDatabase(Mapper.DbName), Id);
                        TranslationList.AddTranslation(Id, NewId);
                    }
                }
            }
        }

        public void GenerateNewIds(IDatabaseCollection Databases, Datablock ValueSpace, ObjectIdCollection IdList, IdTranslationList TranslationList)
        {
            // For non-storable ids whose id mapper is in amPreUpdate mode, builds the permanent id
            // from the object's attribute values and records the translation. It uses the id key's
            // member index list from BuildMappingStructs. Ids in other modes are left alone.
            foreach (object Item in IdList)
            {
                ObjectId Id = Item as ObjectId;
                if (!Id.IsStorable)
                {
                    TBoldObjectPersistenceMapper Mapper = ObjectPersistenceMappers[Id.ClassId];
                    IKeyMapper KeyMapper = Mapper.IdMapper;
                    if (KeyMapper.GetIdAllocationMode() == IdAllocationMode.amPreUpdate)
                    {
                        ObjectContents OC = ValueSpace.GetObjectContents(Id);
                        ObjectId NewId = KeyMapper.NewIdFromAttributes(OC, Mapper.MemberIndexListForKeyDefinition(Mapper.IdKey), TranslationList);
                        TranslationList.AddTranslation(Id, NewId);
                    }
                }
            }
        }

        public void DetermineClassId(DiscriminatorDef TypeDiscriminator, IField Field, ref int ClassId, ref bool Exact)
        {
            // Narrows ClassId to the discriminator's class only when that class id is not lower
            // than the current one. Exact ends up false only when it was already false and the
            // value is final for a class with subclasses. Example: Exact false with a final value
            // on a leaf class becomes true.
            DiscriminatorValue Value = TypeDiscriminator.Values.FindByValue(Field.Value.ToString());
            if (Value != null && Value.Class_.ClassId >= ClassId)
            {
                ClassId = Value.Class_.ClassId;
                Exact = !(!Exact && Value.IsFinal && ObjectPersistenceMappers[ClassId].HasSubClasses);
            }
        }

        public void Exactify(IDatabaseCollection Databases, TInexactIdList IdList, IdTranslationList TranslationList, int TimeStamp)
        {
            // Groups inexact ids by translated class id and key definition, taking both from an
            // arbitrary first entry, and gives each group to that class's mapper. Example: ids of
            // A/key1, A/key2 and A/key1 make two calls.
            while (!IdList.IsEmpty)
            {
                TInexactId First = IdList.Any();
                int ClassId = TranslationList.TranslateToNewId(First.InnerId).ClassId;
                KeyDefinition KeyDef = First.KeyDef;
                TInexactIdList ProcessNow = new TInexactIdList();
                TInexactIdList ProcessLater = new TInexactIdList();
                foreach (object Item in IdList.Values)
                {
                    TInexactId Id = Item as TInexactId;
                    ObjectId NewId = TranslationList.TranslateToNewId(Id.InnerId);
                    if (NewId.ClassId == ClassId && object.Equals(KeyDef, Id.KeyDef))
                    {
                        ProcessNow.Add(Id);
                    }
                    else
                    {
                        ProcessLater.Add(Id);
                    }
                }
                ObjectPersistenceMappers[ClassId].Exactify(Databases, ProcessNow, TranslationList, TimeStamp);
                IdList = ProcessLater;
            }
        }

        public void ExactifyByExtent(IDatabaseCollection Databases, TInexactIdList IdList, IdTranslationList TranslationList, int TimeStamp)
        {
            // Same loop as Exactify, but grouped only by class id. The class id is taken from the
            // first entry enumerated in each round.
            while (!IdList.IsEmpty)
            {
                int ClassId = -1;
                TInexactIdList ProcessNow = new TInexactIdList();
                TInexactIdList ProcessLater = new TInexactIdList();
                foreach (object Item in IdList.Values)
                {
                    TInexactId Id = Item as TInexactId;
                    if (ClassId == -1)
                    {
                        ClassId = TranslationList.TranslateToNewId(Id.InnerId).ClassId;
                    }
                    ObjectId NewId = TranslationList.TranslateToNewId(Id.InnerId);
                    if (NewId.ClassId == ClassId)
                    {
                        ProcessNow.Add(Id);
                    }
                    else
                    {
                        ProcessLater.Add(Id);
                    }
                }
                ObjectPersistenceMappers[ClassId].ExactifyByExtent(Databases, ProcessNow, TranslationList, TimeStamp);
                IdList = ProcessLater;
            }
        }

        #region Properties

        [Browsable(false)]
        public TimeSpan ClockLogGranularity
        {
            get { return fClockLogGranularity; }
            set { fClockLogGranularity = value; }
        }

        [Browsable(false)]
        public ColumnDefinition ClockLogTableLastClockColumn
        {
            get { return fClockLogTableLastClockColumn; }
        }

        [Browsable(false)]
        public ColumnDefinition ClockLogTableLastTimeStampColumn
        {
            get { return fClockLogTableLastTimeStampColumn; }
        }

        [Browsable(false)]
        public ColumnDefinition ClockLogTableThisClockColumn
        {
            get { return fClockLogTableThisClockColumn; }
        }

        [Browsable(false)]
        public ColumnDefinition ClockLogTableThisTimeStampColumn
        {
            get { return fClockLogTableThisTimeStampColumn; }
        }

        [Browsable(false)]
        public ColumnDefinition LastClockTableLastClockColumn
        {
            get { return fLastClockTableLastClockColumn; }
        }

        [Browsable(false)]
        public ColumnDefinition LastClockTableLastTimeStampColumn
        {
            get { return fLastClockTableLastTimeStampColumn; }
        }

        [Browsable(false)]
        public TBoldObjectPersistenceMapper[] ObjectPersistenceMappers
        {
            // Returns the internal array itself, so writes through it change this mapper.
            get { return fObjectPersistenceMappers; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public GetDateTimeDelegate get_OnGetCurrentTime()
        {
            return fOnGetCurrentTime;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetCurrentTime(GetDateTimeDelegate Value)
        {
            fOnGetCurrentTime = Value;
        }

        /// <summary>
        /// add replaces the stored delegate instead of combining it. remove clears it only when the
        /// same delegate is passed. Both accessors lock on the instance through
        /// MethodImplOptions.Synchronized.
        /// </summary>
        [Browsable(false)]
        public event GetDateTimeDelegate OnGetCurrentTime
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnGetCurrentTime(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (fOnGetCurrentTime == value)
                {
                    set_OnGetCurrentTime(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBoldPreInitializeBoldDbType get_OnPreInitializeBoldDbType()
        {
            return fOnPreInitializeBoldDbType;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPreInitializeBoldDbType(TBoldPreInitializeBoldDbType Value)
        {
            fOnPreInitializeBoldDbType = Value;
        }

        /// <summary>
        /// Same single-handler pattern as OnGetCurrentTime.
        /// </summary>
        [Browsable(false)]
        public event TBoldPreInitializeBoldDbType OnPreInitializeBoldDbType
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnPreInitializeBoldDbType(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (fOnPreInitializeBoldDbType == value)
                {
                    set_OnPreInitializeBoldDbType(null);
                }
            }
        }

        [Browsable(false)]
        public TBoldObjectPersistenceMapper RootClassObjectPersistenceMapper
        {
            get { return fRootClassObjectPMapper; }
        }

        [Browsable(false)]
        public ColumnDefinition TimeStampTableTimeStampColumn
        {
            get { return fTimeStampTableTimeStampColumn; }
        }

        [Browsable(false)]
        public AliasCollection Aliases
        {
            get { return fAliases; }
        }

        [Browsable(false)]
        public bool HasSecondaryKeyLinks
        {
            get { return fHasSecondaryKeyLinks; }
            set { fHasSecondaryKeyLinks = value; }
        }

        [Browsable(false)]
        public ORMappingDefinition Mapping
        {
            get { return fMapping; }
        }

        [Browsable(false)]
        public TableDefinition TableTable
        {
            get { return fTableTable; }
        }

        [Browsable(false)]
        public TableDefinition TimeStampTable
        {
            get { return fTimeStampTable; }
        }

        [Browsable(false)]
        public TableDefinition LastClockTable
        {
            get { return fLastClockTable; }
        }

        [Browsable(false)]
        public TableDefinition ClockLogTable
        {
            get { return fClockLogTable; }
        }

        [Browsable(false)]
        public IEcoTypeSystem TypeSystem
        {
            get { return fTypeSystem; }
        }

        #endregion

        /// <summary>
        /// Depth-first walk that gives every mapper reachable by constrained links an equivalence
        /// group. Stack holds the current path. A mapper that already has a group counts as visited
        /// and returns at once.
        /// </summary>
        private static void BuildEquivalenceGroup([In] TBoldSystemPersistenceMapper Self, TBoldObjectPersistenceMapper ObjectMapper, TBoldObjectPersistenceMapperList Stack)
        {
            if (ObjectMapper.EquivalenceGroup == null)
            {
                ObjectMapper.EquivalenceGroup = new StaticDependencyEquivalenceGroup(ObjectMapper.ExpressionName);
                if (ObjectMapper.HasEmbeddedSingleLinks)
                {
                    int j;
                    int i;
                    for (j = 0; j <= ObjectMapper.MemberPersistenceMappers.Count() - 1; j++)
                    {
                        if (ObjectMapper.MemberPersistenceMappers[j] is TBoldEmbeddedSingleLinkDefaultMapper)
                        {
                            TBoldEmbeddedSingleLinkDefaultMapper link = (TBoldEmbeddedSingleLinkDefaultMapper)ObjectMapper.MemberPersistenceMappers[j];
                            // A link counts as a dependency when its mapper marks it constrained,
                            // or when its key's mapper allocates ids in amPreUpdate or
                            // amPreAllocated mode.
                            bool constrained = link.IsConstrained;
                            if (link.Key != null)
                            {
                                IdAllocationMode linkMode = link.Key.KeyMapper.GetIdAllocationMode();
                                constrained = constrained || linkMode == IdAllocationMode.amPreUpdate || linkMode == IdAllocationMode.amPreAllocated;
                            }
                            if (constrained)
                            {
                                TBoldObjectPersistenceMapper otherMapper = Self.ObjectPersistenceMappers[link.OtherEndObjectPMIndex];
                                // The edge goes to the target class and to every subclass, and
                                // each is checked against the path.
                                for (int l = 0; l <= otherMapper.AllSubClassesIncludingSelf.Count() - 1; l++)
                                {
                                    TBoldObjectPersistenceMapper otherPersistenceMapper = otherMapper.AllSubClassesIncludingSelf[l];
                                    // A target already on the path is a cycle. Every mapper from
                                    // that stack position to the top has its group merged into the
                                    // current one and repointed to it, and the group is marked
                                    // cyclic. Example: path [A, B, C] with C linking back to A
                                    // merges A's and B's groups into C's.
                                    int k = Stack.IndexOf(otherPersistenceMapper);
                                    if (k != -1)
                                    { // CYCLE
                                        for (i = k; i <= Stack.Count() - 1; i++)
                                        {
                                            if (!object.Equals(Stack[i].EquivalenceGroup, ObjectMapper.EquivalenceGroup))
                                            {
                                                ObjectMapper.EquivalenceGroup.Merge(Stack[i].EquivalenceGroup);
                                                Stack[i].EquivalenceGroup = ObjectMapper.EquivalenceGroup;
                                            }
                                        }
                                        ObjectMapper.EquivalenceGroup.fContainsCycles = true;
                                    }
                                    else
                                    {
                                        // Recur if non visited
                                        Stack.Add(otherPersistenceMapper);
                                        BuildEquivalenceGroup(Self, otherPersistenceMapper, Stack);
                                        Stack.Remove(otherPersistenceMapper);
                                        if (!object.Equals(ObjectMapper.EquivalenceGroup, otherPersistenceMapper.EquivalenceGroup))
                                        {
                                            ObjectMapper.EquivalenceGroup.AddDependency(otherPersistenceMapper.EquivalenceGroup);
                                        }
                                        else
                                        {
                                            ObjectMapper.EquivalenceGroup.fContainsCycles = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void AddExternalBindingRestriction([In] ref OclQueryState Self, TBoldSqlVariableBinding VarBinding, ObjectIdList Context, TBoldSQLNameSpace NameSpace, int paramNum)
        {
            // Only for external bindings with TopSortedIndex other than -1. The id key of the
            // binding's main alias must exist and have exactly one column, or an
            // InvalidOperationException is thrown.
            if (VarBinding.IsExternal && VarBinding.TopSortedIndex != -1)
            {
                VarBinding.NewQuery(NameSpace);

                TBoldSQLAliasReference AliasRef = VarBinding.AliasReferenceForAlias(VarBinding.ObjectMapper.MainAlias, VarBinding.Query, true);
                if (!AliasRef.AliasDefinition.HasIdKey)
                {
                    throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, BoldPMConsts.sAliasHasNoIdKey, AliasRef.AliasName));
                }
                if (AliasRef.AliasDefinition.IdKey.KeyColumns.Count > 1)
                {
                    throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, BoldPMConsts.sAliasHasCompositeKey, AliasRef.AliasName));
                }
                object Value = VarBinding.ExternalVarvalue;
                ObjectIdCollection valueList;
                // The variable name SELF, in any case, uses the condition's own context ids. A
                // null value gives an empty id collection, and any value that is not an ObjectId
                // or ObjectIdList throws.
                if (string.Compare(VarBinding.VariableName, "SELF", true, CultureInfo.InvariantCulture) == 0)
                {
                    valueList = new ObjectIdCollection(Self.OclCondition.Context);
                }
                else if (Value == null)
                {
                    valueList = new ObjectIdCollection();
                }
                else if (Value is ObjectId)
                {
                    valueList = new ObjectIdCollection();
                    valueList.Add((ObjectId)Value);
                }
                else if (Value is ObjectIdList)
                {
                    valueList = new ObjectIdCollection((ObjectIdList)Value);
                }
                else
                {
                    throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, BoldPMConsts.sUnknownTypeOfExternalVarValue, Value.GetType().ToString()));
                }

                IKeyMapper mapper = AliasRef.AliasDefinition.IdKey.Key.KeyMapper;
                StringCollection keyColumnNames = AliasRef.AliasDefinition.IdKey.KeyColumns.CreateStringCollection(AliasMode.amRead, NameSpace.Database.Config);
                int i;
                for (i = 0; i <= keyColumnNames.Count - 1; i++)
                {
                    // Key columns are prefixed with the alias name, so an alias X with column ID
                    // becomes X.ID. The key mapper's where fragment registers its parameters on
                    // SecondQuery under the prefix P plus paramNum.
                    keyColumnNames[i] = AliasRef.AliasName + "." + keyColumnNames[i];
                }
                string wcf = mapper.IdListToWhereFragment(valueList, Self.SecondQuery, keyColumnNames, "P" + paramNum.ToString());
                VarBinding.Query.AddWCF(new TBoldSQLWCFGenericExpression(wcf));
            }
        }

        private static void MoveTranslatedNewToModified([In] ref ObjectIdChanges Changes, ObjectIdCollection NewObjectIds)
        {
            // For each new id whose translation is in the deleted list, the translated id leaves
            // the deleted list and the temporary id moves from new to modified. Removal from
            // NewObjectIds is held back until after the loop, so the collection is not changed
            // while it is being enumerated.
            ObjectId NewId;
            ObjectId DeleteId;
            ArrayList Moved = new ArrayList();
            foreach (object Item in (NewObjectIds))
            {
                DeleteId = Item as ObjectId;
                NewId = Changes.Owner.TranslationList.TranslateToNewId(DeleteId);
                if (Changes.DeletedObjectIDList.Contains(NewId))
                {
                    Changes.DeletedObjectIDList.Remove(NewId);
                    Changes.ModifiedObjectIDList.Add(DeleteId);
                    Changes.NewObjectIDList.Remove(DeleteId);
                    Moved.Add(DeleteId);
                }
            }
            foreach (object Item in Moved)
            {
                NewObjectIds.Remove(Item as ObjectId);
            }
        }

        private static TableDefinition EnsureTableDefinition(DatabaseDefinition db, string TableName, IDatabase Database)
        {
            // The table name is expanded within the database's MaxDbIdentifierLength before
            // EnsureTable is called on the definition.
            return db.EnsureTable(Common.ExpandName(TableName, "", Database.Config.MaxDbIdentifierLength, Database.Config, ""));
        }

        private static ColumnDefinition EnsureColumnDefinition(TableDefinition Table, string ColumnName, string ColumnType, bool AllowNull, string DefaultDbValue)
        {
            // Type, nullability and default are overwritten on every call, so each initialization
            // applies the current config.
            ColumnDefinition vResult = Table.EnsureColumn(ColumnName);
            vResult.SqlType = ColumnType;
            vResult.AllowNull = AllowNull;
            vResult.DefaultValue = DefaultDbValue;
            return vResult;
        }

        private static void SetExecQueryParam(IExecQuery q, string name, DbType dbtype, object value)
        {
            // Parameters are looked up by name without the colon that the SQL text uses, for
            // example NEWCLOCK for :NEWCLOCK.
            IDataParameter p = q.ParamByName(name);
            p.DbType = dbtype;
            p.Value = value;
        }

        private static void SetQueryParam(IQuery q, string name, DbType dbtype, object value)
        {
            IDataParameter p = q.ParamByName(name);
            p.DbType = dbtype;
            p.Value = value;
        }

        private static void SetQueryDateTimeParam(IQuery q, string name, DbType dbtype, object value)
        {
            // Same body as SetQueryParam, used for the DateTime parameters in PMTimestampForTime.
            IDataParameter p = q.ParamByName(name);
            p.DbType = dbtype;
            p.Value = value;
        }
    }
}
