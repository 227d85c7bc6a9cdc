/*
 * Adapts a TBoldSystem to the ICache interface, so cache clients work with locators, member
 * indexes and object ids instead of TBoldObject instances. Most per-object methods cast the
 * Locator to IDefaultCacheLocatorInternal and resolve it to its TBoldObject with
 * TLocatorHelper.GetEnsuredBoldObjectWithoutFetching. Member operations then pick the member by
 * index with get_BoldMembers before delegating to it. Id lookups, event subscriptions, destruction
 * and id translation go to the wrapped system and its Locators table, undo handler and old-value
 * handler. The only state is the system reference given to the constructor.
 */
namespace Eco.Internal
{
    using Eco.Cache;
    using Eco.DataRepresentation;
    using Eco.Internal.CoreGate;
    using ExistenceState = Eco.Cache.ExistenceState;
    using Eco.UmlRt;
    using System;

    internal partial class ObjectCache : ICache
    {
        /// <summary>
        /// The wrapped system. ProxedSystem returns this same reference; Contains reads the field
        /// directly and the other members go through ProxedSystem.
        /// </summary>
        internal TBoldSystem BoldSystem;

        /// <summary>
        /// Copies the system's locator collection into a new array sized from Count. For example,
        /// three registered locators give an array of length 3. A negative count is clamped to an
        /// empty array. The result is a snapshot: later changes to the system do not show in it.
        /// </summary>
        public Locator[] GetAllLocators()
        {
            Locator[] array;
            System.Collections.ICollection locators = ProxedSystem.Locators.GetLocators();
            int count = locators.Count;
            int length = count;
            if (count < 0)
            {
                length = 0;
            }
            array = new Locator[length];
            locators.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// For every old id, the locator registered under it is re-keyed to the translated new id,
        /// and old ids with no locator are skipped. Only after that are the undo handler and the
        /// old-value store given the same list, so all three agree on the new ids.
        /// </summary>
        public void ApplyTranslationList(IdTranslationList IdTranslationList)
        {
            System.Collections.IEnumerator enumerator = IdTranslationList.OldIds.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ObjectId id = enumerator.Current as ObjectId;
                IDefaultCacheLocatorInternal defaultCacheLocator = ProxedSystem.Locators[id];
                if (defaultCacheLocator != null)
                {
                    ProxedSystem.Locators.UpdateID(defaultCacheLocator, IdTranslationList.TranslateToNewId(id), false);
                }
            }
            ProxedSystem.UndoHandler.ApplytranslationList(IdTranslationList);
            ProxedSystem.OldValueHandler.OldValues.ApplyTranslationList(IdTranslationList);
        }
        /// <summary>
        /// Returns the exact UML class of the object behind the locator, as given by
        /// TLocatorHelper.
        /// </summary>
        public Eco.UmlRt.IClass GetUmlClass(Locator locator)
        {
            return TLocatorHelper.GetExactBoldType((IDefaultCacheLocatorInternal)locator);
        }

        /// <summary>
        /// Existence and persistence state are read and written on the object resolved through
        /// GetEnsuredBoldObjectWithoutFetching. A locator that is not an
        /// IDefaultCacheLocatorInternal fails the cast.
        /// </summary>
        public void SetExistenceState(Locator locator, ExistenceState value)
        {
            TLocatorHelper.GetEnsuredBoldObjectWithoutFetching((IDefaultCacheLocatorInternal)locator).SetBoldExistenceState(value);
        }

        public ExistenceState GetExistenceState(Locator locator)
        {
            return TLocatorHelper.GetEnsuredBoldObjectWithoutFetching((IDefaultCacheLocatorInternal)locator).BoldExistenceState;
        }

        public void SetPersistenceState(Locator locator, PersistenceState value)
        {
            TLocatorHelper.GetEnsuredBoldObjectWithoutFetching((IDefaultCacheLocatorInternal)locator).SetBoldPersistenceState(value);
        }

        public PersistenceState GetPersistenceState(Locator locator)
        {
            return TLocatorHelper.GetEnsuredBoldObjectWithoutFetching((IDefaultCacheLocatorInternal)locator).BoldPersistenceState;
        }

        /// <summary>
        /// Resolves the locator to its object and lets the wrapped system destroy it.
        /// </summary>
        public void DestroyObject(Locator locator)
        {
            ProxedSystem.DestroyObject(TLocatorHelper.GetEnsuredBoldObjectWithoutFetching((IDefaultCacheLocatorInternal)locator));
        }

        /// <summary>
        /// Writes through the member's _cache setter. memberIndex must be a valid index into the
        /// object's members.
        /// </summary>
        public void SetCurrentValue(Locator locator, int memberIndex, object value)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(memberIndex);
            member.SetCurrentValue_cache(ensuredBoldObjectWithoutFetching, value);
        }

        /// <summary>
        /// Reads through the member's _cache getter, which is also the fallback that
        /// GetFetchedValue uses.
        /// </summary>
        public object GetCurrentValue(Locator locator, int memberIndex)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(memberIndex);
            return member.GetCurrentValue_cache(ensuredBoldObjectWithoutFetching);
        }

        /// <summary>
        /// Persistence state is tracked per member as well as per object; these two methods read
        /// and set it on the indexed member.
        /// </summary>
        public PersistenceState GetMemberPersistenceState(Locator locator, int memberIndex)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(memberIndex);
            return member.GetBoldPersistenceState(ensuredBoldObjectWithoutFetching);
        }

        public void SetMemberPersistenceState(Locator locator, int memberIndex, PersistenceState value)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(memberIndex);
            member.SetBoldPersistenceState(ensuredBoldObjectWithoutFetching, value);
        }

        /// <summary>
        /// Builds a new TBoldObject in the wrapped system and returns its locator. class_ must be a
        /// TBoldClassTypeInfo, otherwise the cast throws InvalidCastException.
        /// </summary>
        public Locator CreateNewObject(Eco.UmlRt.IClass class_)
        {
            TBoldObject boldObject = new TBoldObject((TBoldClassTypeInfo)class_, ProxedSystem, true, 0);
            return (Locator)boldObject.BoldObjectLocator;
        }

        /// <summary>
        /// Order numbers exist only on object-reference members; any other member kind throws
        /// InvalidOperationException. This method writes through SetOrderNo_fcache, whereas
        /// SetCurrentAndFetchedOrderNo writes through SetOrderNo_cache.
        /// </summary>
        public void SetCurrentOrderNo(Locator locator, int memberIndex, int orderNo)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(memberIndex);
            if (!(member is TBoldObjectReference))
            {
                throw new System.InvalidOperationException(Eco.Internal.Units.BORepresentationConst.sCannotSetOrderNo_NotAReference);
            }
            ((member as TBoldObjectReference).LinkController).SetOrderNo_fcache(orderNo, ensuredBoldObjectWithoutFetching);
        }

        /// <summary>
        /// Same member check as SetCurrentOrderNo, but the order number is written through the link
        /// controller's SetOrderNo_cache.
        /// </summary>
        public void SetCurrentAndFetchedOrderNo(Locator locator, int memberIndex, int orderNo)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(memberIndex);
            if (!(member is TBoldObjectReference))
            {
                throw new System.InvalidOperationException(Eco.Internal.Units.BORepresentationConst.sCannotSetOrderNo_NotAReference);
            }
            ((member as TBoldObjectReference).LinkController).SetOrderNo_cache(orderNo, ensuredBoldObjectWithoutFetching);
        }

        /// <summary>
        /// Reads through GetOrderNo_fcache. A member that is not a reference raises the same
        /// sCannotSetOrderNo_NotAReference message used by the setters.
        /// </summary>
        public int GetCurrentOrderNo(Locator locator, int memberIndex)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(memberIndex);
            if (!(member is TBoldObjectReference))
            {
                throw new System.InvalidOperationException(Eco.Internal.Units.BORepresentationConst.sCannotSetOrderNo_NotAReference);
            }
            return ((member as TBoldObjectReference).LinkController).GetOrderNo_fcache(ensuredBoldObjectWithoutFetching);
        }

        /// <summary>
        /// Subscriptions are stored by the wrapped system, not by this adapter, so handlers added
        /// here live as long as the system keeps them.
        /// </summary>
        public event ValueChangedDelegate ValueChanged
        {
            add
            {
                ProxedSystem.AddValueChanged(value);
            }
            remove
            {
                ProxedSystem.RemoveValueChanged(value);
            }
        }

        public event ExistenceChangedDelegate ExistenceChanged
        {
            add
            {
                ProxedSystem.AddExistenceChanged(value);
            }
            remove
            {
                ProxedSystem.RemoveExistenceChanged(value);
            }
        }

        /// <summary>
        /// Looks the id up through the system's indexer, the same lookup LocatorForID uses.
        /// GetLocatorById instead reads the Locators table directly.
        /// </summary>
        public Locator GetEnsuredLocatorById(ObjectId objectId)
        {
            return (Locator)ProxedSystem[objectId];
        }

        public Locator GetLocatorById(ObjectId objectId)
        {
            return (Locator)ProxedSystem.Locators[objectId];
        }

        /// <summary>
        /// Returns the object id that TLocatorHelper reports for the locator.
        /// </summary>
        public ObjectId GetIdByLocator(Locator locator)
        {
            return TLocatorHelper.GetBoldObjectId((IDefaultCacheLocatorInternal)locator);
        }

        /// <summary>
        /// Reports the BoldPersistent flag of the resolved object.
        /// </summary>
        public bool IsPersistent(Locator locator)
        {
            return TLocatorHelper.GetEnsuredBoldObjectWithoutFetching((IDefaultCacheLocatorInternal)locator).BoldPersistent;
        }

        /// <summary>
        /// Unlike the other methods, this does not cast blindly. A null locator, a locator of
        /// another type, or one not registered in the system's Locators all give false instead of
        /// an exception.
        /// </summary>
        public bool Contains(Locator locator)
        {
            int found;
            if ((!(locator is IDefaultCacheLocatorInternal)) || (!BoldSystem.Locators.Contains((IDefaultCacheLocatorInternal)locator)))
            {
                found = 0;
            }
            else
            {
                found = 1;
            }
            return found != 0;
        }

        /// <summary>
        /// Timestamps are read and written on the resolved object through its internal timestamp
        /// accessors.
        /// </summary>
        public int GetTimestamp(Locator locator)
        {
            return TLocatorHelper.GetEnsuredBoldObjectWithoutFetching((IDefaultCacheLocatorInternal)locator).InternalBoldGetTimeStamp();
        }

        public void SetTimestamp(Locator locator, int value)
        {
            TLocatorHelper.GetEnsuredBoldObjectWithoutFetching((IDefaultCacheLocatorInternal)locator).InternalBoldSetTimeStamp(value);
        }

        /// <summary>
        /// Delegates to the member's SetCurrentAndFetchedValue. For association ends this reaches
        /// the controller layer, whose base version throws unless overridden.
        /// </summary>
        public void SetCurrentAndFetchedValue(Locator locator, int index, object value)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(index);
            member.SetCurrentAndFetchedValue(value, ensuredBoldObjectWithoutFetching);
        }

        /// <summary>
        /// When the member holds an old value, the separately kept fetched value is returned.
        /// Otherwise the current value is returned, because the current value still equals the
        /// fetched one. For example, a member changed from 5 to 7 returns 5, and an unchanged
        /// member with value 5 also returns 5.
        /// </summary>
        public object GetFetchedValue(Locator locator, int index)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(index);
            object fetchedValue;
            if (member.GetHasOldValue(ensuredBoldObjectWithoutFetching))
            {
                fetchedValue = member.GetFetchedValue(ensuredBoldObjectWithoutFetching);
            }
            else
            {
                fetchedValue = member.GetCurrentValue_cache(ensuredBoldObjectWithoutFetching);
            }
            return fetchedValue;
        }

        /// <summary>
        /// Stores the given value as the fetched value of the indexed member.
        /// </summary>
        public void SetFetchedValue(Locator locator, int index, object value)
        {
            IDefaultCacheLocatorInternal internalLocator = (IDefaultCacheLocatorInternal)locator;
            TBoldObject ensuredBoldObjectWithoutFetching = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(internalLocator);
            TBoldMember member = ensuredBoldObjectWithoutFetching.get_BoldMembers(index);
            member.SetFetchedValue(ensuredBoldObjectWithoutFetching, value);
        }
        /// <summary>
        /// Read-only view of the wrapped system used throughout the adapter.
        /// </summary>
        protected internal TBoldSystem ProxedSystem
        {
            get
            {
                return this.BoldSystem;
            }
        }

        /// <summary>
        /// Keeps the system the adapter forwards to; every operation depends on this reference.
        /// </summary>
        public ObjectCache(TBoldSystem ProxedSystem)
        {
            this.BoldSystem = ProxedSystem;
        }

        /// <summary>
        /// Free and the helpers below forward to TObjectHelper, either with this object or with the
        /// class reference Self.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
        public Elrevia.Delphi.DelphiClassRef ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(ObjectCache.CacheClassType Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(ObjectCache.CacheClassType Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.DelphiClassRef))]
        public static Elrevia.Delphi.DelphiClassRef ClassParent(ObjectCache.CacheClassType Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(ObjectCache.CacheClassType Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(ObjectCache.CacheClassType Self, Elrevia.Delphi.DelphiClassRef AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ObjectCache.CacheClassType Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(ObjectCache.CacheClassType Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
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
        /// Forces the Eco.Internal.Units.BoldSystem type initializer to run before this type is
        /// used.
        /// </summary>
        static ObjectCache()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
        }
    }
}
