namespace Eco.Internal
{
    using Elrevia.Delphi;
    using Eco.DataRepresentation;
    using Eco.Internal.CoreGate;
    using Eco.Internal.Units;

    /// <summary>
    /// The controller of a single end of an association with a link class: the end leads to the
    /// other object through a link object. It keeps the link object (FLinkLocator) and the object
    /// at the other end (FOtherEndLocator); the link object's own references tell it when they
    /// change (LinkTo, Unlink, AdjustIndirectAdd/Remove).
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldLinks")]
    public class TBoldIndirectSingleLinkController : TBoldAbstractObjectReferenceController
    {
        /// <summary>
        /// FLinkLocator holds the link object and FOtherEndLocator the object beyond it. LinkTo and
        /// Unlink change the link and always clear the other end; AdjustIndirectAdd and
        /// AdjustIndirectRemove change only the other end.
        /// </summary>
        internal IDefaultCacheLocatorInternal FLinkLocator;
        internal IDefaultCacheLocatorInternal FOtherEndLocator;

        public TBoldIndirectSingleLinkController(TBoldObjectReference Owner) : base(Owner)
        {
        }

        /// <summary>
        /// The link object (Id1 of the boxed end).
        /// </summary>
        internal IDefaultCacheLocatorInternal FFromLocator
        {
            get
            {
                return this.FLinkLocator;
            }
        }

        /// <summary>
        /// The object at the other end (Id2 of the boxed end).
        /// </summary>
        internal IDefaultCacheLocatorInternal FForLocator
        {
            get
            {
                return this.FOtherEndLocator;
            }
        }

        protected internal override IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode)
        {
            IBoldValue result = new IndirectSingleLinkProxy(OwningObject, OwningReference, Mode);
            return result;
        }

        public override IDefaultCacheLocatorInternal GetLocator(TBoldObject OwningObject)
        {
            // The locator of the end is the object at the other end, not the link object.
            return this.FOtherEndLocator;
        }

        /// <summary>
        /// Points the end at another object: the old link object is deleted and a new one of the
        /// link class is made between the owning object and the new object.
        /// </summary>
        public override void SetLocator_fcache(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            // Pointing at the object already held deletes no link and makes none.
            if (NewLocator == this.FOtherEndLocator)
            {
                return;
            }
            TBoldRoleRTInfo role = OwningReference.BoldRoleRTInfo;
            if (this.FLinkLocator != null)
            {
                // Both references of the old link are set to null before it is marked Deleted, so
                // the deleted link refers to neither object.
                TBoldObject oldLink = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(this.FLinkLocator);
                oldLink.get_BoldMembers(role.OtherIndexInLinkClass).SetCurrentValue_cache(oldLink, null);
                oldLink.get_BoldMembers(role.OwnIndexInLinkClass).SetCurrentValue_cache(oldLink, null);
                oldLink.SetBoldExistenceState(Eco.Cache.ExistenceState.Deleted);
            }
            if (NewLocator != null)
            {
                // The new link belongs to the owning object's system and has its persistence. This
                // method sets neither field of this controller; it changes only the link objects'
                // references.
                TBoldObject link = new TBoldObject((TBoldClassTypeInfo)((Eco.UmlRt.IEcoAssociationEnd)role).AssociationClass, OwningObject.BoldSystem, OwningObject.BoldPersistent, 0);
                link.get_BoldMembers(role.OtherIndexInLinkClass).SetCurrentValue_cache(link, NewLocator);
                link.get_BoldMembers(role.OwnIndexInLinkClass).SetCurrentValue_cache(link, OwningObject.BoldObjectLocator);
            }
        }

        /// <summary>
        /// Loads the end from the ids of the link object and the other object.
        /// </summary>
        protected internal void SetFromIds(ObjectId LinkId, ObjectId OtherEndId, TBoldDomainElementProxyMode Mode, TBoldObject OwningObject)
        {
            IDefaultCacheLocatorInternal linkLocator = LocatorForID(OwningObject.BoldSystem, LinkId);
            IDefaultCacheLocatorInternal otherEndLocator = LocatorForID(OwningObject.BoldSystem, OtherEndId);
            // Nothing happens when both ids give the locators already held. Otherwise both fields
            // are replaced together and Changed is called once.
            if (linkLocator != this.FLinkLocator || otherEndLocator != this.FOtherEndLocator)
            {
                // During internal initialization PreChange is skipped, but Changed is still
                // called.
                if (Mode != TBoldDomainElementProxyMode.bdepInternalInitialize)
                {
                    PreChange(OwningObject);
                }
                this.FLinkLocator = linkLocator;
                this.FOtherEndLocator = otherEndLocator;
                Changed(OwningObject);
            }
        }

        public override void LinkTo(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            if (this.FLinkLocator != NewLocator)
            {
                PreChange(OwningObject);
                this.FLinkLocator = NewLocator;
                // A new link object clears the other end until AdjustIndirectAdd sets it.
                this.FOtherEndLocator = null;
                Changed(OwningObject);
            }
        }

        public override void LinkTo_cache(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            LinkTo(NewLocator, OwningObject);
        }

        public override void LinkTo_fcache(IDefaultCacheLocatorInternal NewLocator, TBoldObject OwningObject)
        {
            if (this.FLinkLocator != NewLocator)
            {
                // The fcache variants record the old value through OldValueHandler directly
                // instead of calling PreChange. LinkTo_cache and Unlink_cache go through
                // PreChange.
                OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, OwningMember);
                this.FLinkLocator = NewLocator;
                this.FOtherEndLocator = null;
                Changed(OwningObject);
            }
        }

        public override void Unlink(IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
            // A null OldLocator never unlinks, even when FLinkLocator is already null.
            if (this.FLinkLocator == OldLocator && OldLocator != null)
            {
                PreChange(OwningObject);
                this.FLinkLocator = null;
                this.FOtherEndLocator = null;
                Changed(OwningObject);
            }
        }

        public override void Unlink_cache(IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
            Unlink(OldLocator, OwningObject);
        }

        public override void Unlink_fcache(IDefaultCacheLocatorInternal OldLocator, TBoldObject OwningObject)
        {
            if (this.FLinkLocator == OldLocator && OldLocator != null)
            {
                OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, OwningMember);
                this.FLinkLocator = null;
                this.FOtherEndLocator = null;
                Changed(OwningObject);
            }
        }

        public override void AdjustIndirectAdd(IDefaultCacheLocatorInternal ReferredLocator, TBoldObject OwningObject)
        {
            // A null ReferredLocator clears the other end if one is held.
            if (this.FOtherEndLocator != ReferredLocator)
            {
                OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, OwningMember);
                this.FOtherEndLocator = ReferredLocator;
                Changed(OwningObject);
            }
        }

        public override void AdjustIndirectRemove(IDefaultCacheLocatorInternal ReferredLocator, TBoldObject OwningObject)
        {
            // Clears only when the held other end is the given non-null object.
            if (this.FOtherEndLocator == ReferredLocator && ReferredLocator != null)
            {
                OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, OwningMember);
                this.FOtherEndLocator = null;
                Changed(OwningObject);
            }
        }

        public override object GetBoxedContent(TBoldObject OwningObject)
        {
            // A missing link or other end is boxed as a null id.
            ObjectId linkId = this.FLinkLocator != null ? TLocatorHelper.GetBoldObjectId(this.FLinkLocator) : null;
            ObjectId otherEndId = this.FOtherEndLocator != null ? TLocatorHelper.GetBoldObjectId(this.FOtherEndLocator) : null;
            object result = new IndirectSingleAssociationEnd(linkId, otherEndId);
            return result;
        }

        public override void SetBoxedContent(object value, TBoldObject OwningObject)
        {
            IndirectSingleAssociationEnd end = (IndirectSingleAssociationEnd)value;
            // Boxed content loads in bdepContents mode, so PreChange runs whenever either locator
            // differs.
            SetFromIds(end.Id1, end.Id2, TBoldDomainElementProxyMode.bdepContents, OwningObject);
        }

        public override void SetCurrentAndFetchedValue(object Value, TBoldObject OwningObject)
        {
            SetBoxedContent(Value, OwningObject);
        }

        static TBoldIndirectSingleLinkController()
        {
            // Runs the class constructor of the BoldLinks unit before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLinks).TypeHandle);
        }
    }
}
