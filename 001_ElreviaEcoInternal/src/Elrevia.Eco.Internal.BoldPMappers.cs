/*
 * Coordinates the per-class object persistence mappers for one SQL database. The constructor
 * builds one mapper per model class, with null for non-persistent classes, at the list position
 * that an ObjectId's ClassId later selects. It then builds the system description with its
 * bookkeeping tables, validates the OR mapping against it, and groups classes into dependency
 * equivalence groups. Fetches go to the root class mapper or to the mapper chosen by a condition's
 * type. PMUpdate reserves ids, advances the shared timestamp and clock log, checks optimistic
 * locking, then creates, updates and deletes objects in generation order before committing and
 * notifying an optional sync sink.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Eco.Exceptions;
namespace Eco.Internal
{
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldPMappers")]
  public partial class TBoldSystemPersistenceMapper
  {
    /// <summary>
    /// Minimum gap between clock log entries. UpdateTimestamp writes a new entry only when the
    /// current time minus the last logged clock is strictly greater than this, so the zero default
    /// logs on any positive elapsed time.
    /// </summary>
    private System.TimeSpan clockLogGranularity;
    /// <summary>
    /// The four ClockLogTable column descriptions are created by BuildSystemTables only when
    /// UseClockLog is set; otherwise they stay null and the clock log queries cannot be built.
    /// </summary>
    private TBoldSQLColumnDescription clockLogLastClockColumn;
    private TBoldSQLColumnDescription clockLogLastTimeStampColumn;
    private TBoldSQLColumnDescription clockLogThisClockColumn;
    private TBoldSQLColumnDescription clockLogThisTimeStampColumn;
    /// <summary>
    /// The DateTime, Int16 and Int32 mappers, together with stringMapper, are filled as a set by
    /// EnsureSingleColumnMappers and supply the SQL types of system and id columns through the
    /// ColumnTypeFor methods.
    /// </summary>
    private Eco.Persistence.ISingleColumnAttributemapping dateTimeMapper;
    private Eco.Persistence.ISingleColumnAttributemapping int16Mapper;
    private Eco.Persistence.ISingleColumnAttributemapping int32Mapper;
    /// <summary>
    /// Columns of the one-row LastClockTable, which holds the timestamp and clock of the most
    /// recent clock log entry; assigned only when UseClockLog is set.
    /// </summary>
    private TBoldSQLColumnDescription lastClockTableLastClockColumn;
    private TBoldSQLColumnDescription lastClockTableLastTimeStampColumn;
    /// <summary>
    /// True when the configuration asks for timestamps or the model has a versioned class; controls
    /// whether the TimeStampTable exists and whether PMUpdate advances it.
    /// </summary>
    private bool useTimestamp;
    /// <summary>
    /// One entry per model class in model order, so ObjectPersistenceMappers[id.ClassId] resolves
    /// an object's mapper; entries for non-persistent classes are null and every loop over the list
    /// skips them.
    /// </summary>
    private TBoldObjectPersistenceMapperList objectPersistenceMappers;
    /// <summary>
    /// Optional replacement clock read by GetCorrectTime; when null, the local system time is used.
    /// </summary>
    private Eco.Internal.DefaultImpl.GetDateTimeDelegate onGetCurrentTime;
    private TBoldPreInitializeBoldDbType onPreInitializeBoldDbType;
    /// <summary>
    /// Built once by EnsureSystemDescription and returned through PSSystemDescription; it owns the
    /// SQL table descriptions of both system and class tables.
    /// </summary>
    private TBoldSQLSystemDescription systemDescription;
    /// <summary>
    /// The mapper at list position 0, used for polymorphic fetches and for the timestamp check in
    /// CheckOptimisticLocking.
    /// </summary>
    private TBoldObjectPersistenceMapper rootClassObjectPersistenceMapper;
    private Eco.Persistence.Configuration.SqlDatabaseConfig sqlDataBaseConfig;
    private Eco.Persistence.ISingleColumnAttributemapping stringMapper;
    private TBoldSQLColumnDescription timeStampTableTimeStampColumn;
    private bool useClockLog;
    /// <summary>
    /// The resolved OR mapping; ValidateMappings looks up each mapper's ClassDefinition in it by
    /// ExpressionName.
    /// </summary>
    private Eco.Persistence.ORMapping.ORMappingDefinition ormMapping;
    /// <summary>
    /// Aliases shared by the whole system; ValidateMappings adds the timestamp start and stop
    /// columns to those that need them.
    /// </summary>
    private TAliasCollection aliases;
    /// <summary>
    /// Highest equivalence group generation among all mappers. PMUpdate walks generations 0 to this
    /// value for creation and back down for deletion.
    /// </summary>
    private int maxEquivalenceGeneration;
    private bool hasSecondaryKeyLinks;
    /// <summary>
    /// Collects mapping problems that ValidateMappings reports through AddError instead of throwing
    /// at once; the constructor throws a single InvalidMappingException listing all of them.
    /// </summary>
    private StringCollection errorMessages;
    /// <summary>
    /// Maps a configured persistence mapper name to a created mapper instance; filled once by
    /// InitializeMapperLookups.
    /// </summary>
    internal Hashtable mapperByName;
    /// <summary>
    /// Maps a configured key mapper name to the mapper's Type, not to an instance, unlike
    /// mapperByName.
    /// </summary>
    internal Hashtable keyMapperByName;
    private void AddError(string message)
    {
      errorMessages.Add(message);
    }
    /// <summary>
    /// Going through PSSystemDescription means this also builds and validates the system
    /// description on first use.
    /// </summary>
    private TBoldSQLTableDescriptionList GetTables()
    {
      return (PSSystemDescription).SQLTablesList;
    }
    private TBoldSQLSystemDescription GetSystemDescription()
    {
      EnsureSystemDescription();
      return systemDescription;
    }
    /// <summary>
    /// Only stringMapper is tested as the guard because all four mappers are assigned together;
    /// each lookup is mandatory, so a configuration lacking any of these type names throws here.
    /// </summary>
    private void EnsureSingleColumnMappers()
    {
      if ((object)stringMapper == null)
      {
        stringMapper = SingleColumnAttributeMapperForName("System.String", true);
        int16Mapper = SingleColumnAttributeMapperForName("System.Int16", true);
        int32Mapper = SingleColumnAttributeMapperForName("System.Int32", true);
        dateTimeMapper = SingleColumnAttributeMapperForName("System.DateTime", true);
      }
    }
    /// <summary>
    /// Inserts a batch by grouping the ids per object mapper and calling PMCreate once per group.
    /// Example: ids of classes [A, B, A, C] give PMCreate(A, two ids), then B, then C. Groups come
    /// out in order of first occurrence.
    /// </summary>
    private void CreateObjects(Eco.Persistence.Connection.IDatabase database, Eco.DataRepresentation.ObjectIdList idList, Eco.DataRepresentation.Datablock valueSpace, Eco.DataRepresentation.IdTranslationList translationList, int timeStamp)
    {
      int index;
      // Working on a clone leaves the caller's list intact, since grouped ids are removed from
      // this copy as they are taken.
      Eco.DataRepresentation.ObjectIdList remaining = idList.Clone();
      while (((CollectionBase)remaining).Count > 0)
      {
        TBoldObjectPersistenceMapper objectMapper;
        Eco.DataRepresentation.ObjectIdList classIds = new Eco.DataRepresentation.ObjectIdList();
        // The first remaining id picks the mapper of the next group, so the loop ends once every
        // id has been moved into some group.
        objectMapper = ObjectPersistenceMappers[remaining[0].ClassId];
        index = 0;
        while (index < ((CollectionBase)remaining).Count)
        {
          // Matching is on the mapper object rather than the raw ClassId. A removed id is not
          // followed by an index step, because RemoveAt shifts the next id into the current slot.
          if (object.Equals(ObjectPersistenceMappers[remaining[index].ClassId], objectMapper))
          {
            classIds.Add(remaining[index]);
            ((CollectionBase)remaining).RemoveAt(index);
          }
          else
          {
            index++;
          }
        }
        objectMapper.PMCreate(database, classIds, valueSpace, translationList, timeStamp);
      }
    }
    /// <summary>
    /// Same grouping as CreateObjects, but each group is passed to PMDelete together with the sync
    /// value space, and the group list is released in the finally block even when a delete throws.
    /// </summary>
    private void DeleteObjects(Eco.Persistence.Connection.IDatabase database, Eco.DataRepresentation.ObjectIdList idList, Eco.DataRepresentation.Datablock valueSpace, Eco.DataRepresentation.Datablock syncValueSpace, Eco.DataRepresentation.IdTranslationList translationList, int timeStamp)
    {
      int index;
      Eco.DataRepresentation.ObjectIdList remaining = idList.Clone();
      while (((CollectionBase)remaining).Count > 0)
      {
        TBoldObjectPersistenceMapper objectMapper;
        Eco.DataRepresentation.ObjectIdList classIds = new Eco.DataRepresentation.ObjectIdList();
        try
        {
          objectMapper = ObjectPersistenceMappers[remaining[0].ClassId];
          index = 0;
          while (index < ((CollectionBase)remaining).Count)
          {
            if (object.Equals(ObjectPersistenceMappers[remaining[index].ClassId], objectMapper))
            {
              classIds.Add(remaining[index]);
              ((CollectionBase)remaining).RemoveAt(index);
            }
            else
            {
              index++;
            }
          }
          objectMapper.PMDelete(database, classIds, valueSpace, syncValueSpace, translationList, timeStamp);
        }
        finally
        {
          Elrevia.Delphi.TObjectHelper.Free(classIds);
        }
      }
    }
    /// <summary>
    /// Same per-mapper grouping as CreateObjects, calling PMUpdate with the sync value space for
    /// each group of modified objects.
    /// </summary>
    private void UpdateObjects(Eco.Persistence.Connection.IDatabase database, Eco.DataRepresentation.ObjectIdList idList, Eco.DataRepresentation.Datablock valueSpace, Eco.DataRepresentation.Datablock syncValueSpace, Eco.DataRepresentation.IdTranslationList translationList, int timeStamp)
    {
      int index;
      Eco.DataRepresentation.ObjectIdList remaining = idList.Clone();
      while (((CollectionBase)remaining).Count > 0)
      {
        TBoldObjectPersistenceMapper objectMapper;
        Eco.DataRepresentation.ObjectIdList classIds = new Eco.DataRepresentation.ObjectIdList();
        objectMapper = ObjectPersistenceMappers[remaining[0].ClassId];
        index = 0;
        while (index < ((CollectionBase)remaining).Count)
        {
          if (object.Equals(ObjectPersistenceMappers[remaining[index].ClassId], objectMapper))
          {
            classIds.Add(remaining[index]);
            ((CollectionBase)remaining).RemoveAt(index);
          }
          else
          {
            index++;
          }
        }
        objectMapper.PMUpdate(database, classIds, valueSpace, syncValueSpace, translationList, timeStamp);
      }
    }
    /// <summary>
    /// Checks the built mappers against the OR mapping in five passes: load class definitions, add
    /// timestamp columns to aliases, detect column clashes and unmapped members, bind key columns
    /// to member attributes, then check id key auto-increment consistency. Fatal problems throw
    /// InvalidMappingException; model marking problems go to AddError.
    /// </summary>
    private void ValidateMappings()
    {
      TBoldMemberPersistenceMapper memberMapper;
      TKeyImplementation keyImplementation;
      Eco.Persistence.ORMapping.ClassDefinition classDefinition;
      Eco.Persistence.ORMapping.StructuralFeatureDefinition feature;
      TBoldEmbeddedSingleLinkDefaultMapper linkMapper;
      TBoldObjectPersistenceMapper objectMapper;
      TAliasDefinition alias;
      TKeyImplementation otherImplementation;
      TKeyDefinition keyDefinition;
      ArrayList memberIndexList;
      Hashtable membersByColumn;
      Hashtable keyColumns;
      int autoIncCount;
      // Every persistent mapper is initialized before any cross-mapper check runs, because later
      // passes read aliases, keys and member mappers that this call sets up.
      for (int mapperIndex = 0; mapperIndex < ObjectPersistenceMappers.Count; mapperIndex++)
      {
        if (ObjectPersistenceMappers[mapperIndex] != null)
        {
          ObjectPersistenceMappers[mapperIndex].InitializeFromDefinition(ormMapping.Classes[ObjectPersistenceMappers[mapperIndex].ExpressionName]);
        }
      }
      // Versioned aliases get integer start and stop timestamp columns, NOT NULL with default "0";
      // EnsureColumn reuses a column of the same SQL name if the table already has one.
      foreach (object item in (IEnumerable)Aliases)
      {
        alias = item as TAliasDefinition;
        if ((alias).ContainsStartTime)
        {
          (alias).StartTimeColumn = new TColumnReference(alias, EnsureColumn((alias).Table, Eco.Internal.Units.BoldPMDefs.TIMESTAMPSTARTCOLUMNNAME, ColumnTypeForInt32(), false, "0"));
        }
        if ((alias).ContainsStopTime)
        {
          (alias).StopTimeColumn = new TColumnReference(alias, EnsureColumn((alias).Table, Eco.Internal.Units.BoldPMDefs.TIMESTAMPSTOPCOLUMNNAME, ColumnTypeForInt32(), false, "0"));
        }
      }
      // Per class: gather key columns, then make sure no two members share a non-key column and
      // that every member of a concrete class has a mapping.
      for (int mapperIndex = 0; mapperIndex < ObjectPersistenceMappers.Count; mapperIndex++)
      {
        objectMapper = ObjectPersistenceMappers[mapperIndex];
        if (objectMapper != null)
        {
          classDefinition = ormMapping.Classes[objectMapper.ExpressionName];
          // A missing class definition is an error only when the superclass does have one; a class
          // whose superclass is also unmapped passes here.
          if (((object)classDefinition == null) && (objectMapper.SuperClass != null) && ((object)ormMapping.Classes[objectMapper.SuperClass.ExpressionName] != null))
          {
            string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_MissingClassDef, (new object[] {objectMapper.ExpressionName}));
            throw new Eco.Exceptions.InvalidMappingException(message);
          }
          // Both tables are rebuilt per class, so column clashes are only detected within one
          // class. Key columns are excluded because key attributes and links are expected to map
          // onto them.
          membersByColumn = new Hashtable();
          keyColumns = new Hashtable();
          foreach (object aliasItem in (IEnumerable)(objectMapper).Aliases)
          {
            alias = aliasItem as TAliasDefinition;
            foreach (object keyItem in (IEnumerable)(alias).Keys)
            {
              keyImplementation = keyItem as TKeyImplementation;
              for (int columnIndex = 0; columnIndex < (keyImplementation).KeyColumns.Count; columnIndex++)
              {
                if (!keyColumns.ContainsKey((keyImplementation).KeyColumns[columnIndex].Column))
                {
                  keyColumns.Add((keyImplementation).KeyColumns[columnIndex].Column, (keyImplementation).KeyColumns[columnIndex].Column);
                }
              }
            }
          }
          if ((object)classDefinition != null)
          {
            foreach (object featureItem in (IEnumerable)(classDefinition).AllFeatures)
            {
              feature = featureItem as Eco.Persistence.ORMapping.StructuralFeatureDefinition;
              // Features are matched to member mappers by name; features without a member mapper
              // are ignored. BuildMappingStructs fills the member's ColumnReferences, which is
              // what HasMappingStruct later tests.
              memberMapper = ((objectMapper).MemberPersistenceMappers).get_MemberMapperByExpressionName(((Eco.Persistence.ORMapping.NamedDefinition)feature).Name);
              if (memberMapper != null)
              {
                (memberMapper).BuildMappingStructs(feature);
                for (int columnIndex = 0; columnIndex < (memberMapper.ColumnReferences).Count; columnIndex++)
                {
                  if (!keyColumns.ContainsKey((memberMapper.ColumnReferences[columnIndex]).Column))
                  {
                    // The table is keyed by the column reference itself. Example: members x and y
                    // both resolving to column "NAME" of the same class throw, naming both
                    // members, the class and the column.
                    if (membersByColumn.ContainsKey(memberMapper.ColumnReferences[columnIndex]))
                    {
                      string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_TwoMembersStoredInSameColumn, (new object[] {(memberMapper).ExpressionName, ((TBoldMemberPersistenceMapper)membersByColumn[memberMapper.ColumnReferences[columnIndex]]).ExpressionName, objectMapper.ExpressionName, memberMapper.ColumnReferences[columnIndex].Column.SQLName}));
                      throw new Eco.Exceptions.InvalidMappingException(message);
                    }
                    membersByColumn.Add(memberMapper.ColumnReferences[columnIndex], memberMapper);
                  }
                }
              }
            }
          }
          // A member left without a mapping struct is tolerated only in an abstract class, which
          // is then flagged as having abstract members; CustomFetch members are exempt.
          for (int memberIndex = 0; memberIndex < (objectMapper.MemberPersistenceMappers).Count; memberIndex++)
          {
            memberMapper = (objectMapper.MemberPersistenceMappers)[memberIndex];
            if ((((memberMapper) != null) && ((memberMapper).CustomFetch == false)) && (!memberMapper.HasMappingStruct))
            {
              if ((objectMapper).IsAbstract == false)
              {
                string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_MappingMissingForConcreteMember, (new object[] {objectMapper.ExpressionName, (memberMapper).ExpressionName}));
                throw new Eco.Exceptions.InvalidMappingException(message);
              }
              objectMapper.hasAbstractMembersFlag = true;
            }
          }
        }
      }
      // Key binding pass: for each key implementation, find the members whose columns carry the
      // key columns and record them per key definition in memberIndexListsByKey.
      for (int mapperIndex = 0; mapperIndex < ObjectPersistenceMappers.Count; mapperIndex++)
      {
        objectMapper = ObjectPersistenceMappers[mapperIndex];
        if (ObjectPersistenceMappers[mapperIndex] != null)
        {
          // Rebuilt from scratch for every mapper, so repeated validation does not append to stale
          // lists.
          objectMapper.memberIndexListsByKey = new Hashtable();
          foreach (object aliasItem in (IEnumerable)(objectMapper).Aliases)
          {
            alias = aliasItem as TAliasDefinition;
            foreach (object keyItem in (IEnumerable)(alias).Keys)
            {
              keyImplementation = keyItem as TKeyImplementation;
              memberIndexList = null;
              // Key columns are walked in order and each member column is matched by SQL name, so
              // the MemberIndexColumnIndex entries follow the key's column order. Example: key (A,
              // B) mapped by members m3 and m1 gives [(m3, c), (m1, c)].
              for (int keyColumnIndex = 0; keyColumnIndex < keyImplementation.KeyColumns.Count; keyColumnIndex++)
              {
                for (int memberIndex = 0; memberIndex < objectMapper.MemberPersistenceMappers.Count; memberIndex++)
                {
                  memberMapper = objectMapper.MemberPersistenceMappers[memberIndex];
                  // Only members stored in the same alias as the key implementation, and with a
                  // mapping struct, can cover its columns.
                  if (((memberMapper) != null) && object.Equals((memberMapper).Alias, alias) && memberMapper.HasMappingStruct)
                  {
                    for (int columnIndex = 0; columnIndex < (memberMapper.ColumnReferences).Count; columnIndex++)
                    {
                      if (memberMapper.ColumnReferences[columnIndex].Column.SQLName == keyImplementation.KeyColumns[keyColumnIndex].Column.SQLName)
                      {
                        // Attribute members must use a mapping compatible with the key's mapper at
                        // the same column position; other members covering a key column must be
                        // embedded single links, so multi-column attributes are rejected.
                        if (memberMapper is TBoldGenericSingleColumnAttributeMapper)
                        {
                          if (((TBoldGenericSingleColumnAttributeMapper)memberMapper).UsesCompatibleMapping((Eco.Persistence.ISingleColumnAttributemapping)keyImplementation.KeyDefinition.KeyMappers[keyColumnIndex]) == false)
                          {
                            string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_IncompatibleAttributeMappingsForKey, (new object[] {objectMapper.ExpressionName, (memberMapper).ExpressionName, keyImplementation.Name}));
                            throw new Eco.Exceptions.InvalidMappingException(message);
                          }
                        }
                        else
                          if (memberMapper is TBoldEmbeddedSingleLinkDefaultMapper == false)
                          {
                            string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_MultiColumnAttributesNotSupportedForIdColumns, (new object[] {objectMapper.ExpressionName, (memberMapper).ExpressionName, keyImplementation.Name}));
                            throw new Eco.Exceptions.InvalidMappingException(message);
                          }
                        // Attributes that carry a key column must be non-nullable; the column is
                        // then forced NOT NULL and every implementation of the key definition
                        // takes this member's SQL type at that position.
                        if ((memberMapper is TBoldAbstractGenericAttributeMapper) && (memberMapper).AllowNull)
                        {
                          string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_AttributesUsedAsKeysCanNotAllowNull, (new object[] {objectMapper.ExpressionName, (memberMapper).ExpressionName, keyImplementation.Name}));
                          throw new Eco.Exceptions.InvalidMappingException(message);
                        }
                        foreach (object implementationItem in (IEnumerable)keyImplementation.KeyDefinition.KeyImplementations)
                        {
                          otherImplementation = implementationItem as TKeyImplementation;
                          (otherImplementation.KeyColumns[keyColumnIndex].Column).SQLType = (memberMapper.ColumnReferences[columnIndex].Column).SQLType;
                        }
                        (memberMapper.ColumnReferences[columnIndex].Column).AllowNull = false;
                        // Marks the member as covering a key column.
                        memberMapper.aqf = true;
                        // Auto-increment keys need the member marked as database-assigned; other
                        // keys need frozen attributes, while links are exempt. Both cases are
                        // recorded through AddError rather than thrown, so all such problems are
                        // reported together.
                        if ((keyImplementation).KeyDefinition.IsAutoInc)
                        {
                          if ((memberMapper).IsDbAssigned == false)
                          {
                            AddError(Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_AutoIncMappedMemberIsNotMarkedAsDbAssignedInModel, (new object[] {objectMapper.ExpressionName, (memberMapper).ExpressionName, keyImplementation.Name})));
                          }
                        }
                        else
                          if ((false == (memberMapper).IsFrozen) && (memberMapper is TBoldEmbeddedSingleLinkDefaultMapper == false))
                          {
                            AddError(Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_AttributeThatIsIdIsNotMarkedAsFreezeInModel, (new object[] {objectMapper.ExpressionName, (memberMapper).ExpressionName, keyImplementation.Name})));
                          }
                        // Records that this implementation's columns are backed by members, and
                        // starts the member index list only when the first match is found, so keys
                        // with no covering member add nothing to memberIndexListsByKey.
                        keyImplementation.ColumnsCoveredByMember = true;
                        if (memberIndexList == null)
                        {
                          memberIndexList = new ArrayList();
                        }
                        memberIndexList.Add(new Eco.Persistence.MemberIndexColumnIndex((memberMapper).MemberIndex, columnIndex));
                      }
                    }
                  }
                }
              }
              if (memberIndexList != null)
              {
                // A key definition may be mapped to attributes through only one of its
                // implementations; a second mapped implementation throws.
                if (objectMapper.memberIndexListsByKey.ContainsKey((keyImplementation).KeyDefinition))
                {
                  string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sKeyHasMultipleImplementationsMappedToAttributes, (new object[] {objectMapper.ExpressionName, keyImplementation.Name}));
                  throw new Eco.Exceptions.InvalidMappingException(message);
                }
                objectMapper.memberIndexListsByKey.Add((keyImplementation).KeyDefinition, memberIndexList);
              }
            }
          }
          // Keys whose values must come from attributes, meaning non-id non-auto-increment keys
          // and id keys with pre-assigned allocation, must have a member index list;
          // GenerateNewIds and UpdateSecondaryKeyLinks read it.
          foreach (object keyDefinitionItem in (IEnumerable)objectMapper.KeyDefinitions)
          {
            keyDefinition = keyDefinitionItem as TKeyDefinition;
            if ((((keyDefinition).IsId == false) && ((keyDefinition).IsAutoInc == false)) || (((keyDefinition).IsId) && (((objectMapper).IdMapper).GetIdAllocationMode() == Eco.Persistence.IdAllocationMode.amPreAssigned)))
            {
              if (objectMapper.memberIndexListsByKey.ContainsKey(keyDefinition) == false)
              {
                string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sKeyHasNoImplementationMappedToAttributes, (new object[] {(keyDefinition).Name, objectMapper.ExpressionName}));
                throw new Eco.Exceptions.InvalidMappingException(message);
              }
            }
          }
        }
      }
      // Runs after every key column type has been settled, so each link column copies the SQL type
      // of the matching column in the first implementation of the non-auto-increment key it refers
      // to.
      for (int mapperIndex = 0; mapperIndex < ObjectPersistenceMappers.Count; mapperIndex++)
      {
        objectMapper = ObjectPersistenceMappers[mapperIndex];
        if (ObjectPersistenceMappers[mapperIndex] != null)
        {
          for (int memberIndex = 0; memberIndex < (objectMapper.MemberPersistenceMappers).Count; memberIndex++)
          {
            if ((objectMapper.MemberPersistenceMappers)[memberIndex] is TBoldEmbeddedSingleLinkDefaultMapper)
            {
              linkMapper = (TBoldEmbeddedSingleLinkDefaultMapper)(objectMapper.MemberPersistenceMappers)[memberIndex];
              if ((linkMapper.Key != null) && (linkMapper).Key.IsAutoInc == false)
              {
                if ((linkMapper.Key.KeyImplementations).Count > 0)
                {
                  for (int columnIndex = 0; columnIndex < linkMapper.Key.KeyColumnCount; columnIndex++)
                  {
                    (linkMapper.ColumnReferences[columnIndex].Column).SQLType = (((TKeyImplementation)linkMapper.Key.KeyImplementations[0]).KeyColumns[columnIndex]).Column.SQLType;
                  }
                }
              }
            }
          }
        }
      }
      // For each class that introduces an id mapper, the id key's auto-increment implementations
      // are counted and must match the mapper kind. An auto-increment mapper needs an
      // auto-increment key with exactly one such implementation; any other mapper needs none.
      for (int mapperIndex = 0; mapperIndex < ObjectPersistenceMappers.Count; mapperIndex++)
      {
        objectMapper = ObjectPersistenceMappers[mapperIndex];
        if ((objectMapper != null) && objectMapper.IntroducesIdMapper)
        {
          autoIncCount = 0;
          for (int implementationIndex = 0; implementationIndex < (objectMapper.IdKey.KeyImplementations).Count; implementationIndex++)
          {
            if (((TKeyImplementation)objectMapper.IdKey.KeyImplementations[implementationIndex]).AutoInc)
            {
              autoIncCount++;
            }
          }
          if ((objectMapper.IdMapper is Eco.Persistence.IAutoIncIdMapper) && (false == (objectMapper.IdKey).IsAutoInc))
          {
            string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_ClassWithAutoIncMapperButNoAutoIncKeyImpl, (new object[] {objectMapper.ExpressionName}));
            throw new Eco.Exceptions.InvalidMappingException(message);
          }
          if ((objectMapper.IdMapper is Eco.Persistence.IAutoIncIdMapper) && (autoIncCount > 1))
          {
            string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_ClassWithAutoIncMapperandMultipleAutoIncKeyImpls, (new object[] {objectMapper.ExpressionName}));
            throw new Eco.Exceptions.InvalidMappingException(message);
          }
          if ((false == (objectMapper.IdMapper is Eco.Persistence.IAutoIncIdMapper)) && (autoIncCount > 0))
          {
            string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sInvalidMapping_ClassWithAutoIncKeyImplsButNoAutoIncKeyMapper, (new object[] {(objectMapper.IdKey).Name, objectMapper.ExpressionName}));
            throw new Eco.Exceptions.InvalidMappingException(message);
          }
        }
      }
    }
    /// <summary>
    /// Handles a change point condition by processing the condition's storable ids one class at a
    /// time. Example: ids of classes [3, 5, 3] give a pass for class 3 with two ids, then one for
    /// class 5. Non-storable ids are dropped before grouping.
    /// </summary>
    private void ProcessChangePoints(Eco.Persistence.Connection.IDatabase database, Eco.Persistence.ChangePointCondition condition, Eco.DataRepresentation.ObjectIdList idList, int maxResults, int offset)
    {
      int classId;
      Eco.DataRepresentation.ObjectIdList remaining;
      Eco.DataRepresentation.ObjectIdList classIds, otherIds;
      TBoldSQLNameSpace nameSpace = new TBoldSQLNameSpace();
      remaining = new Eco.DataRepresentation.ObjectIdList();
      Eco.Persistence.Connection.IQuery query;
      int objectIdCount = ((CollectionBase)condition.ObjectIds).Count;
      for (int index = 0; index < objectIdCount; index++)
      {
        if (condition.ObjectIds[index].IsStorable)
        {
          remaining.Add(condition.ObjectIds[index]);
        }
      }
      // One query object and one SQL name space are shared by all class passes; the query is
      // released in the finally block even if a pass throws.
      query = database.GetQuery();
      try
      {
        while (((CollectionBase)remaining).Count > 0)
        {
          classId = remaining[0].ClassId;
          classIds = new Eco.DataRepresentation.ObjectIdList();
          otherIds = new Eco.DataRepresentation.ObjectIdList();
          int remainingCount = ((CollectionBase)remaining).Count;
          for (int index = 0; index < remainingCount; index++)
          {
            if (remaining[index].ClassId == classId)
            {
              classIds.Add(remaining[index]);
            }
            else
            {
              otherIds.Add(remaining[index]);
            }
          }
          // Order matters per class: configure the timestamp query for the version range, run it
          // to collect object ids into idList, then let the mapper add the change points.
          ObjectPersistenceMappers[classId].ConfigureTimeStampQuery(database, query, classIds, condition.StartVersion, condition.EndVersion, nameSpace);
          ObjectPersistenceMappers[classId].FetchObjectIds(database, idList, query, -1, maxResults, offset, (TTypeDiscriminatorImplementationCollection)null);
          ObjectPersistenceMappers[classId].GetChangePoints2(database, classIds, idList, condition, nameSpace);
          remaining = otherIds;
        }
      }
      finally
      {
        database.ReleaseQuery(query);
      }
    }
    /// <summary>
    /// The field is assigned before BuildSystemTables because that method reaches
    /// PSSystemDescription, which re-enters here and must find it set. A table build failure frees
    /// and clears the description so the next call retries. If ValidateMappings throws, the
    /// description stays assigned and later calls return it without validating again.
    /// </summary>
    private void EnsureSystemDescription()
    {
      if (systemDescription == null)
      {
        systemDescription = CreateSystemDescription();
        try
        {
          BuildSystemTables();
        }
        catch
        {
          object description = systemDescription;
          Eco.Internal.Units.BoldUtils.FreeAndNil(ref description);
          systemDescription = description as TBoldSQLSystemDescription;
          throw;
        }
        ValidateMappings();
      }
    }
    private TBoldSQLSystemDescription CreateSystemDescription()
    {
      return new TBoldSQLSystemDescription(SQLDataBaseConfig);
    }
    /// <summary>
    /// Fetches the current stored state of objects in an optimistic locking precondition and
    /// collects the differing ones in result.Conflicts. Objects with assigned members, or with
    /// Timestamp -1, are checked member by member. Objects with a Timestamp go to a second fetch
    /// through the root mapper. Each conflict is then refetched with its assigned members.
    /// </summary>
    private Eco.Persistence.OptimisticLockingResult CheckOptimisticLocking(Eco.Persistence.Connection.IDatabase database, Eco.Persistence.OptimisticLockingPrecondition precondition, Eco.DataRepresentation.IdTranslationList translationList)
    {
      Eco.DataRepresentation.ObjectContents contents;
      ArrayList assignedMembers;
      Eco.Persistence.OptimisticLockingResult result = new Eco.Persistence.OptimisticLockingResult();
      assignedMembers = new ArrayList();
      int[] memberIds;
      Eco.DataRepresentation.ObjectIdList singleIdList = new Eco.DataRepresentation.ObjectIdList();
      Eco.DataRepresentation.ObjectIdList timestampedIds = new Eco.DataRepresentation.ObjectIdList();
      TBoldObjectPersistenceMapper objectMapper;
      foreach (object item in (IEnumerable)precondition.Datablock)
      {
        contents = item as Eco.DataRepresentation.ObjectContents;
        if ((object)contents != null)
        {
          assignedMembers.Clear();
          // A Timestamp of -1 sends an object down the member path even when it has no assigned
          // members, and then the member id array passed is empty.
          if ((contents).Timestamp != -1)
          {
            timestampedIds.Add((contents).ObjectId);
          }
          int memberCount = contents.MemberCount;
          for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
          {
            if (contents.IsMemberAssigned(memberIndex))
            {
              assignedMembers.Add(memberIndex);
            }
          }
          // The single-id list is cleared and reused so each object is fetched by its own class
          // mapper in its own call.
          if ((assignedMembers.Count > 0) || ((contents).Timestamp == -1))
          {
            ((CollectionBase)singleIdList).Clear();
            singleIdList.Add((contents).ObjectId);
            objectMapper = ObjectPersistenceMappers[((contents).ObjectId).ClassId];
            memberIds = new int[assignedMembers.Count];
            assignedMembers.CopyTo((System.Array)memberIds);
            objectMapper.PMFetchMembers(database, singleIdList, precondition.Datablock, memberIds, 2, translationList, result.Conflicts, int.MaxValue);
          }
        }
      }
      // All timestamped objects are checked in one root mapper call using the single member id -2
      // in place of real member indices.
      if (((CollectionBase)timestampedIds).Count > 0)
      {
        assignedMembers.Clear();
        assignedMembers.Add(-2);
        memberIds = new int[assignedMembers.Count];
        assignedMembers.CopyTo((System.Array)memberIds);
        RootClassObjectPersistenceMapper.PMFetchByClass(database, timestampedIds, precondition.Datablock, memberIds, 4, translationList, result.Conflicts, int.MaxValue);
      }
      // Each conflict found is refetched into result.Conflicts itself with its assigned members,
      // so the returned conflicts carry the stored values.
      foreach (object item in (IEnumerable)result.Conflicts)
      {
        contents = item as Eco.DataRepresentation.ObjectContents;
        if ((object)contents != null)
        {
          assignedMembers.Clear();
          int memberCount = contents.MemberCount;
          for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
          {
            if (contents.IsMemberAssigned(memberIndex))
            {
              assignedMembers.Add(memberIndex);
            }
          }
          ((CollectionBase)singleIdList).Clear();
          singleIdList.Add((contents).ObjectId);
          objectMapper = ObjectPersistenceMappers[((contents).ObjectId).ClassId];
          memberIds = new int[assignedMembers.Count];
          assignedMembers.CopyTo((System.Array)memberIds);
          objectMapper.PMFetchMembers(database, singleIdList, result.Conflicts, memberIds, 0, translationList, result.Conflicts, int.MaxValue);
        }
      }
      return result;
    }
    /// <summary>
    /// Only optimistic locking preconditions are evaluated; any other precondition type, and a null
    /// precondition, since the type test fails on null, yields an OkResult.
    /// </summary>
    private Eco.Persistence.UpdateResult CheckUpdatePrecondition(Eco.Persistence.Connection.IDatabase database, Eco.Persistence.UpdatePrecondition precondition, Eco.DataRepresentation.IdTranslationList translationList)
    {
      Eco.Persistence.UpdateResult result;
      if ((precondition) is Eco.Persistence.OptimisticLockingPrecondition)
      {
        result = CheckOptimisticLocking(database, (Eco.Persistence.OptimisticLockingPrecondition)precondition, translationList);
      }
      else
      {
        result = new Eco.Persistence.OkResult();
      }
      return result;
    }
    /// <summary>
    /// Advances the single counter row of the timestamp table and returns its new value, which
    /// PMUpdate stamps on every write in the block. With UseClockLog it also logs the clock when
    /// enough time has passed since the last entry.
    /// </summary>
    private int UpdateTimestamp(Eco.Persistence.Connection.IDatabase database)
    {
      int timeStamp, lastTimeStamp;
      Eco.Persistence.Connection.IQuery query = database.GetQuery();
      Eco.Persistence.Connection.IExecQuery execQuery = database.GetExecQuery();
      try
      {
        (execQuery).AssignSqlText(Eco.Internal.Units.BoldUtils.Format("UPDATE %s SET %s = %s + 1", (new object[] {(PSSystemDescription.TimeStampTable).SQLName, TimeStampTableTimeStampColumn.SQLName, TimeStampTableTimeStampColumn.SQLName})));
        (execQuery).ExecSql();
        (query).AssignSqlText(Eco.Internal.Units.BoldUtils.Format("SELECT %s FROM %s", (new object[] {TimeStampTableTimeStampColumn.SQLName, (PSSystemDescription.TimeStampTable).SQLName})));
        (query).Open();
        // The SELECT has no WHERE clause and only the first row is read, so the table is expected
        // to hold exactly one row.
        timeStamp = query[0].AsInt32;
        ((Eco.Persistence.Connection.IDataSet)query).Close();
        if (UseClockLog)
        {
          (query).AssignSqlText(Eco.Internal.Units.BoldUtils.Format("SELECT %s, %s FROM %s", (new object[] {LastClockTableLastTimeStampColumn.SQLName, LastClockTableLastClockColumn.SQLName, (PSSystemDescription.LastClockTable).SQLName})));
          (query).Open();
          lastTimeStamp = query[0].AsInt32;
          System.DateTime lastClock = TBoxedDateTime.UnBox((object)query[1].Value);
          ((Eco.Persistence.Connection.IDataSet)query).Close();
          System.DateTime thisClock = GetCorrectTime();
          // Example: last entry (10, 12:00:00), granularity one minute. At 12:00:30 with new
          // timestamp 11 nothing is logged. At 12:01:05 with timestamp 15 the last-clock row
          // becomes (15, 12:01:05) and a log row (10, 15, 12:00:00, 12:01:05) is inserted.
          if ((thisClock.Subtract(lastClock)) > ClockLogGranularity)
          {
            (execQuery).AssignSqlText(Eco.Internal.Units.BoldUtils.Format("UPDATE %s SET %s = :newTimestamp, %s = :newClock", (new object[] {(PSSystemDescription.LastClockTable).SQLName, LastClockTableLastTimeStampColumn.SQLName, LastClockTableLastClockColumn.SQLName})));
            SetExecParameter(execQuery, "newTimestamp", System.Data.DbType.Int32, TBoxedInteger.Box(timeStamp));
            SetExecParameter(execQuery, "newClock", System.Data.DbType.DateTime, TBoxedDateTime.Box(thisClock));
            (execQuery).ExecSql();
            (execQuery).AssignSqlText(Eco.Internal.Units.BoldUtils.Format("INSERT INTO %s (%s, %s, %s, %s) VALUES (:lastTimeStamp, :thisTimeStamp, :lastClock, :thisClock)", (new object[] {(PSSystemDescription.ClockLogTable).SQLName, ClockLogTableLastTimeStampColumn.SQLName, ClockLogTableThisTimeStampColumn.SQLName, ClockLogTableLastClockColumn.SQLName, ClockLogTableThisClockColumn.SQLName})));
            SetExecParameter(execQuery, "lastTimeStamp", System.Data.DbType.Int32, TBoxedInteger.Box(lastTimeStamp));
            SetExecParameter(execQuery, "thisTimeStamp", System.Data.DbType.Int32, TBoxedInteger.Box(timeStamp));
            SetExecParameter(execQuery, "lastClock", System.Data.DbType.DateTime, TBoxedDateTime.Box(lastClock));
            SetExecParameter(execQuery, "thisClock", System.Data.DbType.DateTime, TBoxedDateTime.Box(thisClock));
            (execQuery).ExecSql();
          }
        }
      }
      finally
      {
        // Both query objects go back to the database in the finally block, whether the SQL
        // succeeded or threw.
        database.ReleaseQuery(query);
        database.ReleaseExecQuery(execQuery);
      }
      return timeStamp;
    }
    /// <summary>
    /// Describes the bookkeeping tables. Table names get the configured system prefix within the
    /// configured identifier length limit, and every column is NOT NULL with an empty default. The
    /// table of table names always exists; the timestamp table and the two clock tables exist only
    /// when their features are enabled.
    /// </summary>
    private void BuildSystemTables()
    {
      // The ColumnTypeFor methods used below read the single-column mappers, so those must be
      // loaded first.
      EnsureSingleColumnMappers();
      int stringLength = (SQLDataBaseConfig).DefaultStringLength;
      (PSSystemDescription).Tabletable = new TBoldSQLTableDescription(PSSystemDescription, Eco.Internal.Units.BoldNameExpander.BoldExpandPrefix(Eco.Internal.Units.BoldPMDefs.TABLETABLE_NAME, "", (SQLDataBaseConfig).SystemTablePrefix, (SQLDataBaseConfig).MaxDbIdentifierLength));
      ((PSSystemDescription).Tabletable).AddColumn(Eco.Internal.Units.BoldPMDefs.TABLENAMECOLUMN_NAME, ColumnTypeForString(stringLength), false, "");
      if (UseTimestamp)
      {
        (PSSystemDescription).TimeStampTable = new TBoldSQLTableDescription(PSSystemDescription, Eco.Internal.Units.BoldNameExpander.BoldExpandPrefix(Eco.Internal.Units.BoldPMDefs.TIMESTAMPTABLE_NAME, "", (SQLDataBaseConfig).SystemTablePrefix, (SQLDataBaseConfig).MaxDbIdentifierLength));
        timeStampTableTimeStampColumn = (PSSystemDescription).TimeStampTable.AddColumn(Eco.Internal.Units.BoldPMDefs.TIMESTAMPCOLUMN_NAME, ColumnTypeForInt32(), false, "");
      }
      // The clock tables can exist without the timestamp table, but rows are written to them only
      // inside UpdateTimestamp, which PMUpdate calls only when UseTimestamp is set.
      if (UseClockLog)
      {
        (PSSystemDescription).LastClockTable = new TBoldSQLTableDescription(PSSystemDescription, Eco.Internal.Units.BoldNameExpander.BoldExpandPrefix(Eco.Internal.Units.BoldPMDefs.LASTCLOCKTABLE_NAME, "", (SQLDataBaseConfig).SystemTablePrefix, (SQLDataBaseConfig).MaxDbIdentifierLength));
        lastClockTableLastTimeStampColumn = (PSSystemDescription).LastClockTable.AddColumn(Eco.Internal.Units.BoldPMDefs.LASTTIMESTAMPCOLUMN_NAME, ColumnTypeForInt32(), false, "");
        lastClockTableLastClockColumn = (PSSystemDescription).LastClockTable.AddColumn(Eco.Internal.Units.BoldPMDefs.LASTCLOCKCOLUMN_NAME, ColumnTypeForDateTime(), false, "");
        (PSSystemDescription).ClockLogTable = new TBoldSQLTableDescription(PSSystemDescription, Eco.Internal.Units.BoldNameExpander.BoldExpandPrefix(Eco.Internal.Units.BoldPMDefs.CLOCKLOGTABLE_NAME, "", (SQLDataBaseConfig).SystemTablePrefix, (SQLDataBaseConfig).MaxDbIdentifierLength));
        clockLogLastTimeStampColumn = (PSSystemDescription).ClockLogTable.AddColumn(Eco.Internal.Units.BoldPMDefs.LASTTIMESTAMPCOLUMN_NAME, ColumnTypeForInt32(), false, "");
        clockLogThisTimeStampColumn = (PSSystemDescription).ClockLogTable.AddColumn(Eco.Internal.Units.BoldPMDefs.THISTIMESTAMPCOLUMN_NAME, ColumnTypeForInt32(), false, "");
        clockLogLastClockColumn = (PSSystemDescription).ClockLogTable.AddColumn(Eco.Internal.Units.BoldPMDefs.LASTCLOCKCOLUMN_NAME, ColumnTypeForDateTime(), false, "");
        clockLogThisClockColumn = (PSSystemDescription).ClockLogTable.AddColumn(Eco.Internal.Units.BoldPMDefs.THISCLOCKCOLUMN_NAME, ColumnTypeForDateTime(), false, "");
      }
    }
    /// <summary>
    /// Gives every persistent mapper an equivalence group by walking constrained embedded links
    /// depth first from each mapper, then records the highest generation for PMUpdate's loops. A
    /// mapper reached during an earlier walk already has its group and is not revisited.
    /// </summary>
    private void BuildEquivalenceGroups()
    {
      int mapperCount = ObjectPersistenceMappers.Count;
      for (int index = 0; index < mapperCount; index++)
      {
        if (ObjectPersistenceMappers[index] != null)
        {
          TBoldObjectPersistenceMapperList path = new TBoldObjectPersistenceMapperList();
          // The path only records the mappers on the current walk, so it must not own them.
          path.OwnsEntries = false;
          path.Add(ObjectPersistenceMappers[index]);
          AssignEquivalenceGroup(this, ObjectPersistenceMappers[index], path);
        }
      }
      maxEquivalenceGeneration = 0;
      mapperCount = ObjectPersistenceMappers.Count;
      for (int index = 0; index < mapperCount; index++)
      {
        if ((ObjectPersistenceMappers[index] != null) && (ObjectPersistenceMappers[index].EquivalenceGroup.Generation > maxEquivalenceGeneration))
        {
          maxEquivalenceGeneration = ObjectPersistenceMappers[index].EquivalenceGroup.Generation;
        }
      }
    }
    /// <summary>
    /// Splits a batch of new objects whose classes are in a cyclic group. An object waits while any
    /// assigned single link, after id translation, points at an object in valueSpace that is still
    /// esEmbeddedUnassigned. Links whose target does not translate or is absent from valueSpace do
    /// not make it wait.
    /// </summary>
    private void SplitByExistence(Eco.DataRepresentation.ObjectIdList idList, Eco.DataRepresentation.ObjectIdList waitingIds, Eco.DataRepresentation.ObjectIdList readyIds, Eco.DataRepresentation.Datablock valueSpace, Eco.DataRepresentation.IdTranslationList translationList)
    {
      Eco.DataRepresentation.ObjectContents contents;
      object member;
      Eco.DataRepresentation.ObjectId referencedId;
      Eco.DataRepresentation.ObjectContents referencedContents;
      TBoldObjectPersistenceMapper objectMapper;
      bool refersToUnassigned;
      int idCount = ((CollectionBase)idList).Count;
      for (int index = 0; index < idCount; index++)
      {
        contents = valueSpace.GetObjectContents(idList[index]);
        objectMapper = ObjectPersistenceMappers[idList[index].ClassId];
        refersToUnassigned = false;
        int memberCount = contents.MemberCount;
        for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
        {
          if (contents.IsMemberAssigned(memberIndex))
          {
            member = contents.GetMember(memberIndex);
            if (member is Eco.DataRepresentation.SingleAssociationEnd)
            {
              referencedId = translationList.TranslateToNewId(((Eco.DataRepresentation.SingleAssociationEnd)member).Id);
              if ((object)referencedId != null)
              {
                referencedContents = valueSpace.GetObjectContents(referencedId);
                if (((object)referencedContents != null) && (referencedContents.ExistenceState == Eco.DataRepresentation.ExistenceState.esEmbeddedUnassigned))
                {
                  refersToUnassigned = true;
                }
              }
            }
          }
        }
        if (refersToUnassigned)
        {
          waitingIds.Add(idList[index]);
        }
        else
        {
          readyIds.Add(idList[index]);
        }
      }
    }
    /// <summary>
    /// Builds both name lookups once. Each attribute mapper is created through its parameterless
    /// constructor, while key mappers are stored as types. An empty attribute mapper list or a
    /// definition without a type throws. Duplicate names throw from Hashtable.Add, but an empty key
    /// mapper list is accepted.
    /// </summary>
    internal void InitializeMapperLookups()
    {
      System.Type mapperType;
      Eco.Persistence.Configuration.PersistenceMapperDefinition mapperDefinition;
      Eco.Persistence.Configuration.KeyMapperDefinition keyMapperDefinition;
      object mapper;
      if ((object)mapperByName == null)
      {
        if (((CollectionBase)(SQLDataBaseConfig).PersistenceMappers).Count == 0)
        {
          throw new EcoException(Eco.Internal.Units.BoldPMConsts.sNoPMapperDefinitionsInSQLDatabaseConfig);
        }
        mapperByName = new Hashtable();
        int mapperCount = ((CollectionBase)(SQLDataBaseConfig).PersistenceMappers).Count;
        for (int index = 0; index < mapperCount; index++)
        {
          mapperDefinition = (SQLDataBaseConfig).PersistenceMappers[index];
          mapperType = mapperDefinition.Mapper;
          if ((object)mapperType != null)
          {
            mapper = System.Activator.CreateInstance(mapperType);
          }
          else
          {
            throw new EcoException(Eco.Internal.Units.BoldPMConsts.sNoAttributeMapperFound, (new object[] {mapperDefinition.Name}), EcoExceptionFlags.None);
          }
          mapperByName.Add((mapperDefinition).Name, mapper);
        }
      }
      if ((object)keyMapperByName == null)
      {
        keyMapperByName = new Hashtable();
        int keyMapperCount = ((CollectionBase)(SQLDataBaseConfig).KeyMappers).Count;
        for (int index = 0; index < keyMapperCount; index++)
        {
          keyMapperDefinition = (SQLDataBaseConfig).KeyMappers[index];
          mapperType = keyMapperDefinition.Mapper;
          if ((object)mapperType == null)
          {
            throw new EcoException(Eco.Internal.Units.BoldPMConsts.sNoKeyMapperFound, (new object[] {keyMapperDefinition.Name}), EcoExceptionFlags.None);
          }
          keyMapperByName.Add((keyMapperDefinition).Name, mapperType);
        }
      }
    }
    /// <summary>
    /// Returns the distinct ids referenced by assigned embedded single links that use a non-id key,
    /// considering only classes flagged HasSecondaryKeyLinks. PMUpdate fetches these objects so
    /// their key attributes are available. Duplicates are removed through the hashtable, so the
    /// result order follows hashtable enumeration rather than input order.
    /// </summary>
    internal Eco.DataRepresentation.ObjectIdList CollectSecondaryKeyIds(Eco.DataRepresentation.ObjectIdList idList, Eco.DataRepresentation.Datablock valueSpace)
    {
      TBoldMemberPersistenceMapper memberMapper;
      TBoldObjectPersistenceMapper objectMapper;
      Eco.DataRepresentation.ObjectIdList result = new Eco.DataRepresentation.ObjectIdList();
      Eco.DataRepresentation.ObjectContents contents;
      object member;
      TBoldEmbeddedSingleLinkDefaultMapper linkMapper;
      Eco.DataRepresentation.SingleAssociationEnd associationEnd;
      Hashtable referencedIds = new Hashtable();
      Eco.DataRepresentation.ObjectId referencedId;
      int idCount = ((CollectionBase)idList).Count;
      for (int index = 0; index < idCount; index++)
      {
        objectMapper = ObjectPersistenceMappers[idList[index].ClassId];
        if (objectMapper.HasSecondaryKeyLinks)
        {
          contents = valueSpace.GetObjectContents(idList[index]);
          int memberCount = (objectMapper.MemberPersistenceMappers).Count;
          for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
          {
            memberMapper = (objectMapper.MemberPersistenceMappers)[memberIndex];
            if (memberMapper is TBoldEmbeddedSingleLinkDefaultMapper)
            {
              linkMapper = (TBoldEmbeddedSingleLinkDefaultMapper)memberMapper;
              if ((false == (linkMapper.Key).IsId) && (contents.IsMemberAssigned(memberMapper.MemberIndex)))
              {
                member = contents.GetMember(memberMapper.MemberIndex);
                if (member is Eco.DataRepresentation.SingleAssociationEnd)
                {
                  associationEnd = (Eco.DataRepresentation.SingleAssociationEnd)member;
                  if (((object)associationEnd.Id != null) && (referencedIds.ContainsKey(associationEnd.Id) == false))
                  {
                    referencedIds.Add(associationEnd.Id, associationEnd.Id);
                  }
                }
              }
            }
          }
        }
      }
      foreach (object key in (IEnumerable)referencedIds.Keys)
      {
        referencedId = key as Eco.DataRepresentation.ObjectId;
        result.Add(referencedId);
      }
      return result;
    }
    /// <summary>
    /// Rewrites each non-id-key link of the given objects so that it refers to the key-derived id
    /// of its target. The target's key attributes come from valueSpace, or from fetchedValueSpace
    /// when the target is absent there or is esEmbeddedAssigned. Targets found in neither are left
    /// unchanged.
    /// </summary>
    internal void UpdateSecondaryKeyLinks(Eco.DataRepresentation.ObjectIdList idList, Eco.DataRepresentation.Datablock valueSpace, Eco.DataRepresentation.Datablock fetchedValueSpace, Eco.DataRepresentation.IdTranslationList translationList)
    {
      TBoldMemberPersistenceMapper memberMapper;
      TBoldObjectPersistenceMapper objectMapper;
      Eco.DataRepresentation.ObjectContents contents, referencedContents;
      object member;
      TBoldEmbeddedSingleLinkDefaultMapper linkMapper;
      Eco.DataRepresentation.SingleAssociationEnd associationEnd;
      Eco.Persistence.IKeyMapper keyMapper;
      Eco.DataRepresentation.ObjectId keyId;
      Eco.DataRepresentation.IdTranslationList keyTranslation;
      int idCount = ((CollectionBase)idList).Count;
      for (int index = 0; index < idCount; index++)
      {
        objectMapper = ObjectPersistenceMappers[idList[index].ClassId];
        if (objectMapper.HasSecondaryKeyLinks)
        {
          contents = valueSpace.GetObjectContents(idList[index]);
          int memberCount = (objectMapper.MemberPersistenceMappers).Count;
          for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
          {
            memberMapper = (objectMapper.MemberPersistenceMappers)[memberIndex];
            if (memberMapper is TBoldEmbeddedSingleLinkDefaultMapper)
            {
              linkMapper = (TBoldEmbeddedSingleLinkDefaultMapper)memberMapper;
              if ((false == (linkMapper.Key).IsId) && (contents.IsMemberAssigned(memberMapper.MemberIndex)))
              {
                member = contents.GetMember(memberMapper.MemberIndex);
                if (member is Eco.DataRepresentation.SingleAssociationEnd)
                {
                  associationEnd = (Eco.DataRepresentation.SingleAssociationEnd)member;
                  if ((object)associationEnd.Id != null)
                  {
                    // The key mapper and member index list come from the mapper at the other end
                    // of the link, so the id is built from that class's attributes for the link's
                    // key definition.
                    keyMapper = (linkMapper.OtherEndObjectMapper).GetKeyMapperForKeyDefinition(linkMapper.Key);
                    referencedContents = valueSpace.GetObjectContents(associationEnd.Id);
                    if (((object)referencedContents == null) || (referencedContents.ExistenceState == Eco.DataRepresentation.ExistenceState.esEmbeddedAssigned))
                    {
                      referencedContents = fetchedValueSpace.GetObjectContents(associationEnd.Id);
                    }
                    if ((object)referencedContents != null)
                    {
                      // A fresh one-entry translation list changes only this association end and
                      // leaves the shared translation list untouched.
                      keyTranslation = new Eco.DataRepresentation.IdTranslationList();
                      keyId = keyMapper.NewIdFromAttributes(referencedContents, ((linkMapper.OtherEndObjectMapper).MemberIndexListForKeyDefinition(linkMapper.Key)), translationList);
                      keyTranslation.AddTranslation(associationEnd.Id, keyId);
                      associationEnd.ApplyTranslationList(keyTranslation);
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Order matters. The model and mapping are checked first, then the single-column mappers,
    /// which need the configured attribute mappers, are loaded, then one mapper per class is built.
    /// Building the system description also validates the mapping, and equivalence groups are built
    /// only after validation has succeeded.
    /// </summary>
    public TBoldSystemPersistenceMapper(Eco.Services.ITypeSystemService TypeSystemService, Eco.Persistence.ORMapping.ORMappingDefinition Mapping, Eco.Persistence.Configuration.SqlDatabaseConfig SQLDatabaseConfig)
    {
      errorMessages = new StringCollection();
      TMoldClass moldClass;
      TMoldModel moldModel;
      TBoldObjectPersistenceMapper objectMapper;
      Eco.UmlRt.IClass umlClass;
      Eco.Persistence.ORMapping.ClassDefinition classDefinition;
      Eco.UmlRt.IEcoTypeSystem typeSystem = TypeSystemService.TypeSystem;
      moldModel = ((IMoldModelProvider)Eco.Internal.Units.BoldBase.ObjectForInterface(TypeSystemService)).MoldModel;
      useTimestamp = (moldModel).HasVersionedClass;
      objectPersistenceMappers = new TBoldObjectPersistenceMapperList();
      sqlDataBaseConfig = SQLDatabaseConfig;
      // This assignment replaces the one made from the model alone, so timestamps are used when
      // either the configuration or a versioned class asks for them.
      useTimestamp = SQLDatabaseConfig.UseTimestamp || moldModel.HasVersionedClass;
      useClockLog = SQLDatabaseConfig.UseClockLog;
      aliases = new TAliasCollection();
      (moldModel).EnsureBoldified();
      // Model and mapping errors are joined into one message, each list under its heading with
      // CRLF separators, and thrown before anything else is built.
      if (((moldModel.IsSane) == false) || ((Mapping).HasErrors))
      {
        string errors = "";
        if ((moldModel.IsSane) == false)
        {
          errors = Eco.Internal.Units.BoldPMConsts.sModelErrors + "\r\n" + Eco.Support.EcoSupport.SeparateStringCollection((moldModel).Errors, "\r\n", "", "");
        }
        if ((Mapping).HasErrors)
        {
          errors = errors + Eco.Internal.Units.BoldPMConsts.sMappingErrors + "\r\n" + Eco.Support.EcoSupport.SeparateStringCollection((Mapping).Messages, "\r\n", "", "");
        }
        throw new Eco.Exceptions.EcoException(errors);
      }
      EnsureSingleColumnMappers();
      if ((Mapping).IsResolved == false)
      {
        (Mapping).Resolve();
      }
      ormMapping = Mapping;
      // The same index selects the model class and the type system class, so both lists must list
      // classes in the same order; the resulting mapper index is the ClassId used everywhere else.
      int classCount = moldModel.Classes.Count;
      for (int classIndex = 0; classIndex < classCount; classIndex++)
      {
        moldClass = (moldModel.Classes)[classIndex];
        classDefinition = (Mapping.Classes)[moldClass.Name];
        umlClass = (Eco.UmlRt.IClass)(object)(typeSystem.AllClasses)[classIndex];
        if (moldClass.EffectivePersistent)
        {
          objectMapper = new TBoldObjectPersistenceMapper(moldClass, umlClass, classDefinition, this);
        }
        else
        {
          objectMapper = null;
        }
        (ObjectPersistenceMappers).Add(objectMapper);
      }
      // The first class's mapper becomes the root used for polymorphic fetches.
      rootClassObjectPersistenceMapper = (ObjectPersistenceMappers)[0];
      EnsureSystemDescription();
      // Errors collected by ValidateMappings through AddError surface here as one
      // InvalidMappingException, one message per line.
      if (((errorMessages).Count) > 0)
      {
        throw new Eco.Exceptions.InvalidMappingException(Eco.Support.EcoSupport.SeparateStringCollection(errorMessages, "\r\n", "", ""));
      }
      BuildEquivalenceGroups();
    }
    /// <summary>
    /// An unknown name yields a null from MapperForName and a mapper that is not an attribute
    /// mapping is rejected as well; both cases throw the same error naming the mapper.
    /// </summary>
    public Eco.Persistence.IAttributemapping AttributeMapperForName(string Name)
    {
      object mapper = MapperForName(Name);
      Eco.Persistence.IAttributemapping result;
      if ((mapper != null) && (mapper is Eco.Persistence.IAttributemapping))
      {
        result = (Eco.Persistence.IAttributemapping)mapper;
      }
      else
      {
        throw new EcoException(Eco.Internal.Units.BoldPMConsts.sNoAttributeMapperFound, (new object[] {Name}), EcoExceptionFlags.None);
      }
      return result;
    }
    /// <summary>
    /// Id columns take the Int32 mapper's column type; the length argument 0 is also used for the
    /// other fixed-size types below.
    /// </summary>
    public string ColumnTypeForId()
    {
      return (int32Mapper).ColumnType(0);
    }
    /// <summary>
    /// Folds FindMapperAncestor over the ids' mappers. Example: ids of classes Dog, Cat and Dog
    /// give the ancestor common to Dog and Cat. A single id gives its own class mapper; an empty
    /// list throws, naming this class.
    /// </summary>
    public TBoldObjectPersistenceMapper CommonSuperClassObjectMapper(Eco.DataRepresentation.ObjectIdList IdList)
    {
      TBoldObjectPersistenceMapper result;
      if (((CollectionBase)IdList).Count == 0)
      {
        throw new EcoException(Eco.Internal.Units.BoldPMConsts.sObjectListIsEmpty, (new object[] {base.GetType().Name}), EcoExceptionFlags.None);
      }
      result = ObjectPersistenceMappers[IdList[0].ClassId];
      int idCount = ((CollectionBase)IdList).Count;
      for (int index = 1; index < idCount; index++)
      {
        result = (result).FindMapperAncestor(ObjectPersistenceMappers[IdList[index].ClassId]);
      }
      return result;
    }
    /// <summary>
    /// Reuses a column with the same SQL name when present. AllowNull is always overwritten, while
    /// the SQL type and default are replaced only by non-empty values, so passing "" keeps the
    /// existing ones.
    /// </summary>
    public TBoldSQLColumnDescription EnsureColumn(TBoldSQLTableDescription Table, string ColumnName, string SQLType, [System.Runtime.InteropServices.In] bool AllowNull, [System.Runtime.InteropServices.In] string DefaultDBValue)
    {
      TBoldSQLColumnDescription column = ((Table).ColumnsList).get_ItemsBySQLName(ColumnName);
      if (column == null)
      {
        column = (Table).AddColumn(ColumnName, SQLType, AllowNull, DefaultDBValue);
      }
      else
      {
        column.AllowNull = AllowNull;
        if (!string.IsNullOrEmpty(SQLType))
        {
          column.SQLType = SQLType;
        }
        if (!string.IsNullOrEmpty(DefaultDBValue))
        {
          column.DefaultDBValue = DefaultDBValue;
        }
      }
      return column;
    }
    /// <summary>
    /// Looks the table up by SQL name and creates a new description owned by the system description
    /// when none exists.
    /// </summary>
    public TBoldSQLTableDescription EnsureTable([System.Runtime.InteropServices.In] string TableName)
    {
      TBoldSQLTableDescription table = ((((PSSystemDescription).SQLTablesList)).get_ItemsBySQLName(TableName));
      if (table == null)
      {
        table = new TBoldSQLTableDescription(PSSystemDescription, TableName);
      }
      return table;
    }
    /// <summary>
    /// Reads the delegate through the synchronized accessor so a concurrent replacement is seen
    /// whole.
    /// </summary>
    public System.DateTime GetCorrectTime()
    {
      System.DateTime currentTime;
      if ((object)get_OnGetCurrentTime() != null)
      {
        currentTime = (get_OnGetCurrentTime()).Invoke();
      }
      else
      {
        currentTime = System.DateTime.Now;
      }
      return currentTime;
    }
    /// <summary>
    /// Lookups are built on first use; an unknown name returns null from the hashtable rather than
    /// throwing.
    /// </summary>
    public object MapperForName(string Name)
    {
      InitializeMapperLookups();
      return mapperByName[Name];
    }
    /// <summary>
    /// With Mandatory set, an unknown name or a mapper without single-column support throws;
    /// otherwise either case returns null.
    /// </summary>
    public Eco.Persistence.ISingleColumnAttributemapping SingleColumnAttributeMapperForName(string Name, bool Mandatory)
    {
      object mapper = MapperForName(Name);
      Eco.Persistence.ISingleColumnAttributemapping result;
      if ((mapper != null) && (mapper is Eco.Persistence.ISingleColumnAttributemapping))
      {
        result = (Eco.Persistence.ISingleColumnAttributemapping)mapper;
      }
      else
        if (Mandatory)
        {
          throw new EcoException(Eco.Internal.Units.BoldPMConsts.sNoSingleColumnMappingFound, (new object[] {Name}), EcoExceptionFlags.None);
        }
        else
        {
          result = null;
        }
      return result;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public Eco.Persistence.Configuration.SqlDatabaseConfig SQLDataBaseConfig
    {
      get
      {
        return sqlDataBaseConfig;
      }
    }
    /// <summary>
    /// System tables are created first and then each persistent class mapper creates its own
    /// storage, all through the same database from the parameter object.
    /// </summary>
    public void CreatePersistentStorage(Eco.Persistence.Connection.IDatabase Database, Eco.Persistence.IConfigureCleanPS configureCleanPS)
    {
      TBoldPSParams psParams = new TBoldPSParams(Database, configureCleanPS);
      (PSSystemDescription).CreatePersistentStorage(psParams);
      int mapperCount = (ObjectPersistenceMappers).Count;
      for (int index = 0; index < mapperCount; index++)
      {
        if ((ObjectPersistenceMappers)[index] != null)
        {
          ((ObjectPersistenceMappers)[index]).CreatePersistentStorage(psParams.Database);
        }
      }
    }
    /// <summary>
    /// Creates the table description if needed, so an index can be requested for a table that no
    /// class mapper declared.
    /// </summary>
    public void EnsureIndex([System.Runtime.InteropServices.In] string TableName, [System.Runtime.InteropServices.In] string Fields, [System.Runtime.InteropServices.In] bool PrimaryIndex, [System.Runtime.InteropServices.In] bool Unique)
    {
      TBoldSQLTableDescription table = EnsureTable(TableName);
      (table).EnsureIndex(Fields, PrimaryIndex, Unique);
    }
    /// <summary>
    /// Appends the system table statements first, then each persistent class mapper's statements,
    /// to the caller's collection.
    /// </summary>
    public virtual void GenerateDatabaseScript(StringCollection Script)
    {
      ((PSSystemDescription)).GenerateDatabaseScript(Script);
      int mapperCount = (ObjectPersistenceMappers).Count;
      for (int index = 0; index < mapperCount; index++)
      {
        if ((ObjectPersistenceMappers)[index] != null)
        {
          ((ObjectPersistenceMappers)[index]).GenerateDatabaseScript(Script);
        }
      }
    }
    /// <summary>
    /// Fetches polymorphically through the root mapper. If the database was not in a transaction
    /// before and is in one afterwards, the fetch started it, and the finally block commits it,
    /// also when the fetch threw.
    /// </summary>
    public void PMFetch(Eco.Persistence.Connection.IDatabase Database, Eco.DataRepresentation.ObjectIdList IdList, Eco.DataRepresentation.Datablock ValueSpace, int[] MemberIdList, Eco.DataRepresentation.IdTranslationList TranslationList)
    {
      bool inTransaction = (Database).InTransaction;
      try
      {
        (RootClassObjectPersistenceMapper).PMFetchPolymorphIdList(Database, IdList, ValueSpace, MemberIdList, 0, TranslationList);
      }
      finally
      {
        if ((false == (inTransaction)) && ((Database).InTransaction))
        {
          (Database).Commit();
        }
      }
    }
    /// <summary>
    /// Dispatches on the condition type: an OCL condition is compiled to SQL, a change point
    /// condition goes to ProcessChangePoints, and an all-instances condition goes to its class
    /// mapper. Any other type throws, naming this class and the condition's type. The out list is
    /// created first, so it is never null on return.
    /// </summary>
    public virtual void PMFetchClassWithCondition(Eco.Persistence.Connection.IDatabase Database, out Eco.DataRepresentation.ObjectIdList IdList, Eco.Persistence.AbstractCondition BoldCondition, int MaxResults, int Offset)
    {
      IdList = new Eco.DataRepresentation.ObjectIdList();
      Eco.Persistence.ChangePointCondition changePointCondition;
      if ((BoldCondition) is TBoldOclCondition == false)
      {
        if ((BoldCondition) is Eco.Persistence.ChangePointCondition == false)
        {
          if ((BoldCondition) is Eco.Persistence.AllInstancesCondition == false)
          {
            throw new EcoException(Eco.Internal.Units.BoldPMConsts.sConditionWrongType, (new object[] {base.GetType().Name, ((object)BoldCondition).GetType().Name}), EcoExceptionFlags.None);
          }
          else
          {
            TBoldObjectPersistenceMapper objectMapper = ObjectPersistenceMappers[BoldCondition.ClassId];
            (objectMapper).PMFetchByCondition(Database, IdList, BoldCondition, MaxResults, Offset);
          }
        }
        else
        {
          changePointCondition = (Eco.Persistence.ChangePointCondition)BoldCondition;
          ProcessChangePoints(Database, changePointCondition, IdList, MaxResults, Offset);
        }
      }
      else
      {
        OclConditionHolder conditionHolder = default(OclConditionHolder);
        TBoldSqlQueryGenerator queryGenerator = null;
        TBoldSqlNodeResolver nodeResolver = null;
        TBoldSQLNameSpace nameSpace = null;
        TBoldSqlNodeMaker nodeMaker = null;
        Eco.Persistence.Connection.IQuery query = (Database).GetQuery();
        StringCollection sql = new StringCollection();
        conditionHolder.OclCondition = (TBoldOclCondition)BoldCondition;
        try
        {
          // Compiling runs in a fixed order: build the SQL node tree from the OCL, resolve it
          // against this mapper, then let the generator visit each variable binding before the
          // root query.
          nodeMaker = new TBoldSqlNodeMaker(conditionHolder.OclCondition);
          (nodeMaker).Execute();
          nodeResolver = new TBoldSqlNodeResolver(this, (nodeMaker).RootNode, (nodeMaker).SQLVarBindings);
          (nodeResolver).Execute();
          nameSpace = new TBoldSQLNameSpace();
          queryGenerator = new TBoldSqlQueryGenerator(nameSpace);
          int bindingCount = nodeMaker.SQLVarBindings.Count;
          for (int bindingIndex = 0; bindingIndex < bindingCount; bindingIndex++)
          {
            (nodeMaker).SQLVarBindings[bindingIndex].AcceptVisitor(queryGenerator);
            // Runs after each binding has been visited, so a "self" binding can restrict its own
            // query to the condition's context ids.
            ApplySelfCondition(ref conditionHolder, (TBoldSqlVariableBinding)nodeMaker.SQLVarBindings[bindingIndex], conditionHolder.OclCondition.Context, nameSpace);
          }
          nodeMaker.RootNode.AcceptVisitor(queryGenerator);
          // The generated SQL and its parameters are transferred to the pooled query, which the
          // condition's class mapper then executes to collect ids, honouring MaxResults and
          // Offset.
          nodeMaker.RootNode.Query.GenerateSQL(sql);
          (query).AssignSqlText(Eco.Internal.Units.BoldUtils.StringCollectionToString(sql));
          Eco.Persistence.Connection.IParameterized parameterized = query;
          nodeMaker.RootNode.Query.Params.TransferParams(parameterized);
          ObjectPersistenceMappers[conditionHolder.OclCondition.ClassId].FetchObjectIds(Database, IdList, query, int.MaxValue, MaxResults, Offset, (TTypeDiscriminatorImplementationCollection)null);
        }
        finally
        {
          // The query goes back to the pool and the helper objects are released even when
          // compilation or execution throws.
          Database.ReleaseQuery(query);
          Elrevia.Delphi.TObjectHelper.Free(queryGenerator);
          Elrevia.Delphi.TObjectHelper.Free(nodeResolver);
          Elrevia.Delphi.TObjectHelper.Free(nameSpace);
          Elrevia.Delphi.TObjectHelper.Free(nodeMaker);
        }
      }
    }
    /// <summary>
    /// Finds the log entry whose timestamp range holds Timestamp (last &lt;= Timestamp &lt; this)
    /// and returns that entry's starting clock. Example: with row (10, 15, 12:00:00, 12:01:05),
    /// timestamps 10 to 14 give 12:00:00. With no matching row, the current time is returned.
    /// </summary>
    public void PMTimeForTimestamp(Eco.Persistence.Connection.IDatabase Database, int Timestamp, out System.DateTime ClockTime)
    {
      Eco.Persistence.Connection.IQuery query = (Database).GetQuery();
      try
      {
        (query).AssignSqlText(Eco.Internal.Units.BoldUtils.Format("SELECT %s FROM %s WHERE :TIME1 >= %s and :TIME2 < %s", (new object[] {(ClockLogTableLastClockColumn).SQLName, (PSSystemDescription.ClockLogTable).SQLName, (ClockLogTableLastTimeStampColumn).SQLName, (ClockLogTableThisTimeStampColumn).SQLName})));
        SetQueryParameter(query, "TIME1", System.Data.DbType.Int32, TBoxedInteger.Box(Timestamp));
        SetQueryParameter(query, "TIME2", System.Data.DbType.Int32, TBoxedInteger.Box(Timestamp));
        (query).Open();
        if ((((Eco.Persistence.Connection.IDataSet)query).Eof) == false)
        {
          ClockTime = TBoxedDateTime.UnBox((object)(query)[0].Value);
        }
        else
        {
          ClockTime = GetCorrectTime();
        }
        ((Eco.Persistence.Connection.IDataSet)query).Close();
      }
      finally
      {
        (Database).ReleaseQuery(query);
      }
    }
    /// <summary>
    /// Finds the log entry whose clock range holds the time (last &lt; time &lt;= this) and returns
    /// that entry's ending timestamp. Example: with row (10, 15, 12:00:00, 12:01:05), 12:00:40
    /// gives 15. A time outside every logged range gives int.MaxValue.
    /// </summary>
    public void PMTimestampForTime(Eco.Persistence.Connection.IDatabase Database, System.DateTime ClockTime, out int Timestamp)
    {
      Eco.Persistence.Connection.IQuery query = (Database).GetQuery();
      try
      {
        (query).AssignSqlText(Eco.Internal.Units.BoldUtils.Format("SELECT %s FROM %s WHERE :TIME1 > %s and :TIME2 <= %s", (new object[] {(ClockLogTableThisTimeStampColumn).SQLName, (PSSystemDescription.ClockLogTable).SQLName, (ClockLogTableLastClockColumn).SQLName, (ClockLogTableThisClockColumn).SQLName})));
        SetQueryTimeParameter(query, "TIME1", System.Data.DbType.DateTime, TBoxedDateTime.Box(ClockTime));
        SetQueryTimeParameter(query, "TIME2", System.Data.DbType.DateTime, TBoxedDateTime.Box(ClockTime));
        (query).Open();
        if ((((Eco.Persistence.Connection.IDataSet)query).Eof) == false)
        {
          Timestamp = query[0].AsInt32;
        }
        else
        {
          Timestamp = int.MaxValue;
        }
        ((Eco.Persistence.Connection.IDataSet)query).Close();
      }
      finally
      {
        (Database).ReleaseQuery(query);
      }
    }
    /// <summary>
    /// Writes a block of changed objects. Ids are reserved and the timestamp is advanced before the
    /// main transaction. Inside it the precondition is checked, new objects are created by
    /// generation, modified ones updated and deleted ones removed in reverse generation order. The
    /// method then commits, applies the id translation and submits the block to the sync sink if
    /// one is given.
    /// </summary>
    public void PMUpdate(Eco.Persistence.Connection.IDatabase Database, Eco.DataRepresentation.ObjectIdList IdList, Eco.DataRepresentation.Datablock ValueSpace, Eco.Persistence.UpdatePrecondition Precondition, Eco.DataRepresentation.IdTranslationList TranslationList, ref int TimeStamp, out Eco.Persistence.UpdateResult aResult, out Eco.Persistence.SyncVersion aSyncVersion, Eco.Internal.DefaultImpl.ISyncSink SyncSink)
    {
      PersistenceUpdateState state = default(PersistenceUpdateState);
      (state).TranslationList = TranslationList;
      Eco.DataRepresentation.ObjectIdList readyIds;
      Eco.DataRepresentation.ObjectIdList cyclicIds;
      int index;
      Eco.DataRepresentation.ObjectContents contents;
      Eco.DataRepresentation.Datablock syncValueSpace;
      StaticDependencyEquivalenceGroup group;
      Eco.DataRepresentation.Datablock secondaryKeyValueSpace;
      int[] memberIdList;
      Eco.DataRepresentation.ObjectIdList secondaryKeyIds, acyclicIds, waitingIds;
      int newTimeStamp = 0;
      aResult = default(Eco.Persistence.UpdateResult);
      aSyncVersion = default(Eco.Persistence.SyncVersion);
      // An empty id list does nothing at all; aResult and aSyncVersion keep their default values
      // and TimeStamp is untouched.
      if (((CollectionBase)IdList).Count != 0)
      {
        bool inTransaction = (Database).InTransaction;
        secondaryKeyValueSpace = null;
        // Objects referenced through secondary keys are fetched before any write, into a separate
        // datablock that only UpdateSecondaryKeyLinks reads; it stays null when there are none.
        if (HasSecondaryKeyLinks)
        {
          secondaryKeyIds = CollectSecondaryKeyIds(IdList, ValueSpace);
          if (((CollectionBase)secondaryKeyIds).Count > 0)
          {
            secondaryKeyValueSpace = new Eco.DataRepresentation.Datablock();
            memberIdList = new int[0];
            PMFetch(Database, secondaryKeyIds, secondaryKeyValueSpace, memberIdList, (state).TranslationList);
          }
        }
        if ((object)SyncSink == null)
        {
          syncValueSpace = null;
        }
        else
        {
          syncValueSpace = new Eco.DataRepresentation.Datablock();
        }
        // Reserving post-assigned ids adds their translations before any write, so later steps can
        // resolve links to these objects.
        ReserveNewIds(Database, ValueSpace, IdList, (state).TranslationList);
        // When the caller has no transaction, the timestamp increment is committed in its own
        // short transaction, so the counter stays advanced even if the main update later fails or
        // is rolled back.
        if (UseTimestamp)
        {
          if (inTransaction == false)
          {
            (Database).StartTransaction();
          }
          try
          {
            newTimeStamp = UpdateTimestamp(Database);
            if (inTransaction == false)
            {
              (Database).Commit();
            }
          }
          catch
          {
            if (inTransaction == false)
            {
              (Database).RollBack();
            }
            throw;
          }
        }
        if (inTransaction == false)
        {
          (Database).StartTransaction();
        }
        try
        {
          aResult = CheckUpdatePrecondition(Database, Precondition, (state).TranslationList);
          // A failed precondition rolls back a transaction this method started and returns the
          // conflict result without writing anything; aSyncVersion keeps its default.
          if ((aResult.Failed))
          {
            if (inTransaction == false)
            {
              (Database).RollBack();
            }
          }
          else
          {
            (state).DeletedObjectIDList = new Eco.DataRepresentation.ObjectIdList();
            (state).NewObjectIDList = new Eco.DataRepresentation.ObjectIdList();
            (state).ModifiedObjectIDList = new Eco.DataRepresentation.ObjectIdList();
            try
            {
              // Walks backwards, so each category list holds its ids in reverse input order.
              // Existence state decides the category: esEmbeddedDeleted is deleted,
              // esEmbeddedUnassigned is new, and everything else counts as modified.
              for (index = ((CollectionBase)IdList).Count - 1; index >= 0; index--)
              {
                contents = ValueSpace.GetObjectContents(IdList[index]);
                if ((contents.ExistenceState) == (Eco.DataRepresentation.ExistenceState.esEmbeddedDeleted))
                {
                  ((state).DeletedObjectIDList).Add(IdList[index]);
                }
                else
                  if ((contents.ExistenceState) == (Eco.DataRepresentation.ExistenceState.esEmbeddedUnassigned))
                  {
                    ((state).NewObjectIDList).Add(IdList[index]);
                  }
                  else
                  {
                    ((state).ModifiedObjectIDList).Add(IdList[index]);
                  }
              }
              // Lower generations are created first. Within a generation, classes whose group has
              // no cycles are created in one batch, while cyclic ones are created in rounds.
              for (int generation = 0; generation <= maxEquivalenceGeneration; generation++)
              {
                acyclicIds = new Eco.DataRepresentation.ObjectIdList();
                cyclicIds = new Eco.DataRepresentation.ObjectIdList();
                int newCount = ((CollectionBase)state.NewObjectIDList).Count;
                for (int newIndex = 0; newIndex < newCount; newIndex++)
                {
                  group = ObjectPersistenceMappers[((state).NewObjectIDList[newIndex]).ClassId].EquivalenceGroup;
                  if ((group).Generation == generation)
                  {
                    if ((group).ContainsCycles)
                    {
                      cyclicIds.Add((state).NewObjectIDList[newIndex]);
                    }
                    else
                    {
                      acyclicIds.Add((state).NewObjectIDList[newIndex]);
                    }
                  }
                }
                // Per batch, links are rekeyed first, ids generated second, new objects matching a
                // deleted id are moved to modified third, and only the rest are inserted.
                UpdateSecondaryKeyLinks(acyclicIds, ValueSpace, secondaryKeyValueSpace, (state).TranslationList);
                GenerateNewIds(Database, ValueSpace, acyclicIds, (state).TranslationList);
                MoveDeletedToModified(ref state, acyclicIds);
                CreateObjects(Database, acyclicIds, ValueSpace, (state).TranslationList, newTimeStamp);
                // Each round creates the objects whose link targets are no longer unassigned and
                // retries the rest. A round with nothing ready throws instead of looping forever.
                while (((CollectionBase)cyclicIds).Count > 0)
                {
                  readyIds = new Eco.DataRepresentation.ObjectIdList();
                  waitingIds = new Eco.DataRepresentation.ObjectIdList();
                  SplitByExistence(cyclicIds, waitingIds, readyIds, ValueSpace, (state).TranslationList);
                  if (((CollectionBase)readyIds).Count == 0)
                  {
                    throw new System.InvalidOperationException("Cyclic references between objects in update block");
                  }
                  UpdateSecondaryKeyLinks(readyIds, ValueSpace, secondaryKeyValueSpace, (state).TranslationList);
                  GenerateNewIds(Database, ValueSpace, readyIds, (state).TranslationList);
                  MoveDeletedToModified(ref state, readyIds);
                  CreateObjects(Database, readyIds, ValueSpace, (state).TranslationList, newTimeStamp);
                  cyclicIds = waitingIds;
                }
              }
              // Updates run after all creations, so modified objects can refer to newly created
              // ones through their translated ids.
              if (((CollectionBase)state.ModifiedObjectIDList).Count > 0)
              {
                UpdateSecondaryKeyLinks(state.ModifiedObjectIDList, ValueSpace, secondaryKeyValueSpace, (state).TranslationList);
                UpdateObjects(Database, (state).ModifiedObjectIDList, ValueSpace, syncValueSpace, (state).TranslationList, newTimeStamp);
              }
              // Deletion goes from the highest generation down to 0, the reverse of creation
              // order.
              for (int generation = maxEquivalenceGeneration; generation >= 0; generation--)
              {
                cyclicIds = new Eco.DataRepresentation.ObjectIdList();
                int deletedCount = ((CollectionBase)state.DeletedObjectIDList).Count;
                for (int deletedIndex = 0; deletedIndex < deletedCount; deletedIndex++)
                {
                  if (ObjectPersistenceMappers[((state).DeletedObjectIDList[deletedIndex]).ClassId].EquivalenceGroup.Generation == generation)
                  {
                    cyclicIds.Add((state).DeletedObjectIDList[deletedIndex]);
                  }
                }
                if (((CollectionBase)cyclicIds).Count > 0)
                {
                  DeleteObjects(Database, cyclicIds, ValueSpace, syncValueSpace, (state).TranslationList, newTimeStamp);
                }
              }
            }
            finally
            {
              // The three category lists are released whether the writes succeeded or threw.
              Elrevia.Delphi.TObjectHelper.Free((state).ModifiedObjectIDList);
              Elrevia.Delphi.TObjectHelper.Free((state).NewObjectIDList);
              Elrevia.Delphi.TObjectHelper.Free((state).DeletedObjectIDList);
            }
            // TimeStamp is changed only when timestamps are in use; otherwise the caller's value
            // is left as passed.
            if (UseTimestamp)
            {
              TimeStamp = newTimeStamp;
            }
            if ((object)SyncSink != null)
            {
              // Commit, id translation and submission all happen under the sink's SyncRoot lock,
              // so other code locking the same root cannot interleave between the commit and the
              // sync version it produces.
              System.Threading.Monitor.Enter((object)SyncSink.SyncRoot);
              try
              {
                if (inTransaction == false)
                {
                  (Database).Commit();
                }
                (ValueSpace).ApplyTranslationList((state).TranslationList);
                aSyncVersion = SyncSink.submit(new Eco.Internal.DefaultImpl.CommitBlock(ValueSpace, syncValueSpace));
              }
              finally
              {
                System.Threading.Monitor.Exit((object)SyncSink.SyncRoot);
              }
            }
            else
            {
              if (inTransaction == false)
              {
                (Database).Commit();
              }
              // Without a sink, a transaction started here is committed, the datablock keeps its
              // old ids, and the sync version is None.
              aSyncVersion = Eco.Persistence.SyncVersion.None;
            }
          }
        }
        catch
        {
          // Any failure after the main transaction began rolls back only a transaction this method
          // started, then rethrows.
          if (inTransaction == false)
          {
            (Database).RollBack();
          }
          throw;
        }
      }
    }
    /// <summary>
    /// Only non-storable ids whose class uses post-assigned allocation are handled. All of them are
    /// reserved in a first pass before any id is drawn, and each then gets its new id and
    /// translation in a second pass.
    /// </summary>
    public void ReserveNewIds(Eco.Persistence.Connection.IDatabase Database, Eco.DataRepresentation.Datablock ValueSpace, Eco.DataRepresentation.ObjectIdList IdList, Eco.DataRepresentation.IdTranslationList TranslationList)
    {
      Eco.DataRepresentation.ObjectId oldId;
      Eco.DataRepresentation.ObjectId newId;
      TBoldObjectPersistenceMapper objectMapper;
      Eco.Persistence.IKeyMapper keyMapper;
      int idCount = ((CollectionBase)IdList).Count;
      for (int index = 0; index < idCount; index++)
      {
        if (((IdList[index]).IsStorable) == false)
        {
          keyMapper = (ObjectPersistenceMappers[(IdList[index]).ClassId]).IdMapper;
          if ((keyMapper).GetIdAllocationMode() == (Eco.Persistence.IdAllocationMode.amPostAssigned))
          {
            (keyMapper).ReserveId();
          }
        }
      }
      idCount = ((CollectionBase)IdList).Count;
      for (int index = 0; index < idCount; index++)
      {
        oldId = IdList[index];
        if ((oldId).IsStorable == false)
        {
          objectMapper = ObjectPersistenceMappers[(oldId).ClassId];
          keyMapper = objectMapper.IdMapper;
          if ((keyMapper).GetIdAllocationMode() == (Eco.Persistence.IdAllocationMode.amPostAssigned))
          {
            newId = keyMapper.NewIdPreUpdate(Database, oldId);
            TranslationList.AddTranslation(oldId, newId);
          }
        }
      }
    }
    /// <summary>
    /// Only non-storable ids with pre-assigned allocation get an id here, built from the object's
    /// own id key attributes and the current translations, so these attributes must be set and
    /// links rekeyed before this runs.
    /// </summary>
    public void GenerateNewIds(Eco.Persistence.Connection.IDatabase Database, Eco.DataRepresentation.Datablock ValueSpace, Eco.DataRepresentation.ObjectIdList IdList, Eco.DataRepresentation.IdTranslationList TranslationList)
    {
      Eco.DataRepresentation.ObjectId oldId;
      int idCount = ((CollectionBase)IdList).Count;
      for (int index = 0; index < idCount; index++)
      {
        oldId = IdList[index];
        if ((oldId).IsStorable == false)
        {
          TBoldObjectPersistenceMapper objectMapper = ObjectPersistenceMappers[(oldId).ClassId];
          Eco.DataRepresentation.ObjectId newId;
          Eco.DataRepresentation.ObjectContents contents;
          Eco.Persistence.IKeyMapper keyMapper = (objectMapper).IdMapper;
          if ((keyMapper).GetIdAllocationMode() == (Eco.Persistence.IdAllocationMode.amPreAssigned))
          {
            contents = ValueSpace.GetObjectContents(oldId);
            newId = keyMapper.NewIdFromAttributes(contents, (objectMapper).MemberIndexListForKeyDefinition(objectMapper.IdKey), TranslationList);
            TranslationList.AddTranslation(oldId, newId);
          }
        }
      }
    }
    /// <summary>
    /// Maps a type discriminator value to a class index and only ever moves ClassId upward.
    /// Example: ClassId 2 with a value mapped to 5 gives ClassId 5. Exact stays false only when it
    /// was false and the value is final for a class with subclasses; otherwise it becomes true.
    /// Unknown values change nothing.
    /// </summary>
    public void DetermineClassId(TTypeDiscriminator TypeDiscriminator, Eco.Persistence.Connection.IField Field, ref int ClassId, ref bool Exact)
    {
      TTypeCondition typeCondition = TypeDiscriminator.DiscriminatorValues[((object)Field.Value).ToString()];
      if (typeCondition != null)
      {
        if ((typeCondition.TopSortedIndex) >= ClassId)
        {
          ClassId = typeCondition.TopSortedIndex;
          if (((Exact == false) && (typeCondition.IsFinal)) && (ObjectPersistenceMappers[ClassId].HasSubClasses))
          {
            Exact = false;
          }
          else
          {
            Exact = true;
          }
        }
      }
    }
    /// <summary>
    /// Processes inexact ids in rounds grouped by translated ClassId and key definition, with the
    /// first id of a round choosing the group. Example: ids of (A, k1), (B, k1), (A, k1) give a
    /// round for A with k1, then one for B. Only the local parameter is replaced by the leftovers.
    /// </summary>
    public void Exactify(Eco.Persistence.Connection.IDatabase Database, TInexactIdList IdList, Eco.DataRepresentation.IdTranslationList TranslationList, int TimeStamp)
    {
      TInexactId inexactId;
      int classId;
      Eco.DataRepresentation.ObjectId translatedId;
      TKeyDefinition keyDefinition;
      TInexactIdList matchingIds, otherIds;
      while (((IdList).Count) > 0)
      {
        classId = -1;
        keyDefinition = null;
        matchingIds = new TInexactIdList();
        otherIds = new TInexactIdList();
        foreach (object item in (IEnumerable)(IdList).Values)
        {
          inexactId = item as TInexactId;
          if (classId == -1)
          {
            classId = TranslationList.TranslateToNewId((inexactId).InnerId).ClassId;
            keyDefinition = (inexactId).KeyDefinition;
          }
          translatedId = TranslationList.TranslateToNewId((inexactId).InnerId);
          if (((translatedId.ClassId == classId) && object.Equals(keyDefinition, (inexactId).KeyDefinition)))
          {
            matchingIds.Add(inexactId);
          }
          else
          {
            otherIds.Add(inexactId);
          }
        }
        ObjectPersistenceMappers[classId].ExactifyWithKeys(Database, matchingIds, TranslationList, TimeStamp);
        IdList = otherIds;
      }
    }
    /// <summary>
    /// Same rounds as Exactify, but ids are grouped by translated ClassId alone and each group is
    /// resolved through its mapper's ExactifyByExtent.
    /// </summary>
    public void ExactifyByExtent(Eco.Persistence.Connection.IDatabase Database, TInexactIdList IdList, Eco.DataRepresentation.IdTranslationList TranslationList, int TimeStamp)
    {
      TInexactId inexactId;
      int classId;
      Eco.DataRepresentation.ObjectId translatedId;
      TInexactIdList matchingIds, otherIds;
      while (((IdList).Count) > 0)
      {
        classId = -1;
        matchingIds = new TInexactIdList();
        otherIds = new TInexactIdList();
        foreach (object item in (IEnumerable)IdList.Values)
        {
          inexactId = item as TInexactId;
          if (classId == -1)
          {
            classId = TranslationList.TranslateToNewId((inexactId).InnerId).ClassId;
          }
          translatedId = TranslationList.TranslateToNewId((inexactId).InnerId);
          if (translatedId.ClassId == classId)
          {
            matchingIds.Add(inexactId);
          }
          else
          {
            otherIds.Add(inexactId);
          }
        }
        ObjectPersistenceMappers[classId].ExactifyByExtent(Database, matchingIds, TranslationList, TimeStamp);
        IdList = otherIds;
      }
    }
    public string ColumnTypeForDateTime()
    {
      return (dateTimeMapper).ColumnType(0);
    }
    public string ColumnTypeForInt32()
    {
      return (int32Mapper).ColumnType(0);
    }
    public string ColumnTypeForString(int Length)
    {
      return (stringMapper).ColumnType(Length);
    }
    /// <summary>
    /// Type columns use the Int16 mapper's column type, the same as ColumnTypeForint16.
    /// </summary>
    public string ColumnTypeForType()
    {
      return (int16Mapper).ColumnType(0);
    }
    public string ColumnTypeForint16()
    {
      return (int16Mapper).ColumnType(0);
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldSQLTableDescriptionList AllTables
    {
      get
      {
        return GetTables();
      }
    }
    /// <summary>
    /// Read by UpdateTimestamp; changing it affects only later clock log decisions.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public System.TimeSpan ClockLogGranularity
    {
      get
      {
        return clockLogGranularity;
      }
      set
      {
        clockLogGranularity = value;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldSQLColumnDescription ClockLogTableLastClockColumn
    {
      get
      {
        return clockLogLastClockColumn;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldSQLColumnDescription ClockLogTableLastTimeStampColumn
    {
      get
      {
        return clockLogLastTimeStampColumn;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldSQLColumnDescription ClockLogTableThisClockColumn
    {
      get
      {
        return clockLogThisClockColumn;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldSQLColumnDescription ClockLogTableThisTimeStampColumn
    {
      get
      {
        return clockLogThisTimeStampColumn;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldSQLColumnDescription LastClockTableLastClockColumn
    {
      get
      {
        return lastClockTableLastClockColumn;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldSQLColumnDescription LastClockTableLastTimeStampColumn
    {
      get
      {
        return lastClockTableLastTimeStampColumn;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldObjectPersistenceMapperList ObjectPersistenceMappers
    {
      get
      {
        return objectPersistenceMappers;
      }
    }
    /// <summary>
    /// The delegate accessors are synchronized so reads and writes of the single handler do not
    /// interleave.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public Eco.Internal.DefaultImpl.GetDateTimeDelegate get_OnGetCurrentTime()
    {
      return onGetCurrentTime;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnGetCurrentTime(Eco.Internal.DefaultImpl.GetDateTimeDelegate Value)
    {
      onGetCurrentTime = Value;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public event Eco.Internal.DefaultImpl.GetDateTimeDelegate OnGetCurrentTime
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // Adding a handler replaces any previous one; only one current-time source is kept.
        set_OnGetCurrentTime(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Removal clears the handler only when the same delegate is passed; any other value is
        // ignored.
        if ((object)get_OnGetCurrentTime() == (object)value)
        {
          set_OnGetCurrentTime(null);
        }
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TBoldPreInitializeBoldDbType get_OnPreInitializeBoldDbType()
    {
      return onPreInitializeBoldDbType;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnPreInitializeBoldDbType(TBoldPreInitializeBoldDbType Value)
    {
      onPreInitializeBoldDbType = Value;
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public event TBoldPreInitializeBoldDbType OnPreInitializeBoldDbType
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // As with OnGetCurrentTime, adding replaces the stored handler and removing clears it only
        // for the same delegate.
        set_OnPreInitializeBoldDbType(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        if ((object)get_OnPreInitializeBoldDbType() == (object)value)
        {
          set_OnPreInitializeBoldDbType(null);
        }
      }
    }
    /// <summary>
    /// Every read goes through EnsureSystemDescription, so the first access builds the system
    /// tables and runs mapping validation.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldSQLSystemDescription PSSystemDescription
    {
      get
      {
        return GetSystemDescription();
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldObjectPersistenceMapper RootClassObjectPersistenceMapper
    {
      get
      {
        return rootClassObjectPersistenceMapper;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TBoldSQLColumnDescription TimeStampTableTimeStampColumn
    {
      get
      {
        return timeStampTableTimeStampColumn;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool UseClockLog
    {
      get
      {
        return useClockLog;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool UseTimestamp
    {
      get
      {
        return useTimestamp;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public Eco.Persistence.ISingleColumnAttributemapping Int32Mapper
    {
      get
      {
        return int32Mapper;
      }
    }
    [System.ComponentModel.BrowsableAttribute(false)]
    public TAliasCollection Aliases
    {
      get
      {
        return aliases;
      }
    }
    /// <summary>
    /// PMUpdate reads this to decide whether secondary key targets must be fetched before writing.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool HasSecondaryKeyLinks
    {
      get
      {
        return hasSecondaryKeyLinks;
      }
      set
      {
        hasSecondaryKeyLinks = value;
      }
    }
    /// <summary>
    /// Free, ClassType and the static helpers below delegate to TObjectHelper with this instance or
    /// the given class reference.
    /// </summary>
    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }
    [return:Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
    public Elrevia.Delphi.DelphiClassRef ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }
    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static string ClassName(TBoldSystemPersistenceMapper.ClassReference Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.DelphiClassRef)Self);
    }
    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TBoldSystemPersistenceMapper.ClassReference Self, [System.Runtime.InteropServices.In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.DelphiClassRef)Self, Name);
    }
    [Elrevia.Delphi.TMethodAttribute(4u)]
    [return:Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
    public static Elrevia.Delphi.DelphiClassRef ClassParent(TBoldSystemPersistenceMapper.ClassReference Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.DelphiClassRef)Self);
    }
    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TBoldSystemPersistenceMapper.ClassReference Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.DelphiClassRef)Self);
    }
    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TBoldSystemPersistenceMapper.ClassReference Self, Elrevia.Delphi.DelphiClassRef AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.DelphiClassRef)Self, AClass);
    }
    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TBoldSystemPersistenceMapper.ClassReference Self, [System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.DelphiClassRef)Self, AName);
    }
    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static string MethodName(TBoldSystemPersistenceMapper.ClassReference Self, System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.DelphiClassRef)Self, ACode);
    }
    public object FieldAddress([System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Forces the type initializer of BoldPMappers to run before this class is first used.
    /// </summary>
    static TBoldSystemPersistenceMapper()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
    }
    /// <summary>
    /// Depth-first walk over constrained embedded single links. When a target is already on the
    /// path, a cycle has been found: the groups of every path member from that target onward are
    /// merged into this mapper's group, which then gets aqr set. Otherwise the target is walked
    /// first; this group then depends on the target's group, or gets aqr set if the two were
    /// merged.
    /// </summary>
    private static void AssignEquivalenceGroup([System.Runtime.InteropServices.In] TBoldSystemPersistenceMapper systemMapper, TBoldObjectPersistenceMapper objectMapper, TBoldObjectPersistenceMapperList path)
    {
      if ((objectMapper.EquivalenceGroup) == null)
      {
        // A group is created only on the first visit, so a mapper already reached from another
        // start keeps its group and its links are not walked again.
        objectMapper.EquivalenceGroup = new StaticDependencyEquivalenceGroup(objectMapper.ExpressionName);
        if ((objectMapper).HasEmbeddedSingleLinks)
        {
          int memberCount = (objectMapper.MemberPersistenceMappers).Count;
          for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
          {
            if ((objectMapper.MemberPersistenceMappers)[memberIndex] is TBoldEmbeddedSingleLinkDefaultMapper)
            {
              TBoldEmbeddedSingleLinkDefaultMapper linkMapper = (TBoldEmbeddedSingleLinkDefaultMapper)((objectMapper.MemberPersistenceMappers)[memberIndex]);
              if (linkMapper.IsConstrained)
              {
                TBoldObjectPersistenceMapper otherEndMapper = ((systemMapper).ObjectPersistenceMappers)[(linkMapper).OtherEndObjectPMIndex];
                // A result of -1 from cxf means the target is not on the current walk; any other
                // value is the position where the cycle starts.
                int pathIndex = path.cxf((object)otherEndMapper);
                if (pathIndex != -1)
                {
                  int pathCount = path.Count;
                  for (int cycleIndex = pathIndex; cycleIndex < pathCount; cycleIndex++)
                  {
                    // Example: A links to B and B links back to A, giving path [A, B]. At B the
                    // cycle starts at position 0, so A's group is merged into B's and A takes B's
                    // group. Back at A both groups are the same object, so aqr is set there as
                    // well.
                    if (object.Equals(path[cycleIndex].EquivalenceGroup, objectMapper.EquivalenceGroup) == false)
                    {
                      objectMapper.EquivalenceGroup.Merge(path[cycleIndex].EquivalenceGroup);
                      path[cycleIndex].EquivalenceGroup = objectMapper.EquivalenceGroup;
                    }
                  }
                  objectMapper.EquivalenceGroup.aqr = true;
                }
                else
                {
                  (path).Add(otherEndMapper);
                  // The target is pushed before the recursive call and popped after it, so the
                  // path always holds exactly the chain of mappers being walked.
                  AssignEquivalenceGroup(systemMapper, otherEndMapper, path);
                  (path).Remove(otherEndMapper);
                  if (object.Equals(objectMapper.EquivalenceGroup, otherEndMapper.EquivalenceGroup) == false)
                  {
                    objectMapper.EquivalenceGroup.AddDependency(otherEndMapper.EquivalenceGroup);
                  }
                  else
                  {
                    objectMapper.EquivalenceGroup.aqr = true;
                  }
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Acts only on the binding named self, compared case-insensitively. It gives that binding its
    /// own query and restricts it to the condition's context ids through the main alias's id
    /// column, which must exist and consist of one column.
    /// </summary>
    private static void ApplySelfCondition([System.Runtime.InteropServices.In] ref OclConditionHolder conditionHolder, TBoldSqlVariableBinding binding, Eco.DataRepresentation.ObjectIdList context, TBoldSQLNameSpace nameSpace)
    {
      if ((binding.VariableName.ToUpper()) == "SELF")
      {
        binding.NewQuery(nameSpace);
        TBoldSQLAliasReference aliasReference = binding.AliasReferenceForAlias(binding.ObjectMapper.MainAlias, binding.Query, true);
        binding.Context = conditionHolder.OclCondition.Context;
        if ((aliasReference.AliasDefinition.HasIdKey()) == false)
        {
          string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sAliasHasNoIdKey, (new object[] {aliasReference.AliasName}));
          throw new System.InvalidOperationException(message);
        }
        if ((aliasReference.AliasDefinition.IdKey.KeyColumns.Count) > 1)
        {
          string message = Eco.Internal.Units.BoldUtils.Format(Eco.Internal.Units.BoldPMConsts.sAliasHasCompositeKey, (new object[] {aliasReference.AliasName}));
          throw new System.InvalidOperationException(message);
        }
        binding.Query.AddWCF(TBoldSQLWCFBinaryInfix.CreateWCFForIdList(aliasReference.GetColumnReference(aliasReference.AliasDefinition.IdKey.KeyColumns[0].Column.SQLName), conditionHolder.OclCondition.Context));
      }
    }
    /// <summary>
    /// Moves new objects whose translated id is already in the deleted list into the modified list
    /// and removes them from the batch, so they are updated instead of inserted and not deleted
    /// later. Iterating backwards keeps the indices valid after RemoveAt.
    /// </summary>
    private static void MoveDeletedToModified([System.Runtime.InteropServices.In] ref PersistenceUpdateState state, Eco.DataRepresentation.ObjectIdList idList)
    {
      for (int index = ((CollectionBase)idList).Count - 1; index >= 0; index--)
      {
        if (state.DeletedObjectIDList.Contains(state.TranslationList.TranslateToNewId(idList[index])))
        {
          state.DeletedObjectIDList.Remove(state.TranslationList.TranslateToNewId(idList[index]));
          state.ModifiedObjectIDList.Add(idList[index]);
          ((CollectionBase)idList).RemoveAt(index);
        }
      }
    }
    /// <summary>
    /// Each parameter helper looks the parameter up by name and sets its type before its value.
    /// </summary>
    private static void SetExecParameter(Eco.Persistence.Connection.IExecQuery query, string name, System.Data.DbType dbType, object value)
    {
      System.Data.IDataParameter parameter = ((Eco.Persistence.Connection.IParameterized)query).ParamByName(name);
      parameter.DbType = dbType;
      parameter.Value = value;
    }
    private static void SetQueryParameter(Eco.Persistence.Connection.IQuery query, string name, System.Data.DbType dbType, object value)
    {
      System.Data.IDataParameter parameter = ((Eco.Persistence.Connection.IParameterized)query).ParamByName(name);
      parameter.DbType = dbType;
      parameter.Value = value;
    }
    private static void SetQueryTimeParameter(Eco.Persistence.Connection.IQuery query, string name, System.Data.DbType dbType, object value)
    {
      System.Data.IDataParameter parameter = ((Eco.Persistence.Connection.IParameterized)query).ParamByName(name);
      parameter.DbType = dbType;
      parameter.Value = value;
    }
  }
}
