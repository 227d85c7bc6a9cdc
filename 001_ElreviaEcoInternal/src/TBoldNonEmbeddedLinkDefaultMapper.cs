/*
 * Fetches association ends whose links are stored in rows of a link class, each row holding an
 * embedded single link back to the owning object. PMFetch checks that the requested ids share one
 * class hierarchy and one timestamp, then calls FetchLinkIds once per block of ids. FetchLinkIds
 * queries the link class and collects one LinkRecord per row, together with any ids whose exact
 * class is still open. The records are sorted with LinkRecordComparer so each owner's links are
 * adjacent, open ids are resolved and translated, and ProcessFetchedLinks hands each owner's lists
 * of closest-end and remote-end ids to the subclass to store or compare. Indirect mappers also
 * read the link class's inner link to the other end.
 */
using Eco.DataRepresentation;
using Eco.Persistence;
using Eco.Persistence.Connection;

namespace Eco.Internal
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using Elrevia.Delphi;
    using Eco;
    using Eco.Internal.Units;
    using Eco.Logging;
    using Eco.UmlRt;


    /// <summary>
    /// Subclasses supply the link class mapper and the ordering, and decide how each owner's id
    /// lists become member values or are compared with existing ones.
    /// </summary>
    public abstract class TBoldNonEmbeddedLinkDefaultMapper : TBoldLinkDefaultMapper
    {
        /// <summary>
        /// LinkClassIndex picks the link class mapper through this[...]. ClosestEndMemberIndex is
        /// turned by that mapper into the member mapper position of the embedded link back to the
        /// owner. InnerLinkMemberIndex locates the link class member that points to the other end.
        /// </summary>
        internal int LinkClassIndex, ClosestEndMemberIndex, InnerLinkMemberIndex;
        /// <summary>
        /// When set, each link row also references the other end, so the query reads the inner link
        /// columns and every record gets a RemoteId.
        /// </summary>
        internal bool IndirectFlag;
        /// <summary>
        /// Index of the other end's mapper, also used as the class index when remote ids are built
        /// in FetchLinkIds.
        /// </summary>
        internal int OtherEndIndex;

        public TBoldNonEmbeddedLinkDefaultMapper(TMoldMember moldMember, TMoldClass moldClass, TBoldObjectPersistenceMapper Owner,
            int MemberIndex, IStructuralFeature StructuralFeature)
            : base(moldMember, moldClass, Owner, MemberIndex, StructuralFeature)
        {
            this.fCustomFetch = true;

            // The inherited stored-in-object flag is kept only for Normal and InnerLink role
            // types; any other role kind is marked as not stored in the object.
            this.fIsStoredInObject = this.IsStoredInObject && ((((TMoldRole)moldMember).RoleType == AssociationEndKind.Normal) || (((TMoldRole)moldMember).RoleType == AssociationEndKind.InnerLink));
        }

        protected internal abstract TBoldObjectPersistenceMapper GetLinkClassObjectMapper();

        protected internal abstract bool GetIsOrdered();

        [Browsable(false)]
        public TBoldEmbeddedSingleLinkDefaultMapper RemoteInnerLinkMapper
        {
            get {
                return GetRemoteInnerLinkMapper();
            }
        }

        /// <summary>
        /// Resolves to the link class mapper, which is the nearest class on the path to the other
        /// end.
        /// </summary>
        [Browsable(false)]
        public TBoldObjectPersistenceMapper ClosestOtherEndObjectMapper
        {
            get {
                return GetClosestOtherEndMapper();
            }
        }

        /// <summary>
        /// The link class mapper converts the stored member index into a position in its
        /// MemberPersistenceMappers list.
        /// </summary>
        internal int GetClosestEndMemberIndex()
        {
            return this.ClosestOtherEndObjectMapper[this.ClosestEndMemberIndex];
        }

        [Browsable(false)]
        public bool IsIndirect
        {
            get {
                return this.IndirectFlag;
            }
        }

        [Browsable(false)]
        public string LinkClassTablename
        {
            get {
                return this.GetLinkClassTableName();
            }
        }

        [Browsable(false)]
        public TBoldObjectPersistenceMapper LinkClassObjectMapper
        {
            get {
                return this.GetLinkClassObjectMapper();
            }
        }

        [Browsable(false)]
        public bool Ordered
        {
            get {
                return this.GetIsOrdered();
            }
        }

        /// <summary>
        /// Appends to links one LinkRecord per link class row whose embedded link refers to an
        /// owner in idList[startIndex..endIndex]. Ids whose exact class is not yet known are added
        /// to inexactIds for PMFetch to resolve. The query is opened and closed here, so the caller
        /// only supplies a query whose parameters are already cleared.
        /// </summary>
        internal void FetchLinkIds(IDatabase database, IQuery query, System.Collections.ArrayList links, int timeStamp, ObjectIdList idList, int startIndex, int endIndex, TBoldEmbeddedSingleLinkDefaultMapper embeddingMapper, TInexactIdList inexactIds, IdTranslationList translationList)
        {
            int index;
            TBoldObjectPersistenceMapper subClassMapper;
            
            // With no mapping struct, this mapper's embedding member has no columns of its own.
            // The fetch then recurses into every direct subclass of the class holding that member,
            // using the subclass mapper for the same member index, and this level queries nothing.
            if (!embeddingMapper.HasMappingStruct)
            {
                index = 0;
                for (int last = embeddingMapper.ObjectPersistenceMapper.DirectSubClasses.Count - 1; index <= last; index++)
                {
                    subClassMapper = embeddingMapper.ObjectPersistenceMapper.DirectSubClasses[index];
                    TBoldEmbeddedSingleLinkDefaultMapper subClassEmbeddingMapper = (TBoldEmbeddedSingleLinkDefaultMapper)subClassMapper.MemberPersistenceMappers[subClassMapper.GetMemberMapperIndexByMemberIndex(embeddingMapper.MemberIndex)];
                    this.FetchLinkIds(database, query, links, timeStamp, idList, startIndex, endIndex, subClassEmbeddingMapper, inexactIds, translationList);
                }

                return;
            }

            ObjectIdList keyIdList;
            IKeyMapper keyMapper = null;
            // When the embedded link refers to the owner by a non-id key, the owners' key
            // attributes are fetched first and turned into key ids. They are added in idList
            // order, so startIndex and endIndex select the same owners in keyIdList.
            if (!embeddingMapper.Key.IsId)
            {
                var fetchedValues = new Datablock();
                int[] discriminatorColumnIndexes = { };
                this.ObjectPersistenceMapper.PMFetchPolymorphIdList(database, idList, fetchedValues, discriminatorColumnIndexes, 0, translationList);
                keyIdList = new ObjectIdList();
                index = 0;
                for (int last = idList.Count - 1; index <= last; index++)
                {
                    var contents = fetchedValues.GetObjectContents(idList[index]);
                    keyMapper = this.ObjectPersistenceMapper.GetKeyMapperForKeyDefinition(embeddingMapper.Key);
                    ObjectId keyId = keyMapper.NewIdFromAttributes(contents, this.ObjectPersistenceMapper.MemberIndexListForKeyDefinition(embeddingMapper.Key), translationList);
                    keyIdList.Add(keyId);
                }
            }
            else
            {
                // With an id key the owner ids are themselves the key values, so no lookup is
                // needed.
                keyIdList = idList;
                keyMapper = this.ObjectPersistenceMapper.IdMapper;
            }

            TSelectQuery selectQuery = new TSelectQuery(this.SystemPersistenceMapper.SQLDataBaseConfig);
            // Only link class aliases with an id key are handled, because that key's mappers are
            // needed to build ClosestId from the primary key columns.
            if (!embeddingMapper.Alias.HasIdKey())
            {
                throw new
                    NotImplementedException(BoldPMConsts.
                                                sLinkInAliasWithoutIDKeyNotSupported);
            }
            var closestKeyDefinition = embeddingMapper.Alias.IdKey.KeyDefinition;
            // The selected columns are the embedded link columns holding the owner key, plus the
            // inner link columns when indirect; the primary key and type discriminator columns
            // read below come from the query's own implementations.
            selectQuery.Columns.AddRange(embeddingMapper.ColumnReferences);
            if (this.IsIndirect)
            {
                selectQuery.Columns.AddRange(this.RemoteInnerLinkMapper.ColumnReferences);
            }

            // For versioned classes only rows valid at timeStamp are returned.
            if (embeddingMapper.ObjectPersistenceMapper.Versioned)
            {
                selectQuery.SetTimeStampCondition(timeStamp, embeddingMapper.ObjectPersistenceMapper.StartTimeAlias, embeddingMapper.ObjectPersistenceMapper.StopTimeAlias);
            }

            // The where clause matches the embedded link columns against the current segment of
            // keyIdList; for example, the second block of 100 ids covers entries 100 to 199.
            string sql = selectQuery.GenerateSql(this.ObjectPersistenceMapper.GetIdListSegment(keyIdList, startIndex, endIndex), embeddingMapper.ColumnReferences, keyMapper, true, null, query);
            query.AssignSqlText(sql);
            query.Open();
            // The finally block closes the query even when reading a row throws, so the same query
            // object can be reused for the next block.
            try
            {
                while (!query.Eof)
                {
                    LinkRecord link = new LinkRecord();
                    // The class starts as the embedding class and is exact only when that class
                    // has no subclasses; each discriminator column can then narrow classId and set
                    // isExact.
                    int classId = embeddingMapper.ObjectPersistenceMapper.TopSortedIndex;
                    bool isExact = !embeddingMapper.ObjectPersistenceMapper.HasSubClasses;
                    System.Collections.IEnumerator discriminators = selectQuery.TypeDiscriminatorImplementations.GetEnumerator();
                    while (discriminators.MoveNext())
                    {
                        TTypeDiscriminatorImplementation implementation = (TTypeDiscriminatorImplementation)discriminators.Current;
                        TTypeDiscriminator discriminator = implementation.Discriminator;
                        this.SystemPersistenceMapper.DetermineClassId(discriminator, query.FieldByName(implementation.Column.SQLName), ref classId, ref isExact);
                    }
                    var fields
                        = BoldPMapperElements.ExtractFields(query, selectQuery.PrimaryKeyImplementation.KeyColumns);
                    // ClosestId is the link class object's own id, built from its primary key
                    // columns with the class found above.
                    link.ClosestId = embeddingMapper.ObjectPersistenceMapper.IdMapper.IdFromFields(fields, closestKeyDefinition.KeyMappers, classId, timeStamp);
                    if (!isExact)
                    {
                        inexactIds.Add(new TInexactId(link.ClosestId, closestKeyDefinition, this.SystemPersistenceMapper));
                    }

                    fields = BoldPMapperElements.ExtractFields(query, embeddingMapper.ColumnReferences);
                    // ObjectId is the owner, rebuilt from the embedded link columns.
                    // ProcessFetchedLinks later groups records by this id.
                    link.ObjectId = keyMapper.IdFromFields(fields, embeddingMapper.Key.KeyMappers, this.ObjectPersistenceMapper.TopSortedIndex, timeStamp);

                    // An ordered link takes its position from the order column. Every unordered
                    // record gets -1, so the comparer's order step ties and falls through to the
                    // id keys.
                    if (this.Ordered)
                    {
                        link.Ordervalue = query.FieldByName(embeddingMapper.OrderColumn.Column.SQLName).AsInt32;
                    }
                    else
                    {
                        link.Ordervalue = -1;
                    }

                    // A non-id key only names the owner by its key values, so the owner id goes to
                    // inexactIds to be resolved into a real id.
                    if (!embeddingMapper.Key.IsId)
                    {
                        inexactIds.Add(new TInexactId(link.ObjectId, embeddingMapper.Key, this.SystemPersistenceMapper));
                    }

                    // RemoteId comes from the inner link columns. It is marked inexact only when
                    // the other end's class has subclasses.
                    if (this.IsIndirect)
                    {
                        TBoldObjectPersistenceMapper otherEndMapper = this[GetOtherEndIndex()];
                        fields = BoldPMapperElements.ExtractFields(query, this.RemoteInnerLinkMapper.ColumnReferences);
                        link.RemoteId = this.OtherEndObjectMapper.IdMapper.IdFromFields(fields, otherEndMapper.IdKey.KeyMappers, GetOtherEndIndex(), timeStamp);
                        if (otherEndMapper.HasSubClasses)
                        {
                            inexactIds.Add(new TInexactId(link.RemoteId, otherEndMapper.IdKey, this.SystemPersistenceMapper));
                        }
                    }

                    links.Add(link);
                    query.Next();
                }
            }
            finally
            {
                query.Close();
            }
        }

        /// <summary>
        /// Delegates to the link class's embedded link member, because that member owns the columns
        /// that store this association.
        /// </summary>
        protected internal override void GetChangePoints(IDatabase Database, ObjectIdList SourceList, ObjectIdList ResultList, ChangePointCondition Condition, TBoldSQLNameSpace NameSpace)
        {
            ((TBoldEmbeddedSingleLinkDefaultMapper)this[this.LinkClassIndex].MemberPersistenceMappers[this.GetClosestMemberIndex()]).GetChangePoints2(Database, SourceList, ResultList, Condition, NameSpace);
        }

        /// <summary>
        /// A non-embedded link has no fields in the owner's row, so any field comparison is
        /// rejected with an exception.
        /// </summary>
        protected internal override bool CompareFields(ObjectContents ObjectContent, IField[] Fields, Datablock ValueSpace, IdTranslationList TranslationList)
        {
            throw new EcoException(BoldPMConsts.sCannotCompareNonStoredLink, new object[] { this.GetType().Name });
        }

        protected internal abstract bool CompareValuesToLists(ObjectId OwningId, AssociationEnd MemberInterface, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd, IdTranslationList TranslationList);

        protected internal abstract void StuffValuesFromLists(ObjectContents ObjContents, int MemberIndex, ObjectIdList ListOfClosestEnd, ObjectIdList ListOfRemoteEnd);

        /// <summary>
        /// Needs links sorted so each owner's records are adjacent. It collects closest and remote
        /// ids until the owner changes, then applies the lists. For example, owners A, A, B give
        /// one apply for A with two ids and one for B. Owners that had no rows are applied
        /// afterwards with empty lists, so their member is still set or compared.
        /// </summary>
        internal void ProcessFetchedLinks(System.Collections.ArrayList links, Datablock valueSpace, ObjectIdList idList, IdTranslationList translationList, int timeStamp, int fetchMode, Datablock failureList)
        {
            LinkFetchContext context;
            context.FailureList = failureList;
            context.FetchMode = fetchMode;
            context.TranslationList = translationList;
            context.ValueSpace = valueSpace;
            // Cloned because ApplyLinksToObject removes each processed id, and the caller's idList
            // must stay intact.
            context.UnprocessedObjects = idList.Clone();
            context.ListOfClosestEnd = new ObjectIdList();
            context.ListOfRemoteEnd = new ObjectIdList();
            context.MemberID = this.MemberIndex;

            if (links.Count > 0)
            {
                ObjectId currentId = (links[0] as LinkRecord).ObjectId;
                for (int last = links.Count - 1, index = 0; index <= last; index++)
                {
                    LinkRecord link = links[index] as LinkRecord;
                    if (!currentId.Equals(link.ObjectId))
                    {
                        // The owner has changed, so the lists built up for the previous owner are
                        // applied before the new owner's ids are added.
                        TBoldNonEmbeddedLinkDefaultMapper.ApplyLinksToObject(this, ref context, context.UnprocessedObjects.IdById(currentId));
                        currentId = link.ObjectId;
                    }
                    context.ListOfClosestEnd.Add(link.ClosestId);
                    if (this.IsIndirect)
                    {
                        context.ListOfRemoteEnd.Add(link.RemoteId);
                    }
                }
                // The last group is never followed by an owner change inside the loop, so it is
                // applied here.
                TBoldNonEmbeddedLinkDefaultMapper.ApplyLinksToObject(this, ref context, context.UnprocessedObjects.IdById(currentId));
            }
            // Each remaining id had no link rows. Each call removes one id, which is what ends
            // this loop.
            while (context.UnprocessedObjects.Count > 0)
            {
                TBoldNonEmbeddedLinkDefaultMapper.ApplyLinksToObject(this, ref context, (DefaultId)context.UnprocessedObjects[0]);
            }
        }

        /// <summary>
        /// Applies and then clears the shared lists and removes objectId from UnprocessedObjects;
        /// both loops in ProcessFetchedLinks rely on that removal.
        /// </summary>
        private static void ApplyLinksToObject(TBoldNonEmbeddedLinkDefaultMapper mapper, ref LinkFetchContext context, ObjectId objectId)
        {
            ObjectContents contents = context.ValueSpace.GetEnsuredObjectContents(objectId);
            // When FetchMode is 2 the fetched links are only compared with the value already in
            // the value space; a mismatch is logged and the object gets an entry in FailureList.
            if (context.FetchMode == 2)
            {
                AssociationEnd currentValue;
                // A member that has never been assigned is compared as null.
                if (contents.IsMemberAssigned(context.MemberID))
                {
                    currentValue = (AssociationEnd)contents.GetMember(context.MemberID);
                }
                else
                {
                    currentValue = null;
                }

                if (!mapper.CompareValuesToLists(objectId, currentValue, context.ListOfClosestEnd, context.ListOfRemoteEnd, context.TranslationList))
                {
                    TBoldLogHandler log = BoldLogHandler.BoldLog();
                    string message = BoldPMConsts.sOptimisticLockingOnLinkFailed;
                    object[] args = { mapper.ObjectPersistenceMapper.ExpressionName, mapper.ExpressionName };
                    log.LogFmt(message, args);
                    BoldLogHandler.BoldLog().Log("Id: " + objectId.Key, LogType.lgtInfo);

                    context.FailureList.GetEnsuredObjectContents(objectId); // Flag as failed
                }
            }
            else
            {
                mapper.StuffValuesFromLists(contents, context.MemberID, context.ListOfClosestEnd, context.ListOfRemoteEnd);
            }

            // Clearing here makes the next owner start with empty lists.
            context.ListOfClosestEnd.Clear();
            context.ListOfRemoteEnd.Clear();
            context.UnprocessedObjects.RemoveAt(context.UnprocessedObjects.IndexOf(objectId));
        }

        /// <summary>
        /// Validates the ids, fetches link rows block by block, sorts them, resolves inexact ids
        /// and then applies the links per owner. An empty IdList does nothing.
        /// </summary>
        public override void PMFetch(IDatabase Database, ObjectIdList IdList, Datablock ValueSpace, int FetchMode, IdTranslationList TranslationList, Datablock FailureList)
        {
            if (IdList.Count != 0)
            {
                int topSortedIndex = this.ObjectPersistenceMapper.TopSortedIndex;
                // The first id's timestamp is the one every other id must match and the one used
                // for every query.
                var timeStamp = IdList[0].Timestamp;


                for (int last = IdList.Count - 1, index = 0; index <= last; index++)
                {
                    // With polymorphic fetch, which GetSupportsPolymorphicFetch turns on below,
                    // any subclass of this mapper's class is accepted; otherwise each id must be
                    // exactly the top sorted class.
                    if (this.SupportsPolymorphicFetch)
                    {
                        if (!this.SystemPersistenceMapper.ObjectPersistenceMappers[IdList[index].ClassId].BoldIsA(this.ObjectPersistenceMapper))
                        {
                            throw new EBoldInternal(BoldPMConsts.sObjectListNotHomogenous, new object[] { this.GetType().Name });
                        }
                    }
                    else
                    {
                        if (IdList[index].ClassId != topSortedIndex)
                        {
                            throw new EBoldInternal(BoldPMConsts.sObjectListNotHomogenous, new object[] { this.GetType().Name });
                        }
                    }
                    if (IdList[index].Timestamp != timeStamp)
                    {
                        throw new EBoldInternal(BoldPMConsts.sObjectListContainsMultipleTimeStamps, new object[] { this.GetType().Name });
                    }
                }

                ArrayList links = new ArrayList();
                IQuery query = Database.GetQuery();

                TInexactIdList inexactIds = new TInexactIdList();
                try
                {
                    int lastIndex = IdList.Count - 1;
                    // With FetchBlockSize 100 and 250 ids, lastIndex is 249 and lastBlock is 2, so
                    // the blocks cover 0-99, 100-199 and 200-249.
                    int lastBlock = lastIndex / this.SystemPersistenceMapper.SQLDataBaseConfig.FetchBlockSize;
                    for (int block = 0; block <= lastBlock; block++)
                    {
                        // Parameters from the previous block are cleared before the query is
                        // reused.
                        query.ClearParams();
                        int startIndex = block * this.SystemPersistenceMapper.SQLDataBaseConfig.FetchBlockSize;
                        int endIndex = Math.Min((block + 1) * this.SystemPersistenceMapper.SQLDataBaseConfig.FetchBlockSize - 1, lastIndex);

                        this.FetchLinkIds(Database, query, links, timeStamp, IdList, startIndex, endIndex, EmbeddingMapper(), inexactIds, TranslationList);
                    }

                    // ProcessFetchedLinks depends on this sort to find each owner's group of
                    // records.
                    links.Sort(new LinkRecordComparer());

                    BoldPMappers.BoldPMLogFmt(BoldPMConsts.sLogFetchedIDsForNonEmbeddedLinks, new object[] { links.Count, IdList.Count, this.ObjectPersistenceMapper.ExpressionName, this.ExpressionName });

                    // All inexact ids are resolved together, and the owner, closest and remote ids
                    // of each record are rewritten from the resulting translation.
                    if (inexactIds.Count > 0)
                    {
                        IdTranslationList exactTranslation = new IdTranslationList();
                        this.SystemPersistenceMapper.Exactify(Database, inexactIds, exactTranslation, timeStamp);
                        TranslateLinkIds(exactTranslation, links);
                    }

                    this.ProcessFetchedLinks(links, ValueSpace, IdList, TranslationList, timeStamp, FetchMode, FailureList);
                }
                finally
                {
                    // The records, the list and the query are released whether or not the fetch
                    // succeeded.
                    for (int last = links.Count - 1, index = 0; index <= last; index++)
                    {
                        TObjectHelper.Free(links[index]);
                    }
                    TObjectHelper.Free(links);
                    Database.ReleaseQuery(query);
                }
            }
        }

        internal string GetLinkClassTableName()
        {
            return this.LinkClassObjectMapper.MainAlias.Table.SQLName;
        }

        internal int GetLinkClassIndex()
        {
            return this.LinkClassIndex;
        }

        internal int GetClosestMemberIndex()
        {
            return this.GetClosestEndMemberIndex();
        }

        internal int GetOtherEndIndex()
        {
            return this.OtherEndIndex;
        }

        /// <summary>
        /// Returns the link class member that points to the other end, or null when links are not
        /// indirect.
        /// </summary>
        internal TBoldEmbeddedSingleLinkDefaultMapper GetRemoteInnerLinkMapper()
        {
            TBoldObjectPersistenceMapper linkClassMapper;
            TBoldEmbeddedSingleLinkDefaultMapper result;
            if (this.IsIndirect)
            {
                linkClassMapper = this[this.GetLinkClassIndex()];
                TBoldMemberPersistenceMapper memberMapper = linkClassMapper.MemberPersistenceMappers[linkClassMapper[this.InnerLinkMemberIndex]];
                result = (TBoldEmbeddedSingleLinkDefaultMapper)memberMapper;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns the link class member at the closest member index, or null when that member is
        /// not an embedded single link.
        /// </summary>
        public TBoldEmbeddedSingleLinkDefaultMapper EmbeddingMapper()
        {
            var linkClassMapper = this[this.GetLinkClassIndex()];
            TBoldMemberPersistenceMapper memberMapper = linkClassMapper.MemberPersistenceMappers[this.GetClosestMemberIndex()];
            TBoldEmbeddedSingleLinkDefaultMapper result;
            if (memberMapper is TBoldEmbeddedSingleLinkDefaultMapper)
            {
                result = (TBoldEmbeddedSingleLinkDefaultMapper)memberMapper;
            }
            else
            {
                result = null;
            }
            return result;
        }

        internal TBoldObjectPersistenceMapper GetClosestOtherEndMapper()
        {
            return this[this.GetLinkClassIndex()];
        }

        /// <summary>
        /// Forces BoldPMappersLinkDefault's static constructor to run before this type is first
        /// used.
        /// </summary>
        static TBoldNonEmbeddedLinkDefaultMapper()
        {
            RuntimeHelpers.RunClassConstructor(typeof(BoldPMappersLinkDefault).TypeHandle);
        }

        protected internal override bool GetSupportsPolymorphicFetch()
        {
            return true;
        }

        /// <summary>
        /// Rewrites all three ids of every record using the translation produced by Exactify.
        /// </summary>
        private static void TranslateLinkIds(IdTranslationList translation, System.Collections.ArrayList links)
        {
            for (int last = links.Count - 1, index = 0; index <= last; index++)
            {
                LinkRecord link = (LinkRecord)links[index];
                link.ObjectId = translation.TranslateToNewId(link.ObjectId);
                link.ClosestId = translation.TranslateToNewId(link.ClosestId);
                link.RemoteId = translation.TranslateToNewId(link.RemoteId);
            }
        }

        /// <summary>
        /// The other end's mapper is the one at OtherEndIndex, the same index FetchLinkIds uses as
        /// the class index for remote ids.
        /// </summary>
        protected internal override TBoldObjectPersistenceMapper GetOtherEndObjectMapper()
        {
            return this[this.GetOtherEndIndex()];
        }
    }
}
