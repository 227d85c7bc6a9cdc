namespace Eco.Internal
{
    using System;
    using System.Collections;
    using Elrevia.Delphi;
    using Eco.Internal.CoreGate;

    /// <summary>
    /// The current value of a multi end as the cache hands it out: a list of the locators at the
    /// other end. Changing the list changes the links: adding a locator points the other object's
    /// single end at the owning object, removing one clears it, and for a link class a link object
    /// is made or deleted. The list is a live view, not a copy.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    internal class CacheMultilinkAdapter : IList
    {
        private TBoldObject owningObject;
        private TBoldObjectList objectList;

        public CacheMultilinkAdapter(TBoldObject OwningObject, TBoldObjectList ObjectList)
        {
            this.owningObject = OwningObject;
            this.objectList = ObjectList;
        }

        private TBoldAbstractObjectListController Controller
        {
            get
            {
                return this.objectList.GetObjectListController();
            }
        }

        public int Count
        {
            get
            {
                return this.objectList.GetCount(this.owningObject);
            }
        }

        public object this[int index]
        {
            get
            {
                this.objectList.EnsureContentsCurrent(this.owningObject);
                return Controller.GetLocator(index, this.owningObject);
            }
            set
            {
                RemoveAt(index);
                Insert(index, value);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        public bool Contains(object value)
        {
            IDefaultCacheLocatorInternal locator = value as IDefaultCacheLocatorInternal;
            return locator != null && Controller.IncludesLocator(locator, this.owningObject);
        }

        public int IndexOf(object value)
        {
            IDefaultCacheLocatorInternal locator = value as IDefaultCacheLocatorInternal;
            return locator == null ? -1 : Controller.IndexOfLocator(locator, this.owningObject);
        }

        /// <summary>
        /// Links the object: the single end at the other object (or, for an indirect end, a new
        /// link object) is set, and its controller adds the object to this list.
        /// </summary>
        public int Add(object value)
        {
            IDefaultCacheLocatorInternal locator = (IDefaultCacheLocatorInternal)value;
            if (!Contains(locator))
            {
                TBoldRoleRTInfo role = this.objectList.BoldRoleRTInfo;
                if (role.IsIndirect)
                {
                    CreateLinkObject(role, locator);
                }
                else
                {
                    TBoldObject other = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(locator);
                    TBoldMember otherEnd = other.get_BoldMembers(role.IndexOfOtherEnd);
                    otherEnd.SetCurrentValue_cache(other, this.owningObject.BoldObjectLocator);
                }
            }
            return IndexOf(locator);
        }

        /// <summary>
        /// A link object of the association class, with its two ends set to the owning object and
        /// the new object.
        /// </summary>
        private void CreateLinkObject(TBoldRoleRTInfo Role, IDefaultCacheLocatorInternal Locator)
        {
            TBoldSystem system = this.owningObject.BoldSystem;
            TBoldObject linkObject = new TBoldObject((TBoldClassTypeInfo)((Eco.UmlRt.IEcoAssociationEnd)Role).AssociationClass, system, this.owningObject.BoldPersistent, 0);
            linkObject.get_BoldMembers(Role.OtherIndexInLinkClass).SetCurrentValue_cache(linkObject, Locator);
            linkObject.get_BoldMembers(Role.OwnIndexInLinkClass).SetCurrentValue_cache(linkObject, this.owningObject.BoldObjectLocator);
        }

        public void Insert(int index, object value)
        {
            Add(value);
            int current = IndexOf(value);
            if (current != index && current != -1 && Controller is TBoldDirectMultiLinkController)
            {
                TBoldObjectLocatorList list = ((TBoldDirectMultiLinkController)Controller).LocatorList();
                this.objectList.PreChange(this.owningObject);
                list.Move(current, Math.Min(index, list.Count - 1));
                this.objectList.Changed(this.owningObject, false);
            }
        }

        /// <summary>
        /// Unlinks the object: the single end at the other object is cleared (for an indirect end
        /// the link object is deleted), and its controller takes the object out of this list.
        /// </summary>
        public void Remove(object value)
        {
            IDefaultCacheLocatorInternal locator = value as IDefaultCacheLocatorInternal;
            if (locator != null && Contains(locator))
            {
                TBoldRoleRTInfo role = this.objectList.BoldRoleRTInfo;
                TBoldObject other = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(locator);
                if (role.IsIndirect)
                {
                    int index = Controller.IndexOfLocator(locator, this.owningObject);
                    TBoldIndirectMultiLinkController indirect = (TBoldIndirectMultiLinkController)Controller;
                    TBoldObject linkObject = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(indirect.LinkLocatorList()[index]);
                    linkObject.get_BoldMembers(role.OtherIndexInLinkClass).SetCurrentValue_cache(linkObject, null);
                    linkObject.get_BoldMembers(role.OwnIndexInLinkClass).SetCurrentValue_cache(linkObject, null);
                    linkObject.SetBoldExistenceState(Eco.Cache.ExistenceState.Deleted);
                }
                else
                {
                    other.get_BoldMembers(role.IndexOfOtherEnd).SetCurrentValue_cache(other, null);
                }
            }
        }

        public void RemoveAt(int index)
        {
            Remove(this[index]);
        }

        public void Clear()
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                RemoveAt(i);
            }
        }

        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i <= Count - 1; i++)
            {
                array.SetValue(this[i], index + i);
            }
        }

        public IEnumerator GetEnumerator()
        {
            ArrayList snapshot = new ArrayList(Count);
            for (int i = 0; i <= Count - 1; i++)
            {
                snapshot.Add(this[i]);
            }
            return snapshot.GetEnumerator();
        }
    }
}
