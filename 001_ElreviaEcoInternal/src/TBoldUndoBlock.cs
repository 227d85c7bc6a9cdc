namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;
    using Eco.DataRepresentation;
    using Eco.ObjectRepresentation;
    using Eco.Services;
    using Eco.Subscription;

    /// <summary>
    /// One named block of undo (or redo) information: for each object touched while the block was
    /// recording, its existence and persistence state and the value of each member stored in undo,
    /// as they were before the first change in the block.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldUndoHandler")]
    public class TBoldUndoBlock : IUndoBlock
    {
        private string name;
        private TBoldFreeStandingValueSpace valueSpace;
        private TBoldSystem system;
        private Publisher publisher;

        public TBoldUndoBlock(string Name, TBoldSystem System)
        {
            this.name = Name;
            this.system = System;
            this.valueSpace = new TBoldFreeStandingValueSpace();
            this.publisher = new Publisher();
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        internal void SetName(string Value)
        {
            this.name = Value;
        }

        public TBoldFreeStandingValueSpace ValueSpace
        {
            get
            {
                return this.valueSpace;
            }
        }

        public bool ContainsChanges
        {
            get
            {
                ObjectIdList ids = new ObjectIdList();
                this.valueSpace.AllObjectIds(ids, false);
                return ids.Count > 0;
            }
        }

        public IObjectList GetChangedObjects()
        {
            ObjectIdList ids = new ObjectIdList();
            this.valueSpace.AllObjectIds(ids, false);
            IObjectList result = this.system.IdListToIObjectList(ids);
            return result;
        }

        public void Subscribe(ISubscriber subscriber)
        {
            this.publisher.AddSubscription(subscriber);
        }

        /// <summary>
        /// Records the object's state unless the block already holds it; true when the object was
        /// not in the block before.
        /// </summary>
        internal bool RecordObject(IBoldObjectContents Contents)
        {
            bool result = false;
            if (this.valueSpace.GetFSObjectContentsByObjectId(Contents.ObjectId) == null)
            {
                IBoldObjectContents fsContents = this.valueSpace.GetEnsuredFSObjectContentsByObjectId(Contents.ObjectId);
                fsContents.BoldExistenceState = Contents.BoldExistenceState;
                fsContents.BoldPersistenceState = Contents.BoldPersistenceState;
                result = true;
                Changed();
            }
            return result;
        }

        /// <summary>
        /// Records the member's value unless the block already holds a value for it, so the block
        /// keeps the value from before its first change.
        /// </summary>
        internal void RecordMember(IBoldObjectContents Contents, int MemberIndex, IBoldValue Value)
        {
            RecordObject(Contents);
            TBoldFreeStandingObjectContents fsContents = this.valueSpace.GetFSObjectContentsByObjectId(Contents.ObjectId);
            if (fsContents.get_ValueByIndex(MemberIndex) == null)
            {
                fsContents.EnsureMemberByType(MemberIndex, Value.BoxedType).AssignContent(Value);
                Changed();
            }
        }

        /// <summary>
        /// Takes over what Other holds for objects and members this block does not hold yet.
        /// </summary>
        internal void Merge(TBoldUndoBlock Other)
        {
            ObjectIdList ids = new ObjectIdList();
            Other.valueSpace.AllObjectIds(ids, false);
            for (int i = 0; i <= ids.Count - 1; i++)
            {
                TBoldFreeStandingObjectContents source = Other.valueSpace.GetFSObjectContentsByObjectId(ids[i]);
                RecordObject(source);
                for (int m = 0; m <= source.MemberCount - 1; m++)
                {
                    IBoldValue value = source.get_ValueByIndex(m);
                    if (value != null)
                    {
                        RecordMember(source, m, value);
                    }
                }
            }
        }

        private void Changed()
        {
            this.publisher.Send(this, EventArgs.Empty);
        }
    }
}
