/*
 * Holds a member whose value is at most one other object, as one end of an association. Reads and
 * writes of the current value go through a controller that InitializeMember picks from the
 * association end kind, so the controller must be set before any delegating method is called. The
 * fetched (old) value is kept by the system's old-value handler. When that value is set,
 * UpdateOldLinks also edits the other side's recorded old contents. RemoveFromAssociationEnd and
 * AddToAssociationEnd do this for each shape of association-end data.
 */
using Eco.Exceptions;
namespace Eco.Internal {
    using System;
    using System.ComponentModel;
    using Eco.DataRepresentation;
    using Eco.Internal.CoreGate;
    using Eco.UmlRt;
    using Elrevia.Delphi;

    [
    TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystem"),
    ]
    public partial class TBoldObjectReference : TBoldMember {
        
        /// <summary>
        /// Casts the structural feature to IAssociationEnd; the explicit cast throws
        /// InvalidCastException if the feature is some other kind.
        /// </summary>
        public IAssociationEnd get_AssocationEnd() {
            return ((IAssociationEnd)(this.StructuralFeature));
        }
        
        /// <summary>
        /// Hidden from property browsing; returns the same value as get_AssocationEnd.
        /// </summary>
        [
        BrowsableAttribute(false),
        ]
        public IAssociationEnd AssociationEnd {
            get {
                return this.get_AssocationEnd();
            }
        }
        
        public TBoldObjectReference(TBoldObject OwningObject, TBoldMemberRTInfo MemberRTInfo) : 
                base(OwningObject, MemberRTInfo) {
        }
        
        /// <summary>
        /// Returns the association-end value the caller must store back. Multi-valued ends are
        /// edited in place and the same instance is returned. Single-valued ends are replaced by a
        /// new empty instance without checking which id they held.
        /// </summary>
        private static AssociationEnd RemoveFromAssociationEnd(TBoldObjectReference self, ObjectId idToBeRemoved, AssociationEnd assocliststruct) {
            if ((assocliststruct is IndirectMultiAssociationEnd)) {
                int index;
                // List1 and List2 are parallel lists, so the index found in List1 is used to
                // remove the matching entry from both and keep them aligned.
                index = ((IndirectMultiAssociationEnd)(assocliststruct)).List1.IndexOf(idToBeRemoved);
                ((IndirectMultiAssociationEnd)(assocliststruct)).List1.RemoveAt(index);
                ((IndirectMultiAssociationEnd)(assocliststruct)).List2.RemoveAt(index);
            }
            else if ((assocliststruct is MultiAssociationEnd)) {
                ((MultiAssociationEnd)(assocliststruct)).List.Remove(idToBeRemoved);
            }
            else if ((assocliststruct is IndirectSingleAssociationEnd)) {
                // A single end holds one link, so removing any id clears it to an empty value.
                assocliststruct = new IndirectSingleAssociationEnd(null, null);
            }
            else if ((assocliststruct is SingleAssociationEnd)) {
                assocliststruct = new SingleAssociationEnd(null, -1);
            }
            else {
                string lmsg;
                // Any other shape of association-end data is an internal error, and the exception
                // carries the runtime type name of this member.
                lmsg = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sUnknownTypeOfLink");
                throw new EBoldInternal(lmsg, new object[] {
                            self.GetType().Name}, EcoExceptionFlags.NONE);
            }
            return assocliststruct;
        }
        
        /// <summary>
        /// Mirror of RemoveFromAssociationEnd. id2 is paired with idToAdd only in indirect ends and
        /// is ignored by direct ones. Single ends are overwritten rather than appended, so a link
        /// they held before is dropped.
        /// </summary>
        private static AssociationEnd AddToAssociationEnd(TBoldObjectReference self, ObjectId idToAdd, ObjectId id2, AssociationEnd assocliststruct) {
            if ((assocliststruct is IndirectMultiAssociationEnd)) {
                ((IndirectMultiAssociationEnd)(assocliststruct)).List1.Add(idToAdd);
                ((IndirectMultiAssociationEnd)(assocliststruct)).List2.Add(id2);
            }
            else if ((assocliststruct is MultiAssociationEnd)) {
                ((MultiAssociationEnd)(assocliststruct)).List.Add(idToAdd);
            }
            else if ((assocliststruct is IndirectSingleAssociationEnd)) {
                assocliststruct = new IndirectSingleAssociationEnd(idToAdd, id2);
            }
            else if ((assocliststruct is SingleAssociationEnd)) {
                assocliststruct = new SingleAssociationEnd(idToAdd, -1);
            }
            else {
                string lmsg;
                lmsg = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sUnknownTypeOfLink");
                throw new EBoldInternal(lmsg, new object[] {
                            self.GetType().Name}, EcoExceptionFlags.NONE);
            }
            return assocliststruct;
        }
        
        /// <summary>
        /// Factory registered for this member type; each CreateInstance call builds a new reference
        /// for the given owner and runtime info.
        /// </summary>
        [
        System.Runtime.InteropServices.ComVisible(false),
        CLSCompliant(false),
        ]
        public class ObjectReferenceClassInfo : TBoldMember.MemberFactory {
            
            public ObjectReferenceClassInfo() : 
                    base() {
            }
            
            public override object CreateInstance(TBoldObject OwningObject, TBoldMemberRTInfo MemberRTInfo) {
                return new TBoldObjectReference(OwningObject, MemberRTInfo);
            }
        }
        
        /// <summary>
        /// Keeps the old-value data of both sides consistent when this embedded reference gets a
        /// new fetched value. The owner's id is removed from the other end of the object the stored
        /// old value points to, then added to the other end of the object whose id is passed in.
        /// </summary>
        internal void UpdateOldLinks(ObjectId idToBeRemoved, TBoldObject self) {
            var gateTemp0 = self.BoldSystem;
            var datablock = gateTemp0.OldValueHandler.OldValues;
            // When the role is not stored in the owning object, no old links are updated.
            if (BoldRoleRTInfo.IsStoredInObject) {
                ObjectId id2;
                id2 = null;
                // The stored old value is read as a SingleAssociationEnd; the cast throws if it
                // holds another shape.
                if (GetHasOldValue(self)) {
                    id2 = (((SingleAssociationEnd)(((object)(GetOldBoxedValue(self))))).Id);
                }
                ObjectContents oldoldobj;
                if ((id2 != null)) {
                    // Objects with no contents in the old-value block, or whose other-end member
                    // is unassigned, are skipped.
                    oldoldobj = datablock.GetObjectContents(id2);
                    if ((oldoldobj != null)) {
                        if (oldoldobj.IsMemberAssigned(BoldRoleRTInfo.IndexOfOtherEnd)) {
                            // The result is written back with SetMember because removal from a
                            // single end returns a new instance instead of editing the old one.
                            oldoldobj.SetMember(BoldRoleRTInfo.IndexOfOtherEnd, TBoldObjectReference.RemoveFromAssociationEnd(this, TLocatorHelper.GetBoldObjectId(self.BoldObjectLocator), (AssociationEnd)(oldoldobj.GetMember(BoldRoleRTInfo.IndexOfOtherEnd))));
                        }
                    }
                }
                ObjectContents oldobj;
                if ((idToBeRemoved != null)) {
                    oldobj = datablock.GetObjectContents(idToBeRemoved);
                    if ((oldobj != null)) {
                        if (oldobj.IsMemberAssigned(BoldRoleRTInfo.IndexOfOtherEnd)) {
                            ObjectId id3;
                            id3 = null;
                            // For an inner-link end, id3 is the object referenced by the sibling
                            // member at OtherIndexInLinkClass, so an indirect end receives the
                            // pair (owner id, id3). For other kinds, id3 stays null.
                            if ((BoldRoleRTInfo.AssociationEndKind == AssociationEndKind.InnerLink)) {
                                var gateTemp1 = self.get_BoldMembers(BoldRoleRTInfo.OtherIndexInLinkClass);
                                TBoldObjectReference sLinkObjRef;
                                sLinkObjRef = (((TBoldObjectReference)(gateTemp1)));
                                if ((sLinkObjRef != null)) {
                                    if ((sLinkObjRef.GetLocator(self) != null)) {
                                        id3 = TLocatorHelper.GetBoldObjectId(sLinkObjRef.GetLocator(self));
                                    }
                                }
                            }
                            oldobj.SetMember(BoldRoleRTInfo.IndexOfOtherEnd, TBoldObjectReference.AddToAssociationEnd(this, TLocatorHelper.GetBoldObjectId(self.BoldObjectLocator), id3, (AssociationEnd)(oldobj.GetMember(BoldRoleRTInfo.IndexOfOtherEnd))));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns null when the base runtime info is not a TBoldRoleRTInfo.
        /// </summary>
        internal TBoldRoleRTInfo GetRoleRTInfo() {
            return base.GetRTInfo() as TBoldRoleRTInfo;
        }
        
        /// <summary>
        /// Hides the base GetRTInfo and returns the controller rather than the runtime info. It is
        /// null until InitializeMember has run.
        /// </summary>
        [
        System.Runtime.CompilerServices.SpecialName,
        ]
        internal TBoldAbstractObjectReferenceController GetRTInfo() {
            return this.controller;
        }
        
        /// <summary>
        /// Picks the controller in this order: inner link, then link to a link object, then an
        /// association class pointing here (indirect link), else a direct link. For example, an end
        /// with an association class that is of neither link kind gets
        /// TBoldIndirectSingleLinkController.
        /// </summary>
        protected internal override void InitializeMember(TBoldObject OwningObject) {
            base.InitializeMember(OwningObject);
            if ((AssociationEnd.AssociationEndKind == AssociationEndKind.InnerLink)) {
                controller = new TBoldLinkObjectSingleLinkController(this);
            }
            else if ((AssociationEnd.AssociationEndKind == AssociationEndKind.ToLinkObject)) {
                controller = new TBoldLinkObjectReferenceController(this);
            }
            else if ((AssociationEnd.EcoAssociationEnd.AssociationClassEndPointingHere != null)) {
                controller = new TBoldIndirectSingleLinkController(this);
            }
            else {
                controller = new TBoldDirectSingleLinkController(this);
            }
        }
        
        protected internal override IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode) {
            return this.GetRTInfo().GetProxyObject(OwningObject, Mode);
        }
        
        protected internal override void SetCurrentValue_cache(TBoldObject OwningObject, object value) {
            // The explicit cast throws InvalidCastException for a non-locator value; null passes
            // through as no reference.
            var gateTemp0 = ((IDefaultCacheLocatorInternal)(value));
            this.GetRTInfo().SetLocator_fcache(gateTemp0, OwningObject);
        }
        
        protected internal override object GetCurrentValue_cache(TBoldObject OwningObject) {
            return this.GetRTInfo().GetLocator(OwningObject);
        }
        
        protected internal override void SetBoxedContent(TBoldObject OwningObject, object Value) {
            this.GetRTInfo().SetBoxedContent(Value, OwningObject);
        }
        
        protected internal override void SetCurrentAndFetchedValue(object Value, TBoldObject OwningObject) {
            this.GetRTInfo().SetCurrentAndFetchedValue(Value, OwningObject);
        }
        
        protected internal override void SetFetchedValue(TBoldObject OwningObject, object Value) {
            // Only links embedded in the owning object may have their fetched value set.
            if (!StructuralFeature.EcoStructuralFeature.IsStoredInObject) {
                throw new System.InvalidOperationException("Cannot set value of nonembedded link in cache");
            }
            ObjectId newObjectIdValue;
            var gateTemp0 = ((IDefaultCacheLocatorInternal)(Value));
            // A null locator yields a null id, meaning the fetched value references nothing.
            if ((gateTemp0 != null)) {
                newObjectIdValue = TLocatorHelper.GetBoldObjectId(gateTemp0);
            }
            else {
                newObjectIdValue = null;
            }
            // UpdateOldLinks reads the currently stored old value to find the previously
            // referenced object, so it runs before SetOldValue stores the new one.
            this.UpdateOldLinks(newObjectIdValue, OwningObject);
            var newValue = new SingleAssociationEnd(newObjectIdValue, -1);
            OwningObject.BoldSystem.OldValueHandler.SetOldValue(OwningObject, this, newValue);
        }
        
        /// <summary>
        /// Resolves the old referenced object. A ToLinkObject end reads the main association end
        /// member's old value and takes Id1. Otherwise it reads its own old value and takes Id from
        /// a single end or Id2 from an indirect end. A null id gives null.
        /// </summary>
        protected internal override object GetFetchedValue(TBoldObject OwningObject) {
            object boxedAssociationEnd;
            ObjectId id;
            if ((this.AssociationEnd.AssociationEndKind == AssociationEndKind.ToLinkObject)) {
                var gateTemp0 = OwningObject.get_BoldMembers(((IEcoStructuralFeature)(this.AssociationEnd.EcoAssociationEnd.MainAssociationEnd.EcoAssociationEnd)).IndexInAllStructuralFeatures);
                boxedAssociationEnd = gateTemp0.GetOldBoxedValue(OwningObject);
                id = (((IndirectSingleAssociationEnd)(boxedAssociationEnd)).Id1);
            }
            else {
                boxedAssociationEnd = GetOldBoxedValue(OwningObject);
                if ((boxedAssociationEnd is SingleAssociationEnd)) {
                    id = (((SingleAssociationEnd)(boxedAssociationEnd)).Id);
                }
                else {
                    id = (((IndirectSingleAssociationEnd)(boxedAssociationEnd)).Id2);
                }
            }
            object result;
            if ((id != null)) {
                result = OwningObject.BoldSystem[id];;
            }
            else {
                result = null;
            }
            return result;
        }
        
        public override object GetBoxedContent(TBoldObject OwningObject) {
            return this.GetRTInfo().GetBoxedContent(OwningObject);
        }
        
        /// <summary>
        /// Brings the owner's contents up to date before reading. GetCurrentValue_cache reads the
        /// locator without this step.
        /// </summary>
        public IDefaultCacheLocatorInternal GetLocator(TBoldObject OwningObject) {
            this.EnsureContentsCurrent(OwningObject);
            return this.GetRTInfo().GetLocator(OwningObject);
        }
        
        /// <summary>
        /// Compares the referenced object's id with the id inside Value. Both null gives true, one
        /// null gives false, otherwise the ids are compared with Equals. Any other boxed shape
        /// throws EcoException.
        /// </summary>
        public override bool IsEqualToValue(TBoldObject OwningObject, IBoldValue Value) {
            ObjectId isislId;
            if ((Value.BoxedContent is SingleAssociationEnd)) {
                isislId = (((SingleAssociationEnd)(Value.BoxedContent)).Id);
            }
            else if ((Value.BoxedContent is IndirectSingleAssociationEnd)) {
                isislId = (((IndirectSingleAssociationEnd)(Value.BoxedContent)).Id1);
            }
            else {
                throw new EcoException(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldCommonConst), "Elrevia.Eco.Internal.BoldCommonConst:sInternalError"));
            }
            bool result;
            if (((this.GetLocator(OwningObject) != null) 
                        && (isislId != null))) {
                result = TLocatorHelper.GetBoldObjectId(this.GetLocator(OwningObject)).Equals(isislId);
            }
            else {
                // This branch is reached only when at least one side is null, so the result is
                // true only if both are null.
                result = (((this.GetLocator(OwningObject) != null) 
                            || (isislId != null)) 
                            == false);
            }
            return result;
        }

        /// <summary>
        /// Returns the referenced object without fetching it, or null when nothing is referenced.
        /// </summary>
        public TBoldObject GetBoldObject(TBoldObject OwningObject) {
            TBoldObject result;
            IDefaultCacheLocatorInternal loc = GetLocator(OwningObject);
            if (loc == null) {
                result = null;
            }
            else {
                result = TLocatorHelper.GetEnsuredBoldObjectWithoutFetching(loc);
            }
            return result;
        }

        [
        BrowsableAttribute(false),
        ]
        public TBoldRoleRTInfo BoldRoleRTInfo {
            get {
                return this.GetRoleRTInfo();
            }
        }
        
        /// <summary>
        /// Gives the other end's id from the old value only when one exists and the other end is
        /// stored in its object. It reads Id from a single end and Id1 from an indirect end; any
        /// other case returns null.
        /// </summary>
        public ObjectId GetOldEmbeddingOtherEndId(TBoldObject OwningObject) {
            ObjectId result;
            result = null;
            if ((GetHasOldValue(OwningObject) 
                        && BoldRoleRTInfo.RoleRTInfoOfOtherEnd.IsStoredInObject)) {
                if ((GetOldBoxedValue(OwningObject) is SingleAssociationEnd)) {
                    result = ((SingleAssociationEnd)(((object)(GetOldBoxedValue(OwningObject))))).Id;
                }
                else if ((GetOldBoxedValue(OwningObject) is IndirectSingleAssociationEnd)) {
                    result = ((IndirectSingleAssociationEnd)(((object)(GetOldBoxedValue(OwningObject))))).Id1;
                }
            }
            return result;
        }

        [
        BrowsableAttribute(false),
        ]
        public bool HasOldValues {
            get {
                // The flag is kept as bit 1024 of the element flags.
                return GetElementFlag(1024);
            }
            set {
                this.SetElementFlag(1024, value);
            }
        }
        
        /// <summary>
        /// Returns the same controller field as GetRTInfo, typed as TBoldAbstractController.
        /// </summary>
        public TBoldAbstractController GetController() {
            return this.controller;
        }
    }
}
