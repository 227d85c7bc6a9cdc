/*
 * Exposes a live object system's objects, attribute members and whole cache through the
 * value-space interfaces IBoldObjectContents, IBoldValue and IBoldValueSpace, and tracks which
 * objects are dirty. The proxy classes store only references to the live object, attribute or
 * system and forward each read and write to them, so changes through a proxy land directly in the
 * live system. ProxiedValueSpace walks the system's locators to list ids, hand out contents
 * proxies, create objects by id on demand and copy another value space into the system.
 * TBoldDirtyListHandler keeps an ArrayList of dirty objects filled by AddDirtyObject and
 * RemoveDirtyObject, prunes it lazily after InvalidateDirtyList, and publishes a change event on
 * each of those three calls.
 */
using Eco.Exceptions;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Eco.Cache;
using Eco.DataRepresentation;
using Eco.Internal.CoreGate;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Subscription;
using Elrevia.Delphi;
using Eco.Internal.Units;
using ExistenceState = Eco.Cache.ExistenceState;

namespace Eco.Internal
{
    /// <summary>
    /// Presents one live TBoldObject as IBoldObjectContents. Mode is fixed at construction and is
    /// handed to get_BoldMemberIValue, so every member value produced by this proxy is created in
    /// that mode.
    /// </summary>
    internal class ObjectContentsProxy : IBoldObjectContents
    {
        private TBoldDomainElementProxyMode mode;
        private TBoldObject proxiedObject;
        /// <summary>
        /// Validates before delegating to get_ValueByIndex. An index equal to or above the member
        /// count throws; for example, with 5 members, index 5 throws. A BoxedType that differs from
        /// the member's stream type also throws. A passing call can still return null, because
        /// get_ValueByIndex yields null for some members.
        /// </summary>
        public IBoldValue EnsureMemberByType(int Index, Type BoxedType)
        {
            IBoldValue result;
            if (Index >= GetProxiedObject().BoldMemberCount)
                throw new EcoException(Eco.Internal.Units.BORepresentationConst.sNotEnoughMembersInObject, new object[] { this.GetType().Name, Index }, EcoExceptionFlags.None);
            TBoldMember boldMember = GetProxiedObject().get_BoldMembers(Index);
            if (!(object.Equals(BoxedType, boldMember.StructuralFeature.EcoStructuralFeature.StreamType)))
                throw new EcoException(Eco.Internal.Units.BORepresentationConst.sStreamTypeMismatch, new object[] { this.GetType().Name, boldMember.GetDisplayName(), BoxedType.FullName, boldMember.StructuralFeature.EcoStructuralFeature.StreamType.Name }, EcoExceptionFlags.None);
            result = get_ValueByIndex(Index);
            return result;
        }

        public ExistenceState BoldExistenceState {
            get {
            ExistenceState result;
            result = GetProxiedObject().BoldExistenceState;
            return result;
        }
            set {
            GetProxiedObject().SetBoldExistenceState(value);
        }
        }

        public int BoldMemberCount {
            get {
            int result;
            result = GetProxiedObject().BoldMemberCount;
            return result;
        }
        }

        public PersistenceState BoldPersistenceState {
            get {
            PersistenceState result;
            result = GetProxiedObject().BoldPersistenceState;
            return result;
        }
            set {
            GetProxiedObject().SetBoldPersistenceState(value);
        }
        }

        public string GlobalId {
            get {
            string result;
            result = GetProxiedObject().InternalBoldGetGlobalId();
            return result;
        }
            set {
            GetProxiedObject().SetGlobalId(value);
        }
        }

        public bool IsModified {
            get {
            bool result;
            result = GetProxiedObject().InternalBoldIsModified();
            return result;
        }
        }

        public bool IsReadOnly {
            get {
            bool result;
            result = GetProxiedObject().GetReadOnly();
            return result;
        }
            set {
            GetProxiedObject().SetReadOnly(value);
        }
        }

        public ObjectId ObjectId {
            get {
            ObjectId result;
            // The id is derived from the object's locator on each read rather than stored on the
            // proxy.
            result = TLocatorHelper.GetBoldObjectId(GetProxiedObject().BoldObjectLocator);
            return result;
        }
        }

        public IBoldValue get_ValueByIndex(int I)
        {
            IBoldValue result;
            // A value is returned only if the object is new or the object's bool indexer is true
            // for member I. Otherwise the result is null, and AssignObjectContents treats null as
            // nothing to copy for that member.
            if (GetProxiedObject().BoldObjectIsNew || GetProxiedObject()[I])
                result = GetProxiedObject().get_BoldMemberIValue(I, Mode);
            else
                result = null;
            return result;
        }

        public int TimeStamp {
            get {
            int result;
            result = GetProxiedObject().InternalBoldGetTimeStamp();
            return result;
        }
            set {
            GetProxiedObject().InternalBoldSetTimeStamp(value);
        }
        }






        private TBoldObject GetProxiedObject()
        {
            TBoldObject result;
            result = proxiedObject;
            return result;
        }

        public ObjectContentsProxy(TBoldObject ProxedObject, TBoldDomainElementProxyMode Mode)
        {
            proxiedObject = ProxedObject;
            mode = Mode;
        }

        [Browsable(false)]
        public TBoldDomainElementProxyMode Mode
        {
            get
            {
                TBoldDomainElementProxyMode result;
                result = mode;
                return result;
            }
        }
    }

    /// <summary>
    /// Holds the dirty list for one TBoldSystem and notifies subscribers through changePublisher
    /// whenever an entry is added, removed or invalidated.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public class TBoldDirtyListHandler : IDirtyListService
    {
        public bool fActive;
        private TBoldSystem boldSystem;
        private ArrayList dirtyObjects;
        private bool needsRefresh;
        private Publisher changePublisher;

        public IObjectList AllDirtyObjects()
        {
            int lastIndex;
            IObjectList result;
            IObjectList iObjectList = boldSystem.VariableFactoryService.CreateUntypedObjectList(false);
            int firstIndex = 0;
            // GetDirtyList is called here before Count is read, so any pending prune runs first.
            // The later calls inside the loop find needsRefresh already false and return the same
            // list without pruning again.
            lastIndex = GetDirtyList().Count - 1;
            for (int i = firstIndex; i <= lastIndex; i++)
                iObjectList.Add(((IObject)(GetDirtyList()[i])));
            // The caller receives the result of CloneValue(true) on the newly built list, not the
            // handler's internal ArrayList.
            result = (IObjectList)iObjectList.CloneValue(true);
            return result;
        }

        public bool HasDirtyObjects()
        {
            bool result;
            // Goes through GetDirtyList, so objects that stopped being dirty since the last
            // invalidation are pruned before the count is taken.
            result = GetDirtyList().Count > 0;
            return result;
        }

        public void Subscribe(ISubscriber subscriber)
        {
            changePublisher.AddSubscription(subscriber);
        }

        private ArrayList GetDirtyList()
        {
            int I;
            TBoldObject BoldObject;
            ArrayList result;
            // Pruning is deferred until the list is next read, so InvalidateDirtyList itself stays
            // cheap.
            if (needsRefresh)
            {
                for (I = 0; I <= dirtyObjects.Count - 1;)
                {
                    BoldObject = TLocatorHelper.GetBoldObject((IDefaultCacheLocatorInternal)(boldSystem.ObjectRepresentationProvider.LocatorForIObject((dirtyObjects[I] as IObject))));
                    if (!(BoldObject.BoldDirty))
                        boldSystem.MarkClean(BoldObject);
                    else
                        I++;
                }
                needsRefresh = false;
            }
            result = dirtyObjects;
            return result;
        }

        internal void AddDirtyObject(IObject BoldObject)
        {
            // ArrayList.Add does not check for duplicates, so adding the same object twice stores
            // it twice.
            dirtyObjects.Add(BoldObject);
            changePublisher.Send(this, new ElementChangedEventArgs(BoldObject));
        }

        internal void RemoveDirtyObject(IObject BoldObject)
        {
            // ArrayList.Remove drops only the first matching entry and does nothing if the object
            // is absent. The change event is sent in either case.
            dirtyObjects.Remove(BoldObject);
            changePublisher.Send(this, new ElementChangedEventArgs(BoldObject));
        }

        internal void InvalidateDirtyList(IObject BoldObject)
        {
            // Only sets the flag. Which objects are still dirty is decided on the next
            // GetDirtyList call.
            needsRefresh = true;
            changePublisher.Send(this, new ElementChangedEventArgs(BoldObject));
        }

        public TBoldDirtyListHandler(TBoldSystem system)
        {
            boldSystem = system;
            dirtyObjects = new ArrayList();
            needsRefresh = false;
            changePublisher = new Publisher();
        }

        [Browsable(false)]
        public bool Active
        {
            get
            {
                bool result;
                result = fActive;
                return result;
            }
            set 
            {
                // The list is reset only on a true-to-false change. The list, the pending-refresh
                // flag and the publisher are all replaced, so existing subscribers stop receiving
                // events. Setting true, or setting the current value again, only stores the value.
                if (value != fActive && (!(value)))
                {
                    dirtyObjects = new ArrayList();
                    needsRefresh = false;
                    changePublisher = new Publisher();
                }
                fActive = value;
            }
        }
    }

    /// <summary>
    /// Presents one attribute of one object as IBoldValue. The owning object is kept because the
    /// attribute's content setter and its persistence-state calls all take that object as an
    /// argument.
    /// </summary>
    internal class AttributeValueProxy : IBoldValue
    {
        private TBoldAttribute proxiedAttribute;
        private TBoldObject owningObject;
        public object BoxedContent {
            get {
            object result;
            result = ProxedAttribute.Content;
            return result;
        }
            set {
            ProxedAttribute.SetBoxedContent(GetOwningObject(), value);
        }
        }


        /// <summary>
        /// Persistence state is copied after the content, so the final state is the source's,
        /// whatever the content assignment set.
        /// </summary>
        public void AssignContent(IBoldValue Source)
        {
            AssignContentValue(Source);
            ProxedAttribute.SetBoldPersistenceState(GetOwningObject(), Source.BoldPersistenceState);
        }

        public virtual Type BoxedType {
            get {
            Type result;
            result = ProxedAttribute.UMLType.ObjectType;
            return result;
        }
        }

        public PersistenceState BoldPersistenceState {
            get {
            PersistenceState result;
            result = ProxedAttribute.GetBoldPersistenceState(GetOwningObject());
            return result;
        }
            set {
            ProxedAttribute.SetBoldPersistenceState(GetOwningObject(), value);
        }
        }


        protected void AssignContentValue(IBoldValue Source)
        {
            // Goes through the BoxedContent setter, so the write reaches the attribute via
            // SetBoxedContent with the owning object.
            BoxedContent = Source.BoxedContent;
        }

        private TBoldObject GetOwningObject()
        {
            TBoldObject result;
            result = owningObject;
            return result;
        }

        protected TBoldAttribute ProxedAttribute
        {
            get
            {
                TBoldAttribute result;
                result = proxiedAttribute;
                return result;
            }
        }

        public AttributeValueProxy(TBoldAttribute ProxedAttribute, TBoldObject OwningObject, TBoldDomainElementProxyMode Mode)
        {
            owningObject = OwningObject;
            proxiedAttribute = ProxedAttribute;
        }
    }

    /// <summary>
    /// Presents a whole TBoldSystem as IBoldValueSpace, reading its locator table and creating
    /// objects by id when asked. Contents proxies it hands out use the Mode given at construction.
    /// </summary>
    internal class ProxiedValueSpace : IBoldValueSpace
    {
        private TBoldDomainElementProxyMode mode;
        private TBoldSystem proxiedSystem;
        public void AllObjectIds(ObjectIdList resultList, bool OnlyLoaded)
        {
            IDefaultCacheLocatorInternal CacheLocator;
            // Appends to resultList without clearing it. With OnlyLoaded false, every locator's id
            // is added; with true, only locators that currently resolve to an object are added.
            foreach (object objTemp in (IEnumerable)GetProxiedSystem().Locators.GetLocators())
            {
                CacheLocator = objTemp as IDefaultCacheLocatorInternal;
                if ((!(OnlyLoaded)) ||
                    (TLocatorHelper.GetBoldObject(CacheLocator) != null))
                    resultList.Add(TLocatorHelper.GetBoldObjectId(CacheLocator));
            }
        }

        public void ApplytranslationList(IdTranslationList IdTranslationList)
        {
            IEnumerator enumerator;
            ObjectId OldId;
            IDefaultCacheLocatorInternal Locator;
            enumerator = IdTranslationList.OldIds.GetEnumerator();
            while (enumerator.MoveNext())
            {
                OldId = enumerator.Current as ObjectId;
                Locator = GetProxiedSystem().Locators[OldId];
                // Old ids that have no locator in this system are skipped.
                if (Locator != null)
                    GetProxiedSystem().Locators.UpdateID(Locator, IdTranslationList.TranslateToNewId(OldId), false);
            }
            // The undo handler and the old-value store are translated after the locators, so all
            // three refer to objects by the same new ids.
            GetProxiedSystem().UndoHandler.ApplytranslationList(IdTranslationList);
            GetProxiedSystem().OldValueHandler.OldValues.ApplyTranslationList(IdTranslationList);
        }

        public void ApplyValueSpace(IBoldValueSpace ValueSpace, bool IgnorePersistenceState)
        {
            ObjectIdList ObjectIdList = new ObjectIdList();
            try
            {
                // Passing true requests only the source's loaded objects, which are the only ones
                // with contents to copy.
                ValueSpace.AllObjectIds(ObjectIdList, true);
                int firstIndex;
                int lastIndex;
                TBoldObject ProxedObject;
                ObjectId ObjectId;
                firstIndex = 0;
                lastIndex = ((CollectionBase)(ObjectIdList)).Count - 1;
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    ObjectId = ObjectIdList[i];
                    ProxedObject = GetProxiedSystem().Locators.get_ObjectByID(ObjectId);
                    if (ProxedObject == null)
                        ProxedObject = GetProxiedSystem().CreateExistingObjectByID(ObjectId);
                    AssignObjectContents(ProxedObject, ValueSpace.get_ObjectContentsByObjectId(ObjectId), Mode);
                }
            }
            finally
            {
                {
                    // The temporary id list is freed in finally, so it is released even if
                    // creating or assigning an object throws.
                    TObjectHelper.Free(ObjectIdList);
                }
            }
        }

        public void EnsureObjectContents(ObjectId ObjectId)
        {
            // Creates the object only when none exists for the id, so repeated calls for the same
            // id do nothing further.
            if (GetProxiedSystem().Locators.get_ObjectByID(ObjectId) == null)
                GetProxiedSystem().CreateExistingObjectByID(ObjectId);
        }

        public bool get_HasContentsForId(ObjectId ObjectId)
        {
            bool result;
            result = (GetProxiedSystem().Locators.get_ObjectByID(ObjectId) != null);
            return result;
        }

        public IBoldObjectContents get_ObjectContentsByObjectId(ObjectId ObjectId)
        {
            IDefaultCacheLocatorInternal CacheLocator;
            IBoldObjectContents result;
            CacheLocator = GetProxiedSystem().Locators[ObjectId];
            // Returns null both when no locator exists for the id and when a locator exists but
            // resolves to no object.
            if ((CacheLocator != null) &&
                (TLocatorHelper.GetBoldObject(CacheLocator) != null))
                result = TLocatorHelper.GetBoldObject(CacheLocator).get_AsIBoldObjectContents(Mode);
            else
                result = null;
            return result;
        }

        public IBoldObjectContents get_EnsuredObjectContentsByObjectId(ObjectId ObjectId)
        {
            IBoldObjectContents result;
            result = get_ObjectContentsByObjectId(ObjectId);
            if (result == null)
                result = GetProxiedSystem().CreateExistingObjectByID(ObjectId).get_AsIBoldObjectContents(Mode);
            return result;
        }

        private TBoldSystem GetProxiedSystem()
        {
            TBoldSystem result;
            result = proxiedSystem;
            return result;
        }

        public ProxiedValueSpace(TBoldSystem ProxedSystem, TBoldDomainElementProxyMode Mode)
        {
            proxiedSystem = ProxedSystem;
            mode = Mode;
        }

        [Browsable(false)]
        public TBoldDomainElementProxyMode Mode
        {
            get
            {
                TBoldDomainElementProxyMode result;
                result = mode;
                return result;
            }
        }

        /// <summary>
        /// Sets existence state, then persistence state, then member values. The member loop runs
        /// over the target's member count, and members whose source value is null keep their
        /// current content in the target.
        /// </summary>
        private static void AssignObjectContents(TBoldObject ProxedObject, IBoldObjectContents Contents, TBoldDomainElementProxyMode Mode)
        {
            ProxedObject.SetBoldExistenceState(Contents.BoldExistenceState);
            ProxedObject.SetBoldPersistenceState(Contents.BoldPersistenceState);
            int i;
            int lastMember;
            i = 0;
            lastMember = ProxedObject.BoldMemberCount - 1;
            for (int Member = i; Member <= lastMember; Member++)
            {
                IBoldValue TmpValue = Contents.get_ValueByIndex(Member);
                if (TmpValue != null)
                    ProxedObject.get_BoldMemberIValue(Member, Mode).AssignContent(TmpValue);
            }
        }
    }
}
