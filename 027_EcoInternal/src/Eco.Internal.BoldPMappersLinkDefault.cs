/*
 * Loads a non-embedded link member: for each owning object, it finds the rows of the other class's
 * table whose embedded link columns point back to it. PMFetch checks that the ids share one class
 * and one timestamp, then sends them in blocks to ProcessSQL, which builds and runs a select
 * through the closest end's embedded link mapper and turns each row into a LinkIdInfo. The
 * collected rows are sorted, any inexact ids are resolved through Exactify and translated, and
 * ProcessResult groups the rows per owner. ProcessLinkedObject then either stores each group into
 * the owner's contents or, in optimistic locking mode, compares it with the stored value. For
 * indirect links each row also carries the id read from a second embedded link on the closest end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Elrevia.Delphi;
using Eco.Collections;

namespace Eco.Internal
{
    [Elrevia.Delphi.TUnitNameAttribute("Eco.Internal.BoldPMappersLinkDefault")]
    public abstract class TBoldNonEmbeddedLinkDefaultMapper : Eco.Internal.TBoldLinkDefaultMapper
    {
        /// <summary>
        /// The fetch mode in which ProcessLinkedObject compares the fetched lists with the values
        /// already held, instead of storing them.
        /// </summary>
        private const int OptimisticLockingFetchMode = 2;

        /// <summary>
        /// Member index on the closest-end mapper of the embedded single link that points back to
        /// the owner; GetClosestOtherEndMemberMapperIndex converts it to a position in
        /// MemberPersistenceMappers.
        /// </summary>
        internal int fClosestOtherEndMemberIndex;
        /// <summary>
        /// Index into ObjectPersistenceMapper.Mappers of the class whose table holds the embedded
        /// link columns.
        /// </summary>
        internal int fClosestOtherEndObjectMapperIndex;
        /// <summary>
        /// When true, the closest end is an intermediate object and each row also yields a remote
        /// id through RemoteInnerLinkMapper.
        /// </summary>
        internal bool fIsIndirect;
        /// <summary>
        /// Member index, on the closest-end mapper, of the embedded link leading on to the remote
        /// end; read only when fIsIndirect is set.
        /// </summary>
        internal int fRemoteInnerLinkMemberIndex;
        /// <summary>
        /// Index into Mappers of the remote end; GetOtherEndObjectMapper also resolves through it,
        /// so OtherEndObjectMapper is this mapper.
        /// </summary>
        internal int fRemoteOtherEndObjectMapperIndex;

        /// <summary>
        /// Called per owner in optimistic locking mode with the freshly fetched lists; returning
        /// false records the owner in the failure list.
        /// </summary>
        protected abstract bool CompareValuesToLists(Eco.DataRepresentation.ObjectId OwningId, Eco.DataRepresentation.AssociationEnd MemberInterface, Eco.DataRepresentation.ObjectIdList ListOfClosestEnd, Eco.DataRepresentation.ObjectIdList ListOfRemoteEnd, Eco.DataRepresentation.IdTranslationList TranslationList);

        /// <summary>
        /// Called per owner in the other fetch modes to write the fetched closest and remote id
        /// lists into the member at MemberIndex.
        /// </summary>
        protected abstract void StuffValuesFromLists(Eco.DataRepresentation.ObjectContents ObjContents, int MemberIndex, Eco.DataRepresentation.ObjectIdList ListOfClosestEnd, Eco.DataRepresentation.ObjectIdList ListOfRemoteEnd);

        public abstract Eco.Internal.TBoldObjectPersistenceMapper GetLinkClassObjectMapper();

        public abstract bool GetIsOrdered();

        internal int ClosestOtherEndObjectMapperIndex => this.fClosestOtherEndObjectMapperIndex;

        private int GetClosestOtherEndMemberMapperIndex()
        {
            // Member indices and member mapper indices differ, so the closest mapper translates
            // one into the other.
            return this.ClosestOtherEndObjectMapper.GetMemberMapperIndexByMemberIndex(this.fClosestOtherEndMemberIndex);
        }

        /// <summary>
        /// Runs one select for a block of owner ids and appends one LinkIdInfo per returned row to
        /// resultList. Ids needing class resolution go into RequiresExactification, and in a deep
        /// fetch the other end's member values are written into Valuespace as rows are read.
        /// </summary>
        private void ProcessSQL(
            Eco.Persistence.Connection.IDatabaseCollection Databases,
            Eco.Persistence.Connection.IQuery Query,
            System.Collections.ArrayList resultList,
            int TimeStamp,
            Eco.DataRepresentation.ObjectIdCollection IdList,
            Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper EmbeddingMapper,
            Eco.Internal.TInexactIdList RequiresExactification,
            Eco.DataRepresentation.IdTranslationList TranslationList,
            int FetchMode,
            Eco.DataRepresentation.Datablock Valuespace,
            Eco.Framework.FetchStrategy fetchStrategy)
        {
            // Without a mapping struct this class has no table of its own for the link, so the
            // same member's alias mapper in each direct subclass is processed recursively with the
            // same arguments.
            if (!EmbeddingMapper.HasMappingStruct)
            {
                int SubClassCount = EmbeddingMapper.ObjectPersistenceMapper.DirectSubClasses.Count();
                for (int SubClassIndex = 0; SubClassIndex < SubClassCount; SubClassIndex++)
                {
                    Eco.Internal.TBoldObjectPersistenceMapper SubClassMapper = EmbeddingMapper.ObjectPersistenceMapper.DirectSubClasses[SubClassIndex];
                    Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper AliasMapper = (Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper)SubClassMapper.MemberPersistenceMappers[SubClassMapper.GetMemberMapperIndexByMemberIndex(EmbeddingMapper.MemberIndex)];
                    this.ProcessSQL(Databases, Query, resultList, TimeStamp, IdList, AliasMapper, RequiresExactification, TranslationList, FetchMode, Valuespace, fetchStrategy);
                }
            }
            else
            {
                Eco.DataRepresentation.ObjectIdCollection FetchList;
                Eco.Persistence.IKeyMapper KeyMapper = null;
                // When the link refers to its owner by a key other than the id, the owners are
                // fetched shallowly first so their key attributes can be read and turned into the
                // ids the link columns hold.
                if (!EmbeddingMapper.Key.IsId)
                {
                    Eco.DataRepresentation.Datablock TempDatablock = new Eco.DataRepresentation.Datablock();
                    int[] TempListOfMapperIndices = new int[0];
                    // Empty mapper index array: only the owners' key attributes are needed, not
                    // their members.
                    this.ObjectPersistenceMapper.PMFetchPolymorphIdList(Databases, IdList, TempDatablock, TempListOfMapperIndices, Eco.Internal.Units.BoldPMappers.fmNormal, TranslationList, Eco.Framework.FetchStrategy.Shallow);
                    FetchList = new Eco.DataRepresentation.ObjectIdCollection();
                    foreach (object IdItem in IdList)
                    {
                        Eco.DataRepresentation.ObjectId DerivedId = IdItem as Eco.DataRepresentation.ObjectId;
                        Eco.DataRepresentation.ObjectContents DocumentContents = TempDatablock.GetObjectContents(DerivedId);
                        KeyMapper = EmbeddingMapper.Key.KeyMapper;
                        // Example: an owner whose key attribute is a code yields a new id built
                        // from that code; that id, not the owner's own id, is matched against the
                        // link columns.
                        Eco.DataRepresentation.ObjectId NewId = KeyMapper.NewIdFromAttributes(DocumentContents, this.ObjectPersistenceMapper.MemberIndexListForKeyDefinition(EmbeddingMapper.Key), TranslationList);
                        FetchList.Add(NewId);
                    }
                }
                else
                {
                    // Key is the id, so owner ids match the link columns directly.
                    FetchList = IdList;
                    KeyMapper = this.ObjectPersistenceMapper.IdMapper;
                }
                // The database of the embedding mapper's class supplies the SQL configuration,
                // such as name quoting, for the select.
                Eco.Persistence.Connection.IDatabase IdDb = Databases.GetDatabase(EmbeddingMapper.ObjectPersistenceMapper.DbName);
                Eco.Persistence.TSelectQuery InitialQuery = new Eco.Persistence.TSelectQuery(IdDb.Config);
                // Row ids are read from the alias's id key, so an alias without one cannot be
                // processed.
                if (!EmbeddingMapper.Alias.HasIdKey)
                {
                    throw new System.NotImplementedException(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sLinkInAliasWithoutIDKeyNotSupported"));
                }
                Eco.Persistence.ORMapping.KeyDefinition KeyDef = EmbeddingMapper.Alias.IdKey.Key;
                // The embedding columns hold the owner reference; reading them back gives each
                // row's ObjectId.
                InitialQuery.Columns.AddRange(EmbeddingMapper.ColumnReferences);
                // For an indirect link the inner link's columns supply the remote id of each row.
                if (this.IsIndirect)
                {
                    InitialQuery.Columns.AddRange(this.RemoteInnerLinkMapper.ColumnReferences);
                }
                // Versioned classes restrict rows to the versions valid at TimeStamp through the
                // start and stop time columns.
                if (EmbeddingMapper.ObjectPersistenceMapper.Versioned)
                {
                    InitialQuery.SetTimeStampCondition(TimeStamp, EmbeddingMapper.ObjectPersistenceMapper.StartTimeAlias, EmbeddingMapper.ObjectPersistenceMapper.StopTimeAlias);
                }
                TBoldMemberPersistenceMapperList AdditionalMembers = new TBoldMemberPersistenceMapperList();
                bool AdvancedFetch;
                Eco.Persistence.TSelectQuery ChainQuery;
                // Other-end member values come with the link only in a deep fetch at the normal
                // fetch mode; otherwise only ids are read.
                if (fetchStrategy == Eco.Framework.FetchStrategy.Deep && FetchMode == Eco.Internal.Units.BoldPMappers.fmNormal)
                {
                    // A direct link's rows are the other-end objects themselves, so their columns
                    // go into the same query; an indirect link needs a separate query for the
                    // remote table, joined in below.
                    if (this.IsIndirect)
                    {
                        ChainQuery = new Eco.Persistence.TSelectQuery(IdDb.Config);
                    }
                    else
                    {
                        ChainQuery = InitialQuery;
                    }
                    int[] TempListOfMapperIndices2 = new int[0];
                    // Lists the other end's members that the fetch mode loads.
                    this.OtherEndObjectMapper.BuildMemberFetchLists(TempListOfMapperIndices2, AdditionalMembers, (TBoldMemberPersistenceMapperList)null, FetchMode);
                    TBoldMemberPersistenceMapperList ColMembers = new TBoldMemberPersistenceMapperList();
                    int MemberCount = AdditionalMembers.Count();
                    for (int MemberIndexInList = 0; MemberIndexInList < MemberCount; MemberIndexInList++)
                    {
                        Eco.Internal.TBoldMemberPersistenceMapper MO = AdditionalMembers[MemberIndexInList];
                        // Members without columns cannot be read from this select and are dropped
                        // from the list used later.
                        if ((MO.ColumnReferences != null) && (MO.ColumnReferences.Count > 0))
                        {
                            ColMembers.Add(MO);
                            int ColumnCount = MO.ColumnReferences.Count;
                            for (int ColumnIndex = 0; ColumnIndex < ColumnCount; ColumnIndex++)
                            {
                                ChainQuery.Columns.Add(MO.ColumnReferences[ColumnIndex]);
                            }
                        }
                    }
                    AdditionalMembers = ColMembers;
                    // If no member has columns, the deep fetch falls back to reading ids only.
                    AdvancedFetch = AdditionalMembers.Count() > 0;
                    if ((this.IsIndirect) & AdvancedFetch)
                    {
                        if (this.OtherEndObjectMapper.Versioned)
                        {
                            ChainQuery.SetTimeStampCondition(TimeStamp, this.OtherEndObjectMapper.StartTimeAlias, this.OtherEndObjectMapper.StopTimeAlias);
                        }
                        // The join key pairs the inner link's key columns on the embedding alias
                        // with the remote key, so remote columns line up with each link row.
                        Eco.Persistence.ORMapping.KeyImplementation JoinKey = new Eco.Persistence.ORMapping.KeyImplementation(EmbeddingMapper.Alias);
                        JoinKey.KeyColumns.AddRange(this.RemoteInnerLinkMapper.KeyColumns);
                        InitialQuery.AddColumnsFromQuery(ChainQuery, JoinKey, this.RemoteInnerLinkMapper.Key);
                    }
                }
                else
                {
                    AdvancedFetch = false;
                }
                // When several classes share the table, the discriminator columns are also
                // selected and rows are limited to the embedding class and its subclasses.
                if (EmbeddingMapper.ObjectPersistenceMapper.ExtentRequiresDiscriminator)
                {
                    InitialQuery.CollectDiscriminators();
                    foreach (object DiscriminatorItem in EmbeddingMapper.Alias.Discriminators)
                    {
                        Eco.Persistence.ORMapping.DiscriminatorImplementation DiscriminatorPart = DiscriminatorItem as Eco.Persistence.ORMapping.DiscriminatorImplementation;
                        string InListOfClasses = EmbeddingMapper.ObjectPersistenceMapper.GetDiscriminatorValuesForSubtree(DiscriminatorPart);
                        // Produces a condition of the form alias.column IN (values), with both
                        // names quoted by the database configuration.
                        InitialQuery.WhereClause.Add(string.Format("{0}.{1} IN ({2})", IdDb.Config.QuoteName(DiscriminatorPart.Alias.Name), IdDb.Config.QuoteName(DiscriminatorPart.ColumnRef.Column.SqlName), InListOfClasses));
                    }
                }
                // The SQL restricts rows to those whose embedding columns match an entry of
                // FetchList, compared through KeyMapper.
                string Sql = InitialQuery.GenerateSql(FetchList, EmbeddingMapper.ColumnReferences, KeyMapper, true, null, Query);
                Query.AssignSqlText(Sql);
                Query.Open();
                try
                {
                    // The query is closed in the finally block even if reading a row throws.
                    while (!Query.Eof)
                    {
                        Eco.Internal.LinkIdInfo ProcessInfo = new Eco.Internal.LinkIdInfo();
                        // Rows start as the embedding class itself; without subclasses that class
                        // is exact.
                        int ClasspathIndex = EmbeddingMapper.ObjectPersistenceMapper.TopSortedIndex;
                        bool ExactId = !EmbeddingMapper.ObjectPersistenceMapper.HasSubClasses;
                        foreach (object DiscriminatorItem in InitialQuery.TypeDiscriminatorImplementations)
                        {
                            Eco.Persistence.ORMapping.DiscriminatorImplementation TDI = DiscriminatorItem as Eco.Persistence.ORMapping.DiscriminatorImplementation;
                            Eco.Persistence.ORMapping.DiscriminatorDef TD = TDI.Discriminator;
                            // Each discriminator value may narrow ClasspathIndex to a subclass and
                            // set ExactId when the class is fully determined.
                            this.SystemPersistenceMapper.DetermineClassId(TD, Query.FieldByName(TDI.ColumnRef.Column.Name), ref ClasspathIndex, ref ExactId);
                        }
                        Eco.Persistence.Connection.IField[] Fields = this.ObjectPersistenceMapper.ExtractFields(Query, InitialQuery.PrimaryKeyImplementation.KeyColumns);
                        // ClosestId is the id of the row's own object, built from the primary key
                        // columns of the select.
                        ProcessInfo.ClosestId = EmbeddingMapper.ObjectPersistenceMapper.IdMapper.IdFromFields(Fields, KeyDef.Attributemappings, ClasspathIndex, TimeStamp);
                        // An id whose class is only known to be in a subtree is queued so Exactify
                        // can determine the concrete class.
                        if (!ExactId)
                        {
                            RequiresExactification.Add(new Eco.Internal.TInexactId(ProcessInfo.ClosestId, KeyDef, this.SystemPersistenceMapper));
                        }
                        Fields = this.ObjectPersistenceMapper.ExtractFields(Query, EmbeddingMapper.ColumnReferences);
                        ProcessInfo.ObjectId = KeyMapper.IdFromFields(Fields, EmbeddingMapper.Key.Attributemappings, this.ObjectPersistenceMapper.TopSortedIndex, TimeStamp);
                        // Ordered links read the row's position from the order column; unordered
                        // rows get -1.
                        if (this.Ordered)
                        {
                            ProcessInfo.Ordervalue = Query.FieldByName(EmbeddingMapper.OrderColumn.Column.Name).AsInt32;
                        }
                        else
                        {
                            ProcessInfo.Ordervalue = -1;
                        }
                        // An owner id built from a non-id key must be resolved to the real object
                        // id as well.
                        if (!EmbeddingMapper.Key.IsId)
                        {
                            RequiresExactification.Add(new Eco.Internal.TInexactId(ProcessInfo.ObjectId, EmbeddingMapper.Key, this.SystemPersistenceMapper));
                        }
                        Eco.DataRepresentation.ObjectId DataValueId;
                        if (this.IsIndirect)
                        {
                            Eco.Internal.TBoldObjectPersistenceMapper RemoteMapper = this.ObjectPersistenceMapper.Mappers[this.RemoteOtherEndObjectMapperIndex];
                            Fields = this.ObjectPersistenceMapper.ExtractFields(Query, this.RemoteInnerLinkMapper.ColumnReferences);
                            // The remote id is built with the remote mapper's id key and its index
                            // as the class, so it is exact only when that class has no subclasses.
                            ProcessInfo.RemoteId = this.OtherEndObjectMapper.IdMapper.IdFromFields(Fields, RemoteMapper.IdKey.Attributemappings, this.RemoteOtherEndObjectMapperIndex, TimeStamp);
                            if (RemoteMapper.HasSubClasses)
                            {
                                RequiresExactification.Add(new Eco.Internal.TInexactId(ProcessInfo.RemoteId, RemoteMapper.IdKey, this.SystemPersistenceMapper));
                            }
                            DataValueId = ProcessInfo.RemoteId;
                        }
                        else
                        {
                            DataValueId = ProcessInfo.ClosestId;
                        }
                        // Values are written to the object the link finally reaches: the remote
                        // object for indirect links, the row's own object for direct ones.
                        if (AdvancedFetch)
                        {
                            Eco.DataRepresentation.ObjectContents ValueObject = Valuespace.GetEnsuredObjectContents(DataValueId);
                            this.OtherEndObjectMapper.ValuesFromFieldsByMemberList(ValueObject, RequiresExactification, Query, AdditionalMembers);
                            // A versioned object read at any timestamp other than Int32.MaxValue
                            // is marked read-only.
                            if ((this.OtherEndObjectMapper.Versioned) && (TimeStamp != System.Int32.MaxValue))
                            {
                                ValueObject.IsReadOnly = true;
                            }
                        }
                        resultList.Add(ProcessInfo);
                        Query.Next();
                    }
                }
                finally
                {
                    Query.Close();
                }
            }
        }

        /// <summary>
        /// Groups resultList rows by owner and hands each group to ProcessLinkedObject. Example:
        /// owners A, B, C and rows A→x, A→y, C→z: A is flushed with [x, y] when C appears, C with
        /// [z] after the loop, and B, having no rows, with empty lists.
        /// </summary>
        private void ProcessResult(System.Collections.ArrayList ResultList, Eco.DataRepresentation.Datablock ValueSpace, Eco.DataRepresentation.ObjectIdCollection IdList, Eco.DataRepresentation.IdTranslationList TranslationList, int timeStamp, int FetchMode, Eco.DataRepresentation.Datablock FailureList)
        {
            Eco.Internal.MemberFetchState TProcessResultParams = default(Eco.Internal.MemberFetchState);
            TProcessResultParams.FailureList = FailureList;
            TProcessResultParams.FetchMode = FetchMode;
            TProcessResultParams.TranslationList = TranslationList;
            TProcessResultParams.ValueSpace = ValueSpace;
            // Owners are removed from this copy as they are processed, so those left at the end
            // are the ones with no rows.
            TProcessResultParams.UnprocessedObjects = IdList.Clone();
            TProcessResultParams.ListOfClosestEnd = new Eco.DataRepresentation.ObjectIdList();
            TProcessResultParams.ListOfRemoteEnd = new Eco.DataRepresentation.ObjectIdList();
            TProcessResultParams.MemberID = MemberIndex;
            // An empty result skips grouping; the loop below then handles every owner with empty
            // lists.
            if (ResultList.Count > 0)
            {
                Eco.DataRepresentation.ObjectId CurrentObjectId = (ResultList[0] as Eco.Internal.LinkIdInfo).ObjectId;
                int LineCount = ResultList.Count;
                for (int LineIndex = 0; LineIndex < LineCount; LineIndex++)
                {
                    Eco.Internal.LinkIdInfo FetchLine = ResultList[LineIndex] as Eco.Internal.LinkIdInfo;
                    // A change of ObjectId between consecutive rows closes the current group
                    // before the new row is added.
                    if (!CurrentObjectId.Equals(FetchLine.ObjectId))
                    {
                        ProcessLinkedObject(this, ref TProcessResultParams, TProcessResultParams.UnprocessedObjects.IdById(CurrentObjectId));
                        CurrentObjectId = FetchLine.ObjectId;
                    }
                    TProcessResultParams.ListOfClosestEnd.Add(FetchLine.ClosestId);
                    if (this.IsIndirect)
                    {
                        TProcessResultParams.ListOfRemoteEnd.Add(FetchLine.RemoteId);
                    }
                }
                // The last group has no following row to trigger it, so it is flushed here.
                ProcessLinkedObject(this, ref TProcessResultParams, TProcessResultParams.UnprocessedObjects.IdById(CurrentObjectId));
            }
            // Any owner still here got no link rows and is processed with fresh empty lists.
            while (!TProcessResultParams.UnprocessedObjects.IsEmpty)
            {
                ProcessLinkedObject(this, ref TProcessResultParams, (Eco.DataRepresentation.DefaultId)TProcessResultParams.UnprocessedObjects.Any);
            }
        }

        private int ClosestOtherEndMemberMapperIndex => this.GetClosestOtherEndMemberMapperIndex();

        private int RemoteOtherEndObjectMapperIndex => this.fRemoteOtherEndObjectMapperIndex;

        private Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper GetRemoteInnerLinkMapper()
        {
            Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper Result;
            // Direct links have no inner link to follow, so callers get null.
            if (!this.IsIndirect)
            {
                Result = null;
                return Result;
            }
            else
            {
                Eco.Internal.TBoldObjectPersistenceMapper ClosestMapper = this.ClosestOtherEndObjectMapper;
                // The inner link lives on the closest-end class, so its member index is resolved
                // against that mapper.
                Result = (Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper)ClosestMapper.MemberPersistenceMappers[ClosestMapper.GetMemberMapperIndexByMemberIndex(this.fRemoteInnerLinkMemberIndex)];
                return Result;
            }
        }

        private Eco.Internal.TBoldObjectPersistenceMapper GetClosestOtherEndObjectMapper()
        {
            return this.ObjectPersistenceMapper.Mappers[this.ClosestOtherEndObjectMapperIndex];
        }

        /// <summary>
        /// Non-stored links cannot be compared through fields; every call ends by throwing
        /// NotSupportedException naming the concrete mapper type.
        /// </summary>
        protected override bool CompareFields(Eco.DataRepresentation.ObjectContents ObjectContent, Eco.Persistence.Connection.IField[] Fields, Eco.DataRepresentation.Datablock ValueSpace, Eco.DataRepresentation.IdTranslationList TranslationList, Eco.Persistence.Connection.IDatabaseCollection Databases, int TimeStamp)
        {
            if (Fields != null)
            {
                Fields = Fields.Clone() as Eco.Persistence.Connection.IField[];
            }
            throw new System.NotSupportedException(string.Format(System.Globalization.CultureInfo.CurrentCulture, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sCannotCompareNonStoredLink"), this.GetType().Name));
        }

        protected override Eco.Internal.TBoldObjectPersistenceMapper GetOtherEndObjectMapper()
        {
            // The other end is the remote mapper, which for an indirect link differs from the
            // closest one.
            return this.ObjectPersistenceMapper.Mappers[this.RemoteOtherEndObjectMapperIndex];
        }

        protected override bool GetSupportsPolymorphicFetch()
        {
            // In this class PMFetch therefore requires every id to be exactly of the owning class.
            return false;
        }

        internal protected override void GetChangePoints(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection SourceList, Eco.DataRepresentation.ObjectIdList ResultList, Eco.Persistence.ChangePointCondition Condition, Eco.Internal.TBoldSQLNameSpace NameSpace)
        {
            // Change points are delegated to the embedded link mapper on the closest end, since
            // the link columns live in that table.
            Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper Mapper = (Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper)this.ObjectPersistenceMapper.Mappers[this.fClosestOtherEndObjectMapperIndex].MemberPersistenceMappers[this.ClosestOtherEndMemberMapperIndex];
            Mapper.GetNonEmbeddedChangePoints(Databases, SourceList, ResultList, Condition, NameSpace);
        }

        [System.ComponentModel.Browsable(false)]
        public Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper RemoteInnerLinkMapper => this.GetRemoteInnerLinkMapper();

        [System.ComponentModel.Browsable(false)]
        public Eco.Internal.TBoldObjectPersistenceMapper ClosestOtherEndObjectMapper => this.GetClosestOtherEndObjectMapper();

        [System.ComponentModel.Browsable(false)]
        public bool IsIndirect => this.fIsIndirect;

        public string GetLinkClassTableName()
        {
            // The table name comes from the link class mapper's main alias.
            return this.LinkClassObjectMapper.MainAlias.Table.SqlName;
        }

        [System.ComponentModel.Browsable(false)]
        public string LinkClassTablename => this.GetLinkClassTableName();

        [System.ComponentModel.Browsable(false)]
        public Eco.Internal.TBoldObjectPersistenceMapper LinkClassObjectMapper => this.GetLinkClassObjectMapper();

        [System.ComponentModel.Browsable(false)]
        public bool Ordered => this.GetIsOrdered();

        public Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper EmbeddingMapper()
        {
            Eco.Internal.TBoldObjectPersistenceMapper OtherMapper = this.ObjectPersistenceMapper.Mappers[this.ClosestOtherEndObjectMapperIndex];
            Eco.Internal.TBoldMemberPersistenceMapper OtherMember = OtherMapper.MemberPersistenceMappers[this.ClosestOtherEndMemberMapperIndex];
            // Returns null when the closest member is not an embedded single link mapper.
            return (OtherMember is Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper) ? (Eco.Internal.TBoldEmbeddedSingleLinkDefaultMapper)OtherMember : null;
        }

        public override void PMFetch(Eco.Persistence.Connection.IDatabaseCollection Databases, Eco.DataRepresentation.ObjectIdCollection IdList, Eco.DataRepresentation.Datablock ValueSpace, int FetchMode, Eco.DataRepresentation.IdTranslationList TranslationList, Eco.DataRepresentation.Datablock FailureList, Eco.Framework.FetchStrategy fetchStrategy)
        {
            // An empty id list does nothing.
            if (IdList.Count != 0)
            {
                int ClasspathIndexToFetch = this.ObjectPersistenceMapper.TopSortedIndex;
                // Every id must share the first id's timestamp, so one timestamp serves the whole
                // fetch.
                int TimeStamp = IdList.Any.Timestamp;
                foreach (object IdItem in IdList)
                {
                    Eco.DataRepresentation.ObjectId O = IdItem as Eco.DataRepresentation.ObjectId;
                    // The polymorphic check accepts subclasses of the owning class; the other
                    // branch demands the exact class index.
                    if (this.SupportsPolymorphicFetch)
                    {
                        if (this.SystemPersistenceMapper.ObjectPersistenceMappers[(O).ClassId].BoldIsA(this.ObjectPersistenceMapper) == false)
                        {
                            throw new Eco.Exceptions.EcoInternalErrorException(string.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sObjectListNotHomogenous"), this.GetType().Name));
                        }
                    }
                    else if ((O).ClassId != ClasspathIndexToFetch)
                    {
                        throw new Eco.Exceptions.EcoInternalErrorException(string.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sObjectListNotHomogenous"), this.GetType().Name));
                    }
                    if ((O).Timestamp != TimeStamp)
                    {
                        throw new Eco.Exceptions.EcoInternalErrorException(string.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sObjectListContainsMultipleTimeStamps"), this.GetType().Name));
                    }
                }
                System.Collections.ArrayList resultList = new System.Collections.ArrayList();
                Eco.Internal.TInexactIdList RequiresExactification = new Eco.Internal.TInexactIdList();
                // The clone is consumed block by block, leaving IdList whole for ProcessResult.
                Eco.DataRepresentation.ObjectIdCollection FetchQueueList = IdList.Clone();
                Eco.Persistence.Connection.IDatabase db = Databases.GetDatabase(this.OtherEndObjectMapper.DbName);
                // One query from the other end's database is reused for all blocks and released in
                // the finally block.
                Eco.Persistence.Connection.IQuery Query = db.GetQuery();
                try
                {
                    while (!FetchQueueList.IsEmpty)
                    {
                        // Each pass extracts a block sized by FetchBlockSize from the queue until
                        // it is empty.
                        Eco.DataRepresentation.ObjectIdCollection FetchList = FetchQueueList.ExtractIds(db.Config.FetchBlockSize);
                        (Query).ClearParams();
                        this.ProcessSQL(Databases, Query, resultList, TimeStamp, FetchList, this.EmbeddingMapper(), RequiresExactification, TranslationList, FetchMode, ValueSpace, fetchStrategy);
                    }
                    // Sorting takes place before grouping, since ProcessResult treats each run of
                    // consecutive rows with one ObjectId as one owner.
                    resultList.Sort(new Eco.Internal.LinkOrderComparer());
                    Eco.Internal.Units.BoldPMappers.BoldPMLogFormatted(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sLogFetchedIDsForNonEmbeddedLinks"), new object[] { resultList.Count, IdList.Count, this.ObjectPersistenceMapper.ExpressionName, this.ExpressionName });
                    // Exactification runs once for all blocks, and only if some row produced an
                    // inexact id.
                    if (RequiresExactification.Count > 0)
                    {
                        Eco.DataRepresentation.IdTranslationList ExactifyList = new Eco.DataRepresentation.IdTranslationList();
                        this.SystemPersistenceMapper.Exactify(Databases, RequiresExactification, ExactifyList, TimeStamp);
                        // Row ids and the values already written to ValueSpace are both moved to
                        // the resolved ids, keeping owners, link rows and fetched contents
                        // consistent.
                        TranslateRowIds(ExactifyList, resultList);
                        ValueSpace.ApplyTranslationList(ExactifyList);
                    }
                    this.ProcessResult(resultList, ValueSpace, IdList, TranslationList, TimeStamp, FetchMode, FailureList);
                }
                finally
                {
                    db.ReleaseQuery(Query);
                }
            }
        }

        public TBoldNonEmbeddedLinkDefaultMapper(Eco.UmlRt.IClass umlClass, Eco.Internal.TBoldObjectPersistenceMapper Owner, [System.Runtime.InteropServices.In] int MemberIndex, Eco.UmlRt.IAssociationEnd associationEnd)
                : base(umlClass, Owner, MemberIndex, associationEnd)
        {
            // Marks the member as fetched through this mapper's own PMFetch.
            fCustomFetch = true;
            // Keeps the base IsStoredInObject value only for ends of kind Normal or ToLinkObject;
            // for every other kind it becomes false.
            this.fIsStoredInObject = (IsStoredInObject) && ((associationEnd.AssociationEndKind == Eco.UmlRt.AssociationEndKind.Normal) || (associationEnd.AssociationEndKind == Eco.UmlRt.AssociationEndKind.ToLinkObject));
        }

        static TBoldNonEmbeddedLinkDefaultMapper()
        {
            // Forces the unit class's static initialization before this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappersLinkDefault).TypeHandle);
        }

        /// <summary>
        /// Handles one owner's group: reads or creates its contents in ValueSpace, stores or checks
        /// the collected lists, then gives the state fresh lists and marks the owner processed.
        /// </summary>
        private static void ProcessLinkedObject([System.Runtime.InteropServices.In()] TBoldNonEmbeddedLinkDefaultMapper Self, [System.Runtime.InteropServices.In()] ref Eco.Internal.MemberFetchState c, Eco.DataRepresentation.ObjectId CurrentObjectId)
        {
            Eco.DataRepresentation.ObjectContents OldObject = c.ValueSpace.GetEnsuredObjectContents(CurrentObjectId);
            if (c.FetchMode == OptimisticLockingFetchMode)
            {
                // An unassigned member is passed as null, so the comparison runs against no stored
                // value.
                Eco.DataRepresentation.AssociationEnd Association = OldObject.IsMemberAssigned(c.MemberID) ? (Eco.DataRepresentation.AssociationEnd)OldObject.GetMember(c.MemberID) : null;
                if (!Self.CompareValuesToLists(CurrentObjectId, Association, c.ListOfClosestEnd, c.ListOfRemoteEnd, c.TranslationList))
                {
                    Eco.Internal.Units.BoldPMappers.BoldPMLogFormatted(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Eco.Internal.Units.BoldPMConsts), "Eco.Internal.BoldPMConsts:sOptimisticLockingOnLinkFailed"), new object[] { Self.ObjectPersistenceMapper.ExpressionName, Self.ExpressionName });
                    Eco.Internal.Units.BoldPMappers.BoldPMLog("Id: " + CurrentObjectId.Key.ToString());
                    // Creating an entry in FailureList records the owner whose link no longer
                    // matches.
                    c.FailureList.GetEnsuredObjectContents(CurrentObjectId);
                }
            }
            else
            {
                // Outside optimistic locking the fetched lists become the member's value.
                Self.StuffValuesFromLists(OldObject, c.MemberID, c.ListOfClosestEnd, c.ListOfRemoteEnd);
            }
            // New lists rather than cleared ones: the association end just stored keeps them.
            c.ListOfClosestEnd = new Eco.DataRepresentation.ObjectIdList();
            c.ListOfRemoteEnd = new Eco.DataRepresentation.ObjectIdList();
            // Removing the owner keeps ProcessResult's final loop from handling it a second time.
            c.UnprocessedObjects.Remove(CurrentObjectId);
        }

        /// <summary>
        /// Replaces the owner, closest and remote ids of every row with their exactified ids; ids
        /// absent from the translation list are passed to TranslateToNewId like any other.
        /// </summary>
        private static void TranslateRowIds(Eco.DataRepresentation.IdTranslationList ExactifyList, System.Collections.ArrayList ResultList)
        {
            int RowCount = ResultList.Count;
            for (int I = 0; I < RowCount; I++)
            {
                Eco.Internal.LinkIdInfo Info = (Eco.Internal.LinkIdInfo)ResultList[I];
                Info.ObjectId = ExactifyList.TranslateToNewId(Info.ObjectId);
                Info.ClosestId = ExactifyList.TranslateToNewId(Info.ClosestId);
                Info.RemoteId = ExactifyList.TranslateToNewId(Info.RemoteId);
            }
        }
    }
}
