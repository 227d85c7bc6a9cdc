/*
 * Copies records from a BDE dataset into a table with one engine call, optionally choosing or
 * renaming fields through 'Dest=Source' mapping lines. Execute checks that both ends are set,
 * opens them, and in copy mode rebuilds and recreates the destination table. It then builds a
 * field-number map from Mappings, positions the source cursor and hands everything to
 * DbiBatchMove, which writes back the moved, problem, key-violation and changed counts. Afterwards
 * each dataset is closed only if it was closed before, and control updates are re-enabled. The
 * remaining members forward component, persistence and class-level calls to shared helpers, and
 * BatchMoveFactory creates instances for the class-factory system.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using IDelphiComponent = Elrevia.Vcl.__nee4b568280f14116b953c323;
using IDelphiPersistent = Elrevia.Vcl.__n529e580687b6b2426e710764;

namespace Elrevia.Vcl
{
  using Elrevia.Vcl.Units;
  [TUnitName("Elrevia.Vcl.DBTables")]
  [System.ComponentModel.Design.Serialization.RootDesignerSerializer("", "", false)]
  public partial class TBatchMove : System.ComponentModel.Component, System.IDisposable, IDelphiComponent, IDelphiPersistent
  {
    #region infrastructure
    /// <summary>
    /// The owner is wired up through TComponentHelper before any field is set. The two abort flags
    /// and Transliterate are switched on here, and Mappings gets its own list, which Dispose later
    /// frees.
    /// </summary>
    public TBatchMove(System.ComponentModel.Component AOwner)
    :base()
    {
      TComponentHelper.Create(this, AOwner);
      FAbortOnKeyViol = true;
      FAbortOnProblem = true;
      FTransliterate = true;
      FMappings = new TStringList();
    }

    /// <summary>
    /// Converts an output table name into the native form the engine call expects, with a limit of
    /// 260. A null or empty name yields null, and Execute passes that for any key-violation,
    /// problem or changed table that has no name.
    /// </summary>
    internal string ConvertName(string Name)
    {
      string ConvertName_result;
      if (!string.IsNullOrEmpty(Name))
        ConvertName_result = Elrevia.Vcl.Units.DBTables.AnsiToNative(System.IntPtr.Zero, Name, 260);
      else
        ConvertName_result = null;
      return ConvertName_result;
    }

    /// <summary>
    /// Assign copies the lines from Value into the existing list instead of taking the reference,
    /// so the component keeps ownership of FMappings and Dispose frees only its own list.
    /// </summary>
    internal void SetMappings(TStrings Value)
    {
      FMappings.Assign(Value);
    }

    /// <summary>
    /// Registers for free notification on the new dataset so that Notification can clear Source
    /// when that dataset is removed. Passing null only clears the field.
    /// </summary>
    internal void SetSource(TBDEDataSet Value)
    {
      FSource = Value;
      if (Value != null)
        Value.FreeNotification(this);
    }

    /// <summary>
    /// Runs the helper's bookkeeping first. Then, on opRemove, it drops the reference to the
    /// component being removed from either end of the move.
    /// </summary>
    protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (System.Object.Equals(Destination, AComponent))
          Destination = null;
        if (System.Object.Equals(Source, AComponent))
          Source = null;
      }
    }

    /// <summary>
    /// Routes the interface call to the virtual method, so an override in a subclass also receives
    /// notifications made through the interface.
    /// </summary>
    void IDelphiComponent.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      Notification(AComponent, Operation);
    }

    /// <summary>
    /// The Disposed_ flag makes repeated calls harmless: the mapping list is freed and the base is
    /// disposed only on the first call.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FMappings.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Source and Destination must both be set and must be different objects; otherwise a database
    /// error is raised with SInvalidBatchMove.
    /// </summary>
    public void Execute()
    {
      if ((Destination == null) || (Source == null) || System.Object.Equals(Destination, Source))
        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.BDEConst.SInvalidBatchMove, this);
      NameMapping Map = new NameMapping();
      int Last;
      TFieldDef F;
      TBatchMode Mode;
      // The Active states are captured before anything is opened, so the finally blocks can return
      // each dataset to the state the caller left it in.
      bool SourceOpen = System.Object.Equals(Source.Active, true);
      bool DestinationOpen = System.Object.Equals(Destination.Active, true);
      // With no mappings these stay 0 and null, and the engine gets no field map.
      System.UInt16 FMoveCount = 0;
      System.UInt16[] FMoveMap = null;
      try {
        Source.DisableControls();
        Destination.DisableControls();
        // The source is opened, taken out of any edit or insert state, and its cursor is synced to
        // the current record before the engine reads from it.
        Source.Open();
        Source.CheckBrowseMode();
        Source.UpdateCursorPos();
        // Mode is copied into a local so that copy mode can be turned into append for the engine
        // call without changing the Mode property.
        Mode = FMode;
        // Copy mode closes the destination and replaces its field definitions, either with the
        // source's full set or, one mapping at a time, with the destination name plus the source
        // field's type, size and required flag. It then clears the indexes and creates the table,
        // so rows are appended into an empty structure.
        if (Mode == TBatchMode.batCopy)
        {
          Destination.Close();
          if (FMappings.Count == 0)
            Destination.FieldDefs = Source.FieldDefs;
          else
          {
            Destination.FieldDefs.Clear();
            Last = FMappings.Count - 1;
            for (Map.Offset = 0; Map.Offset <= Last; Map.Offset++)
            {
              SplitMapping(ref Map, this);
              F = Source.FieldDefs.Find(Map.SourceName);
              Destination.FieldDefs.Add(Map.DestName, F.DataType, F.Size, F.Required);
            }
          }
          Destination.IndexDefs.Clear();
          Destination.CreateTable();
          Mode = TBatchMode.batAppend;
        }
        Destination.Open();
        Destination.CheckBrowseMode();
        // FMoveMap has one slot per destination field, indexed by destination field number minus
        // one, and each slot holds the source field number; unmapped slots stay 0. For example,
        // destination fields CustNo(1) and Name(2) with the single mapping 'CustNo=ID', where ID
        // is source field 3, give {3, 0}.
        if (FMappings.Count != 0)
        {
          FMoveCount = ((System.UInt16)(Destination.FieldDefs.Count));
          FMoveMap = new System.UInt16[FMoveCount];
          Last = FMappings.Count - 1;
          for (Map.Offset = 0; Map.Offset <= Last; Map.Offset++)
          {
            SplitMapping(ref Map, this);
            FMoveMap[Destination.FieldDefs.Find(Map.DestName).FieldNo - 1] = (System.UInt16)(Source.FieldDefs.Find(Map.SourceName).FieldNo);
          }
        }
        // A positive RecordCount moves at most that many records, starting at the source's current
        // record. Otherwise the source cursor is set to the beginning and the limit is
        // int.MaxValue, which covers every record.
        if (FRecordCount > 0)
        {
          Source.UpdateCursorPos();
          FMovedCount = FRecordCount;
        }
        else
        {
          Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiSetToBegin(Source.Handle));
          FMovedCount = int.MaxValue;
        }
        // The engine moves the cursor without the dataset's knowledge, so the dataset is told that
        // its cursor position is no longer valid.
        Source.CursorPosChanged();
        try {
          // Only a positive CommitCount is set as a property on the destination's database handle
          // before the move.
          if (CommitCount > 0)
            Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiSetProp(Destination.DBHandle, 67371014, CommitCount));
          // Boolean options are passed as LongBool -1 or 0, and Mode is narrowed through byte into
          // the engine's mode type. The problem, key-violation and changed counts come back
          // through out parameters. FMovedCount is passed by reference, so MovedCount reads
          // whatever the call leaves there.
          Elrevia.Vcl.Units.DBTables.Check(Elrevia.Vcl.Units.BDE.DbiBatchMove(System.IntPtr.Zero, Source.Handle, System.IntPtr.Zero, Destination.Handle, (eBATMode)(byte)Mode, FMoveCount, FMoveMap, System.IntPtr.Zero, System.IntPtr.Zero, 0, ConvertName(FKeyViolTableName), ConvertName(FProblemTableName), ConvertName(FChangedTableName), out FProblemCount, out FKeyViolCount, out FChangedCount, (Elrevia.Delphi.LongBool)(FAbortOnProblem ? -1 : 0), (Elrevia.Delphi.LongBool)(FAbortOnKeyViol ? -1 : 0), ref FMovedCount, (Elrevia.Delphi.LongBool)(FTransliterate ? -1 : 0)));
        }
        finally
        {
          // A destination that was already open stays open and is moved to its first record, even
          // if the engine call threw.
          if (DestinationOpen)
            Destination.First();
        }
      }
      finally
      {
        // Runs even when an earlier step throws. Datasets that Execute opened are closed again,
        // and controls are re-enabled in the reverse order of disabling.
        if (!DestinationOpen)
          Destination.Close();
        if (!SourceOpen)
          Source.Close();
        Destination.EnableControls();
        Source.EnableControls();
      }
    }

    /// <summary>
    /// Forces the DBTables unit's static initialization before any TBatchMove member runs.
    /// </summary>
    static TBatchMove()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBTables).TypeHandle);
    }

    /// <summary>
    /// Fills Map from the mapping line at Map.Offset. Pos is 1-based and returns 0 when there is no
    /// '=', so such a line maps a field to the same name on both sides. For 'CustNo=ID', P is 7,
    /// DestName is the first 6 characters, 'CustNo', and SourceName is the 2 characters after '=',
    /// 'ID'. The source part is capped at 255 characters.
    /// </summary>
    private static void SplitMapping([In()] ref NameMapping Map, [In()] TBatchMove Self)
    {
      string Mapping = Self.FMappings[Map.Offset];
      int P = Elrevia.Delphi.Units.System.Pos("=", Mapping);
      if (P > 0)
      {
        Map.DestName = Mapping.Substring(0, P - 1);
        Map.SourceName = Mapping.Substring(P, System.Math.Min(255, Mapping.Length - P));
      }
      else
      {
        Map.DestName = Mapping;
        Map.SourceName = Mapping;
      }
    }
    #endregion

    #region properties
    /// <summary>
    /// Filled by the last Execute through the engine's out parameters, as KeyViolCount and
    /// ProblemCount are, and hidden from the designer.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public int ChangedCount
    {
      get
      {
        return FChangedCount;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int KeyViolCount
    {
      get
      {
        return FKeyViolCount;
      }
    }

    [System.ComponentModel.DefaultValue((short)(-1))]
    [System.ComponentModel.Browsable(true)]
    public bool AbortOnKeyViol
    {
      get
      {
        return FAbortOnKeyViol;
      }
      set
      {
        FAbortOnKeyViol = value;
      }
    }

    [System.ComponentModel.DefaultValue((short)(-1))]
    [System.ComponentModel.Browsable(true)]
    public bool AbortOnProblem
    {
      get
      {
        return FAbortOnProblem;
      }
      set
      {
        FAbortOnProblem = value;
      }
    }

    /// <summary>
    /// Zero or a negative value leaves the destination's commit setting untouched during Execute.
    /// </summary>
    [System.ComponentModel.DefaultValue(0)]
    [System.ComponentModel.Browsable(true)]
    public int CommitCount
    {
      get
      {
        return FCommitCount;
      }
      set
      {
        FCommitCount = value;
      }
    }

    /// <summary>
    /// This is one of the three optional output table names; an empty name reaches the engine as
    /// null.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [TFileName()]
    public string ChangedTableName
    {
      [return: TFileName()]
      get
      {
        return FChangedTableName;
      }
      [param: TFileName()]
      set
      {
        FChangedTableName = value;
      }
    }

    /// <summary>
    /// The table that receives the records; in copy mode Execute recreates it from the source's
    /// field definitions or from the mappings.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public TTable Destination
    {
      get
      {
        return FDestination;
      }
      set
      {
        FDestination = value;
      }
    }

    [TFileName()]
    [System.ComponentModel.Browsable(true)]
    public string KeyViolTableName
    {
      [return: TFileName()]
      get
      {
        return FKeyViolTableName;
      }
      [param: TFileName()]
      set
      {
        FKeyViolTableName = value;
      }
    }

    /// <summary>
    /// Each line is either 'Dest=Source' or a single name used on both sides. Setting the property
    /// copies the lines through SetMappings rather than replacing the list.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public TStrings Mappings
    {
      get
      {
        return FMappings;
      }
      set
      {
        SetMappings(value);
      }
    }

    /// <summary>
    /// Execute reads this into a local, and copy mode is carried out as create-then-append.
    /// </summary>
    [System.ComponentModel.DefaultValue((short)0)]
    [System.ComponentModel.Browsable(true)]
    public TBatchMode Mode
    {
      get
      {
        return FMode;
      }
      set
      {
        FMode = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    [TFileName()]
    public string ProblemTableName
    {
      [return: TFileName()]
      get
      {
        return FProblemTableName;
      }
      [param: TFileName()]
      set
      {
        FProblemTableName = value;
      }
    }

    /// <summary>
    /// Zero or less moves every record from the start of the source; a positive value moves up to
    /// that many, starting from the current record.
    /// </summary>
    [System.ComponentModel.DefaultValue(0)]
    [System.ComponentModel.Browsable(true)]
    public int RecordCount
    {
      get
      {
        return FRecordCount;
      }
      set
      {
        FRecordCount = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public TBDEDataSet Source
    {
      get
      {
        return FSource;
      }
      set
      {
        SetSource(value);
      }
    }

    [System.ComponentModel.DefaultValue((short)(-1))]
    [System.ComponentModel.Browsable(true)]
    public bool Transliterate
    {
      get
      {
        return FTransliterate;
      }
      set
      {
        FTransliterate = value;
      }
    }

    /// <summary>
    /// Execute sets this to RecordCount or int.MaxValue before the move, and then it holds whatever
    /// the engine writes back.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public int MovedCount
    {
      get
      {
        return FMovedCount;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int ProblemCount
    {
      get
      {
        return FProblemCount;
      }
    }
    #endregion

    #region methods
    /// <summary>
    /// The members in this region forward to TComponentHelper with this as the component. The
    /// explicit interface implementations call the protected virtual versions so that subclass
    /// overrides apply.
    /// </summary>
    [return: TComponentName()]
    protected internal System.String  GetName()
    {
      return TComponentHelper.GetName(this);
    }

    /// <summary>
    /// get_Name and set_Name go through GetName and SetName, so an override of SetName is honoured.
    /// </summary>
    [return: TComponentName()]
    public System.String get_Name()
    {
      return this.GetName();
    }

    protected internal virtual void  SetName([In()] [TComponentName()] System.String  NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    void IDelphiComponent.SetName(System.String  NewName)
    {
      this.SetName(NewName);
    }

    public void set_Name([In()] [TComponentName()] System.String  NewName)
    {
      SetName(NewName);
      return ;
    }

    /// <summary>
    /// The value is stored and read through TComponentHelper by way of GetTag and SetTag.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [Variant()]
    public object  Tag
    {
      [return: Variant()]
      get
      {
        return this.GetTag();
      }
      [param: Variant()]
      set
      {
        this.SetTag(value);
      }
    }

    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    [return: Variant()]
    protected internal System.Object  GetTag()
    {
      return TComponentHelper.GetTag(this);
    }

    protected internal void  SetTag([Variant()] object  Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void  ChangeName([In()] [TComponentName()] System.String  NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual void  DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }

    void IDelphiPersistent.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual void  GetChildren(TGetChildProc Proc, System.ComponentModel.Component  Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }

    void IDelphiComponent.GetChildren(TGetChildProc Proc, System.ComponentModel.Component  Root)
    {
      this.GetChildren(Proc, Root);
    }

    protected internal virtual System.ComponentModel.Component  GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component IDelphiComponent.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component  GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component IDelphiComponent.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject  GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject IDelphiPersistent.GetOwner()
    {
      return this.GetOwner();
    }

    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object  Sender, System.EventArgs  Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void  Loaded()
    {
      TComponentHelper.Loaded(this);
    }

    void IDelphiComponent.Loaded()
    {
      this.Loaded();
    }

    protected internal virtual void  PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void IDelphiComponent.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected internal virtual void  ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    void IDelphiComponent.ReadState(TReader Reader)
    {
      this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool  Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool  Value, [DefaultParameterValue(true)] bool   SetChildren)
    {
      TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool  Value)
    {
      TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool  Value)
    {
      TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void  SetChildOrder(System.ComponentModel.Component  Child, int  Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void IDelphiComponent.SetChildOrder(System.ComponentModel.Component  Child, int  Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void  Updating()
    {
      TComponentHelper.Updating(this);
    }

    void IDelphiComponent.Updating()
    {
      this.Updating();
    }

    protected internal virtual void  Updated()
    {
      TComponentHelper.Updated(this);
    }

    void IDelphiComponent.Updated()
    {
      this.Updated();
    }

    protected internal virtual void  ValidateRename(System.ComponentModel.Component  AComponent, [In()] string  CurName, [In()] string  NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void IDelphiComponent.ValidateRename(System.ComponentModel.Component  AComponent, string  CurName, string  NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void  ValidateContainer(System.ComponentModel.Component  AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void IDelphiComponent.ValidateContainer(System.ComponentModel.Component  AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void  ValidateInsert(System.ComponentModel.Component  AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void IDelphiComponent.ValidateInsert(System.ComponentModel.Component  AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void  WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void IDelphiComponent.WriteState(TWriter Writer)
    {
      this.WriteState(Writer);
    }

    public void  DestroyComponents()
    {
      TComponentHelper.DestroyComponents(this);
    }

    public void  Destroying()
    {
      TComponentHelper.Destroying(this);
    }

    public virtual bool  ExecuteAction(TBasicAction  Action)
    {
      return TComponentHelper.ExecuteAction(this, Action);
    }

    public System.ComponentModel.Component  FindComponent([In()] string  AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }

    public void  FreeNotification(System.ComponentModel.Component  AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    public void  RemoveFreeNotification(System.ComponentModel.Component  AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public TComponentEnumerator  GetEnumerator()
    {
      return TComponentHelper.GetEnumerator(this);
    }

    public virtual System.ComponentModel.Component  GetParentComponent()
    {
      return TComponentHelper.GetParentComponent(this);
    }

    public virtual string  GetNamePath()
    {
      return TComponentHelper.GetNamePath(this);
    }

    public void  InsertComponent(System.ComponentModel.Component  AComponent)
    {
      TComponentHelper.InsertComponent(this, AComponent);
    }

    public void  RemoveComponent(System.ComponentModel.Component  AComponent)
    {
      TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void  SetParentComponent(System.ComponentModel.Component  Value)
    {
      TComponentHelper.SetParentComponent(this, Value);
    }

    public void  SetSubComponent(bool  IsSubComponent)
    {
      TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool  UpdateAction(TBasicAction  Action)
    {
      return TComponentHelper.UpdateAction(this, Action);
    }

    public bool  IsImplementorOf([In()] [IInterface()] object  I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public virtual bool  HasParent()
    {
      return TComponentHelper.HasParent(this);
    }

    public bool  ReferenceInterface([In()] [IInterface()] object  I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }
    #endregion

    #region static methods
    /// <summary>
    /// These static counterparts act on the component instance passed in, not on this one.
    /// </summary>
    public static void  ChangeComponentName(System.ComponentModel.Component  Instance, [In()] string  NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void  SetComponentParent(System.ComponentModel.Component  Instance, System.ComponentModel.Component  Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }
    #endregion

    #region methods
    /// <summary>
    /// Persistence calls forward to TPersistentHelper rather than TComponentHelper.
    /// </summary>
    protected internal virtual void  AssignTo(System.MarshalByRefObject  Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IDelphiPersistent.AssignTo(System.MarshalByRefObject  Dest)
    {
      this.AssignTo(Dest);
    }

    public virtual void  Assign(System.MarshalByRefObject  Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }
    #endregion

    #region TObject Methods, Fields & Properties
    public void Free() { TObjectHelper.Free(this); }
    [return: TAliasType(typeof(Elrevia.Delphi.DelphiClassFactoryBase))]
    public Elrevia.Delphi.DelphiClassFactoryBase ClassType() {
      return TObjectHelper.ClassType(this);
    }
    /// <summary>
    /// Class-level queries take a BatchMoveFactory as Self, because class information is reached
    /// through the factory, and forward to TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static System.String  ClassName(BatchMoveFactory Self) {
      return TObjectHelper.ClassName(Self); }
    [TMethod(4u)]
    public static bool  ClassNameIs(BatchMoveFactory Self, [In()] System.String  Name) {
      return TObjectHelper.ClassNameIs(Self, Name); }
    [TMethod(4u)]
    [return: TAliasType(typeof(Elrevia.Delphi.DelphiClassFactoryBase))]
    public static Elrevia.Delphi.DelphiClassFactoryBase ClassParent(BatchMoveFactory Self) {
      return TObjectHelper.ClassParent(Self); }
    [TMethod(4u)]
    public static System.Type ClassInfo(BatchMoveFactory Self) {
      return TObjectHelper.ClassInfo(Self); }
    [TMethod(4u)]
    public static bool  InheritsFrom(BatchMoveFactory Self, Elrevia.Delphi.DelphiClassFactoryBase AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass); }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(BatchMoveFactory Self, [In()] System.String  AName) {
      return TObjectHelper.MethodAddress(Self, AName); }
    [TMethod(4u)]
    public static System.String  MethodName(BatchMoveFactory Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode); }
    public object FieldAddress([In()] System.String  AName) {
      return TObjectHelper.FieldAddress(this, AName); }
    public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
    #endregion
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class BatchMoveFactory : Elrevia.Delphi.DelphiClassFactoryBase
    {
      /// <summary>
      /// Records TBatchMove's type handle so the factory base knows which type this factory
      /// produces.
      /// </summary>
      public BatchMoveFactory() : base()
      {
        FInstanceTypeHandle = typeof(TBatchMove).TypeHandle;
      }

      /// <summary>
      /// Publishes the shared Instance first, then forces TBatchMove's static constructor, which in
      /// turn initializes the DBTables unit.
      /// </summary>
      static BatchMoveFactory()
      {
        Instance = new BatchMoveFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBatchMove).TypeHandle);
      }

      /// <summary>
      /// Builds a component owned by AOwner through the constructor that sets the defaults.
      /// </summary>
      public virtual object CreateInstance(System.ComponentModel.Component AOwner)
      {
        return new TBatchMove(AOwner);
      }

      protected internal virtual void UpdateRegistry(bool Register, [In()] System.String ClassID, [In()] System.String ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }
  }
}
