/*
 * TBoldSystem is the in-memory object system that answers state, persistence, type-system and
 * version queries. It maps each IObject to its cache locator through ObjectRepresentationProvider,
 * then delegates the work to SystemPersistenceHandler or ChangeHandler. It also runs nested
 * transactions: the outermost StartTransactionx creates two free-standing value spaces and delays
 * object destruction. SaveMemberUndo fills those spaces with pre-change member contents. An
 * outermost commit turns them into undo records and drops them, while an outermost rollback
 * reapplies them. Setting Active to false discards the locators, transaction state and undo
 * history. The type info, persistence handler and representation provider must be assigned before
 * most members are used.
 */
#pragma warning disable 108
using Eco.Exceptions;

namespace Eco.Internal {
    using Eco.Cache;
    using Eco.Services;
    using Eco.Services.Impl;
    using Eco.Persistence.Configuration;
    using System.Runtime.CompilerServices;
    using Eco.UmlRt;
    using Eco.ObjectRepresentation;
    using System.ComponentModel;
    using Eco.DataRepresentation;
    using System.Collections.Specialized;
    using Eco.Framework;
    using System.Collections;
    using Elrevia.Delphi;
    [TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystem")]
    public partial class TBoldSystem : IStateService, IPersistenceService, ITypeSystemService, IVersionService {
        /// <summary>
        /// Created in the constructor; MarkDirty and MarkClean add and remove objects through it,
        /// it is exposed as DirtyListService, and Active switches it on and off.
        /// </summary>
        internal TBoldDirtyListHandler dirtyListHandler;
        internal bool optimisticLocking;
        internal bool updateWholeObjects;
        internal TBoldSystemTypeInfo typeInfo;
        /// <summary>
        /// Number of DelayObjectDestruction calls not yet matched by AllowObjectDestruction; while
        /// it is above zero, DestroyObject queues objects in pendingDestructions instead of
        /// removing their locators.
        /// </summary>
        internal int delayDestructionCount;
        internal System.Collections.ArrayList pendingDestructions;
        internal AbstractExtentServiceImpl extentHandler;
        /// <summary>
        /// Maps ObjectId to locator; GetOrCreateLocator fills it on demand, and deactivation
        /// replaces it with a new empty list.
        /// </summary>
        internal TBoldSystemLocatorList locators;
        /// <summary>
        /// Non-null only while an outermost transaction is open; holds the first captured contents
        /// of each changed member, is what HasRollbackSpace tests, and is what RollbackTransaction
        /// reapplies.
        /// </summary>
        internal TBoldFreeStandingValueSpace freeStandingValues;
        /// <summary>
        /// Second space used when the value captured in freeStandingValues is Invalid;
        /// SaveMemberUndo writes the real current contents here once, and RecordUndo reads
        /// association ends back from it.
        /// </summary>
        internal TBoldFreeStandingValueSpace freeStandingOldValues;
        /// <summary>
        /// Transaction depth: 0 means no transaction; StartTransactionx adds one and each commit or
        /// rollback removes one.
        /// </summary>
        internal int transactionNesting;
        /// <summary>
        /// Set by a rollback at an inner level so that the outermost CommitTransaction throws
        /// instead of committing; cleared by the outermost rollback or by deactivation.
        /// </summary>
        internal bool transactionRollbackRequested;
        internal TBoldAbstractOptimisticLockHandler optimisticLockHandler;
        internal TBoldAbstractOldValueHandler oldValueHandler;
        internal TBoldAbstractRegionFactory regionFactory;
        internal TBoldAbstractSystemPersistenceHandler persistenceHandler;
        internal TBoldAbstractUndoHandler undoHandler;
        internal int versionCounter;
        internal Eco.Services.IObjectFactoryService objectFactory;
        internal Eco.Framework.IObjectRepresentationProvider objectRepresentationProvider;
        /// <summary>
        /// A single delegate slot, not a multicast list: AddValueChanged overwrites it, and
        /// RemoveValueChanged clears it only for the same delegate.
        /// </summary>
        internal Eco.Cache.ValueChangedDelegate valueChangedHandler;
        internal Eco.Cache.ExistenceChangedDelegate existenceChangedHandler;
        internal Eco.Internal.CoreGate.AbstractDefaultCacheLocatorFactory locatorFactory;
        internal bool active;
        internal Eco.ObjectRepresentation.IEcoServiceProvider ecoServiceProvider;
        internal Eco.Framework.IChangeHandler changeHandler;

        /// <summary>
        /// An object whose locator has no loaded TBoldObject counts as clean, so an unloaded object
        /// returns false whatever its database state.
        /// </summary>
        public bool IsDirty(Eco.ObjectRepresentation.IObject obj) {
            bool Result;
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Loc;
            Loc = ((Eco.Internal.CoreGate.IDefaultCacheLocatorInternal)(ObjectRepresentationProvider.LocatorForIObject(obj)));
            if (((TLocatorHelper.GetBoldObject(Loc) == null) 
                        || !TLocatorHelper.GetBoldObject(Loc).BoldDirty)) {
                Result = false;
            }
            else {
                Result = true;
            }
            return Result;
        }
        
        /// <summary>
        /// Only properties owned by objects are checked; the member is picked by the feature's
        /// index among all structural features, and its dirty state is read with the owning object
        /// passed in. Properties of any other owner return false.
        /// </summary>
        public bool IsDirty(Eco.ObjectRepresentation.IProperty prop) {
            bool Result;
            TBoldObject BoldObj;
            int Index;
            if ((prop.Owner.ContentType == Eco.ObjectRepresentation.ContentType.Object)) {
                BoldObj = TLocatorHelper.GetBoldObject(((Eco.Internal.CoreGate.IDefaultCacheLocatorInternal)(ObjectRepresentationProvider.LocatorForIObject(((Eco.ObjectRepresentation.IObject)(prop.Owner))))));
                Index = prop.StructuralFeature.EcoStructuralFeature.IndexInAllStructuralFeatures;
                Result = BoldObj.get_BoldMembers(Index).GetBoldDirty(BoldObj);
            }
            else {
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// True only for a loaded object that is both Existing and Modified; an unloaded object
        /// returns false.
        /// </summary>
        public bool IsNew(Eco.ObjectRepresentation.IObject obj) {
            bool Result;
            TBoldObject BoldObj;
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Loc;
            Loc = ((Eco.Internal.CoreGate.IDefaultCacheLocatorInternal)(ObjectRepresentationProvider.LocatorForIObject(obj)));
            BoldObj = TLocatorHelper.GetBoldObject(Loc);
            if (((BoldObj != null) 
                        && ((BoldObj.BoldExistenceState == Eco.Cache.ExistenceState.Existing) 
                        && (BoldObj.BoldPersistenceState == Eco.Cache.PersistenceState.Modified)))) {
                Result = true;
            }
            else {
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// The undo handler, when one already exists, sees the list before the persistence handler
        /// saves it; the field is read directly, so a save never creates an undo handler.
        /// </summary>
        public void UpdateDatabaseWithList(Eco.ObjectRepresentation.IObjectList list) {
            if ((undoHandler != null)) {
                undoHandler.PrepareUpdate(list);
            }
            SystemPersistenceHandler.UpdateDatabaseWithList(list);
        }
        
        public Eco.ObjectRepresentation.IObjectList GetAllWithCondition(Eco.Persistence.AbstractCondition cond) {
            return SystemPersistenceHandler.GetAllWithCondition(cond);
        }
        
        public bool SupportsSync {
            get {
            return SystemPersistenceHandler.SupportsSync;
        }
        }
        
        /// <summary>
        /// Pulls external changes, then chooses an action for each change that is not a direct
        /// conflict: acExternalUpdated when ReadNewValues is true, otherwise acLocalObsolete.
        /// Direct conflicts keep whatever action they already had, and ApplyAll then applies the
        /// whole set.
        /// </summary>
        public void Refresh(bool ReadNewValues) {
            Eco.Services.IChange[] Changes;
            Eco.Services.IChange AChange;
            System.UInt32 Index;

            SystemPersistenceHandler.RetrieveChanges();
            Changes = ChangeHandler.GetChanges();
            // A null change array gives a bound of 0, so the loop is skipped and ApplyAll still
            // runs.
            for (Index = 0; (Index < (uint)(((Changes != null)) 
                            ? Changes.Length : 0)); Index = (Index + 1)) {
                AChange = Changes[Index];
                if (!AChange.IsDirectConflict) {
                    if (ReadNewValues) {
                        AChange.Action = Eco.Services.ChangeActionKind.acExternalUpdated;
                    }
                    else {
                        AChange.Action = Eco.Services.ChangeActionKind.acLocalObsolete;
                    }
                }
            }
            ChangeHandler.ApplyAll();
        }
        
        public void RetrieveChanges() {
            SystemPersistenceHandler.RetrieveChanges();
        }
        
        public Eco.Services.IChange[] GetChanges() {
            return ChangeHandler.GetChanges();
        }
        
        public void ApplyAllChanges() {
            ChangeHandler.ApplyAll();
        }
        
        /// <summary>
        /// Collects the ids of the listed objects and passes the id list to EnsureEnclosure. Any
        /// ids found in that list afterwards that are not yet among the objects are appended. For
        /// example, if list is [A] and the id list ends up as [A, B, C], A is skipped as already
        /// present and the list becomes [A, B, C].
        /// </summary>
        public void EnsureEnclosure(Eco.ObjectRepresentation.IObjectList list) {
            int i;
            Eco.DataRepresentation.ObjectIdList IdList;
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Loc;
            IdList = new Eco.DataRepresentation.ObjectIdList();
            for (i = 0; (i <= (list.Count - 1)); i = (i + 1)) {
                IdList.Add(TLocatorHelper.GetBoldObjectId(((Eco.Internal.CoreGate.IDefaultCacheLocatorInternal)(ObjectRepresentationProvider.LocatorForIObject(list[i])))));
            }
            SystemPersistenceHandler.EnsureEnclosure(IdList, false);
            for (i = 0; (i <= (IdList.Count - 1)); i = (i + 1)) {
                // The indexer creates a locator for an id that has none and notifies the extent
                // handler, so ids new to the cache still resolve.
                Loc = this[IdList[i]];
                if (list.Contains(ObjectRepresentationProvider.IObjectForLocator(((Eco.Cache.Locator)(Loc))))) {
                    continue;
                }

                list.Add(ObjectRepresentationProvider.IObjectForLocator(((Eco.Cache.Locator)(Loc))));
            }
        }
        
        /// <summary>
        /// Unloads each object in turn; the list itself keeps all its entries.
        /// </summary>
        public void Unload(Eco.ObjectRepresentation.IObjectList objects) {
            int i;
            for (i = 0; (i <= (objects.Count - 1)); i = (i + 1)) {
                Unload(objects[i]);
            }
        }
        
        public void Unload(Eco.ObjectRepresentation.IObject obj) {
            TLocatorHelper.UnloadBoldObject(((Eco.Internal.CoreGate.IDefaultCacheLocatorInternal)(ObjectRepresentationProvider.LocatorForIObject(obj))));
        }
        
        /// <summary>
        /// The range is inclusive on both ends. For example, fromIndex 2 and toIndex 5 give 4
        /// locators in slots 0 to 3, which are fetched in one call. The clamp keeps the array size
        /// from going negative when toIndex is less than fromIndex; the loop then runs zero times
        /// and an empty array is fetched.
        /// </summary>
        public void EnsureRange(Eco.ObjectRepresentation.IObjectList objects, int fromIndex, int toIndex) {
            int i;
            Eco.Cache.Locator[] Locators;
            int Threshold;
            Threshold = ((toIndex - fromIndex) 
                        + 1);
            if ((Threshold < 0)) {
                Threshold = 0;
            }
            Locators = new Eco.Cache.Locator[Threshold];
            for (i = fromIndex; (i <= toIndex); i = (i + 1)) {
                Locators[(i - fromIndex)] = ObjectRepresentationProvider.LocatorForIObject(objects[i]);
            }
            SystemPersistenceHandler.Fetch(Locators);
        }
        
        /// <summary>
        /// Gathers one locator per object so that the persistence handler can fetch the memberName
        /// links of all the objects, with their targets, in a single call.
        /// </summary>
        public void EnsureRelatedObjects(Eco.ObjectRepresentation.IObjectList objects, string memberName) {
            int i;
            Eco.Cache.Locator[] Locators;
            int Threshold;
            Threshold = objects.Count;
            if ((Threshold < 0)) {
                Threshold = 0;
            }
            Locators = new Eco.Cache.Locator[Threshold];
            for (i = 0; (i <= (objects.Count - 1)); i = (i + 1)) {
                Locators[i] = ObjectRepresentationProvider.LocatorForIObject(objects[i]);
            }
            SystemPersistenceHandler.FetchLinksWithObjects(Locators, memberName);
        }
        
        public Eco.UmlRt.IEcoTypeSystem TypeSystem {
            get {
            return BoldSystemTypeInfo;
        }
        }
        
        /// <summary>
        /// Adds one message, taken from the resource key sCannotValidateRunningSystem, to
        /// ModelErrors and still returns true, so callers must inspect ModelErrors rather than the
        /// result.
        /// </summary>
        public bool ValidateModel(StringCollection ModelErrors, Eco.Persistence.Configuration.SqlDatabaseConfig SqlDatabaseConfig) {
            bool Result;
            Result = true;
            ModelErrors.Add(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sCannotValidateRunningSystem"));
            return Result;
        }
        
        /// <summary>
        /// A property is resolved by versioning its owner and looking up the same structural
        /// feature on that version. An object gets the locator TLocatorHelper.AtTime returns for
        /// the version, and any other element is returned unchanged.
        /// </summary>
        public Eco.ObjectRepresentation.IElement GetVersion(int version, Eco.ObjectRepresentation.IElement Element) {
            Eco.ObjectRepresentation.IElement Result;
            if (Element.IsProperty) {
                return ((Eco.ObjectRepresentation.IFeatured)(GetVersion(version, ((Eco.ObjectRepresentation.IProperty)(Element)).Owner))).Properties[((Eco.ObjectRepresentation.IProperty)(Element)).StructuralFeature];
            }
            if ((Element is Eco.ObjectRepresentation.IObject)) {
                Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Loc;
                Loc = TLocatorHelper.AtTime(((Eco.Internal.CoreGate.IDefaultCacheLocatorInternal)(ObjectRepresentationProvider.LocatorForIObject(((Eco.ObjectRepresentation.IObject)(Element))))), version);
                return ObjectRepresentationProvider.IObjectForLocator(((Eco.Cache.Locator)(Loc)));
            }
            Result = Element;
            return Result;
        }
        
        public int VersionAtTime(System.DateTime time) {
            return SystemPersistenceHandler.GetTimestampForTime(time);
        }
        
        public System.DateTime TimeForVersion(int version) {
            return SystemPersistenceHandler.GetTimeForTimestamp(version);
        }
        
        /// <summary>
        /// A property reports its owner's version, and an object reports the Timestamp stored in
        /// its ObjectId; any other element gives -1.
        /// </summary>
        public int ElementVersion(Eco.ObjectRepresentation.IElement element) {
            int Result;
            if (element.IsProperty) {
                return ElementVersion(((Eco.ObjectRepresentation.IProperty)(element)).Owner);
            }
            if ((element is Eco.ObjectRepresentation.IObject)) {
                return TLocatorHelper.GetBoldObjectId(((Eco.Internal.CoreGate.IDefaultCacheLocatorInternal)(ObjectRepresentationProvider.LocatorForIObject(((Eco.ObjectRepresentation.IObject)(element)))))).Timestamp;
            }
            Result = -1;
            return Result;
        }
        
        /// <summary>
        /// Int32.MaxValue makes the live state compare greater than any saved version number.
        /// </summary>
        public int CurrentVersion {
            get {
            return System.Int32.MaxValue;
        }
        }
        
        public int MaxSavedVersion {
            get {
            return SystemPersistenceHandler.TimeStampOfLatestUpdate;
        }
        }
        
        /// <summary>
        /// Synchronized methods lock on this instance, so the getters, setters and add/remove
        /// methods of both handler slots run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal Eco.Cache.ValueChangedDelegate GetValueChangedHandler() {
            return valueChangedHandler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void SetValueChangedHandler(Eco.Cache.ValueChangedDelegate handler) {
            valueChangedHandler = handler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal void AddValueChanged(Eco.Cache.ValueChangedDelegate handler) {
            this.SetValueChangedHandler(handler);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal void RemoveValueChanged(Eco.Cache.ValueChangedDelegate handler) {
            if ((this.GetValueChangedHandler() == handler)) {
                this.SetValueChangedHandler(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal Eco.Cache.ExistenceChangedDelegate GetExistenceChangedHandler() {
            return existenceChangedHandler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void SetExistenceChangedHandler(Eco.Cache.ExistenceChangedDelegate handler) {
            existenceChangedHandler = handler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal void AddExistenceChanged(Eco.Cache.ExistenceChangedDelegate handler) {
            this.SetExistenceChangedHandler(handler);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal void RemoveExistenceChanged(Eco.Cache.ExistenceChangedDelegate handler) {
            if ((this.GetExistenceChangedHandler() == handler)) {
                this.SetExistenceChangedHandler(null);
            }
        }

        /// <summary>
        /// The spaces are created in StartTransactionx and set to null by the outermost commit, the
        /// outermost rollback and deactivation, so this is true only between those points.
        /// </summary>
        internal bool HasRollbackSpace() {
            return (freeStandingValues != null);
        }
        
        /// <summary>
        /// Captures a member's contents so that a rollback can restore them. If nothing has been
        /// saved for the member yet, its current contents are copied into freeStandingValues. If
        /// the saved value is Invalid, the current contents are copied into freeStandingOldValues,
        /// but only once. A valid saved value is never overwritten, so the first captured contents
        /// win.
        /// </summary>
        internal void SaveMemberUndo(TBoldObject BoldObj, TBoldMember Member) {
            int Index;
            if (HasRollbackSpace()) {
                Index = Member.StructuralFeature.EcoStructuralFeature.IndexInAllStructuralFeatures;
                TBoldFreeStandingObjectContents OldObj;
                IBoldValue B;
                OldObj = Eco.Internal.Units.BoldSystem.GetFreeStandingContents(BoldObj, freeStandingValues);
                B = OldObj.get_ValueByIndex(Member.StructuralFeature.EcoStructuralFeature.IndexInAllStructuralFeatures);
                if ((B != null)) {
                    if ((B.BoldPersistenceState == Eco.Cache.PersistenceState.Invalid)) {
                        OldObj = Eco.Internal.Units.BoldSystem.GetFreeStandingContents(BoldObj, freeStandingOldValues);
                        if ((OldObj.get_ValueByIndex(Index) == null)) {
                            // bdepContents reads the member's stored contents. EnsureMemberByType
                            // creates a slot of the matching boxed type so that AssignContent has
                            // somewhere to copy into.
                            IBoldValue value = BoldObj.get_BoldMemberIValue(Index, TBoldDomainElementProxyMode.bdepContents);
                            OldObj.EnsureMemberByType(Index, value.BoxedType).AssignContent(value);
                        }
                    }
                }
                else {
                    IBoldValue value = BoldObj.get_BoldMemberIValue(Index, TBoldDomainElementProxyMode.bdepContents);
                    OldObj.EnsureMemberByType(Index, value.BoxedType).AssignContent(value);
                }
            }
        }
        
        internal void SaveObjectUndo(TBoldObject BoldObj) {
            if (HasRollbackSpace()) {
                TBoldFreeStandingObjectContents OldObj;
                OldObj = Eco.Internal.Units.BoldSystem.GetFreeStandingContents(BoldObj, freeStandingValues);
            }
        }
        
        /// <summary>
        /// Objects that are Modified or Existing are refused with an exception. While destruction
        /// is delayed, other objects are queued; otherwise their locator is removed from Locators.
        /// </summary>
        internal void DestroyObject(TBoldObject BoldObj) {
            if (((BoldObj.BoldPersistenceState == Eco.Cache.PersistenceState.Modified) 
                        || (BoldObj.BoldExistenceState == Eco.Cache.ExistenceState.Existing))) {
                throw new EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sObjectNotDestroyable"), new object[] {
                            this.GetType().Name}, EcoExceptionFlags.None);
            }
            // Queued objects are checked again in AllowObjectDestruction, so one that became
            // Existing or Modified in the meantime is skipped there rather than raising this
            // exception.
            if ((delayDestructionCount > 0)) {
                pendingDestructions.Add(BoldObj);
                return;
            }
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal BoldLocatorInternal;
            BoldLocatorInternal = BoldObj.BoldObjectLocator;
            Locators.Remove(BoldLocatorInternal);
        }
        
        /// <summary>
        /// Returns the known locator or creates one and reports a new object to the extent handler.
        /// The extentHandler field is used directly, so the extent handler must already exist, for
        /// example through the ExtentHandler property or by setting Active.
        /// </summary>
        internal Eco.Internal.CoreGate.IDefaultCacheLocatorInternal GetOrCreateLocator(Eco.DataRepresentation.ObjectId Id) {
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Result;
            Result = Locators[Id];
            if ((Result == null)) {
                Result = TLocatorHelper.CreateWithObjectId(this, Id);
                extentHandler.ObjectCreated(ObjectRepresentationProvider.IObjectForLocator(((Eco.Cache.Locator)(Result))));
            }
            return Result;
        }
        
        /// <summary>
        /// The InDirtyList flag makes this and MarkDirty idempotent: repeated calls do not touch
        /// the handler twice. Objects that are not persistent are never added to or removed from
        /// the dirty list.
        /// </summary>
        internal void MarkClean(TBoldObject BoldObj) {
            if ((BoldObj.GetInDirtyList() && BoldObj.BoldPersistent)) {
                dirtyListHandler.RemoveDirtyObject(ObjectRepresentationProvider.IObjectForLocator(((Eco.Cache.Locator)(BoldObj.BoldObjectLocator))));
                BoldObj.SetInDirtyList(false);
            }
        }
        
        internal void MarkDirty(TBoldObject BoldObj) {
            if ((BoldObj.BoldPersistent && !BoldObj.GetInDirtyList())) {
                dirtyListHandler.AddDirtyObject(ObjectRepresentationProvider.IObjectForLocator(((Eco.Cache.Locator)(BoldObj.BoldObjectLocator))));
                BoldObj.SetInDirtyList(true);
            }
        }
        
        /// <summary>
        /// Forwards to InvalidateDirtyList and leaves the object's InDirtyList flag as it is.
        /// </summary>
        internal void RemoveDirtyObject(Eco.ObjectRepresentation.IObject obj) {
            dirtyListHandler.InvalidateDirtyList(obj);
        }
        
        /// <summary>
        /// Each call builds a new ProxiedValueSpace, so get_AsIBoldvalueSpace returns a fresh
        /// instance every time; the same holds for AsIEcoCacheSpace and CreateCacheSpace.
        /// </summary>
        internal IBoldValueSpace CreateValueSpace(TBoldDomainElementProxyMode Mode) {
            return new ProxiedValueSpace(this, Mode);
        }
        
        internal Eco.Cache.ICache CreateCacheSpace() {
            return new ObjectCache(this);
        }
        
        /// <summary>
        /// The undo handler is created on first use; the UndoHandler property and commit reach it
        /// through here.
        /// </summary>
        internal TBoldAbstractUndoHandler EnsureUndoHandler() {
            if ((undoHandler == null)) {
                undoHandler = new TBoldUndoHandler(this);
            }
            return undoHandler;
        }
        
        /// <summary>
        /// Creates only the locator list, the pending-destruction list and the lock and dirty-list
        /// handlers. Type info, the persistence handler, the representation provider and the object
        /// factory are assigned afterwards.
        /// </summary>
        public TBoldSystem() : 
                base() {
            locators = new TBoldSystemLocatorList();
            pendingDestructions = new System.Collections.ArrayList();
            optimisticLockHandler = new TBoldOptimisticLockHandler(this);
            dirtyListHandler = new TBoldDirtyListHandler(this);
        }
        
        /// <summary>
        /// Raises an exception while a transaction is open or while rollback space is still held.
        /// </summary>
        public void EnsureCanDestroy() {
            if (InTransaction()) {
                throw new EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sSystemDestroyInTransaction"), new object[] {
                            this.GetType().Name, transactionNesting, BoldSystemTypeInfo.ExpressionName}, EcoExceptionFlags.None);
            }
            if (HasRollbackSpace()) {
                throw new EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sSystemDestroyRollbackExists"), new object[] {
                            this.GetType().Name, BoldSystemTypeInfo.ExpressionName}, EcoExceptionFlags.None);
            }
        }
        
        /// <summary>
        /// Must match an earlier DelayObjectDestruction; with the count already at 0 it raises an
        /// exception. Example: after two delays, a destroy of X is queued; the first Allow leaves
        /// the count at 1 and X queued; the second brings it to 0, destroys X unless it is Existing
        /// or Modified, and clears the queue.
        /// </summary>
        public void AllowObjectDestruction() {
            TBoldObject BoldObj;
            int i;
            if ((delayDestructionCount <= 0)) {
                throw new EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sAllowObjectDestructionMatchingCallMissing"), new object[] {
                            this.GetType().Name}, EcoExceptionFlags.None);
            }
            delayDestructionCount = (delayDestructionCount - 1);
            if ((delayDestructionCount == 0)) {
                for (i = 0; (i <= (pendingDestructions.Count - 1)); i = (i + 1)) {
                    BoldObj = ((Eco.Internal.TBoldObject)(pendingDestructions[i]));
                    if (((BoldObj.BoldPersistenceState != Eco.Cache.PersistenceState.Modified) 
                                && (BoldObj.BoldExistenceState != Eco.Cache.ExistenceState.Existing))) {
                        // The count is 0 here, so DestroyObject acts at once instead of
                        // re-queuing.
                        DestroyObject(BoldObj);
                    }
                }
                pendingDestructions.Clear();
            }
        }
        
        /// <summary>
        /// An inner commit only decrements the depth. At the outermost level, a pending rollback
        /// request makes it throw InvalidOperationException with the depth still 1, so the caller
        /// must roll back. Otherwise it turns the captured values into undo records, drops both
        /// spaces, decrements, and releases the destruction delay taken in StartTransactionx.
        /// </summary>
        public void CommitTransaction() {
            if (!InTransaction()) {
                throw new EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sCommitTransactionNotStarted"), new object[] {
                            this.GetType().Name}, EcoExceptionFlags.None);
            }
            if ((transactionNesting == 1)) {
                if ((transactionRollbackRequested == false)) {
                    // When UndoState is not 0, no undo records are made and the captured values
                    // are simply discarded.
                    if ((((TBoldUndoHandler)(UndoHandler)).UndoState == 0)) {
                        RecordUndo(this);
                    }
                    freeStandingValues = null;
                    freeStandingOldValues = null;
                    // The depth reaches 0 before destruction is allowed, so InTransaction is
                    // already false while queued objects are destroyed.
                    transactionNesting = (transactionNesting - 1);
                    AllowObjectDestruction();
                    return;
                }

                throw new System.InvalidOperationException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sTransactionNotAllowedToCommit"));
            }
            transactionNesting = (transactionNesting - 1);
        }
        
        /// <summary>
        /// The class is found by using the id's ClassId as an index into TopSortedClasses. An
        /// object already loaded on the locator is reused; otherwise one is recreated on that
        /// locator.
        /// </summary>
        public TBoldObject CreateExistingObjectByID(Eco.DataRepresentation.ObjectId BoldObjectID) {
            TBoldClassTypeInfo Cti;
            TBoldObject Result;
            Cti = BoldSystemTypeInfo.TopSortedClasses[BoldObjectID.ClassId];
            Eco.Internal.CoreGate.IDefaultCacheLocatorInternal Loc;
            Loc = this[BoldObjectID];
            Result = ((TBoldObject)(TLocatorHelper.GetBoldObject(Loc)));
            if ((Result == null)) {
                Result = TBoldObject.ReCreateByTypeInfo(Cti, Loc);
            }
            return Result;
        }
        
        /// <summary>
        /// Creates a new object of the class with the given expression name and raises an exception
        /// when no class matches; Persistent defaults to true.
        /// </summary>
        public TBoldObject CreateNewObjectByExpressionName(string ExpressionName, bool Persistent = true) {
            TBoldClassTypeInfo Cti;
            TBoldObject Result;
            Cti = BoldSystemTypeInfo.get_ClassTypeInfoByExpressionName(ExpressionName);
            if ((Cti != null)) {
                Result = TBoldObject.CreateByTypeInfo(Cti, this, Persistent);
            }
            else {
                throw new EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sCreateByExpressionClassNotFound"), new object[] {
                            this.GetType().Name, ExpressionName}, EcoExceptionFlags.None);
            }
            return Result;
        }
        
        public void DelayObjectDestruction() {
            delayDestructionCount = (delayDestructionCount + 1);
        }
        
        /// <summary>
        /// Depth 0 means no transaction; any other value means at least one is open.
        /// </summary>
        public bool InTransaction() {
            return (transactionNesting != 0);
        }
        
        /// <summary>
        /// At the outermost level the captured values are reapplied, destruction is released and
        /// any inner rollback request is cleared. At an inner level only the request flag is set,
        /// so the outermost commit will fail. Example: Start, Start, Rollback gives depth 1 with
        /// the flag set; Commit then throws, and Rollback restores the values and ends at depth 0.
        /// </summary>
        public void RollbackTransaction() {
            TBoldFreeStandingValueSpace Cache;
            if (!InTransaction()) {
                throw new EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sRollbackTransactionNotStarted"), new object[] {
                            this.GetType().Name}, EcoExceptionFlags.None);
            }
            if ((transactionNesting == 1)) {
                // The fields are cleared before the values are applied, so HasRollbackSpace is
                // false during ApplyValueSpace and SaveMemberUndo records nothing while the
                // rollback writes values back.
                Cache = freeStandingValues;
                freeStandingValues = null;
                freeStandingOldValues = null;
                get_AsIBoldvalueSpace(TBoldDomainElementProxyMode.bdepContents).ApplyValueSpace(Cache, false);
                AllowObjectDestruction();
                transactionRollbackRequested = false;
            }
            else {
                transactionRollbackRequested = true;
            }
            transactionNesting = (transactionNesting - 1);
        }
        
        /// <summary>
        /// Only the outermost start creates the value spaces and delays destruction; nested starts
        /// just deepen the nesting.
        /// </summary>
        public void StartTransactionx() {
            if (!InTransaction()) {
                freeStandingValues = new TBoldFreeStandingValueSpace();
                freeStandingOldValues = new TBoldFreeStandingValueSpace();
                DelayObjectDestruction();
            }
            transactionNesting = (transactionNesting + 1);
        }
        
        /// <summary>
        /// Any exception from the commit, such as the one raised when an inner rollback was
        /// requested, leads to a rollback and a false result.
        /// </summary>
        public bool TryCommitTransaction() {
            bool Result;
            try {
                CommitTransaction();
                Result = true;
            }
            catch (System.Exception) {
                RollbackTransaction();
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// Deleted objects are kept, because RemoveDeletedObjects is false. The indexer creates a
        /// locator for each id not yet known, and list order follows the id list.
        /// </summary>
        public Eco.ObjectRepresentation.IObjectList IdListToIObjectList(Eco.DataRepresentation.ObjectIdList ObjectIdList) {
            Eco.ObjectRepresentation.IObjectList Result;
            int i;
            Result = VariableFactoryService.CreateUntypedObjectList(false);
            Result.RemoveDeletedObjects = false;
            for (i = 0; (i <= (ObjectIdList.Count - 1)); i = (i + 1)) {
                Result.Add(ObjectRepresentationProvider.IObjectForLocator(((Eco.Cache.Locator)(this[ObjectIdList[i]]))));
            }
            return Result;
        }
        
        /// <summary>
        /// Same as the untyped overload, but the list is created as the sequence type of class c.
        /// </summary>
        public Eco.ObjectRepresentation.IObjectList IdListToIObjectList(Eco.DataRepresentation.ObjectIdList ObjectIdList, Eco.UmlRt.IClass c) {
            Eco.ObjectRepresentation.IObjectList Result;
            int i;
            Result = ((Eco.ObjectRepresentation.IObjectList)(VariableFactoryService.CreateVariable(((Eco.UmlRt.IClassifier)(c.CollectionType.CollectionKinds.SequenceType)))));
            Result.RemoveDeletedObjects = false;
            for (i = 0; (i <= (ObjectIdList.Count - 1)); i = (i + 1)) {
                Result.Add(ObjectRepresentationProvider.IObjectForLocator(((Eco.Cache.Locator)(this[ObjectIdList[i]]))));
            }
            return Result;
        }
        
        /// <summary>
        /// Each element is converted with as, and items are added in enumeration order.
        /// </summary>
        public Eco.ObjectRepresentation.IObjectList LocatorCollectionToIObjectList(ICollection Locators) {
            Eco.Cache.Locator curLoc;
            Eco.ObjectRepresentation.IObjectList Result;
            Result = VariableFactoryService.CreateUntypedObjectList(false);
            Result.RemoveDeletedObjects = false;
            foreach (object curLoc2 in Locators) {
                curLoc = curLoc2 as Eco.Cache.Locator;
                Result.Add(ObjectRepresentationProvider.IObjectForLocator(curLoc));
            }
            return Result;
        }
        
        [BrowsableAttribute(false)]
        public TBoldSystemTypeInfo BoldSystemTypeInfo {
            get {
                return typeInfo;
            }
            set {
                typeInfo = value;
            }
        }
        
        /// <summary>
        /// Reading this indexer creates a locator for an unknown id, so it also adds to Locators
        /// and reports to the extent handler.
        /// </summary>
        [IndexerName("EnsuredLocatorByID")]
        [BrowsableAttribute(false)]
        public Eco.Internal.CoreGate.IDefaultCacheLocatorInternal this[Eco.DataRepresentation.ObjectId ObjectID] {
            get {
                return GetOrCreateLocator(ObjectID);
            }
        }
        
        [BrowsableAttribute(false)]
        public TBoldSystemLocatorList Locators {
            get {
                return locators;
            }
        }
        
        [BrowsableAttribute(false)]
        public TBoldAbstractOptimisticLockHandler OptimisticLockHandler {
            get {
                return optimisticLockHandler;
            }
        }
        
        /// <summary>
        /// The setter also gives the new factory a back-reference to this system; null is stored
        /// without one.
        /// </summary>
        [BrowsableAttribute(false)]
        public TBoldAbstractRegionFactory RegionFactory {
            get {
                return regionFactory;
            }
            set {
                regionFactory = value;
                if ((regionFactory != null)) {
                    regionFactory.boldSystem = this;
                }
            }
        }
        
        [SpecialName]
        public IBoldValueSpace get_AsIBoldvalueSpace(TBoldDomainElementProxyMode Mode) {
            return CreateValueSpace(Mode);
        }
        
        [BrowsableAttribute(false)]
        public Eco.Cache.ICache AsIEcoCacheSpace {
            get {
                return CreateCacheSpace();
            }
        }
        
        /// <summary>
        /// Reading this creates the undo handler when none exists, unlike the undoHandler field
        /// used in UpdateDatabaseWithList.
        /// </summary>
        [BrowsableAttribute(false)]
        public TBoldAbstractUndoHandler UndoHandler {
            get {
                return EnsureUndoHandler();
            }
        }
        
        [BrowsableAttribute(false)]
        public int TransactionNesting {
            get {
                return transactionNesting;
            }
        }
        
        [BrowsableAttribute(false)]
        public Eco.Services.IExtentService ExtentService {
            get {
                return ExtentHandler;
            }
        }
        
        [BrowsableAttribute(false)]
        public Eco.Services.IDirtyListService DirtyListService {
            get {
                return dirtyListHandler;
            }
        }
        
        [BrowsableAttribute(false)]
        public Eco.Services.IVariableFactoryService VariableFactoryService {
            get {
                return BoldSystemTypeInfo.VariableFactoryService;
            }
        }
        
        [BrowsableAttribute(false)]
        public bool OptimisticLocking {
            get {
                return optimisticLocking;
            }
            set {
                optimisticLocking = value;
            }
        }
        
        /// <summary>
        /// True only when both the model type info and the persistence handler are persistent.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool BoldPersistent {
            get {
                return (BoldSystemTypeInfo.Persistent 
                            && SystemPersistenceHandler.Persistent);
            }
        }
        
        [BrowsableAttribute(false)]
        public bool UpdateWholeObjects {
            get {
                return updateWholeObjects;
            }
            set {
                updateWholeObjects = value;
            }
        }
        
        /// <summary>
        /// Created on first read; deactivation sets it to null, so the next read builds a new one.
        /// </summary>
        [BrowsableAttribute(false)]
        public TBoldAbstractOldValueHandler OldValueHandler {
            get {
                if ((oldValueHandler == null)) {
                    oldValueHandler = new TBoldOldValueHandler();
                }
                return oldValueHandler;
            }
        }
        
        [BrowsableAttribute(false)]
        public TBoldAbstractSystemPersistenceHandler SystemPersistenceHandler {
            get {
                return persistenceHandler;
            }
            set {
                persistenceHandler = value;
            }
        }
        
        [BrowsableAttribute(false)]
        public Eco.Framework.IObjectRepresentationProvider ObjectRepresentationProvider {
            get {
                return objectRepresentationProvider;
            }
            set {
                objectRepresentationProvider = value;
            }
        }
        
        [BrowsableAttribute(false)]
        public Eco.Internal.CoreGate.AbstractDefaultCacheLocatorFactory LocatorFactory {
            get {
                return locatorFactory;
            }
            set {
                locatorFactory = value;
            }
        }
        
        /// <summary>
        /// Built on first read from the type info, a new cache space, the dirty-list handler and
        /// objectFactory, so these must be set beforehand. Deactivation does not reset it.
        /// </summary>
        [BrowsableAttribute(false)]
        public AbstractExtentServiceImpl ExtentHandler {
            get {
                if ((extentHandler == null)) {
                    extentHandler = new CacheExtentService(BoldSystemTypeInfo, this, AsIEcoCacheSpace, dirtyListHandler, objectFactory);
                }
                return extentHandler;
            }
        }
        
        [BrowsableAttribute(false)]
        public Eco.Services.IObjectFactoryService ObjectFactory {
            get {
                return objectFactory;
            }
            set {
                objectFactory = value;
            }
        }
        
        /// <summary>
        /// Only a change from true to false resets state: pending destructions, locators,
        /// transaction spaces and depth, the rollback flag, the version counter and the old-value
        /// handler. It also undoes every undo entry and clears all undo blocks. In every case the
        /// flag is then passed to the extent and dirty-list handlers; reading ExtentHandler here
        /// creates the extent handler if needed.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool Active {
            set {
                if (((value != active) 
                            && (value == false))) {
                    delayDestructionCount = 0;
                    pendingDestructions.Clear();
                    locators = new TBoldSystemLocatorList();
                    freeStandingValues = null;
                    freeStandingOldValues = null;
                    transactionNesting = 0;
                    transactionRollbackRequested = false;
                    versionCounter = 0;
                    oldValueHandler = null;
                    Eco.Services.IUndoService undoService;
                    undoService = ((Eco.Services.IUndoService)(UndoHandler));
                    // The loop ends only when UndoLatest has removed entries until UndoList is
                    // empty.
                    while ((undoService.UndoList.Count > 0)) {
                        undoService.UndoLatest();
                    }
                    undoService.ClearAllUndoBlocks();
                }
                active = value;
                ExtentHandler.Active = value;
                dirtyListHandler.Active = value;
            }
            get {
                return active;
            }
        }
        
        [BrowsableAttribute(false)]
        public Eco.ObjectRepresentation.IEcoServiceProvider EcoServiceProvider {
            get {
                return ecoServiceProvider;
            }
            set {
                ecoServiceProvider = value;
            }
        }
        
        [BrowsableAttribute(false)]
        public Eco.Framework.IChangeHandler ChangeHandler {
            get {
                return changeHandler;
            }
            set {
                changeHandler = value;
            }
        }
        
        /// <summary>
        /// This and the members that follow forward object-helper operations to TObjectHelper,
        /// passing this instance or the class reference.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// The static helpers take a SystemFactory class reference and cast it to DelphiClassRef
        /// for TObjectHelper.
        /// </summary>
        [TMethodAttribute(4)]
        public static string ClassName(TBoldSystem.SystemFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(((DelphiClassRef)(Self)));
        }
        
        [TMethodAttribute(4)]
        public static bool ClassNameIs(TBoldSystem.SystemFactory Self, string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(((DelphiClassRef)(Self)), Name);
        }
        
        [TMethodAttribute(4)]
        [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(TBoldSystem.SystemFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(((DelphiClassRef)(Self)));
        }
        
        [TMethodAttribute(4)]
        public static System.Type ClassInfo(TBoldSystem.SystemFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(((DelphiClassRef)(Self)));
        }
        
        [TMethodAttribute(4)]
        public static bool InheritsFrom(TBoldSystem.SystemFactory Self, DelphiClassRef AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(((DelphiClassRef)(Self)), AClass);
        }
        
        [TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(TBoldSystem.SystemFactory Self, string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(((DelphiClassRef)(Self)), AName);
        }
        
        [TMethodAttribute(4)]
        public static string MethodName(TBoldSystem.SystemFactory Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(((DelphiClassRef)(Self)), ACode);
        }
        
        public object FieldAddress(string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// True only for an object reference whose controller is a TBoldDirectSingleLinkController
        /// when its current OrderNo differs from the OrderNo of the saved SingleAssociationEnd.
        /// RecordUndo uses this to record a link whose position changed even when IsEqualToValue
        /// reports the value as equal.
        /// </summary>
        private static bool IsLinkOrderChanged(IBoldValue Value, TBoldMember Member) {
            return ((Member is TBoldObjectReference) 
                        && ((Member as TBoldObjectReference).GetController() is TBoldDirectSingleLinkController) 
                        && (((SingleAssociationEnd)(Value.BoxedContent)).OrderNo != ((Member as TBoldObjectReference).GetController() as TBoldDirectSingleLinkController).OrderNo));
        }
        
        /// <summary>
        /// Runs the type initializer of Eco.Internal.Units.BoldSystem first, so its static state is
        /// ready before any member of this class uses its helpers.
        /// </summary>
        static TBoldSystem() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
        }
        
        /// <summary>
        /// Runs at the outermost commit, while both value spaces still exist. For each object id
        /// captured in freeStandingValues, it passes the saved object contents to the undo handler,
        /// then each saved member value that differs from the current one. A deleted object also
        /// has its remaining members recorded.
        /// </summary>
        private static void RecordUndo([System.Runtime.InteropServices.In] TBoldSystem ASystem) {
            int j;
            int MemberIndex;
            TBoldObject BoldObj;
            TBoldFreeStandingObjectContents FsObj;
            IBoldValue ov;
            Eco.Internal.TBoldMember bm;
            bool ObjIsDeleted;
            SingleAssociationEnd BoldSAE;
            Eco.DataRepresentation.ObjectIdList Ids;
            Ids = new Eco.DataRepresentation.ObjectIdList();
            BoldSAE = null;
            // The id list is filled with every object that has captured contents; the false
            // argument is passed through as is.
            ASystem.freeStandingValues.AllObjectIds(Ids, false);
            for (j = 0; (j <= (Ids.Count - 1)); j = (j + 1)) {
                FsObj = ASystem.freeStandingValues.GetFSObjectContentsByObjectId(Ids[j]);
                BoldObj = ASystem.Locators.get_ObjectByID(Ids[j]);
                // The flag passed as ObjIsDeleted is true when the saved contents were NotCreated
                // and the object is now either Current and Existing or Modified and Deleted.
                if (((((BoldObj.BoldPersistenceState == Eco.Cache.PersistenceState.Current) 
                            && (BoldObj.BoldExistenceState == Eco.Cache.ExistenceState.Existing)) 
                            || ((BoldObj.BoldPersistenceState == Eco.Cache.PersistenceState.Modified) 
                            && (BoldObj.BoldExistenceState == Eco.Cache.ExistenceState.Deleted))) 
                            && (FsObj.BoldExistenceState == Eco.Cache.ExistenceState.NotCreated))) {
                    ObjIsDeleted = true;
                }
                else {
                    ObjIsDeleted = false;
                }
                ASystem.UndoHandler.HandleObject(FsObj, ObjIsDeleted);
                // Only members with a saved value, a true result from the object's indexer and
                // StoreInUndo are considered. A value is recorded when IsEqualToValue reports a
                // difference or when the link order changed.
                for (MemberIndex = 0; (MemberIndex <= (FsObj.MemberCount - 1)); MemberIndex = (MemberIndex + 1)) {
                    ov = FsObj.get_ValueByIndex(MemberIndex);
                    if (((ov != null) 
                                && (BoldObj[MemberIndex] && BoldObj.get_BoldMembers(MemberIndex).StoreInUndo()))) {
                        bm = BoldObj.get_BoldMembers(MemberIndex);
                        // An Invalid saved association end that carries an Id is replaced by the
                        // copy in freeStandingOldValues that SaveMemberUndo made. That lookup may
                        // yield null, and the member is then skipped.
                        if ((ov.BoldPersistenceState == Eco.Cache.PersistenceState.Invalid)) {
                            if ((ov.BoxedContent is SingleAssociationEnd)) {
                                BoldSAE = ((SingleAssociationEnd)(ov.BoxedContent));
                            }
                            if (((BoldSAE != null) 
                                        && (BoldSAE.Id != null))) {
                                ov = Eco.Internal.Units.BoldSystem.GetBoldValueByObjectId(ASystem.freeStandingOldValues, Ids[j], MemberIndex);
                            }
                        }
                        if ((ov != null)) {
                            if (((bm.IsEqualToValue(BoldObj, ov) == false) 
                                        || IsLinkOrderChanged(ov, bm))) {
                                ASystem.UndoHandler.HandleMember(FsObj, MemberIndex, ov);
                            }
                        }
                        ov = null;
                    }
                }
                // For a deleted object, every member that passes the same checks and is not
                // Invalid is recorded with its current contents, so the undo handler receives the
                // object's full remaining values.
                if ((BoldObj.BoldExistenceState == Eco.Cache.ExistenceState.Deleted)) {
                    for (MemberIndex = 0; (MemberIndex <= (BoldObj.BoldMemberCount - 1)); MemberIndex = (MemberIndex + 1)) {
                        if (((BoldObj[MemberIndex] && BoldObj.get_BoldMembers(MemberIndex).StoreInUndo()) 
                                    && (BoldObj.get_BoldMembers(MemberIndex).GetBoldPersistenceState(BoldObj) != Eco.Cache.PersistenceState.Invalid))) {
                            IBoldValue value = BoldObj.get_BoldMemberIValue(MemberIndex, TBoldDomainElementProxyMode.bdepContents);
                            ASystem.UndoHandler.HandleMember(FsObj, MemberIndex, value);
                        }
                    }
                }
            }
        }
    }
}
