namespace Eco.Internal
{
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.DataRepresentation;
    using Eco.UmlRt;
    using ExistenceState = Eco.Cache.ExistenceState;

    /// <summary>
    /// The cache the front side writes through: every change is handed to the undo handler before
    /// it reaches the object system's cache, so that it can be undone; reads pass straight on.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldUndoHandler")]
    public class UndoCacheWrapper : ICache
    {
        private ICache cache;
        private TBoldAbstractUndoHandler undoHandler;

        public UndoCacheWrapper(ICache Cache, TBoldAbstractUndoHandler UndoHandler)
        {
            // Neither argument is checked. A null one throws NullReferenceException on its first
            // use, not here.
            this.cache = Cache;
            this.undoHandler = UndoHandler;
        }

        public Locator[] GetAllLocators()
        {
            return this.cache.GetAllLocators();
        }

        public bool Contains(Locator locator)
        {
            return this.cache.Contains(locator);
        }

        public Locator CreateNewObject(IClass umlClass)
        {
            // Creation goes straight to the inner cache without calling the undo handler.
            return this.cache.CreateNewObject(umlClass);
        }

        public void DestroyObject(Locator locator)
        {
            // The handler is called before the change and is given the inner cache. It therefore
            // sees the object as it was before destruction. Swapping the two lines would hand it
            // the destroyed state.
            this.undoHandler.HandleCacheObject(this.cache, locator, true);
            this.cache.DestroyObject(locator);
        }

        public IClass GetUmlClass(Locator locator)
        {
            return this.cache.GetUmlClass(locator);
        }

        public Locator GetLocatorById(ObjectId objectId)
        {
            return this.cache.GetLocatorById(objectId);
        }

        public Locator GetEnsuredLocatorById(ObjectId objectId)
        {
            return this.cache.GetEnsuredLocatorById(objectId);
        }

        public ObjectId GetIdByLocator(Locator locator)
        {
            return this.cache.GetIdByLocator(locator);
        }

        public bool IsPersistent(Locator locator)
        {
            return this.cache.IsPersistent(locator);
        }

        public void ApplyTranslationList(IdTranslationList translationList)
        {
            this.cache.ApplyTranslationList(translationList);
        }

        public ExistenceState GetExistenceState(Locator locator)
        {
            return this.cache.GetExistenceState(locator);
        }

        public void SetExistenceState(Locator locator, ExistenceState value)
        {
            // The handler records the object before its existence state changes. It is called with
            // the same true flag as DestroyObject.
            this.undoHandler.HandleCacheObject(this.cache, locator, true);
            this.cache.SetExistenceState(locator, value);
        }

        public PersistenceState GetPersistenceState(Locator locator)
        {
            return this.cache.GetPersistenceState(locator);
        }

        public void SetPersistenceState(Locator locator, PersistenceState value)
        {
            // The handler records the object before its persistence state changes, using the same
            // flag as the other object-level writes.
            this.undoHandler.HandleCacheObject(this.cache, locator, true);
            this.cache.SetPersistenceState(locator, value);
        }

        public PersistenceState GetMemberPersistenceState(Locator locator, int memberIndex)
        {
            return this.cache.GetMemberPersistenceState(locator, memberIndex);
        }

        public void SetMemberPersistenceState(Locator locator, int memberIndex, PersistenceState value)
        {
            // Member-level writes notify the handler per member before the inner cache changes.
            this.undoHandler.HandleCacheMember(this.cache, locator, memberIndex);
            this.cache.SetMemberPersistenceState(locator, memberIndex, value);
        }

        public int GetTimestamp(Locator locator)
        {
            return this.cache.GetTimestamp(locator);
        }

        public void SetTimestamp(Locator locator, int value)
        {
            // Timestamp writes bypass the handler, so this wrapper records nothing for them.
            this.cache.SetTimestamp(locator, value);
        }

        public object GetCurrentValue(Locator locator, int memberIndex)
        {
            return this.cache.GetCurrentValue(locator, memberIndex);
        }

        public void SetCurrentValue(Locator locator, int memberIndex, object value)
        {
            this.undoHandler.HandleCacheMember(this.cache, locator, memberIndex);
            this.cache.SetCurrentValue(locator, memberIndex, value);
        }

        public object GetFetchedValue(Locator locator, int memberIndex)
        {
            return this.cache.GetFetchedValue(locator, memberIndex);
        }

        public void SetFetchedValue(Locator locator, int memberIndex, object value)
        {
            // Fetched-value writes bypass the handler. Only current-value and current-order writes
            // are recorded.
            this.cache.SetFetchedValue(locator, memberIndex, value);
        }

        public void SetCurrentAndFetchedValue(Locator locator, int memberIndex, object value)
        {
            // The combined current-and-fetched write also bypasses the handler, even though it
            // changes the current value.
            this.cache.SetCurrentAndFetchedValue(locator, memberIndex, value);
        }

        public int GetCurrentOrderNo(Locator locator, int memberIndex)
        {
            return this.cache.GetCurrentOrderNo(locator, memberIndex);
        }

        public void SetCurrentOrderNo(Locator locator, int memberIndex, int orderNo)
        {
            this.undoHandler.HandleCacheMember(this.cache, locator, memberIndex);
            this.cache.SetCurrentOrderNo(locator, memberIndex, orderNo);
        }

        public void SetCurrentAndFetchedOrderNo(Locator locator, int memberIndex, int orderNo)
        {
            // The combined order-number write bypasses the handler, unlike SetCurrentOrderNo.
            this.cache.SetCurrentAndFetchedOrderNo(locator, memberIndex, orderNo);
        }

        public event ValueChangedDelegate ValueChanged
        {
            add
            {
                // Subscribers are attached to the inner cache itself. Subscribing through the
                // wrapper or directly on the inner cache is therefore the same subscription, and
                // either side can remove it.
                this.cache.ValueChanged += value;
            }
            remove
            {
                this.cache.ValueChanged -= value;
            }
        }

        public event ExistenceChangedDelegate ExistenceChanged
        {
            add
            {
                // As with ValueChanged, the subscription lives on the inner cache.
                this.cache.ExistenceChanged += value;
            }
            remove
            {
                this.cache.ExistenceChanged -= value;
            }
        }
    }
}
