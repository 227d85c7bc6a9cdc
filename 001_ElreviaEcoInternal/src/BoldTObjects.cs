/*
 * Tracks per-member state for objects in the object system and keeps an ObjectId-to-locator table,
 * plus a small holder for an integer time stamp. TBoldMember is the abstract base for one member
 * of an owning object. It keeps its persistence state and flags in internal state bits, and moving
 * between states updates the owner's dirty-member count, notifies the old-value handler and raises
 * MemberChanged through the owner's BoldSystem. Members of inner-link association ends keep no
 * state of their own and forward reads and writes to the main end's member. TBoldSystemLocatorList
 * maps ObjectId to locator in a Hashtable and re-keys entries when an id changes. The
 * class-reference and Free/Dispatch members in both non-abstract classes forward to TObjectHelper.
 */
using Eco.Exceptions;
namespace Eco.Internal
{
    using Elrevia.Delphi;
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Eco;
    using Eco.Cache;
    using Eco.DataRepresentation;
    using Eco.Internal.CoreGate;
    using Eco.UmlRt;

    [TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public partial class TBoldTimeStampHolder
    {
        /// <summary>
        /// Starts at -1 from the constructor; nothing in this class changes it afterwards.
        /// </summary>
        public int TimeStamp;
        public TBoldTimeStampHolder()
        {
            this.TimeStamp = -1;
        }

        /// <summary>
        /// Free, ClassType, FieldAddress and Dispatch pass this instance on to TObjectHelper and
        /// add no logic of their own.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level helpers take the class reference as Self rather than an instance and return
        /// whatever TObjectHelper reports for it.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(TBoldTimeStampHolderClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(TBoldTimeStampHolderClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        public static DelphiClassRef ClassParent(TBoldTimeStampHolderClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static Type ClassInfo(TBoldTimeStampHolderClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(TBoldTimeStampHolderClass Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(TBoldTimeStampHolderClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(TBoldTimeStampHolderClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    [TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public abstract partial class TBoldMember : TBoldFlaggedObject
    {
        /// <summary>
        /// Assigned once in the constructor and never null-checked; UMLType, StructuralFeature and
        /// every state method read it.
        /// </summary>
        internal TBoldMemberRTInfo memberRTInfo;
        [System.ComponentModel.Browsable(false)]
        public IClassifier UMLType
        {
            get
            {
                return this.memberRTInfo.BoldType;
            }

        }

        [System.ComponentModel.Browsable(false)]
        public IStructuralFeature StructuralFeature
        {
            get
            {
                return this.memberRTInfo;
            }

        }

        internal TBoldMemberRTInfo GetRTInfo()
        {
            return this.memberRTInfo;
        }

        /// <summary>
        /// The flag is tested first, so the store check runs only when the flag is clear.
        /// </summary>
        internal bool IsStoredOrFlagged(TBoldObject OwningObject, int Flag)
        {
            return GetElementFlag(Flag) || (this.StructuralFeature.EcoStructuralFeature.IsStoredInObject && OwningObject.IsInStore());
        }

        /// <summary>
        /// The three Mark methods write the same masked slot that GetBoldPersistenceState reads,
        /// writing 2, 1 and 3 respectively. They write it directly, so the old-value notice,
        /// dirty-count update and Invalid handling in SetBoldPersistenceState do not happen.
        /// </summary>
        internal void MarkOutdated()
        {
            SetInternalState(50331648u, 24u, 2u);
        }

        internal void MarkDirty()
        {
            SetInternalState(50331648u, 24u, 1u);
        }

        internal void MarkUpToDate()
        {
            SetInternalState(50331648u, 24u, 3u);
        }

        /// <summary>
        /// Non-persistent features are left untouched. For persistent ones, flag 4 (read back by
        /// BoldPersistent) is set and the state goes through SetBoldPersistenceState, so the
        /// owner's dirty count rises only if the member was not already Modified.
        /// </summary>
        internal void MarkPersistentDirty(TBoldObject OwningObject)
        {
            if (this.StructuralFeature.EcoStructuralFeature.Persistent)
            {
                SetElementFlag(4, true);
                SetBoldPersistenceState(OwningObject, PersistenceState.Modified);
            }

        }

        /// <summary>
        /// Storage of current and fetched values is left to subclasses; this base class only
        /// manages state and notifications.
        /// </summary>
        protected internal abstract IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode);

        protected internal abstract void SetCurrentValue_cache(TBoldObject OwningObject, object value);

        protected internal abstract object GetCurrentValue_cache(TBoldObject OwningObject);

        protected internal abstract void SetBoxedContent(TBoldObject OwningObject, object Value);

        /// <summary>
        /// An Invalid member raises no notification unless Force is set. SetBoldPersistenceState
        /// passes true because by that point the state has already become Invalid.
        /// </summary>
        protected internal void Changed(TBoldObject OwningObject, [DefaultParameterValue(false)] bool Force)
        {
            if ((GetBoldPersistenceState(OwningObject) != PersistenceState.Invalid) | Force)
            {
                OwningObject.BoldSystem.MemberChanged.Invoke((Locator)OwningObject.BoldObjectLocator, this.StructuralFeature);
            }

        }

        protected internal virtual void FreeContent()
        {
        }

        /// <summary>
        /// An owner named "Person" with a feature named "Name" gives "Person.Name".
        /// </summary>
        protected internal string GetDisplayName()
        {
            return ((IModelElement)this.StructuralFeature.Owner).Name + "." + ((IModelElement)this.StructuralFeature).Name;
        }

        protected internal abstract void SetCurrentAndFetchedValue(object Value, TBoldObject OwningObject);

        protected internal abstract void SetFetchedValue(TBoldObject OwningObject, object Value);

        protected internal abstract object GetFetchedValue(TBoldObject OwningObject);

        public abstract object GetBoxedContent(TBoldObject OwningObject);

        /// <summary>
        /// This runs from the base constructor, so an override executes before the derived
        /// constructor's body. An override must not rely on state that body sets.
        /// </summary>
        protected internal virtual void InitializeMember(TBoldObject OwningObject)
        {
            SetElementFlag(4, OwningObject.BoldPersistent && this.StructuralFeature.EcoStructuralFeature.Persistent);
        }

        public void PreChange(TBoldObject OwningObject)
        {
            OwningObject.BoldSystem.PreChangeMember(OwningObject, this);
        }

        /// <summary>
        /// memberRTInfo has to be assigned before InitializeMember runs, because InitializeMember
        /// reads StructuralFeature.
        /// </summary>
        public TBoldMember(TBoldObject OwningObject, TBoldMemberRTInfo MemberRTInfo)
        {
            this.memberRTInfo = MemberRTInfo;
            InitializeMember(OwningObject);
        }

        public bool GetBoldDirty(TBoldObject OwningObject)
        {
            return GetBoldPersistenceState(OwningObject) == PersistenceState.Modified;
        }

        /// <summary>
        /// The default throws EcoException with the type name and "IsEqualToValue" as arguments, so
        /// only subclasses that override it support comparison.
        /// </summary>
        public virtual bool IsEqualToValue(TBoldObject OwningObject, IBoldValue Value)
        {
            throw new EcoException(Elrevia.Delphi.Units.System._GetResourceString(typeof(Eco.Internal.Units.BORepresentationConst), "Elrevia.Eco.Internal.BORepresentationConst:sNotImplemented"), new object[] { GetType().Name, "IsEqualToValue" }, default(EcoExceptionFlags));
        }

        /// <summary>
        /// Attributes always return true. Association ends return true only when they are Normal
        /// and stored in the object, or when they are ToLinkObject; every other end kind returns
        /// false.
        /// </summary>
        public bool StoreInUndo()
        {
            bool result;
            if (this.StructuralFeature.FeatureType == FeatureType.Attribute)
            {
                result = true;
            }
            else
            {
                IAssociationEnd associationEnd = (IAssociationEnd)this.StructuralFeature;
                result = (associationEnd.AssociationEndKind == AssociationEndKind.Normal && ((IEcoStructuralFeature)associationEnd.EcoAssociationEnd).IsStoredInObject) || associationEnd.AssociationEndKind == AssociationEndKind.ToLinkObject;
            }

            return result;
        }

        /// <summary>
        /// Calling this on an Invalid member throws. Otherwise the first call sets flag 8 (read
        /// back by Touched) and marks the owner befTouched, and later calls find the flag already
        /// set and do nothing more.
        /// </summary>
        public void EnsureContentsCurrent(TBoldObject OwningObject)
        {
            if (GetBoldPersistenceState(OwningObject) == PersistenceState.Invalid)
            {
                throw new EBoldInternal("Member not current");
            }

            if (!GetElementFlag(8))
            {
                SetElementFlag(8, true);
                OwningObject.SetElementFlag(TBoldObject.befTouched, true);
            }

        }

        public PersistenceState GetBoldPersistenceState(TBoldObject OwningObject)
        {
            PersistenceState result;
            // An inner-link end reads its state from the member at the main end's index in the
            // owner's BoldMembers, so its own state slot is never consulted.
            if (this.StructuralFeature.FeatureType == FeatureType.AssociationEnd && ((IAssociationEnd)this.StructuralFeature).AssociationEndKind == AssociationEndKind.InnerLink)
            {
                int mainIndex = ((IEcoStructuralFeature)((IAssociationEnd)this.StructuralFeature).EcoAssociationEnd.MainAssociationEnd.EcoAssociationEnd).IndexInAllStructuralFeatures;
                result = OwningObject.get_BoldMembers(mainIndex).GetBoldPersistenceState(OwningObject);
            }
            else
            {
                result = (PersistenceState)this.GetInternalState(50331648u, 24u);
            }

            return result;
        }

        public void SetBoldPersistenceState(TBoldObject OwningObject, PersistenceState Value)
        {
            // Inner-link ends forward the write to the main end's member, matching the read path
            // in GetBoldPersistenceState.
            if (this.StructuralFeature.FeatureType == FeatureType.AssociationEnd && ((IAssociationEnd)this.StructuralFeature).AssociationEndKind == AssociationEndKind.InnerLink)
            {
                int mainIndex = ((IEcoStructuralFeature)((IAssociationEnd)this.StructuralFeature).EcoAssociationEnd.MainAssociationEnd.EcoAssociationEnd).IndexInAllStructuralFeatures;
                OwningObject.get_BoldMembers(mainIndex).SetBoldPersistenceState(OwningObject, Value);
            }
            else
            {
                PersistenceState oldState = GetBoldPersistenceState(OwningObject);
                // Writing the state the member already has does nothing: there is no notification,
                // no count change and no content freeing.
                if (Value != oldState)
                {
                    // The handler is called before the slot is written, so during this call the
                    // member still reports the old state.
                    OwningObject.BoldSystem.OldValueHandler.MemberPersistenceStatePreChange(OwningObject, this, Value);
                    SetInternalState(50331648u, 24u, (uint)Value);
                    // For a direct single-valued end that goes Invalid, HasOldValues records
                    // whether the link controller still holds a locator for the owner. This is
                    // taken before FreeContent runs.
                    if (this.StructuralFeature.FeatureType == FeatureType.AssociationEnd && this.StructuralFeature.Multiplicity.IsSingle && !((TBoldObjectReference)this).BoldRoleRTInfo.IsIndirect && Value == PersistenceState.Invalid)
                    {
                        ((TBoldObjectReference)this).HasOldValues = ((TBoldDirectSingleLinkController)((TBoldObjectReference)this).LinkController).GetLocator(OwningObject) != null;
                    }

                    // Example: going from Modified to Invalid decrements the dirty count and then
                    // runs the Invalid handling. Going from any other state to Modified increments
                    // the count once.
                    if (Value == PersistenceState.Modified)
                    {
                        OwningObject.IncDirtyMemberCount();
                    }
                    else if (oldState == PersistenceState.Modified)
                    {
                        OwningObject.DecDirtyMemberCount();
                    }

                    if (Value == PersistenceState.Invalid)
                    {
                        // This is worked out before FreeContent runs. Both Changed calls are
                        // forced because the member is now Invalid and would otherwise stay
                        // silent.
                        bool pointsToAssociationClass = this.StructuralFeature.FeatureType == FeatureType.AssociationEnd && ((IAssociationEnd)this.StructuralFeature).EcoAssociationEnd.EndPointingToAssociationClass != null;
                        FreeContent();
                        Changed(OwningObject, true);
                        if (pointsToAssociationClass)
                        {
                            int index = ((IEcoStructuralFeature)((IAssociationEnd)this.StructuralFeature).EcoAssociationEnd.EndPointingToAssociationClass.EcoAssociationEnd).IndexInAllStructuralFeatures;
                            // The member for the end that points to the association class is
                            // notified as well, without changing its state.
                            OwningObject.get_BoldMembers(index).Changed(OwningObject, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the old-value store has no contents for the owner's id. Otherwise it
        /// returns the entry at this feature's index.
        /// </summary>
        public object GetOldBoxedValue(TBoldObject OwningObject)
        {
            ObjectContents contents;
            object result = null;
            contents = OwningObject.BoldSystem.OldValueHandler.OldValues.GetObjectContents(TLocatorHelper.GetBoldObjectId(OwningObject.BoldObjectLocator));
            if (contents != null)
            {
                result = contents.GetMember(this.StructuralFeature.EcoStructuralFeature.IndexInAllStructuralFeatures);
            }

            return result;
        }

        /// <summary>
        /// Returns false when no contents are recorded for the owner. Otherwise it reports whether
        /// this feature's index is assigned in those contents.
        /// </summary>
        public bool GetHasOldValue(TBoldObject OwningObject)
        {
            ObjectContents contents;
            bool result = false;
            contents = OwningObject.BoldSystem.OldValueHandler.OldValues.GetObjectContents(TLocatorHelper.GetBoldObjectId(OwningObject.BoldObjectLocator));
            if (contents != null)
            {
                result = contents.IsMemberAssigned(this.StructuralFeature.EcoStructuralFeature.IndexInAllStructuralFeatures);
            }

            return result;
        }

        [System.ComponentModel.Browsable(false)]
        public bool Touched
        {
            get
            {
                return GetElementFlag(8);
            }

        }

        [System.ComponentModel.Browsable(false)]
        public bool BoldPersistent
        {
            get
            {
                return GetElementFlag(4);
            }

        }
    }

    [TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public partial class TBoldSystemLocatorList
    {
        /// <summary>
        /// Keyed by ObjectId with the locator as value. Add overwrites any existing entry under the
        /// same id, so each id maps to at most one locator.
        /// </summary>
        private Hashtable locatorTable;
        private IDefaultCacheLocatorInternal FindLocator(ObjectId Id)
        {
            // The as-cast gives null for an unknown id, and callers pass that null on rather than
            // throwing.
            return this.locatorTable[Id] as IDefaultCacheLocatorInternal;
        }

        private TBoldObject FindObjectById(ObjectId Id)
        {
            TBoldObject result;
            IDefaultCacheLocatorInternal locator = FindLocator(Id);
            if (locator != null)
            {
                result = TLocatorHelper.GetBoldObject(locator);
            }
            else
            {
                result = null;
            }

            return result;
        }

        public TBoldSystemLocatorList()
        {
            this.locatorTable = new Hashtable();
        }

        /// <summary>
        /// Removal uses the locator's current ObjectId, so it must happen before the id is changed;
        /// UpdateID handles re-keying itself.
        /// </summary>
        public void Remove(IDefaultCacheLocatorInternal Locator)
        {
            this.locatorTable.Remove(Locator.ObjectId);
        }

        public void Add(IDefaultCacheLocatorInternal Locator)
        {
            this.locatorTable[Locator.ObjectId] = Locator;
        }

        /// <summary>
        /// GetIds and GetLocators return the Hashtable's live key and value collections. Adding or
        /// removing entries while enumerating them makes the enumerator throw.
        /// </summary>
        public ICollection GetIds()
        {
            return this.locatorTable.Keys;
        }

        public ICollection GetLocators()
        {
            return this.locatorTable.Values;
        }

        /// <summary>
        /// This is a reference comparison: another locator stored under the same id makes it return
        /// false.
        /// </summary>
        public bool Contains(IDefaultCacheLocatorInternal Locator)
        {
            bool result;
            IDefaultCacheLocatorInternal found = FindLocator(TLocatorHelper.GetBoldObjectId(Locator));
            result = found == Locator;
            return result;
        }

        public void UpdateID(IDefaultCacheLocatorInternal Locator, ObjectId NewObjectID, [DefaultParameterValue(false)] bool AllowInternal)
        {
            // Only storable ids are accepted unless AllowInternal is set. A rejected id throws
            // EBoldInternal and leaves the table unchanged.
            if (NewObjectID.IsStorable | AllowInternal)
            {
                // The old key must be removed before ObjectId is reassigned, or the stale entry
                // would remain in the table.
                this.locatorTable.Remove(Locator.ObjectId);
                Locator.ObjectId = NewObjectID;
                this.locatorTable[NewObjectID] = Locator;
            }
            else
            {
                throw new EBoldInternal("%s.UpdateId: Tried to update ID to an internal ID", new object[] { GetType().Name }, default(EcoExceptionFlags));
            }
        }

        /// <summary>
        /// Returns null for an id that is not in the table.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("LocatorByID")]
        [System.ComponentModel.Browsable(false)]
        public IDefaultCacheLocatorInternal this[ObjectId ObjectID]
        {
            get
            {
                return FindLocator(ObjectID);
            }

        }

        /// <summary>
        /// Returns null when no locator is registered for the id. Otherwise it resolves the object
        /// through TLocatorHelper.GetBoldObject.
        /// </summary>
        public TBoldObject get_ObjectByID(ObjectId ObjectID)
        {
            return FindObjectById(ObjectID);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level helpers for SystemLocatorListFactory forward to TObjectHelper in the same
        /// way as the instance members above.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(SystemLocatorListFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(SystemLocatorListFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        public static DelphiClassRef ClassParent(SystemLocatorListFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static Type ClassInfo(SystemLocatorListFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(SystemLocatorListFactory Self, DelphiClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(SystemLocatorListFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(SystemLocatorListFactory Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
