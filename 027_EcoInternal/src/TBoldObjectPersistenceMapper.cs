/*
 * Maps one persistent UML class onto database tables and runs the SQL that reads and writes its
 * objects. The constructor picks the database and the superclass mapper, and FillInMembers builds
 * one member mapper per persistent feature. BuildMappingStructs then fills in keys, discriminators
 * and aliases; it reads the superclass's results, so superclasses must be built first. Fetches
 * split ids by class and timestamp and read block-sized SELECT results into a Datablock; ids whose
 * exact class is still open go through Exactify and ExactifyByExtent, which add to an
 * IdTranslationList. Writes insert one row per alias (PMCreate), update dirty columns per object
 * (PMUpdate), delete secondary-alias rows before main-alias rows (PMDelete), or, for versioned
 * classes, close rows by stop time and insert new ones.
 */
namespace Eco.Internal
{
    using Elrevia.Delphi;
    using Eco.Collections;
    using Eco.DataRepresentation;
    using Eco.Exceptions;
    using Eco.Framework;
    using Eco.Interfaces;
    using Eco.Internal.Units;
    using Eco.Persistence;
    using Eco.Persistence.Configuration;
    using Eco.Persistence.Connection;
    using Eco.Persistence.ORMapping;
    using Eco.Support;
    using Eco.UmlRt;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Text;

    [TUnitName("Eco.Internal.BoldPMappers")]
    public partial class TBoldObjectPersistenceMapper
    {
        /// <summary>
        /// The UML class this mapper was built for; IsAssociationClass, IsAbstract, Versioned, Name
        /// and InternalIndex are copied from it in the constructor.
        /// </summary>
        private IClass fUmlClass;
        /// <summary>
        /// Set to true on this mapper by each subclass mapper's constructor. It decides whether ids
        /// read for this class start out as exact or must be exactified.
        /// </summary>
        private bool fHasSubclasses;
        private bool fAllSubclassesHasSameKeyDef;
        /// <summary>
        /// Holds this mapper and every mapper below it. Each new subclass mapper's constructor
        /// appends itself to this list on every ancestor, so the list grows as subclasses are
        /// built.
        /// </summary>
        private TBoldObjectPersistenceMapperList fAllSubClassesIncludingSelf;
        /// <summary>
        /// Own aliases first, then the superclass's aliases, in the order BuildMappingStructs adds
        /// them. Exposed as Aliases and used in every INSERT, UPDATE, DELETE and SELECT this class
        /// builds.
        /// </summary>
        private Eco.Persistence.ORMapping.AliasCollection fAllAliases;
        private Eco.Persistence.ORMapping.DiscriminatorDefCollection fAllDiscriminatorDefs;
        private Eco.Persistence.ORMapping.KeyDefinitionCollection fAllKeyDefinitions;
        /// <summary>
        /// The alias that all other aliases must join to. It is taken from this class's own aliases
        /// when there are any, otherwise from the superclass. DELETE statements remove its rows
        /// last.
        /// </summary>
        private Eco.Persistence.ORMapping.AliasDefinition fMainAlias;
        /// <summary>
        /// Position in MemberPersistenceMappers of the first association-class end. It stays -1
        /// until FillInMembers meets an aekAssocClass end; the second such end goes to
        /// fLinkRoleMapperIndex2.
        /// </summary>
        private int fLinkRoleMapperIndex1;
        private int fLinkRoleMapperIndex2;
        /// <summary>
        /// Read by PMFetchWithCondition: when true, extent fetches are handed down to the direct
        /// subclasses instead of querying this class's tables.
        /// </summary>
        internal bool fHasAbstractMembers;
        private bool fHasEmbeddedSingleLinks;
        private bool fHasSecondaryKeyLinks;
        /// <summary>
        /// The id key: this class's own id key if its ClassDefinition has one, else the
        /// superclass's. Its KeyColumnCount decides how many leading result columns form an object
        /// id.
        /// </summary>
        private Eco.Persistence.ORMapping.KeyDefinition fIdKey;
        /// <summary>
        /// True only when BuildMappingStructs found an id key on this class's own definition.
        /// CreatePersistentStorage initialises the id mapper only in that case.
        /// </summary>
        private bool fIntroducesIdMapper;
        /// <summary>
        /// Either set from this class's own id key, or filled lazily by the IdMapper getter from
        /// the nearest superclass that has one.
        /// </summary>
        private IKeyMapper fIdMapper;
        private bool fIsAbstract;
        private bool fIsLinkClass;
        /// <summary>
        /// Opaque group object that other code stores and reads through the EquivalenceGroup
        /// property; this class only holds it.
        /// </summary>
        private StaticDependencyEquivalenceGroup fEquivalenceGroup;
        private Eco.Persistence.ORMapping.AliasDefinition fStartTimeAlias;
        private Eco.Persistence.ORMapping.AliasDefinition fStopTimeAlias;
        /// <summary>
        /// Keyed by KeyDefinition; each value is an ArrayList of member indexes. InsertAliasRows
        /// passes that list to a key mapper to build a secondary key value from an object's
        /// attributes.
        /// </summary>
        internal System.Collections.Hashtable fMemberIndexListForKeyDefinition;
        /// <summary>
        /// The last alias in Aliases whose HasIdKey is set. Generated SELECTs in the fetch and
        /// exactify paths receive it as the alias that id conditions apply to.
        /// </summary>
        internal Eco.Persistence.ORMapping.AliasDefinition fPrimaryAlias;
        internal OptimisticLockingMode fOptimisticLockingMode;
        /// <summary>
        /// True when this class's own aliases are empty or all require a discriminator.
        /// PMFetchWithCondition then adds discriminator IN filters so that an extent fetch returns
        /// only this subtree's rows.
        /// </summary>
        private bool fExtentRequiresDiscriminator;
        private bool fVersioned;
        public TBoldObjectPersistenceMapperList fDirectSubClasses;
        /// <summary>
        /// Indexed by structural feature index. Each entry is that feature's position in
        /// MemberPersistenceMappers, or -1 when the feature got no mapper (a non-persistent
        /// attribute or association end, for example).
        /// </summary>
        private int[] fMemberMapperIndexByMemberIndex;
        /// <summary>
        /// All member mappers in creation order: one per mapped feature, plus a timestamp member at
        /// the end when the database config uses a timestamp column.
        /// </summary>
        private TBoldMemberPersistenceMapperList fMemberPersistenceMappers;
        private TBoldObjectPersistenceMapper fSuperClass;
        /// <summary>
        /// The owning system mapper. It supplies the per-class mapper table, the alias registry,
        /// and the SplitOnClassId, SplitOnTimeStamp and Exactify helpers.
        /// </summary>
        private TBoldSystemPersistenceMapper fSystemPersistenceMapper;
        private string fExpressionName;
        /// <summary>
        /// Copied from UmlClass.InternalIndex. It serves as the class id inside ObjectIds, as
        /// ClassDefinition.ClassId, and as the key for discriminator values of this class.
        /// </summary>
        private int fTopSortedIndex;
        /// <summary>
        /// Stays "&lt;UNKNOWN&gt;" when the constructor cannot resolve a database. In that case no
        /// IDatabase is looked up, and FillInMembers gets null.
        /// </summary>
        public string fDbName;

        /// <summary>
        /// Returns true when every member in memberList matches the dataset's current row for ID.
        /// It also returns true when ValueSpace holds no contents for ID. Because of &amp;&amp;,
        /// members after the first mismatch are not compared.
        /// </summary>
        private bool CompareFieldsToMembers(Eco.DataRepresentation.ObjectId ID, Eco.DataRepresentation.Datablock ValueSpace, Eco.Persistence.Connection.IDataSet DataSet, TBoldMemberPersistenceMapperList memberList, Eco.DataRepresentation.IdTranslationList TranslationList, Eco.Persistence.Connection.IDatabaseCollection Databases, int TimeStamp)
        {
            bool result = true;
            ObjectContents contents = ValueSpace.GetObjectContents(ID);
            if (contents != null)
            {
                for (int memberIndex = 0; memberIndex < memberList.Count(); memberIndex++)
                {
                    result = result && memberList[memberIndex].CompareFieldsForMember(contents, DataSet, ValueSpace, TranslationList, Databases, TimeStamp);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null for a non-link class. For a link class it returns the mapper stored at the
        /// index FillInMembers recorded for the first association-class end.
        /// </summary>
        private TBoldMemberPersistenceMapper GetLinkClassRole1()
        {
            TBoldMemberPersistenceMapper result;
            if (IsLinkClass)
            {
                result = MemberPersistenceMappers[fLinkRoleMapperIndex1];
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Same as GetLinkClassRole1, but for the second association-class end, recorded in
        /// fLinkRoleMapperIndex2.
        /// </summary>
        private TBoldMemberPersistenceMapper GetLinkClassRole2()
        {
            TBoldMemberPersistenceMapper result;
            if (IsLinkClass)
            {
                result = MemberPersistenceMappers[fLinkRoleMapperIndex2];
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Reads the values that embedded single links currently hold in the database into
        /// Old_Values, before those values are overwritten or deleted.
        /// </summary>
        private void FetchPreviousSingleLinkValues(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection IdList, Eco.DataRepresentation.Datablock ValueSpace, Eco.DataRepresentation.Datablock Old_Values)
        {
            // Collects the member indexes of all embedded single-link mappers. If there are none,
            // nothing is fetched.
            System.Collections.ArrayList memberIndexes = new System.Collections.ArrayList();
            for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
            {
                if (MemberPersistenceMappers[mapperIndex] is TBoldEmbeddedSingleLinkDefaultMapper)
                {
                    memberIndexes.Add(MemberPersistenceMappers[mapperIndex].MemberIndex);
                }
            }
            if (memberIndexes.Count > 0)
            {
                ObjectIdCollection idsToFetch;
                // With a ValueSpace, only ids whose contents have at least one embedded link
                // assigned are fetched. For example, with ids 1 and 2 and a link assigned only on
                // 2, only 2 is read. PMDelete passes null, so every id is fetched.
                if (ValueSpace != null)
                {
                    idsToFetch = new ObjectIdCollection();
                    foreach (ObjectId id in IdList)
                    {
                        ObjectContents contents = ValueSpace.GetObjectContents(id);
                        bool anyAssigned = false;
                        foreach (int memberIndex in memberIndexes)
                        {
                            anyAssigned = anyAssigned || contents.IsMemberAssigned(memberIndex);
                        }
                        if (anyAssigned)
                        {
                            idsToFetch.Add(id);
                        }
                    }
                }
                else
                {
                    idsToFetch = IdList;
                }
                int[] memberIdList = new int[memberIndexes.Count];
                memberIndexes.CopyTo(memberIdList);
                // Reads only the link members, in normal mode with eager strategy and no
                // translation list, into Old_Values rather than the live value space.
                PMFetchExactIDList(Databases, idsToFetch, Old_Values, memberIdList, BoldPMappers.fmNormal, null, FetchStrategy.Eager);
            }
        }

        /// <summary>
        /// Creates the member mapper for each structural feature, including inherited ones, and
        /// records where each one lands. The mapper kind depends on whether the feature is an
        /// attribute or a link, its multiplicity, whether it is stored in the object and whether it
        /// has an association class.
        /// </summary>
        private void FillInMembers(IClass UmlClass, Eco.Persistence.ORMapping.ClassDefinition classDef, Eco.Persistence.Connection.IDatabase Database)
        {
            int featureCount = UmlClass.AllStructuralFeatures.Count;
            // Sized to every structural feature. Features that end with no mapper get -1 below, so
            // lookups can tell "not mapped" from a valid position.
            fMemberMapperIndexByMemberIndex = new int[featureCount];
            PersistenceMapperDictionary mapperDictionary;
            // Without a database, no mapper dictionary is available.
            if (Database != null)
            {
                mapperDictionary = Database.Config.PersistenceMappers.GetMapperDictionary();
            }
            else
            {
                mapperDictionary = null;
            }
            for (int featureIndex = 0; featureIndex < featureCount; featureIndex++)
            {
                IStructuralFeature feature = UmlClass.AllStructuralFeatures[featureIndex];
                TBoldMemberPersistenceMapper memberMapper = null;
                if (feature is IAttribute)
                {
                    IAttribute attribute = (IAttribute)feature;
                    // Non-persistent attributes get no mapper and are marked -1.
                    if (attribute.Persistent)
                    {
                        AttributeDefinition attributeDef;
                        if (classDef != null)
                        {
                            attributeDef = (AttributeDefinition)classDef.AllFeatures[attribute.Name];
                        }
                        else
                        {
                            attributeDef = null;
                        }
                        // Abstract classes may lack an attribute definition and fall back to an
                        // empty mapper name. A concrete class must have a definition for every
                        // persistent attribute.
                        if (attributeDef == null && !IsAbstract)
                        {
                            throw new InvalidMappingException(string.Format(BoldPMConsts.sInvalidMapping_NoMappingForAttribute, ExpressionName, attribute.Name));
                        }
                        string mapperName;
                        if (attributeDef != null)
                        {
                            mapperName = attributeDef.AttributeMapper;
                        }
                        else
                        {
                            mapperName = "";
                        }
                        // The mapping is looked up by the configured mapper name, the
                        // "Class.attribute" name and the attribute's type. Its interface picks the
                        // mapper class, and the single-column interface is tested first.
                        object mapping = mapperDictionary.FindMapping(mapperName, UmlClass.Name + "." + attribute.Name, attribute.Type_.ObjectType);
                        if (mapping is ISingleColumnAttributemapping)
                        {
                            memberMapper = new TBoldGenericSingleColumnAttributeMapper(attributeDef, UmlClass, this, featureIndex, (ISingleColumnAttributemapping)mapping, attribute);
                        }
                        else if (mapping is IAttributemapping)
                        {
                            memberMapper = new TBoldGenericAttributeMapper(attributeDef, UmlClass, this, featureIndex, (IAttributemapping)mapping, attribute);
                        }
                        else
                        {
                            throw new InvalidMappingException(InterfacesStringRes.sUnableToFindMapperForAttribute(ExpressionName, attribute.Name, mapperName, attribute.Type_.ObjectType));
                        }
                    }
                }
                else if (feature is IAssociationEnd)
                {
                    IAssociationEnd associationEnd = (IAssociationEnd)feature;
                    // Accepts persistent ends, and main-kind ends whose MainAssociationEnd is
                    // persistent.
                    if (associationEnd.Persistent || (associationEnd.AssociationEndKind == AssociationEndKind.aekMain && associationEnd.MainAssociationEnd.Persistent))
                    {
                        SingleLinkDefinition singleLinkDef;
                        switch (associationEnd.AssociationEndKind)
                        {
                            case AssociationEndKind.aekNormal:
                                bool hasAssociationClass = associationEnd.AssociationClass != null;
                                // Multi-valued ends get a multi-link mapper; it is indirect when
                                // the association has an association class.
                                if (!associationEnd.Multiplicity.IsSingle)
                                {
                                    if (hasAssociationClass)
                                    {
                                        memberMapper = new TBoldIndirectMultiLinkDefaultMapper(UmlClass, this, featureIndex, associationEnd);
                                    }
                                    else
                                    {
                                        memberMapper = new TBoldDirectMultiLinkDefaultMapper(UmlClass, this, featureIndex, associationEnd);
                                    }
                                }
                                else if (associationEnd.IsStoredInObject)
                                {
                                    if (classDef != null)
                                    {
                                        singleLinkDef = (SingleLinkDefinition)classDef.AllFeatures[associationEnd.Name];
                                    }
                                    else
                                    {
                                        singleLinkDef = null;
                                    }
                                    if (singleLinkDef == null && !IsAbstract)
                                    {
                                        throw new InvalidMappingException(string.Format(BoldPMConsts.sInvalidMapping_NoMappingForSingleLink, ExpressionName, associationEnd.Name));
                                    }
                                    memberMapper = new TBoldEmbeddedSingleLinkDefaultMapper(singleLinkDef, UmlClass, this, featureIndex, associationEnd);
                                    fHasEmbeddedSingleLinks = true;
                                }
                                else if (hasAssociationClass)
                                {
                                    memberMapper = new TBoldIndirectSingleLinkDefaultMapper(UmlClass, this, featureIndex, associationEnd);
                                }
                                else
                                {
                                    memberMapper = new TBoldDirectSingleLinkDefaultMapper(UmlClass, this, featureIndex, associationEnd);
                                }
                                break;
                            // Main ends become plain direct single or multi links, whatever their
                            // stored-in-object setting.
                            case AssociationEndKind.aekMain:
                                if (associationEnd.Multiplicity.IsSingle)
                                {
                                    memberMapper = new TBoldDirectSingleLinkDefaultMapper(UmlClass, this, featureIndex, associationEnd);
                                }
                                else
                                {
                                    memberMapper = new TBoldDirectMultiLinkDefaultMapper(UmlClass, this, featureIndex, associationEnd);
                                }
                                break;
                            // Association-class ends must have a single-link definition, even on
                            // abstract classes, and are always embedded.
                            case AssociationEndKind.aekAssocClass:
                                if (classDef != null)
                                {
                                    singleLinkDef = (SingleLinkDefinition)classDef.AllFeatures[associationEnd.Name];
                                }
                                else
                                {
                                    singleLinkDef = null;
                                }
                                if (singleLinkDef != null)
                                {
                                    memberMapper = new TBoldEmbeddedSingleLinkDefaultMapper(singleLinkDef, UmlClass, this, featureIndex, associationEnd);
                                    fHasEmbeddedSingleLinks = true;
                                }
                                else
                                {
                                    throw new InvalidMappingException(string.Format(BoldPMConsts.sInvalidMapping_NoMappingForLinkObjectLink, ExpressionName, associationEnd.Name));
                                }
                                // Count is read before the Add at the bottom of the loop, so it
                                // equals the position this mapper is about to take. With 4 mappers
                                // already added, the role index becomes 4. The first such end
                                // fills index 1, the next fills index 2.
                                if (fLinkRoleMapperIndex1 == -1)
                                {
                                    fLinkRoleMapperIndex1 = MemberPersistenceMappers.Count();
                                }
                                else
                                {
                                    fLinkRoleMapperIndex2 = MemberPersistenceMappers.Count();
                                }
                                break;
                        }
                    }
                }
                if (memberMapper != null)
                {
                    // Records the position before adding. For example, features [persistent
                    // attribute, transient attribute, link] give the table [0, -1, 1].
                    fMemberMapperIndexByMemberIndex[featureIndex] = MemberPersistenceMappers.Count();
                    MemberPersistenceMappers.Add(memberMapper);
                }
                else
                {
                    fMemberMapperIndexByMemberIndex[featureIndex] = -1;
                }
            }
        }

        /// <summary>
        /// Updates a versioned class by writing a new version rather than changing rows in place.
        /// Incomplete objects are first filled from the database, then the open rows are closed,
        /// then full new rows are inserted.
        /// </summary>
        private void PMTemporalUpdate(TDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection IdList, Eco.DataRepresentation.Datablock ValueSpace, Eco.DataRepresentation.IdTranslationList TranslationList)
        {
            // Versioned updates are refused when the system mapper reports secondary key links.
            if (SystemPersistenceMapper.HasSecondaryKeyLinks)
            {
                throw new InvalidMappingException(BoldPMConsts.sInvalidMapping_TemporalDbWithSecondaryKeyIndices);
            }
            foreach (ObjectId id in IdList)
            {
                ObjectContents contents = ValueSpace.GetObjectContents(id);
                TBoldMemberPersistenceMapperList unassignedMembers = new TBoldMemberPersistenceMapperList();
                // Finds stored members that the value space does not hold for this object, so the
                // new version row is not written with gaps.
                for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
                {
                    TBoldMemberPersistenceMapper memberMapper = MemberPersistenceMappers[mapperIndex];
                    if (memberMapper.IsStoredInObject && memberMapper.MemberIndex >= 0 && !contents.IsMemberAssigned(memberMapper.MemberIndex))
                    {
                        unassignedMembers.Add(memberMapper);
                    }
                }
                if (unassignedMembers.Count() != 0)
                {
                    int[] memberIdList = new int[unassignedMembers.Count()];
                    for (int memberIndex = 0; memberIndex < unassignedMembers.Count(); memberIndex++)
                    {
                        memberIdList[memberIndex] = unassignedMembers[memberIndex].MemberIndex;
                    }
                    ObjectIdCollection singleId = new ObjectIdCollection();
                    singleId.Add(id);
                    // Fetches the missing members one id at a time, straight into ValueSpace, so
                    // that PMCreate below sees complete contents.
                    PMFetchExactIDList(Databases.Databases, singleId, ValueSpace, memberIdList, BoldPMappers.fmNormal, TranslationList, FetchStrategy.Eager);
                }
            }
            // Closing must come first: with CurrentTimeStamp 10, old rows get stop time 9, and the
            // rows PMCreate inserts get start 10 and stop int.MaxValue.
            PMUpdateStopTime(Databases, IdList);
            PMCreate(Databases, IdList, ValueSpace, TranslationList);
        }

        /// <summary>
        /// Closes the current versions of the given ids in one UPDATE on the stop-time alias's
        /// table. Only rows whose stop column is still int.MaxValue are touched, and their stop
        /// becomes CurrentTimeStamp - 1 (10 becomes 9, for example).
        /// </summary>
        private void PMUpdateStopTime(TDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection IdList)
        {
            TDatabaseRT databaseRT = Databases.GetDatabaseRT(DbName);
            IDatabase database = databaseRT.Database;
            IExecQuery execQuery = database.GetExecQuery();
            try
            {
                // Builds the id condition from the stop-time alias's id key columns, not from the
                // main alias.
                string idCondition = IdMapper.IdListToWhereFragment(IdList, execQuery, StopTimeAlias.IdKey.KeyColumns.CreateStringCollection(AliasMode.amWithAlias, database.Config));
                execQuery.AssignSqlText(string.Format("UPDATE {0} SET {1} = {2} WHERE {3} AND ({4} = {5})", database.Config.QuoteName(StopTimeAlias.Table.SqlName), database.Config.QuoteName(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME), databaseRT.CurrentTimeStamp - 1, idCondition, database.Config.QuoteName(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME), int.MaxValue));
                execQuery.ExecSql();
            }
            finally
            {
                // The exec query goes back to the database even when ExecSql throws.
                database.ReleaseExecQuery(execQuery);
            }
        }

        /// <summary>
        /// Fills a discriminator parameter with the value registered for this class's
        /// TopSortedIndex. A class with no value for that discriminator is a mapping error, so no
        /// row is written with an undefined type marker.
        /// </summary>
        private void FillDiscriminatorParameter(DiscriminatorImplementation disc, IExecQuery aQuery)
        {
            IDataParameter parameter = aQuery.ParamByName(disc.ColumnRef.Column.ParamName);
            DiscriminatorValue discriminatorValue = disc.Discriminator.DiscriminatorValuesByClassId(TopSortedIndex);
            if (discriminatorValue == null)
            {
                throw new InvalidMappingException(string.Format(BoldPMConsts.sInvalidMapping_DiscriminatorHasNoDefinedValueForClass, disc.Discriminator.Name, ExpressionName));
            }
            disc.Discriminator.Mapper.StringToParameter(discriminatorValue.Value, parameter);
        }

        /// <summary>
        /// Builds the class's keys, discriminators and aliases from its ClassDefinition and merges
        /// in the superclass's. The superclass mapper must have been built first, because its
        /// KeyDefinitions, Discriminators, aliases, fIdKey and fMainAlias are read here. Concrete
        /// classes with no key or no id key are rejected.
        /// </summary>
        internal void BuildMappingStructs(Eco.Persistence.ORMapping.ClassDefinition ClassDef, Eco.Persistence.Connection.IDatabase Database)
        {
            fAllAliases = new Eco.Persistence.ORMapping.AliasCollection();
            fAllKeyDefinitions = new Eco.Persistence.ORMapping.KeyDefinitionCollection();
            fAllDiscriminatorDefs = new Eco.Persistence.ORMapping.DiscriminatorDefCollection();
            PersistenceMapperDictionary mapperDictionary;
            if (Database != null)
            {
                mapperDictionary = Database.Config.PersistenceMappers.GetMapperDictionary();
            }
            else
            {
                mapperDictionary = null;
            }
            // The definition's ClassId is made equal to TopSortedIndex, so class ids and mapper
            // indexes agree.
            if (ClassDef != null)
            {
                ClassDef.ClassId = TopSortedIndex;
            }
            if (ClassDef != null)
            {
                // For each own key, the key mapper type comes from the configured key mappers by
                // name, or from DefaultEcoIdMapper when the name matches its default name. Any
                // other unknown name throws.
                foreach (KeyDefinition keyDef in ClassDef.Keys)
                {
                    KeyDefinitions.Add(keyDef);
                    if (keyDef.IsId)
                    {
                        fIdKey = keyDef;
                    }
                    // When ClassDef is present, Database is used here without a null check, so a
                    // ClassDefinition implies a database.
                    KeyMapperDefinition keyMapperDef = Database.Config.KeyMappers.FindByName(keyDef.KeyMapperName);
                    System.Type mapperType = null;
                    if (keyMapperDef != null)
                    {
                        mapperType = keyMapperDef.Mapper;
                    }
                    else if (string.CompareOrdinal(keyDef.KeyMapperName, DefaultEcoIdMapper.DefaultKeyMapperName) == 0)
                    {
                        mapperType = typeof(DefaultEcoIdMapper);
                    }
                    if (mapperType == null)
                    {
                        throw new InvalidMappingException(string.Format(BoldPMConsts.sNoKeyMapperFound, keyDef.KeyMapperName));
                    }
                    // The type is created through its parameterless constructor and must implement
                    // IKeyMapper.
                    object keyMapper = System.Activator.CreateInstance(mapperType);
                    if (!(keyMapper is IKeyMapper))
                    {
                        throw new InvalidMappingException(string.Format(BoldPMConsts.sIdMapperHasInvalidType, keyDef.KeyMapperName, mapperType.ToString()));
                    }
                    keyDef.SetKeyMapper((IKeyMapper)keyMapper);
                    // Attributemappings is cleared before it is rebuilt from the signature, one
                    // single-column mapping per signature entry, so a repeat build does not append
                    // duplicates.
                    keyDef.Attributemappings.Clear();
                    for (int signatureIndex = 0; signatureIndex < keyDef.Signature.Count; signatureIndex++)
                    {
                        ISingleColumnAttributemapping attributeMapping = mapperDictionary.FindEnsuredSingleColumnMappingByName(keyDef.Signature[signatureIndex]);
                        keyDef.Attributemappings.Add(attributeMapping);
                    }
                    keyDef.KeyMapper.Initialize(Database.Config, keyDef.Attributemappings);
                }
            }
            // Superclass keys come after own keys, so a subclass's own key definitions are listed
            // first.
            if (SuperClass != null)
            {
                foreach (KeyDefinition keyDef in SuperClass.KeyDefinitions)
                {
                    KeyDefinitions.Add(keyDef);
                }
            }
            if (ClassDef != null)
            {
                foreach (DiscriminatorDef discriminatorDef in ClassDef.Discriminators)
                {
                    discriminatorDef.Mapper = mapperDictionary.FindEnsuredSingleColumnMappingByName(discriminatorDef.Signature);
                    Discriminators.Add(discriminatorDef);
                }
            }
            if (SuperClass != null)
            {
                foreach (DiscriminatorDef discriminatorDef in SuperClass.Discriminators)
                {
                    Discriminators.Add(discriminatorDef);
                }
            }
            // Registers each of this class's discriminator values under its own class id in the
            // shared DiscriminatorDef.
            if (ClassDef != null)
            {
                foreach (DiscriminatorValue discriminatorValue in ClassDef.DiscriminatorValues)
                {
                    DiscriminatorDef discriminatorDef = discriminatorValue.Discriminator;
                    discriminatorDef.SetDiscriminatorValuesByClassId(TopSortedIndex, discriminatorValue);
                }
            }
            // A superclass value carries down to this class only when it is marked IsFinal. For
            // example, if the superclass's value is final, this class reuses it; otherwise this
            // class has no value unless its own definition gave one.
            if (SuperClass != null)
            {
                foreach (DiscriminatorDef discriminatorDef in Discriminators)
                {
                    DiscriminatorValue discriminatorValue = discriminatorDef.DiscriminatorValuesByClassId(SuperClass.TopSortedIndex);
                    if (discriminatorValue != null && discriminatorValue.IsFinal)
                    {
                        discriminatorDef.SetDiscriminatorValuesByClassId(TopSortedIndex, discriminatorValue);
                    }
                }
            }
            // An own id key brings its own mapper, and fIntroducesIdMapper is set. Otherwise the
            // superclass's id key is reused, and the IdMapper getter later resolves the matching
            // mapper through the superclass chain.
            if (fIdKey != null)
            {
                fIdMapper = ClassDef.Id.KeyMapper;
                fIntroducesIdMapper = true;
                fIdMapper.InitializePSDescriptions(SystemPersistenceMapper.Mapping.DefaultDatabase);
            }
            else if (SuperClass != null)
            {
                fIdKey = SuperClass.fIdKey;
            }
            // Abstract classes may end up with no keys or id key. Concrete ones cannot, since
            // their ids could not be built.
            if (!IsAbstract && KeyDefinitions.Count == 0)
            {
                throw new InvalidMappingException(string.Format(BoldPMConsts.sInvalidMapping_NoKeysForConcreteClass, ExpressionName));
            }
            if (!IsAbstract && fIdKey == null)
            {
                throw new InvalidMappingException(string.Format(BoldPMConsts.sInvalidMapping_NoIdKeyForConcreteClass, ExpressionName));
            }
            // Starts true and is ANDed with each own alias's flag. A class with no own aliases
            // keeps true.
            fExtentRequiresDiscriminator = true;
            if (ClassDef != null)
            {
                foreach (AliasDefinition alias in ClassDef.Aliases)
                {
                    Aliases.Add(alias);
                    fExtentRequiresDiscriminator = fExtentRequiresDiscriminator && alias.ExtentRequiresDiscriminator;
                    // Alias names are unique across the whole system mapper. Each alias is
                    // registered there once, and a second class using the same alias throws.
                    if (SystemPersistenceMapper.Aliases.Contains(alias))
                    {
                        throw new InvalidMappingException(string.Format(BoldPMConsts.sInvalidMapping_DuplicateAliasName, alias.Name));
                    }
                    SystemPersistenceMapper.Aliases.Add(alias);
                    // The main alias becomes the first alias, then any alias marked main, or the
                    // first one with an id key while the current choice has none. The HasIdKey
                    // mark for this same alias is set further down, after this check.
                    if ((fMainAlias == null) || alias.IsMainAlias || ((!fMainAlias.HasIdKey) && (alias.HasIdKey)))
                    {
                        fMainAlias = alias;
                    }
                    foreach (KeyImplementation keyImpl in alias.Keys)
                    {
                        // Each constant key column gets its single-column mapping, and its SQL
                        // type is taken from that mapping's first column type.
                        foreach (ConstantColumnDefinition constantColumn in keyImpl.ConstantColumns)
                        {
                            constantColumn.Mapper = mapperDictionary.FindEnsuredSingleColumnMappingByName(constantColumn.Signature);
                            constantColumn.ColumnRef.Column.SqlType = constantColumn.Mapper.ColumnType(0);
                        }
                        if (keyImpl.AutoInc)
                        {
                            keyImpl.Key.MarkAutoInc();
                        }
                        if (keyImpl.Key.IsId)
                        {
                            alias.MarkHasIdKey();
                        }
                    }
                }
            }
            // A class with no own aliases shares its superclass's main alias.
            if (fMainAlias == null && SuperClass != null)
            {
                fMainAlias = SuperClass.fMainAlias;
            }
            if (SuperClass != null)
            {
                foreach (AliasDefinition alias in SuperClass.Aliases)
                {
                    Aliases.Add(alias);
                }
            }
            // Scans own aliases first, then inherited ones. Later matches overwrite earlier ones,
            // so the time aliases and fPrimaryAlias end up as the last matching alias in that
            // order.
            foreach (AliasDefinition alias in Aliases)
            {
                if (Versioned)
                {
                    if (alias.StartTimeColumn != null)
                    {
                        fStartTimeAlias = alias;
                    }
                    if (alias.StopTimeColumn != null)
                    {
                        fStopTimeAlias = alias;
                    }
                }
                if (alias.HasIdKey)
                {
                    fPrimaryAlias = alias;
                }
                // Every alias other than the main one must join to it. A non-id join key may only
                // be one plain column with no discriminator or constant columns, because UPDATE
                // and DELETE reach such aliases through a subquery on KeyColumns[0].
                if (!(Equals(alias, MainAlias)))
                {
                    TKeyJoinPair joinPair = TKeyJoinPair.FindJoinKey(TKeyJoinPair.KeyJoinPairFactory.KeyJoinPairPrototype, MainAlias, alias);
                    if (joinPair == null)
                    {
                        throw new InvalidMappingException(string.Format(BoldPMConsts.sInvalidMapping_UnableToFindJoinToMainAlias, alias.Name, MainAlias.Name, ExpressionName, alias.Name));
                    }
                    if (!(joinPair.Key2.Key.IsId))
                    {
                        if (joinPair.Key2.KeyColumns.Count > 1 || joinPair.Key2.DiscriminatorColumns.Count > 0 || joinPair.Key2.ConstantColumns.Count > 0)
                        {
                            throw new InvalidMappingException(string.Format(BoldPMConsts.sInvalidMapping_UnsupportedComplexityInSecondaryKey, ExpressionName, alias.Name, joinPair.Key2.Key.Name));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads object ids from an already prepared query into ResultList, deciding each row's
        /// class from the discriminator columns. Rows whose class is still not exact are exactified
        /// after the query closes, and ResultList is then rewritten through the translations.
        /// </summary>
        internal void GetListUsingQuery(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdList ResultList, Eco.Persistence.Connection.IQuery aQuery, int TimeStamp, int MaxAnswers, int Offset, DiscriminatorImplementationCollection TypeDiscriminatorImplementations)
        {
            TInexactIdList inexactIds = new TInexactIdList();
            aQuery.Open();
            try
            {
                // Offset rows are skipped on the open result before counting starts.
                if (Offset > 0)
                {
                    aQuery.MoveBy(Offset);
                }
                // The counter runs down from MaxAnswers and stops at zero. MaxAnswers 3 reads at
                // most 3 rows, 0 reads none, and a negative value never reaches zero, so reading
                // continues until Eof.
                for (int remainingAnswers = MaxAnswers; !aQuery.Eof && remainingAnswers != 0; remainingAnswers--)
                {
                    // Each row starts as this class. It is exact only when there are no
                    // subclasses, and each type discriminator may refine both the class id and
                    // exactness.
                    int classId = TopSortedIndex;
                    bool isExact = !HasSubClasses;
                    if (TypeDiscriminatorImplementations != null)
                    {
                        foreach (DiscriminatorImplementation discImpl in TypeDiscriminatorImplementations)
                        {
                            SystemPersistenceMapper.DetermineClassId(discImpl.Discriminator, aQuery.FieldByName(discImpl.ColumnRef.Column.Name), ref classId, ref isExact);
                        }
                    }
                    int rowTimeStamp;
                    // TimeStamp -1 means each row's version comes from its own start-time column.
                    // Otherwise every id gets the given timestamp.
                    if (TimeStamp == -1)
                    {
                        rowTimeStamp = aQuery.FieldByName(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME).AsInt32;
                    }
                    else
                    {
                        rowTimeStamp = TimeStamp;
                    }
                    // The id is read from the first KeyColumnCount columns by position, so the
                    // query must select the id key columns first.
                    IField[] idFields = new IField[IdKey.KeyColumnCount];
                    for (int fieldIndex = 0; fieldIndex < IdKey.KeyColumnCount; fieldIndex++)
                    {
                        idFields[fieldIndex] = aQuery[fieldIndex];
                    }
                    ObjectId id = IdMapper.IdFromFields(idFields, IdKey.Attributemappings, classId, rowTimeStamp);
                    if (!isExact)
                    {
                        inexactIds.Add(new TInexactId(id, IdKey, SystemPersistenceMapper));
                    }
                    ResultList.Add(id);
                    aQuery.Next();
                }
            }
            finally
            {
                aQuery.Close();
            }
            // Exactification runs after the query is closed. The translations then replace the
            // inexact ids already added to ResultList.
            if (inexactIds.Count > 0)
            {
                IdTranslationList translations = new IdTranslationList();
                SystemPersistenceMapper.Exactify(Databases, inexactIds, translations, TimeStamp);
                ResultList.ApplyTranslationList(translations);
            }
        }

        /// <summary>
        /// Settles ids of uncertain class by checking which subclass tables contain them. Ids found
        /// in a subclass's extra tables belong to that subclass. Those that might belong further
        /// down are exactified again, and ids found nowhere fall back to this class when it is
        /// concrete.
        /// </summary>
        internal void ExactifyByExtent(Eco.Persistence.Connection.IDatabaseCollection Databases, TInexactIdList IdList, Eco.DataRepresentation.IdTranslationList TranslationList, int TimeStamp)
        {
            ExtendingMappersCollector collector = default(ExtendingMappersCollector);
            TInexactIdList subclassIds = new TInexactIdList();
            TInexactIdList remainingIds = IdList.Clone();
            collector.ExtendingMappers = new TBoldObjectPersistenceMapperList();
            // The collector walks down from this mapper and, on each branch, keeps the first
            // subclass mapper with more aliases than this one. A subclass with the same aliases is
            // passed over and its children are checked.
            CollectExtendingMappers(ref collector, this, this);
            for (int mapperIndex = 0; mapperIndex < collector.ExtendingMappers.Count(); mapperIndex++)
            {
                // Stops querying once every id has been found.
                if (!remainingIds.IsEmpty)
                {
                    TBoldObjectPersistenceMapper extendingMapper = collector.ExtendingMappers[mapperIndex];
                    ObjectIdCollection idsToCheck = remainingIds.CloneToIdCollection();
                    IDatabase database = Databases.GetDatabase(extendingMapper.DbName);
                    TSelectQuery selectQuery = new TSelectQuery(database.Config);
                    selectQuery.AddAliases(extendingMapper.Aliases);
                    IQuery query = database.GetQuery();
                    try
                    {
                        while (!idsToCheck.IsEmpty)
                        {
                            // Ids are sent in blocks of FetchBlockSize per SELECT.
                            ObjectIdCollection idBlock = idsToCheck.ExtractIds(database.Config.FetchBlockSize);
                            string sql = selectQuery.GenerateSql(idBlock, null, IdMapper, true, fPrimaryAlias, query);
                            query.AssignSqlText(sql);
                            query.Open();
                            try
                            {
                                while (!query.Eof)
                                {
                                    IField[] fields = ExtractFields(query, selectQuery.PrimaryKeyImplementation.KeyColumns);
                                    // A row present in the extending mapper's tables gets that
                                    // mapper's class id. It is matched back to the requested id,
                                    // which is recorded as translating to it.
                                    TInexactId foundId = new TInexactId(IdMapper.IdFromFields(fields, IdKey.Attributemappings, extendingMapper.TopSortedIndex, TimeStamp), IdKey, SystemPersistenceMapper);
                                    TInexactId requestedId = IdList.FindId(foundId);
                                    if (requestedId == null)
                                    {
                                        throw new EcoInternalErrorException(string.Format("{0}.ExactifyByExtent: Database returned object we didn't ask for (ID: {1})", GetType().Name, foundId.InnerId.Key.ToString()));
                                    }
                                    TranslationList.AddTranslation(requestedId.InnerId, foundId.InnerId);
                                    // An extending mapper with subclasses may still not be the
                                    // final class, so those ids are exactified again afterwards.
                                    if (extendingMapper.HasSubClasses)
                                    {
                                        subclassIds.Add(requestedId);
                                    }
                                    remainingIds.Remove(requestedId);
                                    query.Next();
                                }
                            }
                            finally
                            {
                                query.Close();
                            }
                        }
                    }
                    finally
                    {
                        database.ReleaseQuery(query);
                    }
                }
            }
            if (subclassIds.Count != 0)
            {
                SystemPersistenceMapper.Exactify(Databases, subclassIds, TranslationList, TimeStamp);
            }
            // Leftover ids are errors for an abstract class. For a concrete class, id-key ids
            // become this class, and secondary-key ids cannot be typed and throw.
            if (remainingIds.Count != 0)
            {
                if (IsAbstract)
                {
                    throw new InvalidMappingException(string.Format(CultureInfo.CurrentCulture, BoldPMConsts.sInvalidMapping_TypeForAbstractIndeterminable, remainingIds.CommaSeparatedIdList(), ExpressionName));
                }
                foreach (TInexactId inexactId in remainingIds.Values)
                {
                    if (inexactId.KeyDef.IsId)
                    {
                        TranslationList.AddTranslation(inexactId.InnerId, inexactId.InnerId.CloneWithClassId(TopSortedIndex));
                    }
                    else
                    {
                        throw new InvalidMappingException(string.Format(CultureInfo.CurrentCulture, BoldPMConsts.sInvalidMapping_UnableToDetermineTypeForSecondaryKey, inexactId.InnerId.Key.ToString(), ExpressionName));
                    }
                }
            }
        }

        /// <summary>
        /// Resolves inexact ids, by id key or by a secondary key, to their concrete class using
        /// discriminator columns. Ids settled here get translations. Ids still not exact are sent
        /// back to the system mapper, and ids the query did not settle go to ExactifyByExtent.
        /// </summary>
        internal void Exactify(Eco.Persistence.Connection.IDatabaseCollection Databases, TInexactIdList IdList, Eco.DataRepresentation.IdTranslationList TranslationList, int TimeStamp)
        {
            ClassIdHolder holder = default(ClassIdHolder);
            IDatabase database = Databases.GetDatabase(DbName);
            TSelectQuery selectQuery = new TSelectQuery(database.Config);
            ObjectIdCollection idsToFetch = IdList.CloneToIdCollection();
            TInexactIdList unresolvedIds = IdList.Clone();
            TInexactIdList stillInexactIds = new TInexactIdList();
            DiscriminatorDefCollection usedDiscriminators = new DiscriminatorDefCollection();
            ColumnReferenceCollection secondaryKeyColumns = null;
            KeyImplementation secondaryKeyImpl = null;
            // The key definition of an arbitrary entry decides for the whole list, so all entries
            // are expected to use the same key.
            KeyDefinition requestedKeyDef = IdList.Any().KeyDef;
            IKeyMapper requestedKeyMapper = IdMapper;
            // An alias joins the query for each discriminator not yet used that has a value for
            // some class, checked through HasDiscriminatorValueAtOrAbove with the holder's current
            // class id.
            foreach (AliasDefinition alias in Aliases)
            {
                foreach (DiscriminatorImplementation discImpl in alias.Discriminators)
                {
                    if (!usedDiscriminators.Contains(discImpl.Discriminator) && HasDiscriminatorValueAtOrAbove(ref holder, discImpl.Discriminator, TopSortedIndex))
                    {
                        selectQuery.AddAlias(alias);
                        usedDiscriminators.Add(discImpl.Discriminator);
                    }
                }
                if (!requestedKeyDef.IsId)
                {
                    foreach (KeyImplementation keyImpl in alias.Keys)
                    {
                        // For a secondary key, the first alias that has an id key and implements
                        // the requested key is added. Its key columns are selected so that each
                        // row can be matched back to the requested secondary id, and that key's
                        // mapper builds the WHERE condition.
                        if (secondaryKeyColumns == null && alias.HasIdKey && Equals(keyImpl.Key, requestedKeyDef))
                        {
                            requestedKeyMapper = keyImpl.Key.KeyMapper;
                            secondaryKeyImpl = keyImpl;
                            selectQuery.AddAlias(alias);
                            selectQuery.Columns.AddRange(secondaryKeyImpl.KeyColumns);
                            secondaryKeyColumns = keyImpl.KeyColumns;
                        }
                    }
                }
            }
            // No SELECT is run when neither a primary alias nor any selected alias exists. All ids
            // then stay unresolved and go to ExactifyByExtent.
            if (fPrimaryAlias != null || selectQuery.Aliases.Count > 0)
            {
                IQuery query = database.GetQuery();
                try
                {
                    while (!idsToFetch.IsEmpty)
                    {
                        ObjectIdCollection idBlock = idsToFetch.ExtractIds(database.Config.FetchBlockSize);
                        query.ClearParams();
                        string sql = selectQuery.GenerateSql(idBlock, secondaryKeyColumns, requestedKeyMapper, true, fPrimaryAlias, query);
                        query.AssignSqlText(sql);
                        query.Open();
                        try
                        {
                            while (!query.Eof)
                            {
                                // The holder's class id is reset per row, then refined by each
                                // type discriminator.
                                holder.ClassId = TopSortedIndex;
                                bool isExact = !HasSubClasses;
                                foreach (DiscriminatorImplementation discImpl in selectQuery.TypeDiscriminatorImplementations)
                                {
                                    SystemPersistenceMapper.DetermineClassId(discImpl.Discriminator, query.FieldByName(discImpl.ColumnRef.Column.Name), ref holder.ClassId, ref isExact);
                                }
                                // A row is used when its class was refined below this class, when
                                // it is exact, or when the lookup was by secondary key. Other rows
                                // are skipped, and their ids stay in unresolvedIds.
                                if (holder.ClassId > TopSortedIndex || isExact || !requestedKeyDef.IsId)
                                {
                                    // The real id is read by column name from the primary key
                                    // implementation and carries the discriminated class id.
                                    IField[] fields = new IField[IdKey.KeyColumnCount];
                                    for (int columnIndex = 0; columnIndex < selectQuery.PrimaryKeyImplementation.KeyColumns.Count; columnIndex++)
                                    {
                                        fields[columnIndex] = query.FieldByName(selectQuery.PrimaryKeyImplementation.KeyColumns[columnIndex].Column.Name);
                                    }
                                    TInexactId foundId = new TInexactId(IdMapper.IdFromFields(fields, IdKey.Attributemappings, holder.ClassId, TimeStamp), IdKey, SystemPersistenceMapper);
                                    TInexactId requestedId;
                                    // For a secondary key, the requested entry is found by
                                    // rebuilding the secondary id from its own columns, not by the
                                    // primary id.
                                    if (!requestedKeyDef.IsId)
                                    {
                                        fields = new IField[secondaryKeyImpl.Key.KeyColumnCount];
                                        for (int columnIndex = 0; columnIndex < secondaryKeyImpl.KeyColumns.Count; columnIndex++)
                                        {
                                            fields[columnIndex] = query.FieldByName(secondaryKeyImpl.KeyColumns[columnIndex].Column.Name);
                                        }
                                        TInexactId secondaryId = new TInexactId(requestedKeyMapper.IdFromFields(fields, secondaryKeyImpl.Key.Attributemappings, holder.ClassId, TimeStamp), secondaryKeyImpl.Key, SystemPersistenceMapper);
                                        requestedId = IdList.FindId(secondaryId);
                                    }
                                    else
                                    {
                                        requestedId = IdList.FindId(foundId);
                                    }
                                    if (requestedId == null)
                                    {
                                        throw new EcoInternalErrorException(string.Format("{0}.Exactify: Database returned object we didn't ask for (ID: {1})", GetType().Name, foundId.InnerId.Key.ToString()));
                                    }
                                    TranslationList.AddTranslation(requestedId.InnerId, foundId.InnerId);
                                    unresolvedIds.Remove(requestedId);
                                    if (!isExact)
                                    {
                                        stillInexactIds.Add(requestedId);
                                    }
                                }
                                query.Next();
                            }
                        }
                        finally
                        {
                            query.Close();
                        }
                    }
                }
                finally
                {
                    database.ReleaseQuery(query);
                }
            }
            // Ids resolved here but still inexact go through another round at the system level.
            if (!stillInexactIds.IsEmpty)
            {
                SystemPersistenceMapper.Exactify(Databases, stillInexactIds, TranslationList, TimeStamp);
            }
            if (!unresolvedIds.IsEmpty)
            {
                SystemPersistenceMapper.ExactifyByExtent(Databases, unresolvedIds, TranslationList, TimeStamp);
            }
        }

        /// <summary>
        /// Climbs ObjectMapper's superclass chain until it reaches a class that this mapper is. For
        /// example, with this = A and ObjectMapper = B, both under Root, B fails the BoldIsA test
        /// and the result is Root.
        /// </summary>
        internal TBoldObjectPersistenceMapper LeastCommonSuperClassMapper(TBoldObjectPersistenceMapper ObjectMapper)
        {
            TBoldObjectPersistenceMapper result = ObjectMapper;
            while (!(BoldIsA(result)))
            {
                result = result.SuperClass;
            }
            return result;
        }

        /// <summary>
        /// Fetches members of ids already known to belong to this class and share one timestamp.
        /// Depending on FetchMode, it loads values into Precondition, compares stored values
        /// against it and records mismatches in FailureList, or checks existence only. Missing rows
        /// are marked tlMissing, and custom-fetch members then fetch on their own.
        /// </summary>
        internal void PMMultiPurposeRetrieveExactIdList(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection ObjectsToFetch, Eco.DataRepresentation.Datablock Precondition, int[] MemberIdList, int FetchMode, Eco.DataRepresentation.IdTranslationList TranslationList, Eco.DataRepresentation.Datablock FailureList, int TimeStamp, FetchStrategy fetchStrategy)
        {
            if (MemberIdList != null)
            {
                // The member list is copied so the caller's array is not touched.
                MemberIdList = (int[])MemberIdList.Clone();
            }
            if (!ObjectsToFetch.IsEmpty)
            {
                IDatabase database = Databases.GetDatabase(DbName);
                TInexactIdList requiresExactification = new TInexactIdList();
                TBoldMemberPersistenceMapperList defaultFetchMembers = new TBoldMemberPersistenceMapperList();
                TBoldMemberPersistenceMapperList customFetchMembers = new TBoldMemberPersistenceMapperList();
                IQuery query = database.GetQuery();
                // Every id starts in missingIds, and each returned row removes its id. Whatever
                // remains was not found in the database.
                ObjectIdCollection missingIds = ObjectsToFetch.Clone();
                ObjectIdCollection idsToFetch = ObjectsToFetch.Clone();
                try
                {
                    BuildMemberFetchLists(MemberIdList, defaultFetchMembers, customFetchMembers, FetchMode);
                    int memberIdCount = MemberIdList != null ? MemberIdList.Length : 0;
                    // The SELECT runs when there are default members to read or no member list was
                    // given. A list naming only custom-fetch members skips straight to the custom
                    // fetches.
                    if (defaultFetchMembers.Count() > 0 || memberIdCount == 0)
                    {
                        TSelectQuery selectQuery = new TSelectQuery(database.Config);
                        // Compare mode with no member list selects no member columns, so the query
                        // only tests that the rows exist.
                        if (FetchMode != BoldPMappers.fmCompare || memberIdCount > 0)
                        {
                            for (int memberIndex = 0; memberIndex < defaultFetchMembers.Count(); memberIndex++)
                            {
                                for (int columnIndex = 0; columnIndex < defaultFetchMembers[memberIndex].ColumnReferences.Count; columnIndex++)
                                {
                                    selectQuery.Columns.Add(defaultFetchMembers[memberIndex].ColumnReferences[columnIndex]);
                                }
                            }
                        }
                        // Versioned classes restrict rows to the version valid at TimeStamp.
                        if (Versioned)
                        {
                            selectQuery.SetTimeStampCondition(TimeStamp, StartTimeAlias, StopTimeAlias);
                        }
                        while (!idsToFetch.IsEmpty)
                        {
                            ObjectIdCollection idBlock = idsToFetch.ExtractIds(database.Config.FetchBlockSize);
                            query.ClearParams();
                            string sql = selectQuery.GenerateSql(idBlock, null, IdMapper, true, fPrimaryAlias, query);
                            int fetchedCount = 0;
                            query.AssignSqlText(sql);
                            query.Open();
                            try
                            {
                                while (!query.Eof)
                                {
                                    fetchedCount++;
                                    // Like GetListUsingQuery, the id comes from the leading key
                                    // columns by position and is matched back to the requested
                                    // entry in this block.
                                    IField[] idFields = new IField[IdKey.KeyColumnCount];
                                    for (int fieldIndex = 0; fieldIndex < IdKey.KeyColumnCount; fieldIndex++)
                                    {
                                        idFields[fieldIndex] = query[fieldIndex];
                                    }
                                    ObjectId fetchedId = IdMapper.IdFromFields(idFields, IdKey.Attributemappings, TopSortedIndex, TimeStamp);
                                    ObjectId requestedId = idBlock.IdById(fetchedId);
                                    if (requestedId == null)
                                    {
                                        throw new EcoInternalErrorException(string.Format("{0}.PMMultiPurposeRetrieveExactIdList: Database returned object we didn't ask for (ID: {1})", GetType().Name, fetchedId.Key.ToString()));
                                    }
                                    missingIds.Remove(requestedId);
                                    if (FetchMode == BoldPMappers.fmCompare)
                                    {
                                        // Compare mode marks an object as failed when a named
                                        // member differs. With no member list it only checks
                                        // existence.
                                        if (memberIdCount > 0 && !CompareFieldsToMembers(requestedId, Precondition, query, defaultFetchMembers, TranslationList, Databases, TimeStamp))
                                        {
                                            FailureList.GetEnsuredObjectContents(requestedId);
                                        }
                                    }
                                    else if (FetchMode == BoldPMappers.fmTimestampCompare)
                                    {
                                        if (!CompareFieldsToMembers(requestedId, Precondition, query, defaultFetchMembers, TranslationList, Databases, TimeStamp))
                                        {
                                            FailureList.GetEnsuredObjectContents(requestedId);
                                            BoldPMappers.BoldPMLog(BoldPMConsts.sOptimisticLockingFailedOnTimeStamp);
                                            BoldPMappers.BoldPMLogFormatted(BoldPMConsts.sFailureIDs, new object[] { ExpressionName, requestedId.Key.ToString() });
                                        }
                                    }
                                    else
                                    {
                                        // Normal mode loads values into Precondition. Link values
                                        // that need exactifying are collected in
                                        // requiresExactification.
                                        ObjectContents contents = Precondition.GetEnsuredObjectContents(requestedId);
                                        ValuesFromFieldsByMemberList(contents, requiresExactification, query, defaultFetchMembers);
                                        // Objects read at a historic timestamp (anything but
                                        // int.MaxValue) are made read-only.
                                        if (Versioned && TimeStamp != int.MaxValue)
                                        {
                                            contents.IsReadOnly = true;
                                        }
                                    }
                                    query.Next();
                                }
                            }
                            finally
                            {
                                query.Close();
                            }
                            BoldPMappers.BoldPMLogFormatted(BoldPMConsts.sPMLogFetch, new object[] { fetchedCount, ExpressionName });
                        }
                        // Missing ids go to FailureList in compare mode. In other modes they are
                        // recorded in Precondition as missing and read-only, so callers see them
                        // as absent rather than unloaded.
                        if (missingIds != null && missingIds.Count > 0)
                        {
                            if (FetchMode == BoldPMappers.fmCompare)
                            {
                                BoldPMappers.BoldPMLogFormatted(BoldPMConsts.sOptimisticLockingFailedOnMissing, new object[] { ExpressionName });
                            }
                            else
                            {
                                BoldPMappers.BoldPMLogFormatted(BoldPMConsts.sPMLogFetchMissing, new object[] { missingIds.Count, ExpressionName });
                            }
                            foreach (ObjectId missingId in missingIds)
                            {
                                BoldPMappers.BoldPMLogFormatted(BoldPMConsts.sShortFailingIDs, new object[] { missingId.Key.ToString() });
                                ObjectContents missingContents;
                                if (FetchMode == BoldPMappers.fmCompare)
                                {
                                    missingContents = FailureList.GetEnsuredObjectContents(missingId);
                                    missingContents.ExistenceState = ExistenceState.tlMissing;
                                }
                                else
                                {
                                    missingContents = Precondition.GetEnsuredObjectContents(missingId);
                                    missingContents.ExistenceState = ExistenceState.tlMissing;
                                    missingContents.IsReadOnly = true;
                                }
                            }
                        }
                    }
                    // Custom-fetch members receive the whole ObjectsToFetch set, not the blocks
                    // used above.
                    for (int memberIndex = 0; memberIndex < customFetchMembers.Count(); memberIndex++)
                    {
                        customFetchMembers[memberIndex].PMFetch(Databases, ObjectsToFetch, Precondition, FetchMode, TranslationList, FailureList, fetchStrategy);
                    }
                    // Ids picked up from link values are exactified with the timestamp of an
                    // arbitrary fetched id, and Precondition is rewritten to the exact ids.
                    if (requiresExactification.Count != 0)
                    {
                        IdTranslationList translations = new IdTranslationList();
                        SystemPersistenceMapper.Exactify(Databases, requiresExactification, translations, ObjectsToFetch.Any.Timestamp);
                        Precondition.ApplyTranslationList(translations);
                    }
                }
                finally
                {
                    database.ReleaseQuery(query);
                }
            }
        }

        /// <summary>
        /// Splits mixed-class ids into same-class groups and sends each group to its class's
        /// mapper. The loop ends when SplitOnClassId leaves no other ids. For example, ids of
        /// classes A, B and A take two passes: A's two, then B's one.
        /// </summary>
        internal void PMMultiPurposeRetrievePolymorphIdList(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection ObjectsToFetch, Eco.DataRepresentation.Datablock Precondition, int[] MemberIdList, int FetchMode, Eco.DataRepresentation.IdTranslationList TranslationList, Eco.DataRepresentation.Datablock FailureList, int TimeStamp, FetchStrategy fetchStrategy)
        {
            if (MemberIdList != null)
            {
                MemberIdList = (int[])MemberIdList.Clone();
            }
            while (!ObjectsToFetch.IsEmpty)
            {
                ObjectIdCollection sameClassIds = new ObjectIdCollection();
                ObjectIdCollection otherIds = new ObjectIdCollection();
                TBoldObjectPersistenceMapper classMapper = SystemPersistenceMapper.SplitOnClassId(ObjectsToFetch, sameClassIds, otherIds);
                classMapper.PMMultiPurposeRetrieveExactIdList(Databases, sameClassIds, Precondition, MemberIdList, FetchMode, TranslationList, FailureList, TimeStamp, fetchStrategy);
                ObjectsToFetch = otherIds;
            }
        }

        /// <summary>
        /// Prepares a query for the start times of the given ids' versions, taken from the
        /// start-time alias. Both bounds are inclusive: StartTime 5 and EndTime 8 accept start
        /// times 5 to 8.
        /// </summary>
        internal void GetChangePointsQuery(IQuery Query, Eco.DataRepresentation.ObjectIdCollection IdList, int StartTime, int EndTime, TBoldSQLNameSpace NameSpace)
        {
            TBoldSQLQuery sqlQuery = new TBoldSQLQuery(TBoldSQLQueryMode.qmSelect, NameSpace.Database.Config, NameSpace);
            sqlQuery.IgnoreHistoricObjects = false;
            TSelectQuery selectQuery = new TSelectQuery(NameSpace.Database.Config);
            selectQuery.AddAlias(StartTimeAlias);
            selectQuery.WhereClause.Add(string.Format("{0} >= {1}", BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME, StartTime));
            selectQuery.WhereClause.Add(string.Format("{0} <= {1}", BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME, EndTime));
            selectQuery.Columns.Add(StartTimeAlias.StartTimeColumn);
            Query.AssignSqlText(selectQuery.GenerateSql(IdList, null, IdMapper, true, MainAlias, Query));
        }

        /// <summary>
        /// Appends to IdList the ids of all instances of this class and its subclasses, optionally
        /// at a condition's version. Only a null condition or an AllInstancesCondition is accepted;
        /// any other kind throws.
        /// </summary>
        internal void PMFetchWithCondition(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdList IdList, Eco.Persistence.AbstractCondition BoldCondition, int MaxResults, int Offset)
        {
            // Classes with abstract members or no aliases do not query their own tables. Each
            // direct subclass fetches its extent into the same IdList, with the same MaxResults
            // and Offset.
            if (HasAbstractMembers || Aliases.Count == 0)
            {
                for (int subClassIndex = 0; subClassIndex < DirectSubClasses.Count(); subClassIndex++)
                {
                    DirectSubClasses[subClassIndex].PMFetchWithCondition(Databases, IdList, BoldCondition, MaxResults, Offset);
                }
            }
            else if (BoldCondition == null || BoldCondition is AllInstancesCondition)
            {
                IDatabase database = Databases.GetDatabase(DbName);
                IQuery query = database.GetQuery();
                TSelectQuery selectQuery = new TSelectQuery(database.Config);
                try
                {
                    selectQuery.AddAliases(Aliases);
                    int version;
                    // With no condition, the current version (int.MaxValue) is used. The same
                    // value becomes the timestamp of the returned ids.
                    if (BoldCondition != null)
                    {
                        version = BoldCondition.Version;
                    }
                    else
                    {
                        version = int.MaxValue;
                    }
                    if (Versioned)
                    {
                        selectQuery.SetTimeStampCondition(version, StartTimeAlias, StopTimeAlias);
                    }
                    // Limits rows to this subtree. With string discriminator values 'A' for this
                    // class and 'B', 'C' for its subclasses, the filter reads IN ('A', 'B', 'C').
                    if (fExtentRequiresDiscriminator)
                    {
                        selectQuery.CollectDiscriminators();
                        foreach (DiscriminatorImplementation discImpl in selectQuery.TypeDiscriminatorImplementations)
                        {
                            string discriminatorValues = GetDiscriminatorValuesForSubtree(discImpl);
                            selectQuery.WhereClause.Add(string.Format("{0}.{1} IN ({2})", database.Config.QuoteName(discImpl.Alias.Name), database.Config.QuoteName(discImpl.ColumnRef.Column.SqlName), discriminatorValues));
                        }
                    }
                    // No id list and no primary alias are given, so the SELECT covers the whole
                    // extent.
                    query.AssignSqlText(selectQuery.GenerateSql(null, null, IdMapper, true, null, query));
                    GetListUsingQuery(Databases, IdList, query, version, MaxResults, Offset, selectQuery.TypeDiscriminatorImplementations);
                    BoldPMappers.BoldPMLogFormatted(BoldPMConsts.sPMLogFetchIDs, new object[] { IdList.Count, ExpressionName });
                }
                finally
                {
                    database.ReleaseQuery(query);
                }
            }
            else
            {
                throw new System.ArgumentException(string.Format(CultureInfo.CurrentCulture, BoldPMConsts.sUnknownConditionType, BoldCondition.GetType().Name));
            }
        }

        /// <summary>
        /// Hands a change-point request to the mapper of each member named in the condition. A
        /// condition without member ids does nothing.
        /// </summary>
        protected internal void GetChangePoints(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection SourceList, Eco.DataRepresentation.ObjectIdList ResultList, ChangePointCondition Condition, TBoldSQLNameSpace NameSpace)
        {
            if (Condition.MemberIds != null)
            {
                for (int memberIndex = 0; memberIndex < Condition.MemberIds.Length; memberIndex++)
                {
                    MemberPersistenceMappers[this[Condition.MemberIds[memberIndex]]].GetChangePoints(Databases, SourceList, ResultList, Condition, NameSpace);
                }
            }
        }

        /// <summary>
        /// Creates the mapper for one UML class and links it into the hierarchy. The superclass's
        /// mapper must already be in the system mapper's table at the superclass's InternalIndex.
        /// Member mappers are then built for the resolved database.
        /// </summary>
        public TBoldObjectPersistenceMapper(IClass UmlClass, Eco.Persistence.ORMapping.ClassDefinition classDef, TBoldSystemPersistenceMapper Owner, Eco.Persistence.Connection.IDatabaseCollection Databases)
        {
            fUmlClass = UmlClass;
            fIsLinkClass = UmlClass.IsAssociationClass;
            fIsAbstract = UmlClass.IsAbstract;
            fMemberPersistenceMappers = new TBoldMemberPersistenceMapperList();
            fDirectSubClasses = new TBoldObjectPersistenceMapperList();
            fAllSubClassesIncludingSelf = new TBoldObjectPersistenceMapperList();
            fSystemPersistenceMapper = Owner;
            fExpressionName = UmlClass.Name;
            fTopSortedIndex = UmlClass.InternalIndex;
            // -1 marks that no association-class end has been seen yet.
            fLinkRoleMapperIndex1 = -1;
            fLinkRoleMapperIndex2 = -1;
            if (UmlClass.Versioned)
            {
                fVersioned = true;
            }
            IClass superUmlClass = UmlClass.SuperClass;
            // The database is resolved from the class definition's own database, then from the
            // table of any of its aliases, then from there being exactly one database. Otherwise
            // it stays unknown.
            fDbName = "<UNKNOWN>";
            IDatabase database = null;
            if (classDef != null && classDef.Database != null)
            {
                fDbName = classDef.Database.Name;
            }
            else if (classDef != null && classDef.AllAliases.Any != null)
            {
                fDbName = classDef.AllAliases.Any.Table.Database.Name;
            }
            else if (classDef?.Mapping.Databases.Count == 1 || Databases.GetNames().Count == 1)
            {
                fDbName = Databases.GetNames()[0];
            }
            if (string.CompareOrdinal(fDbName, "<UNKNOWN>") != 0)
            {
                database = Databases.GetDatabase(DbName);
            }
            // A versioned class cannot inherit from a non-versioned one.
            if (fVersioned && superUmlClass != null && !superUmlClass.Versioned)
            {
                throw new EcoException(string.Format(CultureInfo.CurrentCulture, BoldPMConsts.sSuperClassNotVersioned, UmlClass.Name, superUmlClass.Name));
            }
            if (superUmlClass != null)
            {
                // The superclass mapper is found by the superclass's InternalIndex. A null entry
                // there means the superclass is not persistent, which is an error.
                fSuperClass = SystemPersistenceMapper.ObjectPersistenceMappers[superUmlClass.InternalIndex];
                if (fSuperClass == null)
                {
                    throw new EcoException(string.Format(CultureInfo.CurrentCulture, BoldPMConsts.sSuperClassNotPersistent, UmlClass.Name, superUmlClass.Name));
                }
                SuperClass.fHasSubclasses = true;
                SuperClass.DirectSubClasses.Add(this);
                // The new mapper is added to its own list and to the list of every ancestor up to
                // the root.
                AllSubClassesIncludingSelf.Add(this);
                TBoldObjectPersistenceMapper ancestor = SuperClass;
                while (ancestor != null)
                {
                    ancestor.AllSubClassesIncludingSelf.Add(this);
                    ancestor = ancestor.SuperClass;
                }
            }
            else
            {
                AllSubClassesIncludingSelf.Add(this);
            }
            // Member mappers are built before the timestamp member is added, so the timestamp
            // member is not entered in the member-index table that FillInMembers fills.
            FillInMembers(UmlClass, classDef, database);
            fOptimisticLockingMode = UmlClass.OptimisticLockingMode;
            if (database != null && database.Config.UseTimestampColumn)
            {
                MemberPersistenceMappers.Add(new TBoldTimeStampMember(UmlClass, this, BoldPMappers.TIMESTAMPMEMBERINDEX, null));
            }
        }

        /// <summary>
        /// Returns true when ObjectPMapper is this mapper or one of its ancestors, checked by
        /// recursing up the superclass chain.
        /// </summary>
        public bool BoldIsA(TBoldObjectPersistenceMapper ObjectPMapper)
        {
            bool result;
            if (Equals(this, ObjectPMapper))
            {
                result = true;
            }
            else if (fSuperClass == null)
            {
                result = false;
            }
            else
            {
                result = fSuperClass.BoldIsA(ObjectPMapper);
            }
            return result;
        }

        /// <summary>
        /// Finds the nearest shared ancestor. For example, with Root→A→A1 and Root→B, A1 and B give
        /// Root: neither is the other, so the search continues from A's chain.
        /// </summary>
        public TBoldObjectPersistenceMapper LeastCommonSuperMapper(TBoldObjectPersistenceMapper ObjectPMapper)
        {
            TBoldObjectPersistenceMapper result;
            if (BoldIsA(ObjectPMapper))
            {
                result = ObjectPMapper;
            }
            else if (ObjectPMapper.BoldIsA(this))
            {
                result = this;
            }
            else
            {
                result = SuperClass.LeastCommonSuperClassMapper(ObjectPMapper);
            }
            return result;
        }

        /// <summary>
        /// Sorts members into default (plain SQL) and custom fetch lists. When ids are listed,
        /// exactly those members are taken, even delayed ones. With no list, every mapper is taken
        /// except those marked DelayedFetch.
        /// </summary>
        public void BuildMemberFetchLists(int[] MemberIdList, TBoldMemberPersistenceMapperList DefaultFetchMemberList, TBoldMemberPersistenceMapperList CustomFetchMemberList, int FetchMode)
        {
            MemberFetchLists fetchLists = default(MemberFetchLists);
            fetchLists.CustomFetchMemberList = CustomFetchMemberList;
            fetchLists.DefaultFetchMemberList = DefaultFetchMemberList;
            if (MemberIdList != null)
            {
                // The array is copied before it is stored in the struct that is passed by ref.
                MemberIdList = (int[])MemberIdList.Clone();
            }
            fetchLists.MemberIdList = MemberIdList;
            int memberIdCount = fetchLists.MemberIdList != null ? fetchLists.MemberIdList.Length : 0;
            if (memberIdCount > 0)
            {
                for (int memberIndex = 0; memberIndex < memberIdCount; memberIndex++)
                {
                    // Member ids go through the indexer to mapper positions.
                    AddMemberToFetchLists(ref fetchLists, MemberPersistenceMappers[this[fetchLists.MemberIdList[memberIndex]]]);
                }
            }
            else
            {
                for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
                {
                    AddMemberToFetchLists(ref fetchLists, MemberPersistenceMappers[mapperIndex]);
                }
            }
        }

        /// <summary>
        /// Returns the member indexes registered for a key definition, or null when the Hashtable
        /// has no entry for it.
        /// </summary>
        public System.Collections.ArrayList MemberIndexListForKeyDefinition(Eco.Persistence.ORMapping.KeyDefinition KeyDef)
        {
            return (System.Collections.ArrayList)fMemberIndexListForKeyDefinition[KeyDef];
        }

        /// <summary>
        /// Creates the storage this class needs. The id mapper is initialised only on the class
        /// that introduces it, and any auto-increment key's first column is set up. Each member
        /// mapper then creates its own storage.
        /// </summary>
        public void CreatePersistentStorage(Eco.Persistence.Connection.IDatabase Database)
        {
            if (IntroducesIdMapper)
            {
                IdMapper.InitializeDatabase(Database);
                if (IdMapper is IAutoIncIdMapper)
                {
                    foreach (AliasDefinition alias in Aliases)
                    {
                        foreach (KeyImplementation keyImpl in alias.Keys)
                        {
                            if (keyImpl.AutoInc)
                            {
                                string tableName = keyImpl.Alias.Table.SqlName;
                                string columnName = keyImpl.KeyColumns[0].Column.SqlName;
                                ((IAutoIncIdMapper)IdMapper).InitializeAutoIncField(tableName, columnName, Database);
                            }
                        }
                    }
                }
            }
            for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
            {
                if (MemberPersistenceMappers[mapperIndex] != null)
                {
                    MemberPersistenceMappers[mapperIndex].CreatePersistentStorage(Database);
                }
            }
        }

        /// <summary>
        /// Appends creation script lines. The id mapper contributes only when no superclass has an
        /// id mapper; since the IdMapper getter falls back to the superclass, subclasses sharing an
        /// inherited mapper add nothing. Each member mapper adds its own lines.
        /// </summary>
        public virtual void GenerateDatabaseScript(System.Collections.Specialized.StringCollection Script)
        {
            if (IdMapper != null)
            {
                if (SuperClass == null || SuperClass.IdMapper == null)
                {
                    IdMapper.InitializeDatabaseScript(Script);
                }
            }
            for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
            {
                if (MemberPersistenceMappers[mapperIndex] != null)
                {
                    MemberPersistenceMappers[mapperIndex].GenerateDatabaseScript(Script);
                }
            }
        }

        /// <summary>
        /// Inserts new objects into every alias table, then lets custom members write their own
        /// data. Auto-increment aliases are inserted first, because their inserts add the
        /// translations from temporary ids to generated ids, which later inserts read through
        /// TranslateToNewId.
        /// </summary>
        public void PMCreate(TDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection IdList, Eco.DataRepresentation.Datablock ValueSpace, Eco.DataRepresentation.IdTranslationList TranslationList)
        {
            CreateContext context = default(CreateContext);
            context.TranslationList = TranslationList;
            context.ValueSpace = ValueSpace;
            context.Databases = Databases;
            ObjectIdList sortedIds = new ObjectIdList(IdList);
            // Ids are sorted so rows are inserted in a fixed order.
            sortedIds.Sort();
            TDatabaseRT databaseRT = context.Databases.GetDatabaseRT(DbName);
            IExecQuery execQuery = databaseRT.Database.GetExecQuery();
            try
            {
                if (IdKey.IsAutoInc)
                {
                    foreach (AliasDefinition alias in Aliases)
                    {
                        if (alias.HasIdKey && alias.IdKey.AutoInc)
                        {
                            InsertAliasRows(ref context, this, alias, execQuery, databaseRT, sortedIds);
                        }
                    }
                }
                foreach (AliasDefinition alias in Aliases)
                {
                    if (!alias.HasIdKey || !alias.IdKey.AutoInc)
                    {
                        InsertAliasRows(ref context, this, alias, execQuery, databaseRT, sortedIds);
                    }
                }
            }
            finally
            {
                databaseRT.Database.ReleaseExecQuery(execQuery);
            }
            // Custom members run after all alias rows exist and receive the same translations.
            for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
            {
                TBoldMemberPersistenceMapper memberMapper = MemberPersistenceMappers[mapperIndex];
                if (MemberPersistenceMappers[mapperIndex] != null && memberMapper.IsStoredInObject && memberMapper.CustomCreateUpDate)
                {
                    memberMapper.PMCreate(databaseRT.Database, IdList, context.ValueSpace, context.TranslationList);
                }
            }
        }

        /// <summary>
        /// Removes objects. Versioned classes only close their open rows by stop time and keep
        /// history. Other classes delete custom member data first, then alias rows in blocks, and
        /// finally record each id as translating to null.
        /// </summary>
        public void PMDelete(TDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection IdList, Eco.DataRepresentation.Datablock ValueSpace, Eco.DataRepresentation.Datablock Old_Values, Eco.DataRepresentation.IdTranslationList TranslationList)
        {
            // The old link values are read before anything is removed. A null ValueSpace makes
            // every id be fetched.
            if (Old_Values != null)
            {
                FetchPreviousSingleLinkValues(Databases.Databases, IdList, null, Old_Values);
            }
            TDatabaseRT databaseRT = Databases.GetDatabaseRT(DbName);
            IDatabase database = databaseRT.Database;
            if (Versioned)
            {
                PMUpdateStopTime(Databases, IdList);
            }
            else
            {
                for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
                {
                    TBoldMemberPersistenceMapper memberMapper = MemberPersistenceMappers[mapperIndex];
                    if (MemberPersistenceMappers[mapperIndex] != null && memberMapper.CustomCreateUpDate)
                    {
                        memberMapper.PMDelete(database, IdList, ValueSpace, TranslationList);
                    }
                }
                ObjectIdCollection idsToDelete = IdList.Clone();
                IExecQuery execQuery = database.GetExecQuery();
                try
                {
                    while (!idsToDelete.IsEmpty)
                    {
                        ObjectIdCollection idBlock = idsToDelete.ExtractIds(database.Config.FetchBlockSize);
                        // Secondary aliases are deleted before the main alias in each block,
                        // because their DELETE finds rows through a subquery on the main alias's
                        // table.
                        foreach (AliasDefinition alias in Aliases)
                        {
                            if (!Equals(alias, MainAlias))
                            {
                                DeleteAliasRows(this, alias, idBlock, execQuery, database.Config);
                            }
                        }
                        DeleteAliasRows(this, MainAlias, idBlock, execQuery, database.Config);
                    }
                    // A null target in the translation list stands for a deleted object.
                    foreach (ObjectId id in IdList)
                    {
                        TranslationList.AddTranslation(id, null);
                    }
                }
                finally
                {
                    database.ReleaseExecQuery(execQuery);
                }
            }
        }

        /// <summary>
        /// Fetches members for ids of mixed classes. When several ids ask for a single member whose
        /// mapper supports polymorphic fetch, all ids are fetched at once by their least common
        /// superclass mapper. Otherwise ids are split by class and each group is fetched by its own
        /// mapper.
        /// </summary>
        public virtual void PMFetchPolymorphIdList(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection IdList, Eco.DataRepresentation.Datablock ValueSpace, int[] MemberIdList, int FetchMode, Eco.DataRepresentation.IdTranslationList TranslationList, FetchStrategy fetchStrategy)
        {
            if (MemberIdList != null)
            {
                MemberIdList = (int[])MemberIdList.Clone();
            }
            while (!IdList.IsEmpty)
            {
                ObjectIdCollection idsToFetch = new ObjectIdCollection();
                ObjectIdCollection otherIds = new ObjectIdCollection();
                TBoldObjectPersistenceMapper classMapper = MapperForId(this, IdList.Any);
                // For example, ids of classes A1 and B fetching one member defined on Root use
                // Root's mapper for both in one pass, if that member's mapper allows it.
                if (IdList.Count > 1 && MemberIdList != null)
                {
                    if ((MemberIdList != null ? MemberIdList.Length : 0) == 1)
                    {
                        foreach (ObjectId id in IdList)
                        {
                            classMapper = classMapper.LeastCommonSuperMapper(MapperForId(this, id));
                        }
                        int mapperIndex = classMapper[MemberIdList[0]];
                        if (mapperIndex != -1)
                        {
                            TBoldMemberPersistenceMapper memberMapper = classMapper.MemberPersistenceMappers[mapperIndex];
                            if (memberMapper.SupportsPolymorphicFetch)
                            {
                                idsToFetch.Add(IdList);
                            }
                        }
                    }
                }
                // Without the shortcut, the ids of one class go to that class's mapper, and the
                // rest are handled in the next loop pass.
                if (idsToFetch.Count == 0)
                {
                    classMapper = SystemPersistenceMapper.SplitOnClassId(IdList, idsToFetch, otherIds);
                }
                classMapper.PMFetchExactIDList(Databases, idsToFetch, ValueSpace, MemberIdList, FetchMode, TranslationList, fetchStrategy);
                IdList = otherIds;
            }
        }

        /// <summary>
        /// Fetches ids known to be of this class, grouped by timestamp. Each group goes to
        /// PMMultiPurposeRetrieveExactIdList with no FailureList, so this path is not meant for the
        /// compare modes.
        /// </summary>
        public void PMFetchExactIDList(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection IdList, Eco.DataRepresentation.Datablock ValueSpace, int[] MemberIdList, int FetchMode, Eco.DataRepresentation.IdTranslationList TranslationList, FetchStrategy fetchStrategy)
        {
            if (MemberIdList != null)
            {
                MemberIdList = (int[])MemberIdList.Clone();
            }
            if (IdList.Count != 0)
            {
                while (!IdList.IsEmpty)
                {
                    ObjectIdCollection otherIds = new ObjectIdCollection();
                    ObjectIdCollection sameTimeStampIds = new ObjectIdCollection();
                    int timeStamp = SystemPersistenceMapper.SplitOnTimeStamp(IdList, sameTimeStampIds, otherIds);
                    PMMultiPurposeRetrieveExactIdList(Databases, sameTimeStampIds, ValueSpace, MemberIdList, FetchMode, TranslationList, null, timeStamp, fetchStrategy);
                    IdList = otherIds;
                }
            }
        }

        /// <summary>
        /// Writes changes. Versioned classes go through PMTemporalUpdate. Otherwise one UPDATE per
        /// alias and object sets only that alias's dirty stored columns, all inside one SQL batch
        /// that is failed and rethrown on any exception. Custom members update their own data
        /// afterwards.
        /// </summary>
        public void PMUpdate(TDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection IdList, Eco.DataRepresentation.Datablock ValueSpace, Eco.DataRepresentation.Datablock Old_Values, Eco.DataRepresentation.IdTranslationList TranslationList)
        {
            TDatabaseRT databaseRT = Databases.GetDatabaseRT(DbName);
            IDatabase database = databaseRT.Database;
            if (Versioned)
            {
                PMTemporalUpdate(Databases, IdList, ValueSpace, TranslationList);
            }
            else
            {
                if (Old_Values != null)
                {
                    // Old link values are read only for ids that have a link assigned in
                    // ValueSpace.
                    FetchPreviousSingleLinkValues(Databases.Databases, IdList, ValueSpace, Old_Values);
                }
                IExecQuery execQuery = database.GetExecQuery();
                StringCollection sqlLines = new StringCollection();
                try
                {
                    execQuery.StartSqlBatch();
                    try
                    {
                        foreach (AliasDefinition alias in Aliases)
                        {
                            foreach (ObjectId id in IdList)
                            {
                                ObjectContents contents = ValueSpace.GetObjectContents(id);
                                TBoldMemberPersistenceMapperList dirtyMembers = new TBoldMemberPersistenceMapperList();
                                for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
                                {
                                    TBoldMemberPersistenceMapper memberMapper = MemberPersistenceMappers[mapperIndex];
                                    // Only plain stored members on this alias that are not
                                    // database-assigned, not custom, and dirty in this object's
                                    // contents are written.
                                    if (memberMapper != null && Equals(memberMapper.Alias, alias) && memberMapper.IsStoredInObject && !memberMapper.IsDbAssigned && !memberMapper.CustomCreateUpDate && memberMapper.IsDirty(contents))
                                    {
                                        // A dirty member whose columns belong to a key or
                                        // discriminator cannot be changed by UPDATE. Embedded
                                        // single links in that case are left out without error,
                                        // and any other member throws.
                                        if (memberMapper.ColumnsCoveredByKey || memberMapper.ColumnsCoveredByDiscriminator)
                                        {
                                            if (!(memberMapper is TBoldEmbeddedSingleLinkDefaultMapper))
                                            {
                                                throw new System.InvalidOperationException(string.Format(BoldPMConsts.sTriedUpdateColumnMappedAsKey, ExpressionName, memberMapper.ExpressionName));
                                            }
                                        }
                                        else
                                        {
                                            dirtyMembers.Add(memberMapper);
                                        }
                                    }
                                }
                                if (dirtyMembers.Count() > 0)
                                {
                                    StringCollection clauses = new StringCollection();
                                    for (int memberIndex = 0; memberIndex < dirtyMembers.Count(); memberIndex++)
                                    {
                                        for (int columnIndex = 0; columnIndex < dirtyMembers[memberIndex].ColumnReferences.Count; columnIndex++)
                                        {
                                            clauses.Add(string.Format("{0} = :{1}", database.Config.QuoteName(dirtyMembers[memberIndex].ColumnReferences[columnIndex].Column.SqlName), dirtyMembers[memberIndex].ColumnReferences[columnIndex].Column.ParamName));
                                        }
                                    }
                                    execQuery.ClearParams();
                                    sqlLines.Clear();
                                    sqlLines.Add(string.Format("UPDATE {0}", database.Config.QuoteName(alias.Table.SqlName)));
                                    sqlLines.Add(string.Format("SET {0}", EcoSupport.SeparateStringCollection(clauses, ", ", "", "")));
                                    clauses = new StringCollection();
                                    KeyImplementation keyImpl;
                                    // An alias with an id key is matched on its own key columns.
                                    // Other aliases are matched through a subquery over the join
                                    // key, for example Col2 IN (SELECT Col1 FROM MainTable WHERE
                                    // id condition). Ids are translated first, so newly created
                                    // objects are addressed by their stored ids.
                                    if (alias.HasIdKey)
                                    {
                                        clauses.Add(IdMapper.IdToWhereFragment(TranslationList.TranslateToNewId(id), execQuery, alias.IdKey.KeyColumns.CreateStringCollection(AliasMode.amWithAlias, database.Config)));
                                        keyImpl = alias.IdKey;
                                    }
                                    else
                                    {
                                        TKeyJoinPair joinPair = TKeyJoinPair.FindJoinKey(TKeyJoinPair.KeyJoinPairFactory.KeyJoinPairPrototype, MainAlias, alias);
                                        string idCondition = IdMapper.IdToWhereFragment(TranslationList.TranslateToNewId(id), execQuery, MainAlias.IdKey.KeyColumns.CreateStringCollection(AliasMode.amWithAlias, database.Config));
                                        clauses.Add(string.Format("({0} IN (SELECT {1} FROM {2} WHERE {3}))", database.Config.QuoteName(joinPair.Key2.KeyColumns[0].Column.SqlName), database.Config.QuoteName(joinPair.Key1.KeyColumns[0].Column.SqlName), database.Config.QuoteName(MainAlias.Table.SqlName), idCondition));
                                        keyImpl = joinPair.Key2;
                                    }
                                    // Constant columns and discriminator values of the matching
                                    // key are also part of the WHERE clause, so only this class's
                                    // row in a shared table is updated.
                                    foreach (ConstantColumnDefinition constantColumn in keyImpl.ConstantColumns)
                                    {
                                        clauses.Add(string.Format("{0} = :{1}", database.Config.QuoteName(constantColumn.ColumnRef.Column.SqlName), constantColumn.ColumnRef.Column.ParamName));
                                        constantColumn.Mapper.StringToParameter(constantColumn.Value, execQuery.ParamByName(constantColumn.ColumnRef.Column.ParamName));
                                    }
                                    foreach (DiscriminatorImplementation discImpl in keyImpl.DiscriminatorColumns)
                                    {
                                        FillDiscriminatorParameter(discImpl, execQuery);
                                        clauses.Add(string.Format("{0} = :{1}", database.Config.QuoteName(discImpl.ColumnRef.Column.SqlName), discImpl.ColumnRef.Column.ParamName));
                                    }
                                    sqlLines.Add(string.Format("WHERE {0}", EcoSupport.SeparateStringCollection(clauses, " AND ", "", "")));
                                    execQuery.AssignSqlText(EcoSupport.StringsToLines(sqlLines));
                                    // Member values are bound after the SQL text is assigned,
                                    // alongside the key, constant and discriminator parameters set
                                    // above.
                                    ValuesToParamsByMemberList(id, ValueSpace, execQuery, dirtyMembers, TranslationList, Databases);
                                    execQuery.ExecSql();
                                }
                            }
                        }
                        execQuery.EndSqlBatch();
                    }
                    catch (System.Exception)
                    {
                        execQuery.FailSqlBatch();
                        throw;
                    }
                }
                finally
                {
                    database.ReleaseExecQuery(execQuery);
                }
                // Custom update members run after the batch has been ended and the exec query
                // released.
                for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
                {
                    TBoldMemberPersistenceMapper memberMapper = MemberPersistenceMappers[mapperIndex];
                    if (MemberPersistenceMappers[mapperIndex] != null && memberMapper.IsStoredInObject && memberMapper.CustomCreateUpDate)
                    {
                        memberMapper.PMUpdate(database, IdList, ValueSpace, TranslationList);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each listed member's value from the dataset's current row into the object
        /// contents. Link values with open class go to RequiresExactification.
        /// </summary>
        public void ValuesFromFieldsByMemberList(Eco.DataRepresentation.ObjectContents ObjContents, TInexactIdList RequiresExactification, Eco.Persistence.Connection.IDataSet DataSet, TBoldMemberPersistenceMapperList MemberList)
        {
            for (int memberIndex = 0; memberIndex < MemberList.Count(); memberIndex++)
            {
                MemberList[memberIndex].ValueFromQuery(ObjContents, RequiresExactification, DataSet);
            }
        }

        /// <summary>
        /// Binds each listed member's value for Id to the query's parameters, translating
        /// referenced ids through TranslationList.
        /// </summary>
        public void ValuesToParamsByMemberList(Eco.DataRepresentation.ObjectId Id, Eco.DataRepresentation.Datablock ValueSpace, IExecQuery Query, TBoldMemberPersistenceMapperList memberList, Eco.DataRepresentation.IdTranslationList TranslationList, TDatabaseCollection Databases)
        {
            for (int memberIndex = 0; memberIndex < memberList.Count(); memberIndex++)
            {
                memberList[memberIndex].ValueToQuery(ValueSpace.GetObjectContents(Id), ValueSpace, Query, TranslationList, Databases);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of this class's and all its subclasses' values for one
        /// discriminator, quoting them when the discriminator is a string type. Classes without a
        /// value add nothing, so a subtree where no class has a value returns "".
        /// </summary>
        public string GetDiscriminatorValuesForSubtree(DiscriminatorImplementation DiscriminatorImpl)
        {
            DiscriminatorValue ownValue = DiscriminatorImpl.Discriminator.DiscriminatorValuesByClassId(TopSortedIndex);
            StringBuilder values = new StringBuilder();
            if (ownValue != null)
            {
                if (DiscriminatorImpl.Discriminator.IsStringType)
                {
                    values.Append('\'');
                }
                values.Append(ownValue.Value);
                if (DiscriminatorImpl.Discriminator.IsStringType)
                {
                    values.Append('\'');
                }
            }
            for (int subClassIndex = 0; subClassIndex < DirectSubClasses.Count(); subClassIndex++)
            {
                string subClassValues = DirectSubClasses[subClassIndex].GetDiscriminatorValuesForSubtree(DiscriminatorImpl);
                if (subClassValues != "" && values.Length > 0)
                {
                    values.Append(", ");
                }
                values.Append(subClassValues);
            }
            return values.ToString();
        }

        /// <summary>
        /// Collects the named result columns, in the order of ColumnReferences.
        /// </summary>
        public Eco.Persistence.Connection.IField[] ExtractFields(Eco.Persistence.Connection.IQuery Query, Eco.Persistence.ORMapping.ColumnReferenceCollection ColumnReferences)
        {
            IField[] fields = new IField[ColumnReferences.Count];
            for (int columnIndex = 0; columnIndex < ColumnReferences.Count; columnIndex++)
            {
                fields[columnIndex] = Query.FieldByName(ColumnReferences[columnIndex].Column.Name);
            }
            return fields;
        }

        /// <summary>
        /// Maps a member index to its mapper's position. Indexes within the table come from
        /// fMemberMapperIndexByMemberIndex. Negative indexes, which the table does not hold, are
        /// found by scanning for a mapper with that MemberIndex. Anything else gives -1; with 5
        /// features, index 7 returns -1.
        /// </summary>
        public int GetMemberMapperIndexByMemberIndex([System.Runtime.InteropServices.In] int MemberIndex)
        {
            int result;
            if (MemberIndex >= 0 && MemberIndex < (fMemberMapperIndexByMemberIndex != null ? fMemberMapperIndexByMemberIndex.Length : 0))
            {
                result = fMemberMapperIndexByMemberIndex[MemberIndex];
            }
            else if (MemberIndex < 0)
            {
                result = -1;
                for (int mapperIndex = 0; mapperIndex < MemberPersistenceMappers.Count(); mapperIndex++)
                {
                    if (MemberPersistenceMappers[mapperIndex].MemberIndex == MemberIndex)
                    {
                        result = mapperIndex;
                        break;
                    }
                }
            }
            else
            {
                result = -1;
            }
            return result;
        }

        [Browsable(false)]
        public string ExpressionName
        {
            get { return fExpressionName; }
        }

        [Browsable(false)]
        public bool HasSubClasses
        {
            get { return fHasSubclasses; }
        }

        [Browsable(false)]
        public bool IsLinkClass
        {
            get { return fIsLinkClass; }
        }

        /// <summary>
        /// Null unless the class is an association class.
        /// </summary>
        [Browsable(false)]
        public TBoldMemberPersistenceMapper LinkClassRole1
        {
            get { return GetLinkClassRole1(); }
        }

        [Browsable(false)]
        public TBoldMemberPersistenceMapper LinkClassRole2
        {
            get { return GetLinkClassRole2(); }
        }

        [Browsable(false)]
        public Eco.Persistence.ORMapping.AliasDefinition MainAlias
        {
            get { return fMainAlias; }
        }

        /// <summary>
        /// Translates a member index into a position in MemberPersistenceMappers, or -1 when there
        /// is no mapper.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("MemberMapperIndexByMemberIndex")]
        [Browsable(false)]
        public int this[[System.Runtime.InteropServices.In] int MemberIndex]
        {
            get { return GetMemberMapperIndexByMemberIndex(MemberIndex); }
        }

        [Browsable(false)]
        public TBoldMemberPersistenceMapperList MemberPersistenceMappers
        {
            get { return fMemberPersistenceMappers; }
        }

        [Browsable(false)]
        public TBoldObjectPersistenceMapper SuperClass
        {
            get { return fSuperClass; }
        }

        [Browsable(false)]
        public TBoldObjectPersistenceMapperList DirectSubClasses
        {
            get { return fDirectSubClasses; }
        }

        [Browsable(false)]
        public TBoldObjectPersistenceMapperList AllSubClassesIncludingSelf
        {
            get { return fAllSubClassesIncludingSelf; }
        }

        [Browsable(false)]
        public TBoldSystemPersistenceMapper SystemPersistenceMapper
        {
            get { return fSystemPersistenceMapper; }
        }

        [Browsable(false)]
        public int TopSortedIndex
        {
            get { return fTopSortedIndex; }
        }

        [Browsable(false)]
        public bool Versioned
        {
            get { return fVersioned; }
        }

        /// <summary>
        /// Own aliases followed by inherited ones. It is null until BuildMappingStructs has run.
        /// </summary>
        [Browsable(false)]
        public Eco.Persistence.ORMapping.AliasCollection Aliases
        {
            get { return fAllAliases; }
        }

        [Browsable(false)]
        public Eco.Persistence.ORMapping.DiscriminatorDefCollection Discriminators
        {
            get { return fAllDiscriminatorDefs; }
        }

        [Browsable(false)]
        public Eco.Persistence.ORMapping.KeyDefinitionCollection KeyDefinitions
        {
            get { return fAllKeyDefinitions; }
        }

        /// <summary>
        /// Returns this class's id mapper, or the nearest superclass's. A mapper found up the chain
        /// is cached in fIdMapper for later calls.
        /// </summary>
        [Browsable(false)]
        public IKeyMapper IdMapper
        {
            get
            {
                IKeyMapper result = fIdMapper;
                if (result == null && SuperClass != null)
                {
                    result = SuperClass.IdMapper;
                    if (result != null)
                    {
                        fIdMapper = result;
                    }
                }
                return result;
            }
        }

        [Browsable(false)]
        public Eco.Persistence.ORMapping.KeyDefinition IdKey
        {
            get { return fIdKey; }
        }

        [Browsable(false)]
        public bool IsAbstract
        {
            get { return fIsAbstract; }
        }

        [Browsable(false)]
        public Eco.Persistence.ORMapping.AliasDefinition StartTimeAlias
        {
            get { return fStartTimeAlias; }
        }

        [Browsable(false)]
        public Eco.Persistence.ORMapping.AliasDefinition StopTimeAlias
        {
            get { return fStopTimeAlias; }
        }

        [Browsable(false)]
        public bool HasAbstractMembers
        {
            get { return fHasAbstractMembers; }
        }

        [Browsable(false)]
        public bool IntroducesIdMapper
        {
            get { return fIntroducesIdMapper; }
        }

        [Browsable(false)]
        public StaticDependencyEquivalenceGroup EquivalenceGroup
        {
            get { return fEquivalenceGroup; }

            set { fEquivalenceGroup = value; }
        }

        [Browsable(false)]
        public bool HasEmbeddedSingleLinks
        {
            get { return fHasEmbeddedSingleLinks; }
        }

        [Browsable(false)]
        public bool HasSecondaryKeyLinks
        {
            get { return fHasSecondaryKeyLinks; }

            set { fHasSecondaryKeyLinks = value; }
        }

        [Browsable(false)]
        public bool AllSubclassesHasSameKeyDef
        {
            get { return fAllSubclassesHasSameKeyDef; }

            set { fAllSubclassesHasSameKeyDef = value; }
        }

        /// <summary>
        /// "&lt;UNKNOWN&gt;" when the constructor could not resolve a database.
        /// </summary>
        [Browsable(false)]
        public string DbName
        {
            get { return fDbName; }
        }

        [Browsable(false)]
        public IClass UmlClass
        {
            get { return fUmlClass; }
        }

        [Browsable(false)]
        public bool ExtentRequiresDiscriminator
        {
            get { return fExtentRequiresDiscriminator; }
        }

        /// <summary>
        /// Free, ClassType and the static class-reference helpers below forward directly to
        /// TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(DelphiClassType))]
        public DelphiClassType ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(MapperClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(MapperClassRef Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(DelphiClassType))]
        public static DelphiClassType ClassParent(MapperClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(MapperClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(MapperClassRef Self, DelphiClassType AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MapperClassRef Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(MapperClassRef Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces BoldPMappers' static initialisation to run before this type is used, since its
        /// constants such as the fetch modes and member indexes are read throughout.
        /// </summary>
        static TBoldObjectPersistenceMapper()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BoldPMappers).TypeHandle);
        }

        /// <summary>
        /// Walks down from ObjectMapper and records each mapper that has more aliases than Self,
        /// without descending below it. Mappers with the same alias count are passed over, and
        /// their subclasses are checked instead.
        /// </summary>
        private static void CollectExtendingMappers([System.Runtime.InteropServices.In] ref ExtendingMappersCollector collector, [System.Runtime.InteropServices.In] TBoldObjectPersistenceMapper Self, TBoldObjectPersistenceMapper ObjectMapper)
        {
            if (ObjectMapper.Aliases.Count > Self.Aliases.Count)
            {
                collector.ExtendingMappers.Add(ObjectMapper);
            }
            else
            {
                for (int subClassIndex = 0; subClassIndex < ObjectMapper.DirectSubClasses.Count(); subClassIndex++)
                {
                    CollectExtendingMappers(ref collector, Self, ObjectMapper.DirectSubClasses[subClassIndex]);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any value of the discriminator belongs to a class whose ClassId
        /// is at least holder.ClassId. A discriminator with no values gives false.
        /// </summary>
        private static bool HasDiscriminatorValueAtOrAbove([System.Runtime.InteropServices.In] ref ClassIdHolder holder, Eco.Persistence.ORMapping.DiscriminatorDef DiscDef, int TopSortedIndex)
        {
            bool found = false;
            System.Collections.IEnumerator values = DiscDef.Values.GetEnumerator();
            while (!found && values.MoveNext())
            {
                if (((DiscriminatorValue)values.Current).Class_.ClassId >= holder.ClassId)
                {
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// Looks up the mapper for an id by using its ClassId as an index into the system mapper's
        /// table.
        /// </summary>
        private static TBoldObjectPersistenceMapper MapperForId([System.Runtime.InteropServices.In] TBoldObjectPersistenceMapper Self, Eco.DataRepresentation.ObjectId Id)
        {
            return Self.SystemPersistenceMapper.ObjectPersistenceMappers[Id.ClassId];
        }

        /// <summary>
        /// Sends custom-fetch members to the custom list and the others to the default list. A null
        /// target list makes that kind of member be dropped.
        /// </summary>
        private static void AddToFetchList([System.Runtime.InteropServices.In] ref MemberFetchLists fetchLists, TBoldMemberPersistenceMapper MemberMapper)
        {
            if (MemberMapper.CustomFetch && fetchLists.CustomFetchMemberList != null)
            {
                fetchLists.CustomFetchMemberList.Add(MemberMapper);
            }
            else if (!MemberMapper.CustomFetch && fetchLists.DefaultFetchMemberList != null)
            {
                fetchLists.DefaultFetchMemberList.Add(MemberMapper);
            }
        }

        /// <summary>
        /// Null mappers are ignored. Delayed-fetch members are taken only when an explicit member
        /// list is present.
        /// </summary>
        private static void AddMemberToFetchLists([System.Runtime.InteropServices.In] ref MemberFetchLists fetchLists, TBoldMemberPersistenceMapper MemberMapper)
        {
            if (MemberMapper != null)
            {
                int[] memberIdList = fetchLists.MemberIdList;
                if ((memberIdList != null ? memberIdList.Length : 0) > 0 || !MemberMapper.DelayedFetch)
                {
                    AddToFetchList(ref fetchLists, MemberMapper);
                }
            }
        }

        /// <summary>
        /// Inserts one row per sorted id into one alias table using a single parameterised INSERT
        /// inside an SQL batch. Columns come in this order: key columns (except auto-increment and
        /// fully member-covered ones), constant columns, discriminators, member columns, then time
        /// columns. After each insert, generated auto-increment keys are read back and recorded as
        /// translations.
        /// </summary>
        private static void InsertAliasRows([System.Runtime.InteropServices.In] ref CreateContext context, [System.Runtime.InteropServices.In] TBoldObjectPersistenceMapper Self, Eco.Persistence.ORMapping.AliasDefinition Alias, IExecQuery aQuery, TDatabaseRT DatabaseRT, Eco.DataRepresentation.ObjectIdList SortedIdList)
        {
            StringCollection sqlLines = new StringCollection();
            SqlDatabaseConfig config = DatabaseRT.Database.Config;
            TBoldMemberPersistenceMapperList insertMembers = new TBoldMemberPersistenceMapperList();
            for (int mapperIndex = 0; mapperIndex < Self.MemberPersistenceMappers.Count(); mapperIndex++)
            {
                TBoldMemberPersistenceMapper memberMapper = Self.MemberPersistenceMappers[mapperIndex];
                // Only plain stored members of this alias are inserted. Database-assigned, custom
                // and discriminator-covered members are left out.
                if (memberMapper != null && memberMapper.IsStoredInObject && !memberMapper.IsDbAssigned && !memberMapper.CustomCreateUpDate && Equals(memberMapper.Alias, Alias) && !memberMapper.ColumnsCoveredByDiscriminator)
                {
                    insertMembers.Add(memberMapper);
                }
            }
            StringCollection columnNames = new StringCollection();
            StringCollection paramNames = new StringCollection();
            sqlLines.Clear();
            aQuery.ClearParams();
            foreach (KeyImplementation keyImpl in Alias.Keys)
            {
                // Auto-increment keys are generated by the database, and fully member-covered keys
                // are already written as member columns, so neither is listed here.
                if (!keyImpl.AutoInc && keyImpl.ColumnsCoveredByMember != KeyCoverage.kcFull)
                {
                    for (int columnIndex = 0; columnIndex < keyImpl.KeyColumns.Count; columnIndex++)
                    {
                        columnNames.Add(config.QuoteName(keyImpl.KeyColumns[columnIndex].Column.SqlName));
                        paramNames.Add(keyImpl.KeyColumns[columnIndex].Column.ParamName);
                    }
                }
            }
            foreach (KeyImplementation keyImpl in Alias.Keys)
            {
                foreach (ConstantColumnDefinition constantColumn in keyImpl.ConstantColumns)
                {
                    columnNames.Add(config.QuoteName(constantColumn.ColumnRef.Column.SqlName));
                    paramNames.Add(constantColumn.ColumnRef.Column.ParamName);
                }
            }
            foreach (DiscriminatorImplementation discImpl in Alias.Discriminators)
            {
                columnNames.Add(config.QuoteName(discImpl.ColumnRef.Column.SqlName));
                paramNames.Add(discImpl.ColumnRef.Column.ParamName);
            }
            for (int memberIndex = 0; memberIndex < insertMembers.Count(); memberIndex++)
            {
                for (int columnIndex = 0; columnIndex < insertMembers[memberIndex].ColumnReferences.Count; columnIndex++)
                {
                    columnNames.Add(config.QuoteName(insertMembers[memberIndex].ColumnReferences[columnIndex].Column.SqlName));
                    paramNames.Add(insertMembers[memberIndex].ColumnReferences[columnIndex].Column.ParamName);
                }
            }
            if (Alias.StartTimeColumn != null)
            {
                columnNames.Add(config.QuoteName(Alias.StartTimeColumn.Column.SqlName));
                paramNames.Add(Alias.StartTimeColumn.Column.ParamName);
            }
            if (Alias.StopTimeColumn != null)
            {
                columnNames.Add(config.QuoteName(Alias.StopTimeColumn.Column.SqlName));
                paramNames.Add(Alias.StopTimeColumn.Column.ParamName);
            }
            sqlLines.Add(string.Format("INSERT INTO {0} ({1}) ", config.QuoteName(Alias.Table.SqlName), EcoSupport.SeparateStringCollection(columnNames, ", ", "", "")));
            // Each parameter name is prefixed with a colon to form the VALUES placeholders.
            for (int paramIndex = 0; paramIndex < paramNames.Count; paramIndex++)
            {
                paramNames[paramIndex] = string.Format(":{0}", paramNames[paramIndex]);
            }
            sqlLines.Add(string.Format("VALUES ({0}) ", EcoSupport.SeparateStringCollection(paramNames, ", ", "", "")));
            aQuery.AssignSqlText(EcoSupport.StringsToLines(sqlLines));
            aQuery.StartSqlBatch();
            try
            {
                foreach (ObjectId id in SortedIdList)
                {
                    foreach (KeyImplementation keyImpl in Alias.Keys)
                    {
                        if (!keyImpl.AutoInc && keyImpl.ColumnsCoveredByMember != KeyCoverage.kcFull)
                        {
                            ObjectId keyId;
                            IKeyMapper keyMapper;
                            // The id key is bound from the translated object id. Other keys are
                            // built from the object's attributes through that key's own mapper,
                            // using the member indexes registered for the key.
                            if (Alias.HasIdKey && Equals(keyImpl, Alias.IdKey))
                            {
                                keyId = context.TranslationList.TranslateToNewId(id);
                                keyMapper = Self.IdMapper;
                            }
                            else
                            {
                                ObjectContents contents = context.ValueSpace.GetObjectContents(id);
                                keyMapper = keyImpl.Key.KeyMapper;
                                keyId = keyMapper.NewIdFromAttributes(contents, Self.MemberIndexListForKeyDefinition(keyImpl.Key), context.TranslationList);
                            }
                            IDataParameter[] keyParameters = new IDataParameter[keyImpl.KeyColumns.Count];
                            for (int columnIndex = 0; columnIndex < keyImpl.KeyColumns.Count; columnIndex++)
                            {
                                keyParameters[columnIndex] = aQuery.ParamByName(keyImpl.KeyColumns[columnIndex].Column.ParamName);
                            }
                            keyMapper.IdToParameters(keyId, keyParameters);
                        }
                    }
                    foreach (DiscriminatorImplementation discImpl in Alias.Discriminators)
                    {
                        Self.FillDiscriminatorParameter(discImpl, aQuery);
                    }
                    foreach (KeyImplementation keyImpl in Alias.Keys)
                    {
                        foreach (ConstantColumnDefinition constantColumn in keyImpl.ConstantColumns)
                        {
                            IDataParameter constantParameter = aQuery.ParamByName(constantColumn.ColumnRef.Column.ParamName);
                            constantColumn.Mapper.StringToParameter(constantColumn.Value, constantParameter);
                        }
                    }
                    Self.ValuesToParamsByMemberList(id, context.ValueSpace, aQuery, insertMembers, context.TranslationList, context.Databases);
                    // Versioned rows start at the current timestamp, which needs a timestamp
                    // table, and stay open with int.MaxValue as their stop value. Rows of
                    // non-versioned classes get start 0.
                    if (Alias.StartTimeColumn != null)
                    {
                        IDataParameter timeParameter = aQuery.ParamByName(Alias.StartTimeColumn.Column.ParamName);
                        timeParameter.DbType = DbType.Int32;
                        if (Self.Versioned)
                        {
                            if (!DatabaseRT.Database.Config.UseTimestampTable)
                            {
                                throw new System.InvalidOperationException(InterfacesStringRes.sUMVUseTimeStampRequired);
                            }
                            timeParameter.Value = DatabaseRT.CurrentTimeStamp;
                        }
                        else
                        {
                            timeParameter.Value = 0;
                        }
                        if (Alias.StopTimeColumn != null)
                        {
                            timeParameter = aQuery.ParamByName(Alias.StopTimeColumn.Column.ParamName);
                            timeParameter.DbType = DbType.Int32;
                            timeParameter.Value = int.MaxValue;
                        }
                    }
                    aQuery.ExecSql();
                    // After each row, a generated key is read back with the mapper's retrieval
                    // query and turned into an id of this class at the current version
                    // (int.MaxValue). The temporary id is recorded as translating to it.
                    foreach (KeyImplementation keyImpl in Alias.Keys)
                    {
                        if (keyImpl.AutoInc)
                        {
                            IKeyMapper autoIncMapper = keyImpl.Key.KeyMapper;
                            IField[] autoIncFields = new IField[1];
                            IQuery valueQuery = DatabaseRT.Database.GetQuery();
                            try
                            {
                                valueQuery.AssignSqlText(((IAutoIncIdMapper)autoIncMapper).GetAutoIncValueRetrievalQuery(DatabaseRT.Database.Config.QuoteName(Alias.Table.SqlName), DatabaseRT.Database.Config.QuoteName(keyImpl.KeyColumns[0].Column.SqlName)));
                                valueQuery.Open();
                                autoIncFields[0] = valueQuery[0];
                            }
                            finally
                            {
                                valueQuery.Close();
                                DatabaseRT.Database.ReleaseQuery(valueQuery);
                            }
                            ObjectId newId = Self.IdMapper.IdFromFields(autoIncFields, Self.IdKey.Attributemappings, Self.TopSortedIndex, int.MaxValue);
                            context.TranslationList.AddTranslation(id, newId);
                        }
                    }
                }
                aQuery.EndSqlBatch();
            }
            catch (System.Exception)
            {
                aQuery.FailSqlBatch();
                throw;
            }
        }

        /// <summary>
        /// Deletes one block of ids from one alias table. An alias with an id key is matched
        /// directly; other aliases are matched through a subquery over their join key to the main
        /// alias. Discriminator columns of the chosen key are added to the condition.
        /// </summary>
        private static void DeleteAliasRows([System.Runtime.InteropServices.In] TBoldObjectPersistenceMapper Self, Eco.Persistence.ORMapping.AliasDefinition Alias, Eco.DataRepresentation.ObjectIdCollection IdListBlock, IExecQuery aQuery, Eco.Persistence.Configuration.SqlDatabaseConfig Config)
        {
            StringCollection conditions = new StringCollection();
            KeyImplementation keyImpl;
            if (Alias.HasIdKey)
            {
                conditions.Add(Self.IdMapper.IdListToWhereFragment(IdListBlock, aQuery, Alias.IdKey.KeyColumns.CreateStringCollection(AliasMode.amWithAlias, Config)));
                keyImpl = Alias.IdKey;
            }
            else
            {
                TKeyJoinPair joinPair = TKeyJoinPair.FindJoinKey(TKeyJoinPair.KeyJoinPairFactory.KeyJoinPairPrototype, Self.MainAlias, Alias);
                string idCondition = Self.IdMapper.IdListToWhereFragment(IdListBlock, aQuery, Self.MainAlias.IdKey.KeyColumns.CreateStringCollection(AliasMode.amWithAlias, Config));
                conditions.Add(string.Format("({0} IN (SELECT {1} FROM {2} WHERE {3}))", Config.QuoteName(joinPair.Key2.KeyColumns[0].Column.SqlName), Config.QuoteName(joinPair.Key1.KeyColumns[0].Column.SqlName), Config.QuoteName(Self.MainAlias.Table.SqlName), idCondition));
                keyImpl = joinPair.Key2;
            }
            foreach (DiscriminatorImplementation discImpl in keyImpl.DiscriminatorColumns)
            {
                conditions.Add(string.Format("{0} = :{1}", Config.QuoteName(discImpl.ColumnRef.Column.SqlName), discImpl.ColumnRef.Column.ParamName));
                Self.FillDiscriminatorParameter(discImpl, aQuery);
            }
            aQuery.AssignSqlText(string.Format("DELETE FROM {0} WHERE {1}", Config.QuoteName(Alias.Table.SqlName), EcoSupport.SeparateStringCollection(conditions, " AND ", "", "")));
            aQuery.ExecSql();
            // Parameters are cleared after each DELETE, because the same exec query is reused for
            // the next alias.
            aQuery.ClearParams();
        }
    }
}
