/*
 * Defines update-object components that a dataset can hand row changes to, and a concrete one that
 * keeps three SQL statement lists for modify, insert and delete. The abstract base forwards its
 * component and persistence behaviour (naming, tags, streaming, ownership, notifications) to
 * TComponentHelper, TPersistentHelper and TObjectHelper. It exposes DataSet through the virtual
 * GetDataSet/SetDataSet pair, which TUpdateSQL implements with a plain field. TUpdateSQL builds
 * one TQuery per update kind on first request, copies that kind's SQL text into it, and takes
 * session and database names from the linked dataset or from its own properties. Edits to a SQL
 * list reach an already built query through the list's OnChange handler, and nested ClassInfo
 * types form a parent chain of class factories.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Elrevia.Delphi;
using IDelphiComponent = Elrevia.Vcl.__nee4b568280f14116b953c323;
using IDelphiPersistent = Elrevia.Vcl.__n529e580687b6b2426e710764;
namespace Elrevia.Vcl
{
    [RootDesignerSerializerAttribute((string)null, typeof(DesignerSerializer), false)]
    [TUnitNameAttribute("Elrevia.Vcl.DBTables")]
    public abstract partial class TDataSetUpdateObject : System.ComponentModel.Component, IDelphiComponent, IDelphiPersistent
    {
        /// <summary>
        /// Storage lives in the subclass: both accessors go through the virtual
        /// GetDataSet/SetDataSet pair, which TUpdateSQL backs with FDataSet.
        /// </summary>
        protected internal TDataSet DataSet
        {
            get
            {
                return GetDataSet();
            }

            set
            {
                SetDataSet(value);
            }
        }

        [return: TComponentName()]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        public string Name { [return: TComponentName()]
            get
            {
                return GetName();
            }
            [param: TComponentName()]
            set
            {
                SetName(value);
            }
        }

        /// <summary>
        /// Virtual so a subclass can intercept renaming. The Name setter and the
        /// IDelphiComponent.SetName implementation both land here before TComponentHelper does the
        /// work.
        /// </summary>
        protected internal virtual void SetName([In, TComponentName()]string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members like this one forward to the protected virtual method. A call
        /// made through the interface therefore still reaches any override in TSQLUpdateObject or
        /// TUpdateSQL.
        /// </summary>
        void IDelphiComponent.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        /// <summary>
        /// Tells streaming whether Name should be written; the answer comes from TComponentHelper
        /// for this instance.
        /// </summary>
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant()]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Holds an arbitrary Variant value with no backing field in this class; both accessors
        /// pass this instance to TComponentHelper.
        /// </summary>
        [Variant()]
        [System.ComponentModel.BrowsableAttribute(true)]
        public object Tag { [return: Variant()]
            get
            {
                return GetTag();
            }
            [param: Variant()]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant()]object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        /// <summary>
        /// Goes to TComponentHelper.ChangeName directly rather than through SetName, so an override
        /// of SetName takes no part in this path.
        /// </summary>
        protected internal void ChangeName([In, TComponentName()]string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Streaming hook: TFiler asks here for extra properties beyond the published ones, and the
        /// helper supplies them unless a subclass overrides this.
        /// </summary>
        protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IDelphiPersistent.DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IDelphiComponent.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual System.ComponentModel.Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component IDelphiComponent.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual System.ComponentModel.Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component IDelphiComponent.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IDelphiPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal Elrevia.Vcl.TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(System.Object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Called once the component's state has been read back. It pairs with ReadState and
        /// WriteState below, which move the component's state through a TReader or TWriter.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IDelphiComponent.Loaded()
        {
            this.Loaded();
        }

        /// <summary>
        /// Receives insert/remove notices about other components; overrides should still reach the
        /// helper so its bookkeeping stays in step.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IDelphiComponent.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IDelphiComponent.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IDelphiComponent.ReadState(Elrevia.Vcl.TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, bool SetChildren = true)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IDelphiComponent.SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order)
        {
            this.SetChildOrder(Child, Order);
        }

        /// <summary>
        /// Updating and Updated bracket a change of state, and each forwards unchanged to
        /// TComponentHelper.
        /// </summary>
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IDelphiComponent.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IDelphiComponent.Updated()
        {
            this.Updated();
        }

        /// <summary>
        /// Checks a proposed rename from CurName to NewName for AComponent before it is applied.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In]System.String CurName, [In]System.String NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IDelphiComponent.ValidateRename(System.ComponentModel.Component AComponent, System.String CurName, System.String NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IDelphiComponent.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IDelphiComponent.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IDelphiComponent.WriteState(Elrevia.Vcl.TWriter Writer)
        {
            this.WriteState(Writer);
        }

        /// <summary>
        /// Passes the owner and this instance to TComponentHelper.Create. The owner constructors of
        /// TSQLUpdateObject and TUpdateSQL chain here.
        /// </summary>
        public TDataSetUpdateObject(System.ComponentModel.Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        /// <summary>
        /// Does not call TComponentHelper.Create, so no owner is registered on this path.
        /// </summary>
        public TDataSetUpdateObject()
        {
        }

        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public System.ComponentModel.Component FindComponent([In]System.String AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual System.ComponentModel.Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual System.String GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In, Elrevia.Delphi.IInterface]object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In, Elrevia.Delphi.IInterface]object I, Elrevia.Vcl.TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// Static forms that act on any Component passed as Instance rather than on this object.
        /// </summary>
        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In]System.String NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// AssignTo and Assign form the copy pair handled by TPersistentHelper; Assign copies from
        /// Source into this object.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IDelphiPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Release goes through TObjectHelper rather than Component.Dispose.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(DelphiClassFactoryBase))]
        public DelphiClassFactoryBase ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level methods take a factory object as Self in place of an instance, so they run
        /// without any TDataSetUpdateObject existing. The 4u argument is passed through unchanged.
        /// </summary>
        [TMethodAttribute(4u)]
        public static System.String ClassName(DataSetUpdateObjectClassInfo Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(DataSetUpdateObjectClassInfo Self, [In]System.String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(DelphiClassFactoryBase))]
        public static DelphiClassFactoryBase ClassParent(DataSetUpdateObjectClassInfo Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(DataSetUpdateObjectClassInfo Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(DataSetUpdateObjectClassInfo Self, DelphiClassFactoryBase AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(DataSetUpdateObjectClassInfo Self, [In]System.String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static System.String MethodName(DataSetUpdateObjectClassInfo Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public System.Object FieldAddress([In]System.String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref System.Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class DataSetUpdateObjectClassInfo : DelphiClassFactoryBase
        {
            /// <summary>
            /// Records which type this factory describes. Subclass factory constructors run after
            /// this body and overwrite the handle with their own type.
            /// </summary>
            public DataSetUpdateObjectClassInfo()
            {
                FInstanceTypeHandle = typeof(TDataSetUpdateObject).TypeHandle;
            }

            /// <summary>
            /// Builds the single shared factory and stores it in DataSetUpdateObjectInfo.
            /// SQLUpdateObjectClassInfo later reads that field as its FClassParent.
            /// </summary>
            static DataSetUpdateObjectClassInfo()
            {
                DataSetUpdateObjectInfo = new TDataSetUpdateObject.DataSetUpdateObjectClassInfo();
            }

            protected internal virtual void UpdateRegistry(bool Register, [In]System.String ClassID, [In]System.String ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            /// <summary>
            /// Builds an instance through reflection with the parameterless constructor;
            /// UpdateSQLClassInfo overrides both forms with direct constructor calls.
            /// </summary>
            public virtual System.Object CreateInstance()
            {
                return Activator.CreateInstance(typeof(TDataSetUpdateObject));
            }

            public virtual System.Object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return Activator.CreateInstance(typeof(TDataSetUpdateObject), AOwner);
            }

        }

    }

    [TUnitNameAttribute("Elrevia.Vcl.DBTables")]
    public partial class TUpdateSQL : TSQLUpdateObject, IDisposable
    {
        /// <summary>
        /// Returns the cached query for one update kind, building it on first use. For example, the
        /// first request for kind 1 creates FQueries[1], copies InsertSQL into it, picks names, and
        /// returns it. Later calls return the same object.
        /// </summary>
        internal TQuery GetQuery(TUpdateKind UpdateKind)
        {
            // The enum value indexes both arrays directly, so a kind must map to 0, 1 or 2.
            if (FQueries[(int)UpdateKind] == null)
            {
                // Owned by this component, so its lifetime follows the update object's owner
                // chain.
                FQueries[(int)UpdateKind] = new TQuery(this);
                // Copies the current text once. Later edits arrive through SQLChanged, not through
                // this method.
                FQueries[(int)UpdateKind].SQL.Assign(FSQLText[(int)UpdateKind]);
                // Takes its connection from the linked dataset when it is a TDBDataSet. Otherwise,
                // including when no dataset is set, it falls back to this object's SessionName and
                // DatabaseName. The names are copied only here, so changing DataSet afterwards
                // does not reach a query already built.
                if (FDataSet is TDBDataSet)
                {
                    FQueries[(int)UpdateKind].SessionName = (FDataSet as TDBDataSet).SessionName;
                    FQueries[(int)UpdateKind].DatabaseName = (FDataSet as TDBDataSet).DatabaseName;
                }
                else
                {
                    FQueries[(int)UpdateKind].SessionName = SessionName;
                    FQueries[(int)UpdateKind].DatabaseName = DatabaseName;
                }
            }
            return FQueries[(int)UpdateKind];
        }

        /// <summary>
        /// Returns the live list, not a copy. Editing it fires OnChange and so SQLChanged.
        /// </summary>
        internal TStrings GetSQLIndex(System.Int32 Index)
        {
            return FSQLText[Index];
        }

        /// <summary>
        /// Assign writes into the existing list, so the array slot keeps the same TStringList and
        /// the OnChange wiring set up in the constructor.
        /// </summary>
        internal void SetSQL(TUpdateKind UpdateKind, TStrings Value)
        {
            FSQLText[(int)UpdateKind].Assign(Value);
        }

        /// <summary>
        /// Example: InsertSQL's setter calls this with 1, which becomes (TUpdateKind)1 and writes
        /// into FSQLText[1].
        /// </summary>
        internal void SetSQLIndex(System.Int32 Index, TStrings Value)
        {
            SetSQL((TUpdateKind)Index, Value);
        }

        protected internal override TStrings GetSQL(TUpdateKind UpdateKind)
        {
            return FSQLText[(int)UpdateKind];
        }

        protected internal override TDataSet GetDataSet()
        {
            return FDataSet;
        }

        /// <summary>
        /// Only stores the reference; queries already built keep the session and database names
        /// they were given.
        /// </summary>
        protected internal override void SetDataSet(TDataSet ADataSet)
        {
            FDataSet = ADataSet;
        }

        /// <summary>
        /// OnChange handler shared by all three SQL lists. For example, editing DeleteSQL raises it
        /// with Sender set to FSQLText[2], and the loop stops at Kind 2.
        /// </summary>
        protected internal void SQLChanged(System.Object Sender)
        {
            for (int Kind = 0; Kind < FSQLText.Length; Kind++)
            {
                if (object.Equals(Sender, FSQLText[Kind]))
                {
                    // With no query built yet there is nothing to refresh, because GetQuery will
                    // copy the current text when it first creates one.
                    if (FQueries[Kind] != null)
                    {
                        ((TCollection)FQueries[Kind].Params).Clear();
                        // Parameters are cleared before the new text is assigned, so none left
                        // over from the old statement stay attached.
                        FQueries[Kind].SQL.Assign(FSQLText[Kind]);
                    }
                    // A Sender matches at most one slot, so the search ends at the first match.
                    break;
                }
            }
        }

        public TUpdateSQL(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // One slot per update kind, indexed 0 modify, 1 insert, 2 delete as the SQL properties
            // below use them. Query slots stay null until GetQuery fills them.
            FQueries = new TQuery[3];
            FSQLText = new TStrings[3];
            for (int Kind = 0; Kind < FSQLText.Length; Kind++)
            {
                // Each list gets SQLChanged as its change handler, which keeps cached queries in
                // step with text edits.
                FSQLText[Kind] = new TStringList();
                (FSQLText[Kind] as TStringList).OnChange = new TNotifyEvent(SQLChanged);
            }
        }

        public TUpdateSQL()
        {
            // Same setup as the owner constructor, with no owner passed to the base.
            FSQLText = new TStrings[3];
            FQueries = new TQuery[3];
            for (int Kind = 0; Kind < FSQLText.Length; Kind++)
            {
                FSQLText[Kind] = new TStringList();
                (FSQLText[Kind] as TStringList).OnChange = new TNotifyEvent(SQLChanged);
            }
        }

        /// <summary>
        /// The Disposed_ flag makes a second call do nothing.
        /// </summary>
        public new virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Unlinks only when the dataset still points at this instance, so a dataset
                // already using a different update object is left as it is.
                if (FDataSet != null && FDataSet is TBDEDataSet && object.Equals((FDataSet as TBDEDataSet).UpdateObject, this))
                {
                    (FDataSet as TBDEDataSet).UpdateObject = null;
                }
                // Frees the three SQL lists this object created in its constructor.
                for (int Kind = 0; Kind < FSQLText.Length; Kind++)
                {
                    FSQLText[Kind].Free();
                }
                base.Dispose();
                // Set after base.Dispose returns.
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Uses the currently linked dataset; the overload below can apply against any dataset.
        /// </summary>
        public override void Apply(TUpdateKind UpdateKind)
        {
            Apply(FDataSet, UpdateKind);
        }

        /// <summary>
        /// Order matters: parameters are filled from the dataset's current row values before the
        /// statement for that kind runs.
        /// </summary>
        public void Apply(TDataSet ADataset, TUpdateKind UpdateKind)
        {
            SetParams(ADataset, UpdateKind);
            ExecSQL(UpdateKind);
        }

        /// <summary>
        /// Fills the parameters for one kind from the linked dataset without executing anything.
        /// </summary>
        public virtual void SetParams(TUpdateKind UpdateKind)
        {
            SetParams(FDataSet, UpdateKind);
        }

        /// <summary>
        /// Read only when GetQuery builds a query and the dataset is not a TDBDataSet.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.String DatabaseName
        {
            get
            {
                return FDatabaseName;
            }

            set
            {
                FDatabaseName = value;
            }
        }

        /// <summary>
        /// Makes the base class's protected DataSet public on this type, while keeping it hidden
        /// from the property browser.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public new TDataSet DataSet
        {
            get
            {
                return base.DataSet;
            }

            set
            {
                base.DataSet = value;
            }
        }

        /// <summary>
        /// Exposed to other .NET languages as an indexed property named Query. Reading it can
        /// create the query through GetQuery.
        /// </summary>
        [IndexerName("Query")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TQuery this[TUpdateKind UpdateKind]{
        get
            {
                return GetQuery(UpdateKind);
            }
        }

        /// <summary>
        /// Method pair giving keyed access to the three SQL lists. The getter returns the live
        /// list, and the setter copies into it through SetSQL.
        /// </summary>
        public TStrings get_SQL(TUpdateKind UpdateKind)
        {
            return GetSQL(UpdateKind);
        }

        public void set_SQL(TUpdateKind UpdateKind, TStrings Value)
        {
            SetSQL(UpdateKind, Value);
        }

        /// <summary>
        /// Used under the same conditions as DatabaseName: only at query creation, and only without
        /// a TDBDataSet.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.String SessionName
        {
            get
            {
                return FSessionName;
            }

            set
            {
                FSessionName = value;
            }
        }

        /// <summary>
        /// Slot 0 of the SQL arrays, the same slot GetQuery uses for the kind whose value is 0.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TStrings ModifySQL
        {
            get
            {
                return GetSQLIndex(0);
            }

            set
            {
                SetSQLIndex(0, value);
            }
        }

        /// <summary>
        /// Slot 1; edits reach a built query through SQLChanged.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TStrings InsertSQL
        {
            get
            {
                return GetSQLIndex(1);
            }

            set
            {
                SetSQLIndex(1, value);
            }
        }

        /// <summary>
        /// Slot 2, the last of the three slots.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TStrings DeleteSQL
        {
            get
            {
                return GetSQLIndex(2);
            }

            set
            {
                SetSQLIndex(2, value);
            }
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class UpdateSQLClassInfo : TSQLUpdateObject.SQLUpdateObjectClassInfo
        {
            /// <summary>
            /// Runs after the parent factory constructors, so this type handle is the one kept. The
            /// parent link points at the shared SQLUpdateObjectInfo singleton.
            /// </summary>
            public UpdateSQLClassInfo()
            {
                FInstanceTypeHandle = typeof(TUpdateSQL).TypeHandle;
                FClassParent = TSQLUpdateObject.SQLUpdateObjectClassInfo.SQLUpdateObjectInfo;
            }

            /// <summary>
            /// Builds the shared factory for TUpdateSQL and stores it in UpdateSQLInfo.
            /// </summary>
            static UpdateSQLClassInfo()
            {
                UpdateSQLInfo = new TUpdateSQL.UpdateSQLClassInfo();
            }

            /// <summary>
            /// Calls the constructors directly, so the result always has its three SQL lists set
            /// up.
            /// </summary>
            public override System.Object CreateInstance()
            {
                return new TUpdateSQL();
            }

            public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return new TUpdateSQL(AOwner);
            }

        }

    }

    [TUnitNameAttribute("Elrevia.Vcl.DBTables")]
    public abstract partial class TSQLUpdateObject : TDataSetUpdateObject
    {
        /// <summary>
        /// Adds nothing of its own; the owner passes straight to TDataSetUpdateObject.
        /// </summary>
        public TSQLUpdateObject(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        public TSQLUpdateObject()
        {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SQLUpdateObjectClassInfo : TDataSetUpdateObject.DataSetUpdateObjectClassInfo
        {
            /// <summary>
            /// Links this factory to DataSetUpdateObjectInfo, the middle step in the chain from
            /// UpdateSQLClassInfo up to DataSetUpdateObjectClassInfo.
            /// </summary>
            public SQLUpdateObjectClassInfo()
            {
                FInstanceTypeHandle = typeof(TSQLUpdateObject).TypeHandle;
                FClassParent = TDataSetUpdateObject.DataSetUpdateObjectClassInfo.DataSetUpdateObjectInfo;
            }

            static SQLUpdateObjectClassInfo()
            {
                // Stores the shared factory in SQLUpdateObjectInfo, the field UpdateSQLClassInfo
                // reads as its parent.
                SQLUpdateObjectInfo = new TSQLUpdateObject.SQLUpdateObjectClassInfo();
            }

            public override System.Object CreateInstance()
            {
                return Activator.CreateInstance(typeof(TSQLUpdateObject));
            }

            public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return Activator.CreateInstance(typeof(TSQLUpdateObject), AOwner);
            }

        }

    }

}
