namespace Eco.Internal
{
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.DataRepresentation;

    /// <summary>
    /// Keeps the fetched value of each changed persistent member, so that a changed member can
    /// report its fetched value (optimistic locking, ICache.GetFetchedValue) and be told apart from
    /// an unchanged one. The values sit in a datablock keyed by object id and member index. Before
    /// a member changes, its value is also handed to the open transaction (for rollback) and to
    /// the undo handler.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystemOldValuehandler")]
    public class TBoldOldValueHandler : TBoldAbstractOldValueHandler
    {
        private Datablock oldValues = new Datablock();

        protected override Datablock GetOldValues()
        {
            return this.oldValues;
        }

        /// <summary>
        /// The first change of a clean persistent member records its value and marks the member
        /// Modified; later changes, new objects and transient members record nothing.
        /// </summary>
        public override void MemberValuePreChange(TBoldObject OwningObject, TBoldMember BoldMember)
        {
            OwningObject.BoldSystem.SaveMemberUndo(OwningObject, BoldMember);
            OwningObject.BoldSystem.RecordMemberUndo(OwningObject, BoldMember);
            if (OwningObject.BoldPersistent && BoldMember.BoldPersistent)
            {
                if (BoldMember.GetBoldPersistenceState(OwningObject) == PersistenceState.Current)
                {
                    SetOldValueIfNeeded(OwningObject, BoldMember, BoldMember.GetBoxedContent(OwningObject));
                    BoldMember.MarkPersistentDirty(OwningObject);
                }
            }
        }

        /// <summary>
        /// A member that becomes Current (saved or refetched) or Invalid (unloaded) no longer has a
        /// fetched value apart from its current one, so its record is dropped.
        /// </summary>
        public override void MemberPersistenceStatePreChange(TBoldObject OwningObject, TBoldMember BoldMember, PersistenceState NewState)
        {
            if (NewState == PersistenceState.Current || NewState == PersistenceState.Invalid)
            {
                ObjectId id = TLocatorHelper.GetBoldObjectId(OwningObject.BoldObjectLocator);
                ObjectContents contents = this.oldValues.GetObjectContents(id);
                if (contents != null)
                {
                    contents.UnassignMember(BoldMember.StructuralFeature.EcoStructuralFeature.IndexInAllStructuralFeatures);
                    if (contents.MemberCount == 0)
                    {
                        this.oldValues.Remove(id);
                    }
                }
            }
        }

        public override void SetOldValueIfNeeded(TBoldObject OwningObject, TBoldMember BoldMember, object NewValue)
        {
            if (!BoldMember.GetHasOldValue(OwningObject))
            {
                SetOldValue(OwningObject, BoldMember, NewValue);
            }
        }

        public override void SetOldValue(TBoldObject OwningObject, TBoldMember BoldMember, object NewValue)
        {
            ObjectContents contents = this.oldValues.GetEnsuredObjectContents(TLocatorHelper.GetBoldObjectId(OwningObject.BoldObjectLocator));
            contents.SetMember(BoldMember.StructuralFeature.EcoStructuralFeature.IndexInAllStructuralFeatures, NewValue);
        }

        public TBoldOldValueHandler()
        {
        }
    }
}
