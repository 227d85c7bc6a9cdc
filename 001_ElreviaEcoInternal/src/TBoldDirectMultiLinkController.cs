namespace Eco.Internal
{
    using Elrevia.Delphi;
    using Eco.DataRepresentation;
    using Eco.Exceptions;
    using Eco.Internal.CoreGate;
    using Eco.Internal.Units;
    using Eco.ObjectRepresentation;
    using Eco.Subscription;
    using Eco.UmlRt;

    /// <summary>
    /// The controller of a multi end whose other end is a single reference kept in the other
    /// object (a one-to-many association without a link class). The list holds the locators of the
    /// objects whose single end points at the owning object; it changes when those ends change
    /// (LinkTo and Unlink come from the other end's controller), or when it is loaded by id list.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldLinks")]
    public class TBoldDirectMultiLinkController : TBoldMultiLinkController
    {
        /// <summary>
        /// Holds the locators in the order they were linked or loaded; that order is the order of
        /// the end.
        /// </summary>
        private TBoldObjectLocatorList locators;

        public TBoldDirectMultiLinkController(TBoldObjectList OwningList) : base(OwningList)
        {
            this.locators = new TBoldObjectLocatorList();
        }

        /// <summary>
        /// This is the list itself. Changing it directly skips PreChange and Changed.
        /// </summary>
        internal TBoldObjectLocatorList LocatorList()
        {
            return this.locators;
        }

        /// <summary>
        /// Loads the list from ids. In contents mode the list ends up equal to the ids in their
        /// order; in the other modes ids missing from the list are appended and none are removed.
        /// </summary>
        protected internal void SetFromIdList(ObjectIdList IdList, TBoldDomainElementProxyMode Mode, TBoldObject OwningObject)
        {
            // PreChange must run once before the first change and Changed once after the last, and
            // neither runs when nothing changes.
            bool preChangeCalled = false;
            // Undo loads the same way as contents: the list is made equal to the ids.
            bool isContents = Mode == TBoldDomainElementProxyMode.bdepContents || Mode == TBoldDomainElementProxyMode.bdepUnDo;
            if (isContents)
            {
                // Runs backwards so that RemoveByIndex does not shift the indexes still to be
                // checked.
                for (int i = this.locators.Count - 1; i >= 0; i--)
                {
                    if (!IdList.Contains(TLocatorHelper.GetBoldObjectId(this.locators[i])))
                    {
                        PreChangeOnce(OwningObject, ref preChangeCalled);
                        this.locators.RemoveByIndex(i);
                    }
                }
            }
            // Example in contents mode: the list [B, C, D] with ids [A, B, C] loses D, then gets A
            // inserted at 0, giving [A, B, C]. In another mode, [B] with ids [A, B] becomes [B,
            // A].
            for (int i = 0; i <= IdList.Count - 1; i++)
            {
                IDefaultCacheLocatorInternal locator = AssertedLocatorForID(OwningObject.BoldSystem, IdList[i]);
                int current = this.locators.IndexOf(locator);
                if (current == -1)
                {
                    PreChangeOnce(OwningObject, ref preChangeCalled);
                    // Inserting at i puts the new id in its place. Past the end of the list,
                    // appending is the same place.
                    if (isContents && i < this.locators.Count)
                    {
                        this.locators.Insert(i, locator);
                    }
                    else
                    {
                        this.locators.Add(locator);
                    }
                }
                else if (isContents && current != i && i < this.locators.Count)
                {
                    PreChangeOnce(OwningObject, ref preChangeCalled);
                    this.locators.Move(current, i);
                }
            }
            // With no change, Changed is not called, so no change is reported.
            if (preChangeCalled)
            {
                Changed(OwningObject);
            }
        }

        private void PreChangeOnce(TBoldObject OwningObject, ref bool PreChangeCalled)
        {
            if (!PreChangeCalled)
            {
                PreChange(OwningObject);
                PreChangeCalled = true;
            }
        }

        protected internal override IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode)
        {
            IBoldValue result = new ProxiedLinkValue(OwningObject, OwningList, Mode);
            return result;
        }

        /// <summary>
        /// The order of a direct end is the order the links were made in (or loaded in), so it is
        /// always in order.
        /// </summary>
        protected internal override bool IsInOrder()
        {
            // The list order is the order of the end, so there is never anything to sort.
            return true;
        }

        /// <summary>
        /// Left empty because the order is always the link order.
        /// </summary>
        protected internal override void Resort(TBoldObject OwningObject)
        {
        }

        public override void LinkTo(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            // A locator already present is left alone, with no events, so LinkTo never adds a
            // duplicate.
            if (!this.locators.get_LocatorInList(NewLocator))
            {
                PreChange(OwningObject);
                this.locators.Add(NewLocator);
                Changed(OwningObject);
            }
        }

        public override void LinkTo_cache(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            LinkTo(NewLocator, OwningObject);
        }

        public override void LinkTo_fcache(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            if (!this.locators.get_LocatorInList(NewLocator))
            {
                // Unlike LinkTo, records the old value with the old-value handler instead of
                // calling PreChange; Changed still follows.
                OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, OwningMember);
                this.locators.Add(NewLocator);
                Changed(OwningObject);
            }
        }

        public override void Unlink(IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
            // A locator not in the list is ignored, with no events.
            if (this.locators.get_LocatorInList(OldLocator))
            {
                PreChange(OwningObject);
                this.locators.Remove(OldLocator);
                Changed(OwningObject);
            }
        }

        public override void Unlink_cache(IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
            Unlink(OldLocator, OwningObject);
        }

        public override void Unlink_fcache(IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
            if (this.locators.get_LocatorInList(OldLocator))
            {
                // Records the old value with the old-value handler instead of calling PreChange,
                // as LinkTo_fcache does.
                OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, OwningMember);
                this.locators.Remove(OldLocator);
                Changed(OwningObject);
            }
        }

        public override int GetCount(TBoldObject OwningObject)
        {
            return this.locators.Count;
        }

        public override IDefaultCacheLocatorInternal GetLocator(int index, TBoldObject OwningObject)
        {
            EnsureOrder(OwningObject);
            return this.locators[index];
        }

        /// <summary>
        /// The object whose qualifier members equal the given values, or null; a role without
        /// qualifiers cannot be looked up this way.
        /// </summary>
        public override IObject GetLocatorByQualifiersAndSubscribe(IElement[] MemberList, SubscriberPair SubscriberBlock, TBoldObject OwningObject)
        {
            IAssociationEnd end = OwningObjectList.BoldRoleRTInfo;
            // A missing role is treated like a role without qualifiers.
            if (end == null || end.Qualifiers.Count <= 0)
            {
                throw new EcoException(BORepresentationConst.sRoleNotQualified, new object[] { GetType().Name, "GetLocatorByQualifiers" }, default(EcoExceptionFlags));
            }
            TBoldSystem system = OwningObject.BoldSystem;
            for (int i = 0; i <= this.locators.Count - 1; i++)
            {
                IObject candidate = system.ObjectRepresentationProvider.IObjectForLocator((Eco.Cache.Locator)this.locators[i]);
                bool matches = true;
                // Only the first min(qualifier count, MemberList.Length) pairs are compared. Extra
                // values are ignored, and an empty MemberList matches the first object in the
                // list.
                for (int q = 0; matches && q <= end.Qualifiers.Count - 1 && q <= MemberList.Length - 1; q++)
                {
                    // An object without a property of the qualifier's name does not match.
                    IProperty property = candidate.Properties[((IModelElement)end.Qualifiers[q]).Name];
                    matches = property != null && property.IsEqual(MemberList[q]);
                }
                if (matches)
                {
                    // The first match in list order wins, even if later objects also match.
                    return candidate;
                }
            }
            return null;
        }

        public override bool IncludesLocator(IDefaultCacheLocatorInternal Locator, TBoldObject OwningObject)
        {
            return this.locators.get_LocatorInList(Locator);
        }

        public override int IndexOfLocator(IDefaultCacheLocatorInternal Locator, TBoldObject OwningObject)
        {
            EnsureOrder(OwningObject);
            return this.locators.IndexOf(Locator);
        }

        public override void FreeContent()
        {
            // Clears without PreChange or Changed, so no change is reported.
            this.locators.Clear();
        }

        public override object GetBoxedContent(TBoldObject OwningObject)
        {
            ObjectIdList ids = new ObjectIdList();
            for (int i = 0; i <= this.locators.Count - 1; i++)
            {
                ids.Add(TLocatorHelper.GetBoldObjectId(this.locators[i]));
            }
            object result = new MultiAssociationEnd(ids);
            return result;
        }

        public override void SetBoxedContent(object value, TBoldObject OwningObject)
        {
            // Loads as contents, so the list ends up exactly equal to the ids, in their order.
            SetFromIdList(((MultiAssociationEnd)value).List, TBoldDomainElementProxyMode.bdepContents, OwningObject);
        }

        public override void SetCurrentAndFetchedValue(object Value, TBoldObject OwningObject)
        {
            // Also loads as contents: the list becomes exactly the ids.
            SetFromIdList(((MultiAssociationEnd)Value).List, TBoldDomainElementProxyMode.bdepContents, OwningObject);
        }

        static TBoldDirectMultiLinkController()
        {
            // Makes the BoldLinks class constructor run before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLinks).TypeHandle);
        }
    }
}
