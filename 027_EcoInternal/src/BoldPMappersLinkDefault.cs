/*
 * Maps a single-valued association end whose link is stored as key columns in the owning object's
 * table, optionally with an order column. BuildMappingStructs resolves the target key and optional
 * order column, and it must run before the read, write and compare paths, which all rely on Key
 * and ContainsOrderingInfo. ValueFromFields turns fetched columns into a SingleAssociationEnd and
 * queues ids for exactification. ValueToParams does the reverse, making the target id storable
 * first. GetNonEmbeddedChangePoints uses the static SQL helpers to find the timestamps at which a
 * link to one of the given objects was removed or added in a versioned table.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Eco.Exceptions;
using Eco.Interfaces;
using Eco.Internal.Units;
using Eco.Persistence;
using Eco.Persistence.Connection;
using Eco.Persistence.ORMapping;
using Eco.Support;
using Eco.UmlRt;
using Eco.DataRepresentation;

namespace Eco.Internal
{
  [TUnitNameAttribute("Eco.Internal.BoldPMappersLinkDefault")]
  public class TBoldEmbeddedSingleLinkDefaultMapper : TBoldLinkDefaultMapper
  {
    /// <summary>
    /// True when the other end's class has no subtypes, so an id read for it needs no
    /// exactification.
    /// </summary>
    private bool fOtherEndExact;
    /// <summary>
    /// Index of the other end's class, read from OtherEnd.InternalIndex and used through this[...]
    /// to fetch its object mapper.
    /// </summary>
    private int fOtherEndObjectPMIndex;
    /// <summary>
    /// Index of the opposite end among the other class's structural features;
    /// GetOtherEndMemberPMIndex maps it to a member mapper index.
    /// </summary>
    private int fOtherEndMemberIndex;
    private int fColumnCount;
    /// <summary>
    /// Set only in BuildMappingStructs, and only when an alias exists; ContainsOrderingInfo depends
    /// solely on it being non-null.
    /// </summary>
    private ColumnReference fOrderColumn;
    private ISingleColumnAttributemapping fInt32Mapper;
    private KeyDefinition fKey;
    private bool fIsConstrained;
    private bool fIsInnerLink;
    /// <summary>
    /// Copy of ColumnReferences taken before the order column is appended, so it holds only the key
    /// columns.
    /// </summary>
    private ColumnReferenceCollection fKeyColumns;

    private int GetOtherEndMemberPMIndex()
    {
      return OtherEndObjectMapper[fOtherEndMemberIndex];
    }

    /// <summary>
    /// Results are appended to ResultList as ids stamped with the change time. When this class has
    /// no mapping structs of its own, the same member mapper of each direct subclass is asked
    /// instead, recursively.
    /// </summary>
    internal void GetNonEmbeddedChangePoints(IDatabaseCollection Databases, ObjectIdCollection SourceList,
        ObjectIdList ResultList, ChangePointCondition Condition, TBoldSQLNameSpace NameSpace)
    {
      var info = new DatabaseQueryState();
      info.NameSpace = NameSpace;
      info.ResultList = ResultList;
      info.SourceList = SourceList;
      info.Databases = Databases;

      // The database is looked up before the mapping check but only used by the query path below.
      var Database = info.Databases.GetDatabase(ObjectPersistenceMapper.DbName);
      if (!HasMappingStruct)
      {
        for (int I = 0; I < ObjectPersistenceMapper.DirectSubClasses.Count(); I++)
        {
          var memberPMIndex = ObjectPersistenceMapper[MemberIndex];
          var subObjectPM = ObjectPersistenceMapper.DirectSubClasses[I];
          var subMemberPM = subObjectPM.MemberPersistenceMappers[memberPMIndex];
          var embeddedSingleLinkDefaultMapper = ((TBoldEmbeddedSingleLinkDefaultMapper)subMemberPM);
          embeddedSingleLinkDefaultMapper.GetNonEmbeddedChangePoints(info.Databases, info.SourceList, info.ResultList,
              Condition, info.NameSpace);
        }

        return;
      }

      // First pass finds removals: a version whose root row stops at T, with no later version of
      // this table holding the same link value and starting at T+1. The link is reported at T+1,
      // hence AddTime 1.
      TBoldSQLAliasReference sourceAlias = null;
      TBoldSQLAliasReference laterAlias = null;

      var Query = CreateSourceQuery(this, ref info, ref sourceAlias, Database);
      TBoldSQLQuery existsQuery = CreateNotExistsQuery(this, ref info, Query, sourceAlias, ref laterAlias, Database);
      TBoldSQLAliasReference rootAlias = AddRootClassJoin(this, Query, sourceAlias);
      // Inside the not-exists subquery this demands laterAlias.start - 1 = root.stop, so only the
      // directly following version counts.
      AddTimestampOverlapCondition(existsQuery, rootAlias, laterAlias);

      Query.AddColumnToRetrieve(rootAlias.GetColumnReference(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME));
      ReadLinkedIds(this, ref info, Query, 1);

      // Second pass finds additions: a version starting at S where the version ending at S-1
      // (found through the root join in the subquery) did not hold the same link value. It is
      // reported at S, so AddTime is 0.
      Query = CreateSourceQuery(this, ref info, ref sourceAlias, Database);
      existsQuery = CreateNotExistsQuery(this, ref info, Query, sourceAlias, ref laterAlias, Database);
      rootAlias = AddRootClassJoin(this, existsQuery, laterAlias);
      AddTimestampOverlapCondition(existsQuery, rootAlias, sourceAlias);

      Query.AddColumnToRetrieve(sourceAlias.GetColumnReference(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME));
      ReadLinkedIds(this, ref info, Query, 0);
    }

    /// <summary>
    /// Returns true when the stored link in ObjectContent matches the fetched Fields, comparing ids
    /// and then, if an order column exists, the order number.
    /// </summary>
    protected override bool CompareFields(ObjectContents ObjectContent, IField[] Fields, Datablock ValueSpace,
        IdTranslationList TranslationList, IDatabaseCollection Databases, int TimeStamp)
    {
      if (Fields != null)
      {
        // Works on a shallow copy of the array so the caller's array is not the one handed on.
        Fields = (IField[])Fields.Clone();
      }

      var SourceId = (ObjectId)null;
      var val = (SingleAssociationEnd)GetValue(ObjectContent);

      // The id is rebuilt at timestamp int.MaxValue from the other end's key columns, which come
      // first in Fields.
      SourceId = OtherEndObjectMapper.IdMapper.IdFromFields(Fields, OtherEndObjectMapper.IdKey.Attributemappings,
          OtherEndObjectMapper.TopSortedIndex, int.MaxValue);
      // With subclasses that use different key definitions, the raw id may name the wrong class,
      // so it is exactified at TimeStamp and replaced by its translated id.
      if (OtherEndObjectMapper.HasSubClasses && !OtherEndObjectMapper.AllSubclassesHasSameKeyDef)
      {
        var exactIdList = new TInexactIdList();
        exactIdList.Add(new TInexactId(SourceId, OtherEndObjectMapper.IdKey, SystemPersistenceMapper));
        var localidlist = new IdTranslationList();
        SystemPersistenceMapper.Exactify(Databases, exactIdList, localidlist, TimeStamp);
        SourceId = localidlist.TranslateToNewId(SourceId);
      }

      // Both null counts as equal and one null as different. When all subclasses share a key
      // definition, only the keys are compared, because the class part of the ids may differ.
      var result = SourceId == null
          ? val.Id == null
          : (val.Id != null)
              ? ((OtherEndObjectMapper.HasSubClasses)
                  ? (OtherEndObjectMapper.AllSubclassesHasSameKeyDef)
                      ? object.Equals(SourceId.Key, val.Id.Key)
                      : SourceId.Equals(val.Id)
                  : SourceId.Equals(val.Id))
              : false;

      // check order.
      if (result && ContainsOrderingInfo)
      {
        // An empty link always passes the order check. Otherwise the order value sits right after
        // the key columns, e.g. at Fields[1] for a one-column key.
        result = (val.Id == null)
            ? true
            : Fields[Key.KeyColumnCount].AsInt32 == val.OrderNo;
      }

      return result;
    }

    protected override TBoldObjectPersistenceMapper GetOtherEndObjectMapper()
    {
      return this[OtherEndObjectPMIndex];
    }

    public TBoldEmbeddedSingleLinkDefaultMapper(SingleLinkDefinition SingleLinkDef, IClass umlClass,
        TBoldObjectPersistenceMapper Owner, int MemberIndex, IAssociationEnd associationEnd)
        : base(umlClass, Owner, MemberIndex, associationEnd)
    {
      // OtherEnd is the class at the far end of the association; its index and subtype count are
      // cached below.
      var OtherEnd = associationEnd.Class_;

      // An inner link (whole end) may never be null; both ValueToParams and ValueFromFields throw
      // on a null id when this is set.
      fIsInnerLink = associationEnd.AssociationEndKind == AssociationEndKind.ak_whole;

      if (SingleLinkDef != null)
      {
        if (SingleLinkDef.Key == null)
        {
          if (((IClassifier)umlClass).TypeSystem.AllClasses.GetItemByName(SingleLinkDef.OtherEnd.Name) == null)
          {
            throw new InvalidMappingException(string.Format(
                BoldPMConsts.sInvalidMapping_InvalidSingleLinkKeyDefClass, new object[]
                {
                  ObjectPersistenceMapper.ExpressionName,
                  ExpressionName,
                  SingleLinkDef.OtherEnd.Name,
                  SingleLinkDef.Key.Name,
                  SingleLinkDef.OtherEnd.Name
                }));
          }

          throw new InvalidMappingException(string.Format(
              BoldPMConsts.sInvalidMapping_InvalidSingleLinkKeyDef,
              new object[] { ObjectPersistenceMapper.ExpressionName, ExpressionName, SingleLinkDef.Key.Name, SingleLinkDef.OtherEnd.Name }));
        }

        // fColumnCount is derived from the key signature and the opposite end's ordering.
        if (associationEnd.OppositeEnd.Ordering == OrderingKind.unordered)
        {
          fColumnCount = SingleLinkDef.Key.Signature.Count + 1;
        }
        else
        {
          fColumnCount = SingleLinkDef.Key.Signature.Count;
        }
      }

      bool storedInObject = false;
      // Storage in the object is kept only for composite or whole ends; any other kind clears the
      // inherited flag.
      if (IsStoredInObject)
      {
        switch (associationEnd.AssociationEndKind)
        {
          case AssociationEndKind.ak_composite:
          case AssociationEndKind.ak_whole:
            storedInObject = true;
            break;
        }
      }

      fIsStoredInObject = storedInObject;

      fOtherEndObjectPMIndex = OtherEnd.InternalIndex;
      fOtherEndExact = ((IClassifier)OtherEnd).SubTypes.Count == 0;
      fOtherEndMemberIndex = ((IStructuralFeature)(associationEnd.OppositeEnd)).IndexInAllStructuralFeatures;
    }

    /// <summary>
    /// Writes the link as key parameters, followed by the order number when an order column exists.
    /// </summary>
    public override void ValueToParams(ObjectContents ObjectContent, Datablock ValueSpace,
        IDataParameter[] Params, IdTranslationList TranslationList, TDatabaseCollection Databases)
    {
      ObjectId SourceId;

      var Obj = (SingleAssociationEnd)GetEnsuredValue(ObjectContent);
      if (Obj.Id != null)
      {
        // Ids are mapped through TranslationList first, so a link to a new object uses the id it
        // will be saved with.
        SourceId = TranslationList.TranslateToNewId(Obj.Id);
        if (!SourceId.IsStorable)
        {
          // A target that still has no storable id gets one generated now, then the translation is
          // repeated to pick it up.
          var newIds = new ObjectIdCollection();
          newIds.Add(SourceId);
          SystemPersistenceMapper.GenerateNewIds(Databases.Databases, ValueSpace, newIds, TranslationList);
          SourceId = TranslationList.TranslateToNewId(Obj.Id);
        }

        if (!SourceId.IsStorable)
        {
          // If the id is still not storable after generation, constrained links raise an internal
          // error and unconstrained ones a regular EcoException.
          if (IsConstrained)
          {
            throw new EcoInternalErrorException(string.Format(BoldPMConsts.sInternalIdInSingleLink,
                new object[] { ObjectPersistenceMapper.ExpressionName, ExpressionName }));
          }

          throw new EcoException(string.Format(BoldPMConsts.sInternalIdInSingleLink2,
              new object[] { ObjectPersistenceMapper.ExpressionName, ExpressionName }));
        }
      }
      else
      {
        SourceId = null;
      }

      var Mapper = (IKeyMapper)null;
      // A secondary key writes the target's key values through the key's own mapper; an id key
      // uses the other end's id mapper.
      if (!Key.IsId)
      {
        Mapper = Key.KeyMapper;
      }
      else
      {
        Mapper = OtherEndObjectMapper.IdMapper;
      }

      // Checked before any parameter is filled, so nothing is written for an invalid inner link.
      if (fIsInnerLink && SourceId == null)
      {
        throw new EcoException(string.Format(BoldPMConsts.sInnerLinkWriteNull,
            new object[] { ObjectPersistenceMapper.ExpressionName, ExpressionName }));
      }

      Mapper.IdToParameters(SourceId, Params);
      if (ContainsOrderingInfo)
      {
        // The order parameter directly follows the key parameters, matching the order column's
        // place at the end of ColumnReferences.
        fInt32Mapper.ValueToParameter(Obj.OrderNo, Params[Key.KeyColumnCount]);
      }
    }

    public override void ValueFromFields(ObjectContents ObjectContent, TInexactIdList RequiresExactification,
        params IField[] Fields)
    {
      if (Fields != null)
      {
        Fields = (IField[])Fields.Clone();
      }

      // -1 marks "no order" when the mapping has no order column.
      int ordering = -1;
      if (ContainsOrderingInfo)
      {
        ordering = Fields[fKey.KeyColumnCount].AsInt32;
      }

      var Mapper = (IKeyMapper)null;
      if (!Key.IsId)
      {
        Mapper = Key.KeyMapper;
      }
      else
      {
        Mapper = OtherEndObjectMapper.IdMapper;
      }

      // The id is built at the owning object's own timestamp, so versioned reads point to the
      // matching version of the target.
      var Id = Mapper.IdFromFields(Fields, Key.Attributemappings, OtherEndObjectMapper.TopSortedIndex,
          ObjectContent.ObjectId.Timestamp);
      if (fIsInnerLink && Id == null)
      {
        throw new EcoException(string.Format(BoldPMConsts.sInnerLinkReadNull,
            new object[] { ObjectPersistenceMapper.ExpressionName, ExpressionName }));
      }

      if (Id != null)
      {
        // An id read through a secondary key, or one that may name a superclass, is queued for
        // exactification; an exact id-key link is used as read.
        if (OtherEndObjectMapper.HasSubClasses || !Key.IsId)
        {
          RequiresExactification.Add(new TInexactId(Id, Key, SystemPersistenceMapper));
        }
      }

      ObjectContent.SetMember(MemberIndex, new SingleAssociationEnd(Id, ordering));
    }

    /// <summary>
    /// Resolves the named key on the other end's mapper before the base class builds the column
    /// references. It then snapshots those as KeyColumns and appends the order column, so the order
    /// value's index always equals Key.KeyColumnCount.
    /// </summary>
    public override void BuildMappingStructs(StructuralFeatureDefinition def, IDatabaseCollection Databases)
    {
      var sLinkDef = (SingleLinkDefinition)def;
      fKey = OtherEndObjectMapper.KeyDefinitions[sLinkDef.Key.Name];

      // Any non-id key marks both the system and the owning object mapper as having secondary-key
      // links.
      if (fKey != null && !fKey.IsId)
      {
        SystemPersistenceMapper.HasSecondaryKeyLinks = true;
        ObjectPersistenceMapper.HasSecondaryKeyLinks = true;
      }

      if (fKey == null)
      {
        throw new InvalidMappingException(string.Format(
            BoldPMConsts.sInvalidMapping_InvalidSingleLinkKeyDef,
            new object[] { ObjectPersistenceMapper.ExpressionName, ExpressionName, sLinkDef.Key.Name, OtherEndObjectMapper.ExpressionName }));
      }

      base.BuildMappingStructs(def, Databases);

      var DB = (IDatabase)null;

      fIsConstrained = sLinkDef.IsConstrained;
      fKeyColumns = new ColumnReferenceCollection();
      fKeyColumns.AddRange(ColumnReferences);

      if (Alias != null && sLinkDef.OrderColumn != null)
      {
        fOrderColumn = sLinkDef.OrderColumn;
        DB = Databases.GetDatabase(ObjectPersistenceMapper.DbName);
        // The order value is converted by the configured mapper for int.
        fInt32Mapper = DB.Config.PersistenceMappers.GetMapperDictionary().FindEnsuredSingleColumnMappingByType(typeof(int));

        ColumnReferences.Add(OrderColumn);
      }
    }

    [Browsable(false)]
    public int OtherEndObjectPMIndex
    {
      get
      {
        return fOtherEndObjectPMIndex;
      }
    }

    [Browsable(false)]
    public int OtherEndMemberPMIndex
    {
      // Computed on each read through the other end's object mapper rather than cached.
      get
      {
        return GetOtherEndMemberPMIndex();
      }
    }

    [Browsable(false)]
    public bool OtherEndExact
    {
      get
      {
        return fOtherEndExact;
      }
    }

    [Browsable(false)]
    public ColumnReference OrderColumn
    {
      get
      {
        return fOrderColumn;
      }
    }

    [Browsable(false)]
    public bool ContainsOrderingInfo
    {
      get
      {
        return OrderColumn != null;
      }
    }

    [Browsable(false)]
    public KeyDefinition Key
    {
      // Null until BuildMappingStructs has run.
      get
      {
        return fKey;
      }
    }

    [Browsable(false)]
    public ColumnReferenceCollection KeyColumns
    {
      get
      {
        return fKeyColumns;
      }
    }

    [Browsable(false)]
    public bool IsConstrained
    {
      get
      {
        return fIsConstrained;
      }
    }

    /// <summary>
    /// Forces the static constructor of the unit type BoldPMappersLinkDefault to run before this
    /// class is first used.
    /// </summary>
    static TBoldEmbeddedSingleLinkDefaultMapper()
    {
      RuntimeHelpers.RunClassConstructor(typeof(BoldPMappersLinkDefault).TypeHandle);
    }

    /// <summary>
    /// Runs SQLQuery and adds to info.ResultList an id for each row, stamped with the row's
    /// timestamp plus AddTime. The key columns come first in each row and the timestamp follows at
    /// index IdKey.KeyColumnCount.
    /// </summary>
    private static void ReadLinkedIds([In] TBoldEmbeddedSingleLinkDefaultMapper Self, [In] ref DatabaseQueryState info, TBoldSQLQuery SQLQuery, int AddTime)
    {
      IDatabase database = info.Databases.GetDatabase(Self.ObjectPersistenceMapper.DbName);
      IQuery query = database.GetQuery();
      var sqlLines = new StringCollection();
      try
      {
        SQLQuery.GenerateSQL(sqlLines);
        query.AssignSqlText(EcoSupport.StringsToLines(sqlLines));
        query.Open();
        try
        {
          while (!query.Eof)
          {
            int timeStamp = query[Self.ObjectPersistenceMapper.IdKey.KeyColumnCount].AsInt32;
            // A timestamp of int.MaxValue is skipped, which also keeps timeStamp + 1 from
            // overflowing in the removal pass.
            if (timeStamp != int.MaxValue)
            {
              int keyColumnCount = Self.ObjectPersistenceMapper.IdKey.KeyColumnCount;
              var keyFields = new IField[Math.Max(keyColumnCount, 0)];
              for (int i = 0; i < keyColumnCount; i++)
              {
                keyFields[i] = query[i];
              }

              ObjectId id = Self.ObjectPersistenceMapper.IdMapper.IdFromFields(keyFields, Self.OtherEndObjectMapper.IdKey.Attributemappings, Self.OtherEndObjectMapper.TopSortedIndex, timeStamp + AddTime);
              info.ResultList.Add(id);
              // Ids for a class with subtypes are exactified at the same timestamp, and the whole
              // result list is translated.
              if (!Self.OtherEndExact)
              {
                var inexactIds = new TInexactIdList();
                inexactIds.Add(new TInexactId(id, Self.OtherEndObjectMapper.IdKey, Self.SystemPersistenceMapper));
                var translationList = new IdTranslationList();
                Self.SystemPersistenceMapper.Exactify(info.Databases, inexactIds, translationList, timeStamp + AddTime);
                info.ResultList.ApplyTranslationList(translationList);
              }
            }
            // Next is outside the timestamp check, so skipped rows still advance the cursor.
            query.Next();
          }
        }
        finally { query.Close(); }
      }
      finally
      {
        database.ReleaseQuery(query);
      }
    }

    /// <summary>
    /// Builds a select over this mapper's table that returns the first link column and keeps only
    /// rows whose link value is one of info.SourceList. Historic rows are included so every version
    /// can be examined.
    /// </summary>
    private static TBoldSQLQuery CreateSourceQuery([In] TBoldEmbeddedSingleLinkDefaultMapper Self, [In] ref DatabaseQueryState info, ref TBoldSQLAliasReference NewAliasRef, IDatabase Database)
    {
      TBoldSQLQuery Query;
      TBoldSQLColumnReference Column;
      Query = new TBoldSQLQuery(TBoldSQLQueryMode.qmSelect, Database.Config, info.NameSpace);
      Query.IgnoreHistoricObjects = false;
      NewAliasRef = Query.AddAliasReference(Self.Alias);
      Column = NewAliasRef.GetColumnReference(Self.ColumnReferences[0].Column.SqlName);
      Query.AddColumnToRetrieve(Column);
      Query.AddWCF(TBoldSQLWCFBinaryInfix.CreateWCFForIdCollection(Column, info.SourceList));
      return Query;
    }

    /// <summary>
    /// Joins the two aliases column by column on the key pair found between their alias
    /// definitions; throws when no such pair exists.
    /// </summary>
    private static void AddKeyJoins(TBoldSQLAliasReference Alias1, TBoldSQLAliasReference Alias2, TBoldSQLQuery Query)
    {
      TKeyJoinPair Pair;
      Pair = TKeyJoinPair.FindJoinKey(TKeyJoinPair.KeyJoinPairFactory.KeyJoinPairPrototype, Alias1.AliasDefinition, Alias2.AliasDefinition);
      if (Pair != null)
      {
        for (int i = 0; i < Pair.Key1.KeyColumns.Count; i++)
        {
          Query.AddJoin(Alias1.GetColumnReference(Pair.Key1.KeyColumns[i].Column.SqlName), Alias2.GetColumnReference(Pair.Key2.KeyColumns[i].Column.SqlName));
        }
      }
      else
      {
        throw new NotImplementedException(string.Format(BoldPMConsts.sUnableToFindAJoinBetweenAliases, new object[] { Alias1.AliasName, Alias2.AliasName }));
      }
    }

    /// <summary>
    /// Creates a subquery over a second alias of the same table, matching the same link value and
    /// the same object key. It attaches it to Query as "not exists" and returns it so the caller
    /// can add the timing condition.
    /// </summary>
    private static TBoldSQLQuery CreateNotExistsQuery([In] TBoldEmbeddedSingleLinkDefaultMapper Self, [In] ref DatabaseQueryState info, TBoldSQLQuery Query, TBoldSQLAliasReference JoinAliasRef, ref TBoldSQLAliasReference NewAliasRef, IDatabase Database)
    {
      TBoldSQLQuery FindLater;
      FindLater = new TBoldSQLQuery(TBoldSQLQueryMode.qmSelect, Database.Config, info.NameSpace);
      FindLater.IgnoreHistoricObjects = false;
      NewAliasRef = FindLater.AddAliasReference(Self.Alias);
      FindLater.AddJoin(NewAliasRef.GetColumnReference(Self.ColumnReferences[0].Column.SqlName), JoinAliasRef.GetColumnReference(Self.ColumnReferences[0].Column.SqlName));
      AddKeyJoins(NewAliasRef, JoinAliasRef, FindLater);
      Query.AddWCF(new TBoldSQLWCFUnaryPrefix(new TBoldSQLWCFExists(FindLater, NewAliasRef), "not"));
      return FindLater;
    }

    /// <summary>
    /// Adds the root class's main table and joins it on the object key and an equal start
    /// timestamp, so the root row describes the same version as AliasRef.
    /// </summary>
    private static TBoldSQLAliasReference AddRootClassJoin([In] TBoldEmbeddedSingleLinkDefaultMapper Self, TBoldSQLQuery Query, TBoldSQLAliasReference AliasRef)
    {
      TBoldSQLAliasReference RootAliasRef;
      RootAliasRef = Query.AddAliasReference(Self.SystemPersistenceMapper.RootClassObjectPersistenceMapper.MainAlias);
      AddKeyJoins(RootAliasRef, AliasRef, Query);
      Query.AddJoin(RootAliasRef.GetColumnReference(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME), AliasRef.GetColumnReference(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME));
      return RootAliasRef;
    }

    /// <summary>
    /// Adds next.start - 1 = first.stop, i.e. the next version begins right after the first ends;
    /// for example a stop of 41 matches a start of 42.
    /// </summary>
    private static void AddTimestampOverlapCondition(TBoldSQLQuery Query, TBoldSQLAliasReference firstAliasRef, TBoldSQLAliasReference nextAliasRef)
    {
      TBoldSQLColumnReference firstStop;
      TBoldSQLColumnReference nextStart;
      nextStart = nextAliasRef.GetColumnReference(BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME);
      firstStop = firstAliasRef.GetColumnReference(BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME);
      Query.AddWCF(new TBoldSQLWCFBinaryInfix(new TBoldSQLWCFBinaryInfix(new TBoldSQLWCFColumnRef(nextStart), new TBoldSQLWCFInteger(1), "-"), new TBoldSQLWCFColumnRef(firstStop), "="));
    }

  }

  /// <summary>
  /// Holds one link's object id, order value, nearest id and class id, and remote id; no members
  /// here read or write these fields.
  /// </summary>
  internal class LinkIdInfo
  {
      public ObjectId ObjectId;
      public int Ordervalue;
      public ObjectId ClosestId;
      public int ClosestClassid;
      public ObjectId RemoteId;

      /// <summary>
      /// Forces the static constructor of the unit type BoldPMappersLinkDefault to run, as the
      /// mapper class above also does.
      /// </summary>
      static LinkIdInfo(){
        RuntimeHelpers.RunClassConstructor(typeof(global::Eco.Internal.Units.BoldPMappersLinkDefault).TypeHandle);
      }
  }
}
