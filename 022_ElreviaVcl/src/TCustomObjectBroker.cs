/*
 * Declares an abstract broker component. A subclass must supply four members: one takes a computer
 * name and a success flag, two return a computer name for a GUID or a ProgID, and one returns a
 * port for a computer name. The component, persistence and object members defined here keep no
 * logic of their own; each passes this instance and its arguments to TComponentHelper,
 * TPersistentHelper or TObjectHelper. Members of the two odd-named interfaces are implemented
 * explicitly and call protected virtual methods, so subclass overrides are also reached through
 * the interfaces. A nested MetaClass is the class record, and the static constructors force the
 * MConnect unit to initialize first.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [RootDesignerSerializer("", "", false), TUnitName("Elrevia.Vcl.MConnect")]
    public abstract partial class TCustomObjectBroker : Component, __nee4b568280f14116b953c323, __n529e580687b6b2426e710764
    {
        /// <summary>
        /// Subclasses receive a connection outcome here; TSimpleObjectBroker marks the matching
        /// server item failed when Success is false and ignores unknown names.
        /// </summary>
        public abstract void SetConnectStatus(string ComputerName, bool Success);

        /// <summary>
        /// An implementation may ignore GUID entirely, as TSimpleObjectBroker does by handing out
        /// its next server name.
        /// </summary>
        public abstract string GetComputerForGUID(Guid GUID);

        /// <summary>
        /// ProgID arrives as an object, not a string, so an implementation must not assume its
        /// runtime type; TSimpleObjectBroker never reads it.
        /// </summary>
        public abstract string GetComputerForProgID([In] object ProgID);

        /// <summary>
        /// TSimpleObjectBroker returns 0 for a computer name it does not know, so 0 is the value
        /// callers see when no port is found.
        /// </summary>
        public abstract int GetPortForComputer([In] string ComputerName);

        /// <summary>
        /// The name is read through TComponentHelper with this instance rather than from the base
        /// Component, so every read path here ends in the helper.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName() => 
            TComponentHelper.GetName(this);

        /// <summary>
        /// get_Name and set_Name form an accessor pair; set_Name goes through the virtual SetName,
        /// so an override of SetName also affects set_Name.
        /// </summary>
        [SpecialName]
        [return: TComponentName]
        public string get_Name() => 
            this.GetName();

        /// <summary>
        /// Both set_Name and the explicit interface SetName route here, which makes this the single
        /// place a subclass can intercept renames.
        /// </summary>
        protected internal virtual void SetName([In, TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members like this one only forward to the protected virtual method of
        /// the same name; calling the helper directly here would bypass subclass overrides for
        /// callers using the interface.
        /// </summary>
        void __nee4b568280f14116b953c323.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        public void set_Name([In, TComponentName] string NewName)
        {
            this.SetName(NewName);
        }

        public bool stored_Name() => 
            TComponentHelper.stored_Name(this);

        [return: Variant]
        protected internal object GetTag() => 
            TComponentHelper.GetTag(this);

        /// <summary>
        /// Tag holds an arbitrary variant; get and set reach TComponentHelper through GetTag and
        /// SetTag, and nothing in this class caches the value.
        /// </summary>
        [Variant, Browsable(true)]
        public object Tag
        {
            [return: Variant]
            get => 
                this.GetTag();
            [param: Variant]
            set => 
                this.SetTag(value);
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        /// <summary>
        /// ChangeName is not virtual and goes straight to the helper, so an override of SetName
        /// does not run when ChangeName is used.
        /// </summary>
        protected internal void ChangeName([In, TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Overrides are reached both directly and from the explicit persistence-interface member
        /// below, which forwards here.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void __n529e580687b6b2426e710764.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void __nee4b568280f14116b953c323.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        /// <summary>
        /// GetChildOwner and GetChildParent are separate virtual hooks, each reached from its own
        /// explicit interface member; overriding one leaves the other on the helper's behaviour.
        /// </summary>
        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component __nee4b568280f14116b953c323.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component __nee4b568280f14116b953c323.GetChildParent()
        {
            return this.GetChildParent();
        }

        /// <summary>
        /// The owner is typed as MarshalByRefObject rather than Component, matching the signature
        /// of the explicit interface member that forwards here.
        /// </summary>
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject __n529e580687b6b2426e710764.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        /// <summary>
        /// The (Sender, EventArgs) signature matches EventHandler, so this method can be attached
        /// to a Disposed event; both arguments go to the helper unchanged.
        /// </summary>
        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Loaded, Notification, PaletteCreated and ReadState are virtual hooks, each also reached
        /// from an explicit interface member, so overrides run whichever way they are called.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void __nee4b568280f14116b953c323.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void __nee4b568280f14116b953c323.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void __nee4b568280f14116b953c323.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void __nee4b568280f14116b953c323.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        /// <summary>
        /// SetAncestor, SetDesigning, SetInline and SetDesignInstance are not virtual and have no
        /// interface counterpart, so subclasses cannot intercept them.
        /// </summary>
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// When the caller omits SetChildren it is true, and it is passed to the helper exactly as
        /// given.
        /// </summary>
        protected internal void SetDesigning(bool Value, [Optional, DefaultParameterValue(true)] bool SetChildren)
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

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void __nee4b568280f14116b953c323.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        /// <summary>
        /// Updating and Updated are independent virtual hooks; an override of one does not change
        /// the other, so a subclass that overrides one usually needs to consider both.
        /// </summary>
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void __nee4b568280f14116b953c323.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void __nee4b568280f14116b953c323.Updated()
        {
            this.Updated();
        }

        /// <summary>
        /// None of the three Validate methods catches anything, so an exception raised by the
        /// helper reaches whoever started the rename or insertion.
        /// </summary>
        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void __nee4b568280f14116b953c323.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void __nee4b568280f14116b953c323.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void __nee4b568280f14116b953c323.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        /// <summary>
        /// WriteState takes a TWriter, the counterpart of ReadState's TReader; overrides run when
        /// the explicit interface member below forwards here.
        /// </summary>
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void __nee4b568280f14116b953c323.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        /// <summary>
        /// AOwner is passed to TComponentHelper.Create, which performs the component set-up; the
        /// parameterless constructor further down does not make this call.
        /// </summary>
        public TCustomObjectBroker(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        /// <summary>
        /// DestroyComponents and Destroying are not virtual and simply hand this instance to the
        /// helper.
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        /// <summary>
        /// The enumerator comes from the helper built on this instance, so its contents are
        /// whatever the helper tracks for this component.
        /// </summary>
        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In, IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// ChangeComponentName and SetComponentParent are static and act on the Instance argument,
        /// not on this broker.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// AssignTo takes a Dest and Assign a Source; both are left to TPersistentHelper, and
        /// AssignTo is also reachable through the explicit interface member below.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void __n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() => 
            TObjectHelper.ClassType(this);

        /// <summary>
        /// The class-level methods take the class record MetaClass as Self, since they work on the class
        /// and not on an instance.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(MetaClass Self) => 
            TObjectHelper.ClassName(Self);

        [TMethod(4)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name) => 
            TObjectHelper.ClassNameIs(Self, Name);

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b)), TMethod(4)]
        public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self) => 
            TObjectHelper.ClassParent(Self);

        [TMethod(4)]
        public static Type ClassInfo(MetaClass Self) => 
            TObjectHelper.ClassInfo(Self);

        [TMethod(4)]
        public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass) => 
            TObjectHelper.InheritsFrom(Self, AClass);

        [TMethod(4)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) => 
            TObjectHelper.MethodAddress(Self, AName);

        [TMethod(4)]
        public static string MethodName(MetaClass Self, MemberInfo ACode) => 
            TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress([In] string AName) => 
            TObjectHelper.FieldAddress(this, AName);

        /// <summary>
        /// Message is passed by ref, so if the helper replaces it, the caller sees the new value.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// RunClassConstructor runs the MConnect unit type's static constructor if it has not run
        /// yet, so that unit is initialized before this type is used.
        /// </summary>
        static TCustomObjectBroker()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.MConnect).TypeHandle);
        }

        /// <summary>
        /// Does not call TComponentHelper.Create, so an instance built this way lacks the set-up
        /// that the AOwner constructor performs.
        /// </summary>
        public TCustomObjectBroker()
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Each class record stores the type handle of the class it describes; this record sets
            /// no FClassParent, whereas the TSimpleObjectBroker record sets its parent to this
            /// record's Instance.
            /// </summary>
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomObjectBroker).TypeHandle;
            }

            static MetaClass()
            {
                // The shared record Instance is created before the TCustomObjectBroker class constructor
                // is forced to run; the TSimpleObjectBroker record uses Instance as its parent.
                Instance = new Elrevia.Vcl.TCustomObjectBroker.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomObjectBroker).TypeHandle);
            }

            /// <summary>
            /// Works at class level: the helper receives this class record, not a broker instance,
            /// together with the Register flag, ClassID and ProgID.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            public virtual object __n44d8890f883820620ec58307(Component AOwner) => 
                Activator.CreateInstance(typeof(TCustomObjectBroker), new object[] { AOwner });

            public virtual object __n44d8890f883820620ec58307() => 
                Activator.CreateInstance(typeof(TCustomObjectBroker));
        }
    }
}
