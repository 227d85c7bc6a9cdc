/*
 * Keeps a multi-valued association role that is reached through link objects as two locator lists:
 * one holds the link objects and the other holds the objects at the far end. The lists are read by
 * index together: GetCount counts the link list, while GetLocator and IndexOfLocator read the
 * far-end list. Each link or unlink step runs PreChange, or an old-value pre-change record in the
 * _fcache variants, before it edits the lists. Afterwards it calls Changed both on this member and
 * on the owner's link-object list member. SetFromIDLists brings both lists into line with ID lists
 * from storage. The base class keeps a needs-order-check flag, and readers clear it through
 * EnsureOrder, which compares the link objects' _OrderNo values and resorts with CompareOrderNo
 * and Exchange.
 */
namespace Eco.Internal
{
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.DataRepresentation;
    using Eco.Exceptions;
    using Eco.Internal.CoreGate;
    using Eco.Internal.Units;
    using Eco.ObjectRepresentation;
    using Eco.Subscription;
    using Eco.UmlRt;
    using System;
    
    [TUnitName("Elrevia.Eco.Internal.BoldLinks")]
    public class TBoldIndirectMultiLinkController : TBoldMultiLinkController
    {
        /// <summary>
        /// Link-object locators, one per link; the steps that edit both lists together put a link
        /// and its far end at the same index here and in otherEndLocators.
        /// </summary>
        private TBoldObjectLocatorList linkLocators;
        /// <summary>
        /// Far-end locators; GetLocator, IncludesLocator and IndexOfLocator answer from this list,
        /// not from the link list.
        /// </summary>
        private TBoldObjectLocatorList otherEndLocators;


        /// <summary>
        /// Returns the controller for this role's own single link inside a link object; its _OrderNo
        /// value is the order number that CompareOrderNo and IsInOrder read.
        /// </summary>
        private TBoldLinkObjectSingleLinkController GetLinkObjectController(TBoldObject linkObject)
        {
            return (TBoldLinkObjectSingleLinkController)TBoldAbstractController.GetControllerForMember(linkObject.get_BoldMembers(base.OwningObjectList.BoldRoleRTInfo.OwnIndexInLinkClass));
        }

        /// <summary>
        /// Returns the controller for the link object's reference to the far end; its FLocator is the
        /// far-end locator added beside each new link.
        /// </summary>
        private TBoldLinkObjectSingleLinkController GetOtherEndController(TBoldObject linkObject)
        {
            return (TBoldLinkObjectSingleLinkController)TBoldAbstractController.GetControllerForMember(linkObject.get_BoldMembers(base.OwningObjectList.BoldRoleRTInfo.OtherIndexInLinkClass));
        }

        /// <summary>
        /// Every change path also calls Changed on this controller, so the owner's link-object list
        /// member is flagged along with this role's member.
        /// </summary>
        private TBoldLinkObjectListController GetLinkObjectListController(TBoldObject OwningObject)
        {
            return (TBoldLinkObjectListController)this.GetObjectListController(OwningObject);
        }

        private TBoldAbstractObjectListController GetObjectListController(TBoldObject OwningObject)
        {
            // Takes the member one slot after this role in BoldMembers; for a role at index 5 that
            // is member 6, and the cast throws InvalidCastException if its controller is another
            // type.
            TBoldMember member = OwningObject.get_BoldMembers(base.OwningObjectList.BoldRoleRTInfo.index + 1);
            return (TBoldAbstractObjectListController)TBoldAbstractController.GetControllerForMember(member);
        }

        internal TBoldObjectLocatorList LinkLocatorList()
        {
            return this.linkLocators;
        }

        internal TBoldObjectLocatorList OtherEndLocatorList()
        {
            return this.otherEndLocators;
        }

        /// <summary>
        /// A null ListOfLinkObjects means an empty target, so the first pass drops every current
        /// link; when it is not null, ListOfOtherEnd is cloned too and must not be null. Position i
        /// in the two ID lists must describe the same link.
        /// </summary>
        protected internal void SetFromIDLists(ObjectIdList ListOfLinkObjects, ObjectIdList ListOfOtherEnd, TBoldDomainElementProxyMode Mode, TBoldObject OwningObject)
        {
            // The change record carries the owner and whether PreChange has run, so PreChangeOnce
            // fires PreChange at most once, before the first edit; if nothing differs, PreChange
            // never runs.
            PendingLinkChange change = new PendingLinkChange();
            change.OwningObject = OwningObject;
            change.ListOfOtherEnd = ListOfOtherEnd;
            change.ListOfLinkObjects = ListOfLinkObjects;
            ObjectIdList linkObjectIds;
            ObjectIdList otherEndIds;
            if (change.ListOfLinkObjects != null)
            {
                linkObjectIds = change.ListOfLinkObjects.Clone();
                otherEndIds = change.ListOfOtherEnd.Clone();
            }
            else
            {
                linkObjectIds = new ObjectIdList();
                otherEndIds = new ObjectIdList();
            }
            bool isContents = Mode == TBoldDomainElementProxyMode.bdepContents;
            // Walks backwards so RemoveByIndex never shifts an index still to be visited; with
            // links A,B,C and a new list [B], i=2 drops C, i=1 keeps B and i=0 drops A.
            for (int i = this.GetCount(change.OwningObject) - 1; i >= 0; i--)
            {
                if (!linkObjectIds.Contains(TLocatorHelper.GetBoldObjectId(this.LinkLocatorList()[i])))
                {
                    PreChangeOnce(this, ref change);
                    this.LinkLocatorList().RemoveByIndex(i);
                    this.OtherEndLocatorList().RemoveByIndex(i);
                    base.Changed(change.OwningObject);
                    this.GetLinkObjectListController(change.OwningObject).Changed(change.OwningObject);
                }
            }
            IDefaultCacheLocatorInternal otherEndLocator;
            IDefaultCacheLocatorInternal linkLocator;
            // Contents mode makes the lists follow the new order exactly; any other mode only
            // appends far ends not already present and leaves the order alone.
            if (isContents)
            {
                int count = otherEndIds.Count;
                for (int i = 0; i < count; i++)
                {
                    otherEndLocator = AssertedLocatorForID(change.OwningObject.BoldSystem, otherEndIds[i]);
                    // Past the end of the current list the pair is appended; for current [X] and
                    // new [X,Y], i=0 matches and i=1 appends Y with its link.
                    if (i >= this.OtherEndLocatorList().Count)
                    {
                        PreChangeOnce(this, ref change);
                        linkLocator = AssertedLocatorForID(change.OwningObject.BoldSystem, linkObjectIds[i]);
                        this.LinkLocatorList().Add(linkLocator);
                        this.OtherEndLocatorList().Add(otherEndLocator);
                        base.Changed(change.OwningObject);
                        this.GetLinkObjectListController(change.OwningObject).Changed(change.OwningObject);
                    }
                    else if (!object.ReferenceEquals(otherEndLocator, this.OtherEndLocatorList()[i]))
                    {
                        // The far end sits at another position, so both entries are moved to i
                        // rather than added a second time.
                        if (this.OtherEndLocatorList().IndexOf(otherEndLocator) != -1)
                        {
                            PreChangeOnce(this, ref change);
                            // IndexOf is taken on the far-end list both times, and that list only
                            // moves on the next line, so both Move calls use the same source
                            // index.
                            this.LinkLocatorList().Move(this.OtherEndLocatorList().IndexOf(otherEndLocator), i);
                            this.OtherEndLocatorList().Move(this.OtherEndLocatorList().IndexOf(otherEndLocator), i);
                            base.Changed(change.OwningObject);
                            this.GetLinkObjectListController(change.OwningObject).Changed(change.OwningObject);
                        }
                        else
                        {
                            // The far end is absent, so the pair is inserted at i and later
                            // entries shift one place right in both lists.
                            PreChangeOnce(this, ref change);
                            linkLocator = AssertedLocatorForID(change.OwningObject.BoldSystem, linkObjectIds[i]);
                            this.LinkLocatorList().Insert(i, linkLocator);
                            this.OtherEndLocatorList().Insert(i, otherEndLocator);
                            base.Changed(change.OwningObject);
                            this.GetLinkObjectListController(change.OwningObject).Changed(change.OwningObject);
                        }
                    }
                }
            }
            else
            {
                int count = linkObjectIds.Count;
                for (int i = 0; i < count; i++)
                {
                    otherEndLocator = AssertedLocatorForID(change.OwningObject.BoldSystem, otherEndIds[i]);
                    // Membership is tested on the far-end locator, so a pair whose far end is
                    // already listed is skipped even when its link object differs.
                    if (!this.OtherEndLocatorList().get_LocatorInList(otherEndLocator))
                    {
                        PreChangeOnce(this, ref change);
                        linkLocator = AssertedLocatorForID(change.OwningObject.BoldSystem, linkObjectIds[i]);
                        this.LinkLocatorList().Add(linkLocator);
                        this.OtherEndLocatorList().Add(otherEndLocator);
                        base.Changed(change.OwningObject);
                        this.GetLinkObjectListController(change.OwningObject).Changed(change.OwningObject);
                    }
                }
            }
        }
        
        protected internal override IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode)
        {
            return new ProxiedListValue(OwningObject, base.OwningList, Mode);
        }
        
        /// <summary>
        /// Returns the difference of the two link objects' _OrderNo values as a comparer result; 3
        /// against 7 gives -4, so Index1 sorts first. Works only when the other end of the role is
        /// single and throws EcoException otherwise.
        /// </summary>
        protected internal int CompareOrderNo(int Index1, int Index2)
        {
            int result = default;
            if (base.OwningObjectList.BoldRoleRTInfo.RoleRTInfoOfOtherEnd.IsSingleRole)
            {
                int orderNo1 = this.GetLinkObjectController(TLocatorHelper.GetBoldObject(this.LinkLocatorList()[Index1]))._OrderNo;
                int orderNo2 = this.GetLinkObjectController(TLocatorHelper.GetBoldObject(this.LinkLocatorList()[Index2]))._OrderNo;
                result = orderNo1 - orderNo2;
            }
            else
            {
                throw new EcoException(BORepresentationConst.sCannotCompareNonSingleRoles);
            }
            return result;
        }
        
        /// <summary>
        /// Swaps the same two positions in both lists, so sorting keeps each link next to its far
        /// end.
        /// </summary>
        protected internal void Exchange(int Index1, int Index2)
        {
            this.LinkLocatorList().Exchange(Index1, Index2);
            this.OtherEndLocatorList().Exchange(Index1, Index2);
        }
        
        /// <summary>
        /// Returns true without scanning unless Ordering is 0. Otherwise it walks the link objects
        /// in list order, skips entries whose object is null and stops at the first drop in
        /// _OrderNo; orders 0,2,1 give false at the third entry.
        /// </summary>
        protected internal override bool IsInOrder()
        {
            int index = 0;
            bool result = true;
            if (base.OwningObjectList.AssociationEnd.Ordering == 0)
            {
                index = 0;
                TBoldObject current = null;
                while (result && index <= this.LinkLocatorList().Count - 1)
                {
                    if (TLocatorHelper.GetBoldObject(this.LinkLocatorList()[index]) != null)
                    {
                        TBoldObject previous = current;
                        current = TLocatorHelper.GetBoldObject(this.LinkLocatorList()[index]);
                        if (previous != null)
                        {
                            result = this.GetLinkObjectController(previous)._OrderNo <= this.GetLinkObjectController(current)._OrderNo;
                        }
                    }
                    index = index + 1;
                }
            }
            return result;
        }
        
        protected internal override void Resort(TBoldObject OwningObject)
        {
            // Sorts the whole link list with CompareOrderNo and Exchange, then flags this member
            // only, not the link-object list member.
            BoldSorter.BoldSort(0, this.LinkLocatorList().Count - 1, new TBoldSortCompare(this.CompareOrderNo), new TBoldSortExchange(this.Exchange));
            base.Changed(OwningObject);
        }
        
        public TBoldIndirectMultiLinkController(TBoldObjectList OwningList) : 
                base(OwningList)
        {
            this.linkLocators = new TBoldObjectLocatorList();
            this.otherEndLocators = new TBoldObjectLocatorList();
        }
        
        /// <summary>
        /// The far end is read from the FLocator of the new link object's other-end controller;
        /// both locators are appended without any duplicate check.
        /// </summary>
        public override void LinkTo(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            base.PreChange(OwningObject);
            IDefaultCacheLocatorInternal otherEndLocator = this.GetOtherEndController(TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(NewLocator)).FLocator;
            this.LinkLocatorList().Add(NewLocator);
            this.OtherEndLocatorList().Add(otherEndLocator);
            base.Changed(OwningObject);
            this.GetLinkObjectListController(OwningObject).Changed(OwningObject);
        }
        
        /// <summary>
        /// Runs the same steps as LinkTo.
        /// </summary>
        public override void LinkTo_cache(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            base.PreChange(OwningObject);
            IDefaultCacheLocatorInternal otherEndLocator = this.GetOtherEndController(TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(NewLocator)).FLocator;
            this.LinkLocatorList().Add(NewLocator);
            this.OtherEndLocatorList().Add(otherEndLocator);
            base.Changed(OwningObject);
            this.GetLinkObjectListController(OwningObject).Changed(OwningObject);
        }
        
        /// <summary>
        /// Records the old value instead of running PreChange, adds each locator only when it is
        /// missing, and skips a null far end. When Ordering is 0, it numbers the new link object
        /// one above the entry second from the end of the link list: if that entry has OrderNo 4
        /// the new one gets 5, and a sole link gets 0.
        /// </summary>
        public override void LinkTo_fcache(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, base.OwningMember);
            int orderNo = 0;
            IDefaultCacheLocatorInternal otherEndLocator = this.GetOtherEndController(TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(NewLocator)).FLocator;
            if (!this.LinkLocatorList().get_LocatorInList(NewLocator))
            {
                this.LinkLocatorList().Add(NewLocator);
            }
            if (!object.ReferenceEquals(otherEndLocator, null) && !this.OtherEndLocatorList().get_LocatorInList(otherEndLocator))
            {
                this.OtherEndLocatorList().Add(otherEndLocator);
            }
            if (base.OwningObjectList.AssociationEnd.Ordering == 0)
            {
                if (this.LinkLocatorList().Count > 1)
                {
                    orderNo = this.GetLinkObjectController(TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(this.LinkLocatorList()[this.LinkLocatorList().Count - 2])).OrderNo + 1;
                }
                else
                {
                    orderNo = 0;
                }
                this.GetLinkObjectController(TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(NewLocator))._OrderNo = orderNo;
            }
            base.Changed(OwningObject);
            this.GetLinkObjectListController(OwningObject).Changed(OwningObject);
        }
        
        /// <summary>
        /// The index is found in the link list before removal, and the far end is removed at that
        /// same index, so both lists lose the matching pair.
        /// </summary>
        public override void Unlink(IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
            base.PreChange(OwningObject);
            int index = this.LinkLocatorList().IndexOf(OldLocator);
            this.LinkLocatorList().Remove(OldLocator);
            this.OtherEndLocatorList().RemoveByIndex(index);
            base.Changed(OwningObject);
            this.GetLinkObjectListController(OwningObject).Changed(OwningObject);
        }
        
        public override void Unlink_cache(IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
            base.PreChange(OwningObject);
            int index = this.LinkLocatorList().IndexOf(OldLocator);
            this.LinkLocatorList().Remove(OldLocator);
            this.OtherEndLocatorList().RemoveByIndex(index);
            base.Changed(OwningObject);
            this.GetLinkObjectListController(OwningObject).Changed(OwningObject);
        }
        
        /// <summary>
        /// Removes the link by locator and its far end by locator; the far end comes from the link
        /// object's other-end controller and is skipped when null.
        /// </summary>
        public override void Unlink_fcache(IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
            OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, base.OwningMember);
            this.LinkLocatorList().Remove(OldLocator);
            IDefaultCacheLocatorInternal otherEndLocator = this.GetOtherEndController(TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(OldLocator)).FLocator;
            if (!object.ReferenceEquals(otherEndLocator, null))
            {
                this.OtherEndLocatorList().Remove(otherEndLocator);
            }
            base.Changed(OwningObject);
            this.GetLinkObjectListController(OwningObject).Changed(OwningObject);
        }
        
        /// <summary>
        /// Edits only the far-end list, and records the old value only when the locator is really
        /// added.
        /// </summary>
        public override void AdjustIndirectAdd(IDefaultCacheLocatorInternal ReferredLocator, TBoldObject OwningObject)
        {
            if (!this.OtherEndLocatorList().get_LocatorInList(ReferredLocator))
            {
                OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, base.OwningMember);
                this.OtherEndLocatorList().Add(ReferredLocator);
            }
        }
        
        /// <summary>
        /// Records the old value before removing, whether or not the locator is in the far-end
        /// list.
        /// </summary>
        public override void AdjustIndirectRemove(IDefaultCacheLocatorInternal ReferredLocator, TBoldObject OwningObject)
        {
            OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, base.OwningMember);
            this.OtherEndLocatorList().Remove(ReferredLocator);
        }
        
        public override int GetCount(TBoldObject OwningObject)
        {
            return this.LinkLocatorList().Count;
        }
        
        /// <summary>
        /// EnsureOrder runs first, so index positions reflect the link objects' order numbers.
        /// </summary>
        public override IDefaultCacheLocatorInternal GetLocator(int index, TBoldObject OwningObject)
        {
            this.EnsureOrder(OwningObject);
            return this.OtherEndLocatorList()[index];
        }
        
        /// <summary>
        /// After EnsureOrder, this throws EcoException when the far-end list has no members index
        /// and the role has no RT info or no qualifiers.
        /// </summary>
        public override IObject GetLocatorByQualifiersAndSubscribe(IElement[] MemberList, SubscriberPair SubscriberBlock, TBoldObject OwningObject)
        {
            this.EnsureOrder(OwningObject);
            IObject result = default;
            if (!this.OtherEndLocatorList().HasMembersIndex)
            {
                if (object.ReferenceEquals(base.OwningObjectList.BoldRoleRTInfo, null) || ((IAssociationEnd)base.OwningObjectList.BoldRoleRTInfo).Qualifiers.Count <= 0)
                {
                    throw new EcoException(BORepresentationConst.sRoleNotQualified, new object[] {
                                this.GetType().Name, 
                                "GetLocatorByQualifiers"}, default(EcoExceptionFlags));
                }
            }
            return result;
        }
        
        /// <summary>
        /// Membership does not depend on order, so unlike the index readers this skips EnsureOrder.
        /// </summary>
        public override bool IncludesLocator(IDefaultCacheLocatorInternal Locator, TBoldObject OwningObject)
        {
            return this.OtherEndLocatorList().get_LocatorInList(Locator);
        }
        
        public override int IndexOfLocator(IDefaultCacheLocatorInternal Locator, TBoldObject OwningObject)
        {
            this.EnsureOrder(OwningObject);
            return this.OtherEndLocatorList().IndexOf(Locator);
        }
        
        /// <summary>
        /// Empties both lists without PreChange or Changed notifications.
        /// </summary>
        public override void FreeContent()
        {
            this.LinkLocatorList().Clear();
            this.OtherEndLocatorList().Clear();
        }
        
        /// <summary>
        /// Builds each ID list from its own locator list, so each list's length follows its own
        /// source count.
        /// </summary>
        public override object GetBoxedContent(TBoldObject OwningObject)
        {
            ObjectIdList linkIds = new ObjectIdList();
            object result = default;
            ObjectIdList otherEndIds = new ObjectIdList();
            int linkCount = this.LinkLocatorList().Count;
            for (int i = 0; i < linkCount; i++)
            {
                linkIds.Add(TLocatorHelper.GetBoldObjectId(this.LinkLocatorList()[i]));
            }
            int otherEndCount = this.OtherEndLocatorList().Count;
            for (int i = 0; i < otherEndCount; i++)
            {
                otherEndIds.Add(TLocatorHelper.GetBoldObjectId(this.OtherEndLocatorList()[i]));
            }
            result = new IndirectMultiAssociationEnd(linkIds, otherEndIds);
            return result;
        }

        /// <summary>
        /// Lets a multi-step edit share one PreChange call, which runs before the first edit and
        /// only if an edit happens.
        /// </summary>
        private static void PreChangeOnce(TBoldIndirectMultiLinkController controller, ref PendingLinkChange change)
        {
            if (!change.PreChangeCalled)
            {
                controller.PreChange(change.OwningObject);
                change.PreChangeCalled = true;
            }
        }
    }

    [TUnitName("Elrevia.Eco.Internal.BoldLinks")]
    public abstract class TBoldMultiLinkController : TBoldAbstractObjectListController
    {
        /// <summary>
        /// Set by MarkPossiblyOutOfOrder and cleared by EnsureOrder; while it is false, readers
        /// skip the order scan.
        /// </summary>
        private bool needsOrderCheck;

        protected internal abstract bool IsInOrder();

        protected internal abstract void Resort(TBoldObject OwningObject);

        /// <summary>
        /// Acts only when Ordering is 0 and the flag is not yet set, so a run of marks fires
        /// Changed once.
        /// </summary>
        public void MarkPossiblyOutOfOrder(TBoldObject OwningObject)
        {
            if (base.OwningObjectList.AssociationEnd.Ordering == 0 && !this.needsOrderCheck)
            {
                this.needsOrderCheck = true;
                base.Changed(OwningObject);
            }
        }
        
        /// <summary>
        /// Checks order lazily: it scans with IsInOrder, resorts only when that scan fails, and
        /// clears the flag in both cases.
        /// </summary>
        public void EnsureOrder(TBoldObject OwningObject)
        {
            if (this.needsOrderCheck)
            {
                if (!this.IsInOrder())
                {
                    this.Resort(OwningObject);
                }
                this.needsOrderCheck = false;
            }
        }
        
        public TBoldMultiLinkController(TBoldObjectList OwningList)
                : base(OwningList)
        {
        }
    }
}
