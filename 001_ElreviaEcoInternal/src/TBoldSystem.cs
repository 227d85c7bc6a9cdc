namespace Eco.Internal
{
    using Eco.Cache;
    using Eco.UmlRt;

    /// <summary>
    /// The notifications the objects and members of a system send: a member changed, a member is
    /// about to change, an object's existence changed; and the counter of internal ids.
    /// </summary>
    public partial class TBoldSystem
    {
        internal int nextInternalId;

        /// <summary>
        /// The id number the next new object gets (TLocatorHelper.CreateWithClassId advances it).
        /// </summary>
        internal int NextInternalId
        {
            get
            {
                return nextInternalId;
            }
            set
            {
                nextInternalId = value;
            }
        }

        /// <summary>
        /// Reports a changed member to the cache's ValueChanged listener, by the feature's index in
        /// its class.
        /// </summary>
        internal System.Action<Locator, IStructuralFeature> MemberChanged
        {
            get
            {
                return new System.Action<Locator, IStructuralFeature>(NotifyMemberChanged);
            }
        }

        private void NotifyMemberChanged(Locator locator, IStructuralFeature feature)
        {
            ValueChangedDelegate handler = GetValueChangedHandler();
            if (handler != null)
            {
                handler(locator, feature.EcoStructuralFeature.IndexInAllStructuralFeatures);
            }
        }

        /// <summary>
        /// Reports that an object was created, deleted or brought back to the cache's
        /// ExistenceChanged listener.
        /// </summary>
        internal void ObjectExistenceChanged(TBoldObject BoldObj)
        {
            ExistenceChangedDelegate handler = GetExistenceChangedHandler();
            if (handler != null)
            {
                handler((Locator)BoldObj.BoldObjectLocator);
            }
            // The extents held follow: a deleted object leaves them, one brought back rejoins them.
            if (extentHandler != null && ObjectRepresentationProvider != null)
            {
                Eco.ObjectRepresentation.IObject obj = ObjectRepresentationProvider.IObjectForLocator((Locator)BoldObj.BoldObjectLocator);
                if (BoldObj.BoldExistenceState == ExistenceState.Existing)
                    extentHandler.ObjectCreated(obj);
                else
                    extentHandler.ObjectDeleted(obj);
            }
        }

        /// <summary>
        /// Called before a member takes a new value: a read-only object refuses the change, and in
        /// a transaction the member's value is saved for rollback and undo.
        /// </summary>
        internal void PreChangeMember(TBoldObject BoldObj, TBoldMember Member)
        {
            if (BoldObj.GetReadOnly())
            {
                throw new EcoException(Eco.Internal.Units.BORepresentationConst.sObjectIsReadOnly, new object[] { BoldObj.BoldClassTypeInfo.ExpressionName }, Eco.Exceptions.EcoExceptionFlags.None);
            }
            SaveMemberUndo(BoldObj, Member);
            RecordMemberUndo(BoldObj, Member);
        }

        /// <summary>
        /// Hands the member's value, before it changes, to the undo handler.
        /// </summary>
        internal void RecordMemberUndo(TBoldObject BoldObj, TBoldMember Member)
        {
            TBoldUndoHandler handler = undoHandler as TBoldUndoHandler;
            if (handler != null)
            {
                handler.RecordMember(BoldObj, Member);
            }
        }

        /// <summary>
        /// Hands the object's existence and persistence state, before they change, to the undo
        /// handler.
        /// </summary>
        internal void RecordObjectUndo(TBoldObject BoldObj)
        {
            TBoldUndoHandler handler = undoHandler as TBoldUndoHandler;
            if (handler != null)
            {
                handler.RecordObject(BoldObj);
            }
        }
    }
}
