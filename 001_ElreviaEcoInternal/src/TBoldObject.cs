namespace Eco.Internal
{
    using System;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.DataRepresentation;
    using Eco.Internal.CoreGate;
    using ExistenceState = Eco.Cache.ExistenceState;

    /// <summary>
    /// The cache side of one object: its locator, its class, its members (made when first asked
    /// for), and its existence and persistence state. A new object is Existing and Modified; an
    /// object recreated for a known id starts NotCreated and Current with every member Invalid,
    /// until its values are fetched or assigned.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public partial class TBoldObject : TBoldFlaggedObject
    {
        // Object flags, kept in the flag bank of TBoldFlaggedObject; 8 (Touched) is set by the
        // members (TBoldMember.EnsureContentsCurrent).
        internal const int befPersistent = 4;
        internal const int befTouched = 8;
        internal const int befInDirtyList = 16;
        internal const int befReadOnly = 32;

        internal IDefaultCacheLocatorInternal boldObjectLocator;
        internal TBoldClassTypeInfo boldClassTypeInfo;
        internal TBoldMember[] members;
        internal ExistenceState existenceState;
        internal PersistenceState persistenceState;
        internal int dirtyMemberCount;
        internal int timeStamp;
        internal string globalId;

        /// <summary>
        /// Makes a new object of the class in the system: a new locator with an internal id, state
        /// Existing and Modified, and members that start as valid, initial values (Modified when
        /// persistent, Transient otherwise).
        /// </summary>
        public TBoldObject(TBoldClassTypeInfo ClassTypeInfo, TBoldSystem System, bool Persistent, int Dummy)
        {
            IDefaultCacheLocatorInternal locator = TLocatorHelper.CreateWithClassId(System, ClassTypeInfo.TopSortedIndex);
            InternalInitialize(ClassTypeInfo, locator, Persistent && ClassTypeInfo.Persistent);
            this.existenceState = ExistenceState.NotCreated;
            this.persistenceState = PersistenceState.Current;
            // The creation is recorded for rollback and undo before the state changes.
            System.SaveObjectUndo(this);
            SetBoldExistenceState(ExistenceState.Existing);
            SetBoldPersistenceState(Persistent ? PersistenceState.Modified : PersistenceState.Transient);
            for (int i = 0; i <= this.BoldMemberCount - 1; i++)
            {
                TBoldMember member = get_BoldMembers(i);
                member.SetInternalState(50331648u, 24u, (uint)(member.BoldPersistent ? PersistenceState.Modified : PersistenceState.Transient));
                // An attribute starts at its initial value (the type's default content when the
                // model gives none).
                if (member is TBoldAttribute && !member.StructuralFeature.EcoStructuralFeature.IsDerived)
                {
                    ((TBoldAttribute)member).Content = ((Eco.UmlRt.IAttribute)member.StructuralFeature).EcoAttribute.InitialValueAsObject;
                }
                if (member.BoldPersistent)
                {
                    IncDirtyMemberCount();
                }
            }
            if (System.ExtentHandler != null && System.ObjectRepresentationProvider != null)
            {
                System.ExtentHandler.ObjectCreated(System.ObjectRepresentationProvider.IObjectForLocator((Locator)locator));
            }
        }

        /// <summary>
        /// Makes the object for a locator that is known but not loaded (an id met in a link or a
        /// fetch); nothing is fetched here.
        /// </summary>
        protected TBoldObject(TBoldClassTypeInfo ClassTypeInfo, IDefaultCacheLocatorInternal Locator)
        {
            InternalInitialize(ClassTypeInfo, Locator, TLocatorHelper.GetBoldSystem(Locator).BoldPersistent && ClassTypeInfo.Persistent);
            this.existenceState = ExistenceState.NotCreated;
            this.persistenceState = PersistenceState.Current;
            for (int i = 0; i <= this.BoldMemberCount - 1; i++)
            {
                get_BoldMembers(i).SetInternalState(50331648u, 24u, (uint)PersistenceState.Invalid);
            }
            // Single links remembered on the locator while the object was unloaded come back now.
            TLocatorHelper.EmbeddedSingleLinksToObject(Locator);
        }

        private void InternalInitialize(TBoldClassTypeInfo ClassTypeInfo, IDefaultCacheLocatorInternal Locator, bool Persistent)
        {
            this.boldClassTypeInfo = ClassTypeInfo;
            this.boldObjectLocator = Locator;
            this.members = new TBoldMember[ClassTypeInfo.AllMembers.Count];
            this.timeStamp = -1;
            SetElementFlag(befPersistent, Persistent);
            // The locator must know its object before the members are made, since members reach
            // the system through it.
            Locator.Object_ = this;
        }

        public static TBoldObject CreateByTypeInfo(TBoldClassTypeInfo ClassTypeInfo, TBoldSystem System, bool Persistent)
        {
            TBoldObject result = new TBoldObject(ClassTypeInfo, System, Persistent, 0);
            return result;
        }

        public static TBoldObject ReCreateByTypeInfo(TBoldClassTypeInfo ClassTypeInfo, IDefaultCacheLocatorInternal Locator)
        {
            TBoldObject result = new TBoldObject(ClassTypeInfo, Locator);
            return result;
        }

        /// <summary>
        /// The member is made on first use, of the kind its RT info asks for: an attribute, a
        /// single reference or an object list.
        /// </summary>
        public TBoldMember get_BoldMembers(int Index)
        {
            TBoldMember result = this.members[Index];
            if (result == null)
            {
                TBoldMemberRTInfo rtInfo = (TBoldMemberRTInfo)this.boldClassTypeInfo.AllMembers[Index];
                if (rtInfo.IsMultiRole)
                {
                    result = new TBoldObjectList(this, rtInfo);
                }
                else if (rtInfo.IsSingleRole)
                {
                    result = new TBoldObjectReference(this, rtInfo);
                }
                else
                {
                    result = new TBoldAttribute(this, rtInfo);
                }
                this.members[Index] = result;
            }
            return result;
        }

        /// <summary>
        /// True when the member at Index holds a value: it has been made and is not Invalid.
        /// </summary>
        [Browsable(false)]
        public bool this[int Index]
        {
            get
            {
                TBoldMember member = this.members[Index];
                bool result = member != null && member.GetBoldPersistenceState(this) != PersistenceState.Invalid;
                return result;
            }
        }

        public IBoldValue get_BoldMemberIValue(int Index, TBoldDomainElementProxyMode Mode)
        {
            IBoldValue result = get_BoldMembers(Index).GetProxyObject(this, Mode);
            return result;
        }

        public IBoldObjectContents get_AsIBoldObjectContents(TBoldDomainElementProxyMode Mode)
        {
            IBoldObjectContents result = new ObjectContentsProxy(this, Mode);
            return result;
        }

        [Browsable(false)]
        public IDefaultCacheLocatorInternal BoldObjectLocator
        {
            get
            {
                return this.boldObjectLocator;
            }
        }

        [Browsable(false)]
        public TBoldSystem BoldSystem
        {
            get
            {
                TBoldSystem result = TLocatorHelper.GetBoldSystem(this.boldObjectLocator);
                return result;
            }
        }

        [Browsable(false)]
        public TBoldClassTypeInfo BoldClassTypeInfo
        {
            get
            {
                return this.boldClassTypeInfo;
            }
        }

        [Browsable(false)]
        public int BoldMemberCount
        {
            get
            {
                return this.members.Length;
            }
        }

        [Browsable(false)]
        public ExistenceState BoldExistenceState
        {
            get
            {
                return this.existenceState;
            }
        }

        [Browsable(false)]
        public PersistenceState BoldPersistenceState
        {
            get
            {
                return this.persistenceState;
            }
        }

        [Browsable(false)]
        public bool BoldPersistent
        {
            get
            {
                return GetElementFlag(befPersistent);
            }
        }

        /// <summary>
        /// Created in this session and not yet saved.
        /// </summary>
        [Browsable(false)]
        public bool BoldObjectIsNew
        {
            get
            {
                return this.existenceState == ExistenceState.Existing && this.persistenceState == PersistenceState.Modified;
            }
        }

        /// <summary>
        /// Deleted in this session and not yet saved.
        /// </summary>
        [Browsable(false)]
        public bool BoldObjectIsDeleted
        {
            get
            {
                return this.existenceState == ExistenceState.Deleted && this.persistenceState == PersistenceState.Modified;
            }
        }

        /// <summary>
        /// Dirty when the object itself was created or deleted, or when a member has a change.
        /// </summary>
        [Browsable(false)]
        public bool BoldDirty
        {
            get
            {
                return this.persistenceState == PersistenceState.Modified || (this.dirtyMemberCount > 0 && this.existenceState == ExistenceState.Existing);
            }
        }

        /// <summary>
        /// The object has a stored copy: it is persistent and was not created in this session.
        /// </summary>
        internal bool IsInStore()
        {
            bool result = BoldPersistent && !BoldObjectIsNew;
            return result;
        }

        /// <summary>
        /// A change of existence is recorded for rollback and reported to the system's listeners.
        /// </summary>
        public void SetBoldExistenceState(ExistenceState Value)
        {
            if (Value != this.existenceState)
            {
                TBoldSystem system = this.BoldSystem;
                system.SaveObjectUndo(this);
                system.RecordObjectUndo(this);
                this.existenceState = Value;
                if (BoldDirty)
                {
                    system.MarkDirty(this);
                }
                else
                {
                    system.MarkClean(this);
                }
                system.ObjectExistenceChanged(this);
            }
        }

        /// <summary>
        /// Modified puts a persistent object on the dirty list; leaving Modified takes it off
        /// unless a member is still dirty.
        /// </summary>
        public void SetBoldPersistenceState(PersistenceState Value)
        {
            if (Value != this.persistenceState)
            {
                TBoldSystem system = this.BoldSystem;
                system.SaveObjectUndo(this);
                system.RecordObjectUndo(this);
                this.persistenceState = Value;
                if (BoldDirty)
                {
                    system.MarkDirty(this);
                }
                else
                {
                    system.MarkClean(this);
                }
            }
        }

        internal void IncDirtyMemberCount()
        {
            this.dirtyMemberCount++;
            if (this.dirtyMemberCount == 1)
            {
                this.BoldSystem.MarkDirty(this);
            }
        }

        internal void DecDirtyMemberCount()
        {
            if (this.dirtyMemberCount > 0)
            {
                this.dirtyMemberCount--;
            }
            if (!BoldDirty)
            {
                this.BoldSystem.MarkClean(this);
            }
        }

        /// <summary>
        /// Whether the object is on the system's dirty list.
        /// </summary>
        internal bool GetInDirtyList()
        {
            return GetElementFlag(befInDirtyList);
        }

        internal void SetInDirtyList(bool Value)
        {
            SetElementFlag(befInDirtyList, Value);
        }

        /// <summary>
        /// Only an object without pending changes may be unloaded.
        /// </summary>
        public bool CanUnload()
        {
            bool result = !BoldDirty;
            return result;
        }

        /// <summary>
        /// After a fetch, the fetched members (all members when none are named) that are still
        /// Invalid hold their fetched value and count as Current.
        /// </summary>
        public void EndFetchMembers(int[] Members)
        {
            if (this.existenceState == ExistenceState.NotCreated)
            {
                this.existenceState = ExistenceState.Existing;
            }
            if (Members == null || Members.Length == 0)
            {
                for (int i = 0; i <= this.BoldMemberCount - 1; i++)
                {
                    // A fetch of the whole object brings no delayed member (the multi-links).
                    if (!((TBoldMemberRTInfo)this.boldClassTypeInfo.AllMembers[i]).DelayedFetch)
                        EndFetchMember(i);
                }
            }
            else
            {
                foreach (int i in Members)
                {
                    EndFetchMember(i);
                }
            }
        }

        private void EndFetchMember(int Index)
        {
            TBoldMember member = get_BoldMembers(Index);
            if (member.GetBoldPersistenceState(this) == PersistenceState.Invalid && member.BoldPersistent)
            {
                member.SetBoldPersistenceState(this, PersistenceState.Current);
            }
        }

        internal string InternalBoldGetGlobalId()
        {
            return this.globalId;
        }

        internal void SetGlobalId(string Value)
        {
            this.globalId = Value;
        }

        internal bool InternalBoldIsModified()
        {
            return BoldDirty;
        }

        internal bool GetReadOnly()
        {
            return GetElementFlag(befReadOnly);
        }

        internal void SetReadOnly(bool Value)
        {
            SetElementFlag(befReadOnly, Value);
        }

        internal int InternalBoldGetTimeStamp()
        {
            return this.timeStamp;
        }

        internal void InternalBoldSetTimeStamp(int Value)
        {
            this.timeStamp = Value;
        }

        static TBoldObject()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
        }
    }
}
