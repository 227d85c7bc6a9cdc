/*
 * Supplies the component plumbing for TSession: a class factory that creates sessions for an
 * owner, and members that forward naming, tagging, streaming, child handling and object-identity
 * calls to TComponentHelper, TPersistentHelper and TObjectHelper. Explicit interface members route
 * to protected virtual methods, so descendants can override them. The static constructors make
 * sure DBTables' static initialisation has run before TSession code touches shared state such as
 * Sessions and FCSect.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using IDelphiComponent = Elrevia.Vcl.__nee4b568280f14116b953c323;
using IDelphiPersistent = Elrevia.Vcl.__n529e580687b6b2426e710764;

namespace Elrevia.Vcl
{
    [RootDesignerSerializer("", "", false)]
    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TSession : Component, IDBSession, IDisposable, IDelphiComponent, IDelphiPersistent
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class SessionClass : DelphiClassFactoryBase
        {
            /// <summary>
            /// Creates the shared factory instance and runs TSession's class constructor, which in
            /// turn runs DBTables' class constructor, so the factory never hands out an
            /// uninitialised type.
            /// </summary>
            static SessionClass()
            {
                SharedInstance = new SessionClass();
                RuntimeHelpers.RunClassConstructor(typeof(TSession).TypeHandle);
            }

            /// <summary>
            /// Records TSession as the type this factory produces.
            /// </summary>
            public SessionClass()
            {
                FInstanceTypeHandle = typeof(TSession).TypeHandle;
            }

            /// <summary>
            /// Creates a session owned by AOwner. The constructor registers it with
            /// DBTables.Sessions and rejects it when another session in that owner already uses
            /// automatic naming.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return new TSession(AOwner);
            }

            /// <summary>
            /// Registry updates are delegated entirely to TComponentHelper with the factory as the
            /// subject.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

        }

        /// <summary>
        /// Name reads come from the helper; writes go through the virtual SetName in TSession.cs.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        /// <summary>
        /// The setter goes through SetName, which in TSession also rebuilds the automatic session
        /// name when that mode is on.
        /// </summary>
        public string Name
        {
            [return: TComponentName]
            get
            {
                return GetName();
            }
            [param: In]
            [param: TComponentName]
            set
            {
                SetName(value);
            }
        }

        /// <summary>
        /// Whether Name is streamed is decided by the helper, independent of stored_SessionName.
        /// </summary>
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Tag is held by the helper as a variant value; TSession itself never reads it.
        /// </summary>
        [Browsable(true)]
        [Variant]
        public object Tag
        {
            [return: Variant]
            get
            {
                return GetTag();
            }
            [param: Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        /// <summary>
        /// ChangeName goes straight to the helper rather than through SetName.
        /// </summary>
        protected internal void ChangeName([In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Each explicit interface member in this file forwards to the protected virtual method of
        /// the same name, so a descendant's override is what the interface caller reaches.
        /// </summary>
        void IDelphiPersistent.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }

        /// <summary>
        /// Extra streamed properties are defined by the helper only; TSession adds none.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IDelphiComponent.GetChildren(TGetChildProc Proc, Component Root)
        {
            GetChildren(Proc, Root);
        }

        /// <summary>
        /// Child enumeration for streaming is left to the helper.
        /// </summary>
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        Component IDelphiComponent.GetChildOwner()
        {
            return GetChildOwner();
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IDelphiComponent.GetChildParent()
        {
            return GetChildParent();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        MarshalByRefObject IDelphiPersistent.GetOwner()
        {
            return GetOwner();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        /// <summary>
        /// Matches the EventHandler signature so it can be attached to a Disposed event; the work
        /// is done by the helper.
        /// </summary>
        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        void IDelphiComponent.PaletteCreated()
        {
            PaletteCreated();
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IDelphiComponent.ReadState(TReader Reader)
        {
            ReadState(Reader);
        }

        /// <summary>
        /// Reading component state is delegated to the helper; afterwards Loaded in TSession.cs
        /// applies the automatic names and any streamed Active value.
        /// </summary>
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// SetChildren defaults to true, so callers that omit it also update child components.
        /// </summary>
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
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

        void IDelphiComponent.SetChildOrder(Component Child, int Order)
        {
            SetChildOrder(Child, Order);
        }

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IDelphiComponent.Updating()
        {
            Updating();
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IDelphiComponent.Updated()
        {
            Updated();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IDelphiComponent.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IDelphiComponent.ValidateContainer(Component AComponent)
        {
            ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IDelphiComponent.ValidateInsert(Component AComponent)
        {
            ValidateInsert(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IDelphiComponent.WriteState(TWriter Writer)
        {
            WriteState(Writer);
        }

        /// <summary>
        /// Writing state is delegated to the helper; while it runs, GetNetFileDir and GetPrivateDir
        /// return stored values if the writing bit is set.
        /// </summary>
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        /// <summary>
        /// Owned-component lifetime and lookup calls below all forward to TComponentHelper with
        /// this session as the subject.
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
        /// Enumerates the components owned by this session, as the helper provides them.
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

        /// <summary>
        /// Interface references are compared and tracked by the helper.
        /// </summary>
        public bool IsImplementorOf([In] [IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        /// <summary>
        /// Static helpers act on any component instance, not only sessions.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        void IDelphiPersistent.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// Assign and AssignTo are handled by TPersistentHelper; TSession adds no property copying.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Free goes through TObjectHelper, the same call pattern TSession.cs uses on its databases
        /// and lists.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(DelphiClassFactoryBase))]
        public DelphiClassFactoryBase ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// Class-level methods take the SessionClass factory as Self instead of an instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TSession.SessionClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(TSession.SessionClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(DelphiClassFactoryBase))]
        public static DelphiClassFactoryBase ClassParent(TSession.SessionClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static Type ClassInfo(TSession.SessionClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(TSession.SessionClass Self, DelphiClassFactoryBase AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(TSession.SessionClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(TSession.SessionClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        /// <summary>
        /// Field lookup by name and message dispatch are delegated to TObjectHelper on this
        /// instance.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Running DBTables' class constructor here means its shared Sessions list and FCSect
        /// monitor object are set up before any TSession member uses them.
        /// </summary>
        static TSession()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBTables).TypeHandle);
        }
    }
}
