/*
 * Maps one modeled member of a persistent class, either an attribute or an association end, to
 * database columns, and moves its value between object contents and SQL. The constructor reads the
 * model's settings: null allowance, default database value, and the write-once and freeze save
 * actions. BuildMappingStructs then creates column references on the owning object mapper's alias,
 * and the fetch, compare and write paths all walk those references in the same order. PMFetch runs
 * select queries block by block and hands each row to ValueFromQuery, which resolves columns by
 * name and passes them to the subclass's ValueFromFields. The create, update and delete entry
 * points throw unless a subclass overrides them.
 */
namespace Eco.Internal
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Collections.Specialized;
  using global::System.ComponentModel;
  using global::System.Data;
  using global::System.Diagnostics;
  using global::System.Reflection;
  using Elrevia.Delphi;
  using Eco;
  using Eco.Collections;
  using Eco.DataRepresentation;
  using Eco.Exceptions;
  using Eco.Framework;
  using Eco.Persistence;
  using Eco.Persistence.Connection;
  using Eco.Persistence.ORMapping;
  using Eco.UmlRt;
  using __System = global::System;
  using __Math = global::System.Math;
  using __DB = global::System.Data;
  
  [TUnitNameAttribute(@"Eco.Internal.BoldPMappers")]
  public abstract partial class TBoldMemberPersistenceMapper
  {
    /// <summary>
    /// Value type of the member, taken from the model feature's type in Init3fields.
    /// </summary>
    private Type fContentType;
    /// <summary>
    /// Name used in error and log messages. It is set from InitialExpressionName, which by default
    /// returns the model element's name.
    /// </summary>
    private string fExpressionname;
    /// <summary>
    /// Position of the member inside ObjectContents. A value of -1 makes GetValue and
    /// GetEnsuredValue return null instead of reading a member.
    /// </summary>
    private int fMemberIndex;
    private TBoldObjectPersistenceMapper fObjectPersistenceMapper;
    /// <summary>
    /// Created only by BuildMappingStructs. Until that call has run, ColumnReferences is null, so
    /// fetching, comparing and writing all depend on it having happened first.
    /// </summary>
    private ColumnReferenceCollection fColumnReferences;
    /// <summary>
    /// Alias looked up on the owner by the mapping definition's alias name.
    /// </summary>
    private AliasDefinition fAlias;
    /// <summary>
    /// Becomes true only when BuildMappingStructs gets a non-null definition whose alias is known.
    /// </summary>
    private bool fHasMappingStruct;
    /// <summary>
    /// Set when the model's save action is write-once.
    /// </summary>
    private bool fIsDbAssigned;
    /// <summary>
    /// Set when the model's save action is freeze.
    /// </summary>
    private bool fIsFrozen;
    /// <summary>
    /// True when the owner's super class already maps the same member index. It can be changed
    /// later through IsInherited.
    /// </summary>
    private bool fIsInherited;
    private bool fDelayedFetch;
    /// <summary>
    /// False when there is no feature, the attribute's own AllowNull for attributes, and true for
    /// association ends.
    /// </summary>
    internal bool fAllowNull;
    internal bool fColumnsCoveredByKey;
    internal bool fColumnsCoveredByDiscriminator;
    /// <summary>
    /// Stays empty unless the feature is an attribute, in which case it holds that attribute's
    /// DefaultDbValue.
    /// </summary>
    internal string fModeledDefaultDbValue;
    /// <summary>
    /// The constructor leaves these false. They are protected, so subclasses can turn them on.
    /// </summary>
    protected bool fCustomCreateUpDate;
    protected bool fCustomFetch;
    protected bool fIsStoredInObject;
    
    /// <summary>
    /// Subclasses compare the held object contents with the given fields, which arrive in
    /// ColumnReferences order. Returning false makes CompareFieldsForMember log the mismatch and
    /// report failure.
    /// </summary>
    protected abstract bool CompareFields(ObjectContents ObjContents, IField[] Fields, Datablock ValueSpace, IdTranslationList TranslationList, IDatabaseCollection Databases, int TimeStamp);
    
    private TBoldSystemPersistenceMapper GetSystemPersistenceMapper()
    {
      return ObjectPersistenceMapper.SystemPersistenceMapper;
    }
    
    /// <summary>
    /// The default is no polymorphic fetch. The SupportsPolymorphicFetch property reads this.
    /// </summary>
    protected virtual bool GetSupportsPolymorphicFetch()
    {
      return false;
    }
    
    /// <summary>
    /// Called from the base constructor. A subclass override therefore runs before the subclass's
    /// own constructor body, and must not rely on fields that body sets.
    /// </summary>
    protected virtual string InitialExpressionName(IStructuralFeature StructuralFeature)
    {
      return ((IModelElement)StructuralFeature).Name;
    }
    
    protected virtual string PesudoMemberRootColumnName()
    {
      return "";
    }
    
    protected virtual bool SupportsComparingWithoutValue()
    {
      return false;
    }
    
    /// <summary>
    /// Initializes three fields from the Model Delayedfetch, IsStoredInObject,ContentType
    ///  </summary>
    protected virtual void Init3fields(IStructuralFeature StructuralFeature, IClass umlClass, out bool DelayedFetch, out bool IsStoredInObject, out Type ContentType)
    {
      ContentType = StructuralFeature.Type_.ObjectType;
      DelayedFetch = StructuralFeature.IsDelayedFetch;
      // An attribute is stored in the object exactly when it is persistent.
      if (StructuralFeature is IAttribute)
      {
        IsStoredInObject = StructuralFeature.Persistent;
      }
      else
      {
        // Any feature that is not an attribute is cast to an association end, so another feature
        // kind would raise InvalidCastException here.
        IAssociationEnd iLocAssociationEnd = (IAssociationEnd)StructuralFeature;
        // Example: a persistent composition-part end is stored even without IsStoredInObject. A
        // non-persistent end is never stored, whatever its other flags.
        IsStoredInObject = (StructuralFeature.Persistent) && ((StructuralFeature.IsStoredInObject) || (iLocAssociationEnd.AssociationEndKind == AssociationEndKind.keCompositionPart));
      }
    }
    
    protected internal virtual void GetChangePoints(IDatabaseCollection Databases, ObjectIdCollection SourceList, ObjectIdList ResultList, ChangePointCondition Condition, TBoldSQLNameSpace NameSpace)
    {
      // The default throws NotSupportedException with the concrete mapper's type name. Only
      // subclasses that override this support change points.
      throw new global::System.NotSupportedException(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sGetChangePointsNotSupported"), new object[]{ GetType().Name}));
    }
    
    protected internal bool CompareFieldsForMember(ObjectContents ObjContents, IDataSet DataSet, Datablock ValueSpace, IdTranslationList TranslationList, IDatabaseCollection Databases, int TimeStamp)
    {
      int I;
      bool result = true;
      IField field;
      // fields[I] must line up with ColumnReferences[I], because CompareFields reads them by
      // position.
      IField[] fields = new IField[ColumnReferences.Count];
      for (    I = 0; I < ColumnReferences.Count; I++)
      {
        {
          field = DataSet.FieldByName(ColumnReferences[I].Column.Name);
          if (field != null)
            fields[I] = field;
          else
          {
            // A missing column is an internal error. The message carries the column's index and
            // SQL name.
            throw new EcoInternalErrorException(string.Format("{0}.CompareFields: Some columns not found in table ({1}:{2})", GetType().Name, I, ColumnReferences[I].Column.SqlName));
          }
        }
      }
      if (!(CompareFields(ObjContents, fields, ValueSpace, TranslationList, Databases, TimeStamp)))
      {
        // The log entry carries the owner's and the member's expression names plus the object's
        // key before false is returned.
        Eco.Internal.Units.BoldPMappers.BoldPMLogFormatted(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sOptimisticLockingFailedOnColumn"), new object[]{ ObjectPersistenceMapper.ExpressionName, ExpressionName, ObjContents.ObjectId.Key.ToString()});
        result = false;
      }
      return result;
    }
    
    public TBoldMemberPersistenceMapper(IClass umlClass, TBoldObjectPersistenceMapper Owner, [global::System.Runtime.InteropServices.In] int MemberIndex, IStructuralFeature StructuralFeature)
    : base()
    {
      fObjectPersistenceMapper = Owner;
      fCustomFetch = false;
      // GetMemberMapperIndexByMemberIndex returns -1 when the super class has no mapper for this
      // member, which makes the member not inherited.
      fIsInherited = (Owner.SuperClass != null) && (Owner.SuperClass.GetMemberMapperIndexByMemberIndex(MemberIndex) != -1);
      fCustomCreateUpDate = false;
      fMemberIndex = MemberIndex;
      fExpressionname = InitialExpressionName(StructuralFeature);
      fHasMappingStruct = false;
      // Runs before the null check below, so StructuralFeature is already dereferenced inside
      // Init3fields.
      Init3fields(StructuralFeature, umlClass, out fDelayedFetch, out fIsStoredInObject, out fContentType);
      fModeledDefaultDbValue = "";
      // The null allowance is chosen by feature kind. A missing feature gives false, an attribute
      // uses its own setting, and an association end gives true.
      if (StructuralFeature == null)
        fAllowNull = false;
      else if (StructuralFeature is IAttribute)
      {
        {
          IAttribute Attr = (IAttribute)StructuralFeature;
          fModeledDefaultDbValue = Attr.DefaultDbValue;
          fAllowNull = Attr.AllowNull;
        }
      }
      else
        fAllowNull = true;
      // Write-once and freeze are checked separately, but a single SaveAction value can set at
      // most one of the two flags.
      if ((StructuralFeature != null) && (StructuralFeature.SaveAction == SaveAction.keWriteOnce))
        fIsDbAssigned = true;
      if ((StructuralFeature != null) && (StructuralFeature.SaveAction == SaveAction.keFreeze))
        fIsFrozen = true;
    }
    
    /// <summary>
    /// Just creates the mappingstructs, and does not set any pointers etc
    /// </summary>
    public virtual void BuildMappingStructs(StructuralFeatureDefinition def, IDatabaseCollection Databases)
    {
      int i;
      // Only members stored in the object may have column mappings. Any other member raises
      // InvalidMappingException naming the owner and the member.
      if (!(IsStoredInObject))
        throw new InvalidMappingException(string.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sInvalidMapping_NonStoredMemberHasMapping"), new object[]{ ObjectPersistenceMapper.ExpressionName, ExpressionName}));
      // Each call replaces the column references. With a null definition the collection stays
      // empty, HasMappingStruct stays false and Alias is left as it was.
      fColumnReferences = new ColumnReferenceCollection();
      if (def != null)
      {
        // Aliases is indexed by name. An unknown name yields null, which the next line turns into
        // InvalidMappingException.
        fAlias = ObjectPersistenceMapper.Aliases[def.Alias.Name];
        if (Alias == null)
          throw new InvalidMappingException(string.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sInvalidMapping_UnknownAliasForMember"), new object[]{ ObjectPersistenceMapper.ExpressionName, ExpressionName, def.Alias.Name}));
        fHasMappingStruct = true;
        // Columns are added in the definition's order, and that order is the index order every
        // Fields and parameter array in this class relies on.
        for (i = 0; i < def.Columns.Count; i++)
        {
          fColumnReferences.Add(new ColumnReference(Alias, def.Columns[i]));
        }
      }
    }
    
    public object GetEnsuredValue(ObjectContents ObjContents)
    {
      object result;
      // Reads the member slot only when the mapper has a real member index.
      if (MemberIndex != -1)
        result = ObjContents.GetMember(MemberIndex);
      else
        result = null;
      return result;
    }
    
    public object GetValue(ObjectContents ObjContents)
    {
      object result;
      if (MemberIndex != -1)
        result = ObjContents.GetMember(MemberIndex);
      else
        result = null;
      return result;
    }
    
    public virtual bool IsDirty(ObjectContents ObjContents)
    {
      // The member counts as dirty exactly when its slot in the contents is assigned.
      return ObjContents.IsMemberAssigned(MemberIndex);
    }
    
    public virtual bool ShouldFetch(ObjectContents ObjContents)
    {
      // Returning false makes ValueFromQuery skip this member for that object.
      return true;
    }
    
    [Browsable(false)]
    public virtual string BooleanTrueString
    {
      get
      {
        return "";
      }
    }
    
    /// <summary>
    /// No-op by default, so nothing is added to the script unless a subclass overrides this.
    /// </summary>
    public virtual void GenerateDatabaseScript(StringCollection Script)
    {
    }
    
    public virtual void CreatePersistentStorage(IDatabase Database)
    {
    }
    
    public virtual void PMCreate(IDatabase Database, ObjectIdCollection IdList, Datablock ValueSpace, IdTranslationList TranslationList)
    {
      // The message names the concrete type and the method, so a custom mapper that skipped this
      // override is easy to identify.
      throw new global::System.NotSupportedException(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sCallToAbstractMethodOnCustomMapper"), new object[]{ GetType().Name, "PMCreate"}));
    }
    
    public virtual void PMDelete(IDatabase Database, ObjectIdCollection IdList, Datablock ValueSpace, IdTranslationList TranslationList)
    {
      throw new global::System.NotSupportedException(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sCallToAbstractMethodOnCustomMapper"), new object[]{ GetType().Name, "PMDelete"}));
    }
    
    public virtual void PMFetch(IDatabaseCollection Databases, ObjectIdCollection IdList, Datablock ValueSpace, int FetchMode, IdTranslationList TranslationList, Datablock FailureList, FetchStrategy fetchStrategy)
    {
      int i;
      ObjectId id;
      ObjectIdCollection clone;
      ObjectId fetchedId;
      IQuery Query;
      string sqlText;
      IField[] PKFields;
      TSelectQuery iLocUseQuery;
      TInexactIdList InexactIdListInst = new TInexactIdList();
      IdTranslationList TranslationListInst;
      // Work is a clone that is consumed block by block. IdList stays intact, so its timestamp can
      // still be read after the loop.
      ObjectIdCollection Work = IdList.Clone();
      IDatabase useDatabase = Databases.GetDatabase(this.ObjectPersistenceMapper.DbName);
      Query = useDatabase.GetQuery();
      try
      {
        while (!(Work.IsEmpty))
        {
          iLocUseQuery = new TSelectQuery(useDatabase.Config);
          // The loop ends only because each extraction shrinks Work. For example, if each call
          // removes up to a FetchBlockSize of 100 ids, then 250 ids give three queries of 100, 100
          // and 50 ids.
          clone = Work.ExtractIds(useDatabase.Config.FetchBlockSize);
          for (i = 0; i < ColumnReferences.Count; i++)
          {
            iLocUseQuery.Columns.Add(ColumnReferences[i]);
          }
          // For versioned classes the whole block is filtered by the timestamp of one of its ids.
          // This assumes every id in a block shares a timestamp.
          if (ObjectPersistenceMapper.Versioned)
            iLocUseQuery.SetTimeStampCondition(clone.Any.Timestamp, ObjectPersistenceMapper.StartTimeAlias, ObjectPersistenceMapper.StopTimeAlias);
          sqlText = iLocUseQuery.GenerateSql(clone, null, ObjectPersistenceMapper.IdMapper, true, ObjectPersistenceMapper.fPrimaryAlias, Query);
          Query.AssignSqlText(sqlText);
          Query.Open();
          try
          {
            while (!(Query.Eof))
            {
              // The first KeyColumnCount result columns are read as the primary key, and the
              // object id is rebuilt from them.
              PKFields = new IField[ObjectPersistenceMapper.IdKey.KeyColumnCount];
              for (i = 0; i < ObjectPersistenceMapper.IdKey.KeyColumnCount; i++)
              {
                PKFields[i] = Query[i];
              }
              fetchedId = ObjectPersistenceMapper.IdMapper.IdFromFields(PKFields, ObjectPersistenceMapper.IdKey.Attributemappings, ObjectPersistenceMapper.TopSortedIndex, clone.Any.Timestamp);
              // Each row must match an id that was requested in this block. Any other row is an
              // internal error.
              id = clone.IdById(fetchedId);
              if (id == null)
                throw new EcoInternalErrorException(string.Format("{0}.PMFetch: Database returned object we didn't ask for (ID: {1})", GetType().Name, Query[0].AsInt32));
              // GetEnsuredObjectContents supplies the target contents, and references that cannot
              // yet be resolved exactly are collected in InexactIdListInst.
              ValueFromQuery(ValueSpace.GetEnsuredObjectContents(id), InexactIdListInst, Query);
              Query.Next();
            }
          }
          finally
          {
            // Each block's result set is closed before the next block is built. The query object
            // itself is released only once, in the outer finally.
            Query.Close();
          }
        }
        TranslationListInst = new IdTranslationList();
        // Exactification runs once, after all blocks are read, and the resulting translations are
        // applied to ValueSpace so the fetched references point at exact ids.
        this.SystemPersistenceMapper.Exactify(Databases, InexactIdListInst, TranslationListInst, IdList.Any.Timestamp);
        ValueSpace.ApplyTranslationList(TranslationListInst);
      }
      finally
      {
        useDatabase.ReleaseQuery(Query);
      }
    }
    
    public virtual void PMUpdate(IDatabase Database, ObjectIdCollection IdList, Datablock ValueSpace, IdTranslationList TranslationList)
    {
      throw new global::System.NotSupportedException(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sCallToAbstractMethodOnCustomMapper"), new object[]{ GetType().Name, "PMUpDate"}));
    }
    
    public virtual void ValueFromFields(ObjectContents ObjContents, TInexactIdList RequiresExactification, params IField[] Fields)
    {
      if (Fields != null)
        Fields = (IField[])Fields.Clone();
      // The base version always throws an EcoException naming the type and method. ValueFromQuery
      // works only in subclasses that override this.
      throw new EcoException(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sAbstractError"), new object[]{ GetType().Name, "ValueFromFields"}));
    }
    
    public virtual void ValueFromQuery(ObjectContents ObjContents, TInexactIdList RequiresExactification, IDataSet DataSet)
    {
      int i;
      IField Field;
      IField[] Fields;
      if (ShouldFetch(ObjContents))
      {
        // Fields are gathered by column name, so the column order in the result set does not
        // matter. The array order still follows ColumnReferences.
        Fields = new IField[ColumnReferences.Count];
        for (      i = 0; i < ColumnReferences.Count; i++)
        {
          {
            Field = DataSet.FieldByName(ColumnReferences[i].Column.Name);
            if (Field != null)
              Fields[i] = Field;
            else
              throw new EcoInternalErrorException(string.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sSomeColumnsNotFoundInTable"), new object[]{ GetType().Name, "ValueFromQuery", i, ColumnReferences[i].Column.SqlName}));
          }
        }
        ValueFromFields(ObjContents, RequiresExactification, Fields);
      }
    }
    
    public virtual void ValueToParams(ObjectContents ObjContents, Datablock ValueSpace, IDataParameter[] Params, IdTranslationList TranslationList, TDatabaseCollection Databases)
    {
      // The base version always throws. ValueToQuery depends on a subclass override of this
      // method.
      throw new EcoException(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldPMConsts), @"Eco.Internal.BoldPMConsts:sAbstractError"), new object[]{ GetType().Name, "ValueToParams"}));
    }
    
    public void ValueToQuery(ObjectContents ObjContents, Datablock ValueSpace, IExecQuery Query, IdTranslationList TranslationList, TDatabaseCollection Databases)
    {
      int i;
      IDataParameter param;
      // Parameters are looked up by each column's ParamName and placed in ColumnReferences order.
      // This is the order ValueToParams receives them in.
      IDataParameter[] parameters = new IDataParameter[ColumnReferences.Count];
      for (i = 0; i < ColumnReferences.Count; i++)
      {
        param = Query.ParamByName(ColumnReferences[i].Column.ParamName);
        parameters[i] = param;
      }
      ValueToParams(ObjContents, ValueSpace, parameters, TranslationList, Databases);
    }
    
    [Browsable(false)]
    public bool AllowNull
    {
      get
      {
        return fAllowNull;
      }
    }
    
    [Browsable(false)]
    public Type ContentType
    {
      get
      {
        return fContentType;
      }
    }
    
    [Browsable(false)]
    public bool CustomCreateUpDate
    {
      get
      {
        return fCustomCreateUpDate;
      }
    }
    
    [Browsable(false)]
    public bool CustomFetch
    {
      get
      {
        return fCustomFetch;
      }
    }
    
    [Browsable(false)]
    public bool DelayedFetch
    {
      get
      {
        return fDelayedFetch;
      }
    }
    
    [Browsable(false)]
    public string ExpressionName
    {
      get
      {
        return fExpressionname;
      }
    }
    
    [Browsable(false)]
    public bool IsStoredInObject
    {
      get
      {
        return fIsStoredInObject;
      }
    }
    
    [Browsable(false)]
    public int MemberIndex
    {
      get
      {
        return fMemberIndex;
      }
    }
    
    /// <summary>
    /// The setter lets the owner change the inherited status after construction.
    /// </summary>
    [Browsable(false)]
    public bool IsInherited
    {
      get
      {
        return fIsInherited;
      }
      set
      {
        fIsInherited = value;
      }
    }
    
    [Browsable(false)]
    public string ModeledDefaultDbValue
    {
      get
      {
        return fModeledDefaultDbValue;
      }
    }
    
    [Browsable(false)]
    public TBoldObjectPersistenceMapper ObjectPersistenceMapper
    {
      get
      {
        return fObjectPersistenceMapper;
      }
    }
    
    /// <summary>
    /// Delegates to the virtual GetSupportsPolymorphicFetch, so subclasses change this by
    /// overriding that method.
    /// </summary>
    [Browsable(false)]
    public bool SupportsPolymorphicFetch
    {
      get
      {
        return GetSupportsPolymorphicFetch();
      }
    }
    
    /// <summary>
    /// Read through the owning object mapper on every access. Nothing is cached here.
    /// </summary>
    [Browsable(false)]
    public TBoldSystemPersistenceMapper SystemPersistenceMapper
    {
      get
      {
        return GetSystemPersistenceMapper();
      }
    }
    
    [Browsable(false)]
    public bool HasMappingStruct
    {
      get
      {
        return fHasMappingStruct;
      }
    }
    
    [Browsable(false)]
    public AliasDefinition Alias
    {
      get
      {
        return fAlias;
      }
    }
    
    [Browsable(false)]
    public ColumnReferenceCollection ColumnReferences
    {
      get
      {
        return fColumnReferences;
      }
    }
    
    [Browsable(false)]
    public bool ColumnsCoveredByKey
    {
      get
      {
        return fColumnsCoveredByKey;
      }
    }
    
    [Browsable(false)]
    public bool ColumnsCoveredByDiscriminator
    {
      get
      {
        return fColumnsCoveredByDiscriminator;
      }
    }
    
    [Browsable(false)]
    public bool IsDbAssigned
    {
      get
      {
        return fIsDbAssigned;
      }
    }
    
    [Browsable(false)]
    public bool IsFrozen
    {
      get
      {
        return fIsFrozen;
      }
    }
    
    /// <summary>
    /// The default is false. Subclasses for members without a column of their own can override it.
    /// </summary>
    [Browsable(false)]
    public virtual bool IsPseudoMember
    {
      get
      {
        return false;
      }
    }
    
    /// <summary>
    /// Instance helpers that forward to TObjectHelper.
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
    
    /// <summary>
    /// The static helpers take a MemberPersistenceMapperFactory and cast it to DelphiClassType
    /// before forwarding to TObjectHelper.
    /// </summary>
    [TMethod(4)]
    public static string ClassName(TBoldMemberPersistenceMapper.MemberPersistenceMapperFactory Self)
    {
      return TObjectHelper.ClassName((DelphiClassType)Self);
    }
    
    [TMethod(4)]
    public static bool ClassNameIs(TBoldMemberPersistenceMapper.MemberPersistenceMapperFactory Self, [global::System.Runtime.InteropServices.In] string Name)
    {
      return TObjectHelper.ClassNameIs((DelphiClassType)Self, Name);
    }
    
    [TMethod(4)]
    [return: TAliasType(typeof(DelphiClassType))]
    public static DelphiClassType ClassParent(TBoldMemberPersistenceMapper.MemberPersistenceMapperFactory Self)
    {
      return TObjectHelper.ClassParent((DelphiClassType)Self);
    }
    
    [TMethod(4)]
    public static Type ClassInfo(TBoldMemberPersistenceMapper.MemberPersistenceMapperFactory Self)
    {
      return TObjectHelper.ClassInfo((DelphiClassType)Self);
    }
    
    [TMethod(4)]
    public static bool InheritsFrom(TBoldMemberPersistenceMapper.MemberPersistenceMapperFactory Self, DelphiClassType AClass)
    {
      return TObjectHelper.InheritsFrom((DelphiClassType)Self, AClass);
    }
    
    [TMethod(4)]
    public static MemberInfo MethodAddress(TBoldMemberPersistenceMapper.MemberPersistenceMapperFactory Self, [global::System.Runtime.InteropServices.In] string AName)
    {
      return TObjectHelper.MethodAddress((DelphiClassType)Self, AName);
    }
    
    [TMethod(4)]
    public static string MethodName(TBoldMemberPersistenceMapper.MemberPersistenceMapperFactory Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName((DelphiClassType)Self, ACode);
    }
    
    public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
