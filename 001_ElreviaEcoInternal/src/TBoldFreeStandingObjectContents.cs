/*
 * Holds one object's member values in a growable array of TBoldFreeStandingValue slots, along with
 * its existence state, persistence state, global id, read-only flag and time stamp. Slots are
 * created on demand by EnsureMemberByType, which the copy methods call for each member they fill.
 * Nothing here shrinks the array, so a slot index matches the source's member index. Values come
 * from another IBoldObjectContents or straight from an ICache entry. ownerId is internal because
 * TBoldFreeStandingValueSpace sets it on creation and rewrites it when ids are translated.
 */
using Eco.DataRepresentation;
namespace Eco.Internal {
    using System;
    using System.Runtime.CompilerServices;


    [Elrevia.Delphi.TUnitName("Elrevia.Eco.Internal.BoldFreeStandingValues")]
    public class TBoldFreeStandingObjectContents : IBoldObjectContents {
        
        private Eco.Cache.ExistenceState existenceState;
        
        private Eco.Cache.PersistenceState persistenceState;
        
        private string globalId;
        
        private bool isReadOnly;
        
        private TBoldFreeStandingValue[] memberValues;
        
        private int timeStamp;
        
        /// <summary>
        /// Set when the value space creates the entry, and replaced by its ApplytranslationList
        /// when the key id changes.
        /// </summary>
        internal Eco.DataRepresentation.ObjectId ownerId;
        
        public Eco.DataRepresentation.ObjectId ObjectId {
            get {
            return ownerId;
        }
        }

        public int BoldMemberCount {
            get {
            TBoldFreeStandingValue[] values;
            values = memberValues;
            // Counts allocated slots, null ones included, and returns 0 before the first
            // EnsureMemberByType call.
            return ((values == null) ? 0 : (values.Length - 0));
        }
        }
        
        public string GlobalId {
            get {
            return globalId;
        }
            set {
            this.globalId = value;
        }
        }
        
        public bool IsModified {
            get {
            return true;
        }
        }

        public bool IsReadOnly {
            get {
            return isReadOnly;
        }
            set {
            this.isReadOnly = value;
        }
        }
        
        

        
        public int TimeStamp {
            get {
            return timeStamp;
        }
            set {
            this.timeStamp = value;
        }
        }
        
        internal void ApplyTranslationList(Eco.DataRepresentation.IdTranslationList translationList) {
            int limit;
            int i;
            i = 0;
            // limit is the last index, or -1 when there are no slots; the if skips the do/while
            // for that case, then limit becomes an exclusive bound, the loop pattern used
            // throughout these files.
            limit = (((memberValues == null) ? 0 : (memberValues.Length - 0)) - 1);
            if ((i <= limit)) {
                limit = (limit + 1);
                do {
                    // Slots between filled indices stay null after the array grows past them, so
                    // they are skipped.
                    if ((memberValues[i] != null)) {
                        memberValues[i].ApplyTranslationList2(translationList);
                    }

                    i = (i + 1);
                } while ((i != limit));
            }

        }
        
        public TBoldFreeStandingObjectContents() {
            // A new contents object counts as existing, and its time stamp starts at -1.
            existenceState = Eco.Cache.ExistenceState.Existing;
            timeStamp = -1;
        }
        
        public IBoldValue EnsureMemberByType(int Index, System.Type BoxedType) {
            // Grows the array to exactly Index + 1 slots: with 2 slots and Index 4, the new array
            // has 5, slots 0 and 1 are copied, 2 and 3 stay null, and 4 is filled below.
            if ((Index >= MemberCount)) {
                TBoldFreeStandingValue[] newValues = new Eco.Internal.TBoldFreeStandingValue[(Index + 1)];
                if ((memberValues != null)) {
                    Array.Copy(memberValues, newValues, Math.Min(memberValues.Length, newValues.Length));
                }

                this.memberValues = newValues;
            }

            // An existing slot is returned as is, even if its BoxedType differs from the requested
            // one; only an empty slot is created with BoxedType.
            if ((memberValues[Index] == null)) {
                memberValues[Index] = new Eco.Internal.TBoldFreeStandingValue(BoxedType);
            }

            return memberValues[Index];
        }
        
        public void ApplyObjectContents(IBoldObjectContents ObjectContents, [System.Runtime.InteropServices.InAttribute()] bool ApplyValues, [System.Runtime.InteropServices.InAttribute()] bool IgnorePersistenceState) {
            // The existence and persistence states are copied even when ApplyValues is false.
            this.BoldExistenceState = ObjectContents.BoldExistenceState;
            this.BoldPersistenceState = ObjectContents.BoldPersistenceState;
            if (ApplyValues) {
                int limit;
                int i;
                i = 0;
                limit = (ObjectContents.BoldMemberCount - 1);
                if ((i <= limit)) {
                    limit = (limit + 1);
                    do {
                        IBoldValue nv = ObjectContents.get_ValueByIndex(i);
                        // A null source slot leaves the local slot untouched, so nothing is
                        // cleared.
                        if ((nv != null)) {
                            IBoldValue ov = EnsureMemberByType(i, nv.BoxedType);
                            // With IgnorePersistenceState only the content moves, and the local
                            // slot keeps its own state (Invalid if just created); otherwise
                            // AssignContent copies both.
                            if (IgnorePersistenceState) {
                                ov.BoxedContent = nv.BoxedContent;
                            }
                            else {
                                ov.AssignContent(nv);
                            }

                        }

                        i = (i + 1);
                    } while ((i != limit));
                }

            }

        }
        
        public void ApplyCacheObjectContents(Eco.Cache.ICache Cache, Eco.Cache.Locator locator, [System.Runtime.InteropServices.InAttribute()] bool ApplyValues, [System.Runtime.InteropServices.InAttribute()] bool IgnorePersistenceState) {
            this.BoldExistenceState = Cache.GetExistenceState(locator);
            this.BoldPersistenceState = Cache.GetPersistenceState(locator);
            int limit;
            int i;
            object value;
            Eco.DataRepresentation.ObjectId id;
            IBoldValue memberValue;
            // Features are indexed the same way as the cache's member values, so feature i fills
            // slot i.
            Eco.UmlRt.IStructuralFeatureCollection flist = Cache.GetUmlClass(locator).EcoClass.AllStructuralFeatures;
            if (ApplyValues) {
                i = 0;
                limit = (flist.Count - 1);
                if ((i <= limit)) {
                    limit = (limit + 1);
                    do {
                        Eco.UmlRt.IStructuralFeature f = flist[i];
                        // Features not stored in the object are skipped, and their slots stay
                        // unallocated or unchanged.
                        if (f.EcoStructuralFeature.IsStoredInObject) {
                            value = Cache.GetCurrentValue(locator, i);
                            // For a single-valued association end, the cache holds a Locator; it
                            // becomes an ObjectId (null when unlinked) wrapped with the order
                            // number, so the slot holds a SingleAssociationEnd.
                            if (((f.FeatureType 
                                        == Eco.UmlRt.FeatureType.AssociationEnd) 
                                        && f.Multiplicity.IsSingle)) {
                                if ((value != null)) {
                                    id = Cache.GetIdByLocator(((Eco.Cache.Locator)(value)));
                                }
                                else {
                                    id = null;
                                }

                                value = new Eco.DataRepresentation.SingleAssociationEnd(id, Cache.GetCurrentOrderNo(locator, i));
                            }

                            // The BoxedContent setter throws an EcoException if value's runtime
                            // type is not exactly the slot's BoxedType.
                            memberValue = EnsureMemberByType(i, f.EcoStructuralFeature.StreamType);
                            memberValue.BoxedContent = value;
                            if (!IgnorePersistenceState) {
                                memberValue.BoldPersistenceState = Cache.GetMemberPersistenceState(locator, i);
                            }

                        }

                        i = (i + 1);
                    } while ((i != limit));
                }

            }

        }
        
        public void UpdateObjectContentsFrom(IBoldObjectContents ObjectContents) {
            this.BoldExistenceState = ObjectContents.BoldExistenceState;
            this.BoldPersistenceState = ObjectContents.BoldPersistenceState;
            int limit;
            int i;
            i = 0;
            // Walks only this object's slots, so extra members on the other side are not added,
            // and pairs with a null on either side are skipped.
            limit = (MemberCount - 1);
            if ((i <= limit)) {
                limit = (limit + 1);
                do {
                    IBoldValue thisValue = get_ValueByIndex(i);
                    IBoldValue otherValue = ObjectContents.get_ValueByIndex(i);
                    if (((thisValue != null) 
                                && (otherValue != null))) {
                        thisValue.AssignContent(otherValue);
                    }

                    i = (i + 1);
                } while ((i != limit));
            }

        }
        
        public Eco.Cache.ExistenceState BoldExistenceState {
            get {
            return existenceState;
        }
            set {
            existenceState = value;
        }
        }
        
        public Eco.Cache.PersistenceState BoldPersistenceState {
            get {
            return persistenceState;
        }
            set {
            persistenceState = value;
        }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public IBoldValue get_ValueByIndex(int I) {
            IBoldValue result;
            TBoldFreeStandingValue[] values;
            values = memberValues;
            // An index at or past the allocated length returns null instead of throwing.
            if ((I < ((values == null) ? 0 : (values.Length - 0)))) {
                result = memberValues[I];
            }
            else {
                result = null;
            }

            return result;
        }
        
        

        [System.ComponentModel.Browsable(false)]
        public int MemberCount {
            get {
                return this.BoldMemberCount;
            }
        }
    }
}
