namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.DataRepresentation;
    using Eco.Internal.CoreGate;
    using Eco.Internal.Units;
    using Eco.ObjectRepresentation;
    using Eco.Services;

    /// <summary>
    /// The undo service of a system. Before a member or an object changes, its earlier value is
    /// recorded in the top block of the undo list (an unnamed block is started when there is
    /// none). Undoing a block puts the recorded values back and records the values it replaces in
    /// a redo block of the same name; redoing does the reverse. A new change outside undo and redo
    /// empties the redo list.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldUndoHandler")]
    public class TBoldUndoHandler : TBoldAbstractUndoHandler, IUndoService
    {
        // UndoState: 0 records changes for undo, 1 is undoing (changes go to the redo block), 2 is
        // redoing (changes go to a new undo block).
        internal int undoState;
        private TBoldUndoBlockList undoList = new TBoldUndoBlockList();
        private TBoldUndoBlockList redoList = new TBoldUndoBlockList();
        private TBoldUndoBlock recordingBlock;
        private int unnamedBlockCount;

        public TBoldUndoHandler(TBoldSystem System) : base(System)
        {
        }

        public int UndoState
        {
            get
            {
                return this.undoState;
            }
        }

        public IUndoBlockList UndoList
        {
            get
            {
                return this.undoList;
            }
        }

        public IUndoBlockList RedoList
        {
            get
            {
                return this.redoList;
            }
        }

        private string NewBlockName()
        {
            string result;
            do
            {
                this.unnamedBlockCount++;
                result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(UndoConst), UndoConst.sUnnamedBlockName) + this.unnamedBlockCount.ToString();
            }
            while (this.undoList.IndexOf(result) != -1 || this.redoList.IndexOf(result) != -1);
            return result;
        }

        /// <summary>
        /// The block that records changes now.
        /// </summary>
        private TBoldUndoBlock GetRecordingBlock()
        {
            TBoldUndoBlock result = this.recordingBlock;
            if (result == null)
            {
                result = this.undoList.Top;
                if (result == null)
                {
                    result = new TBoldUndoBlock(NewBlockName(), BoldSystem);
                    this.undoList.Add(result);
                }
                if (this.undoState == 0)
                {
                    this.redoList.Clear();
                }
            }
            return result;
        }

        public void StartUndoBlock(string name)
        {
            if (name == null || name.Length == 0)
            {
                name = NewBlockName();
            }
            TBoldUndoBlock top = this.undoList.Top;
            // An empty block on top is reused under the new name rather than left behind.
            if (top != null && !top.ContainsChanges && this.undoList.IndexOf(name) == -1)
            {
                top.SetName(name);
            }
            else
            {
                this.undoList.Add(new TBoldUndoBlock(name, BoldSystem));
            }
        }

        public void UndoBlock(string name)
        {
            EnsureNotInTransaction();
            TBoldUndoBlock block = this.undoList.GetBlock(name);
            TBoldUndoBlock redoBlock = new TBoldUndoBlock(name, BoldSystem);
            this.undoList.Remove(block);
            ApplyBlock(block, redoBlock, 1);
            if (this.redoList.IndexOf(name) != -1)
            {
                this.redoList.RemoveBlock(name);
            }
            this.redoList.Add(redoBlock);
        }

        public void RedoBlock(string name)
        {
            EnsureNotInTransaction();
            TBoldUndoBlock block = this.redoList.GetBlock(name);
            TBoldUndoBlock undoBlock = new TBoldUndoBlock(name, BoldSystem);
            this.redoList.Remove(block);
            ApplyBlock(block, undoBlock, 2);
            if (this.undoList.IndexOf(name) != -1)
            {
                this.undoList.RemoveBlock(name);
            }
            this.undoList.Add(undoBlock);
        }

        public bool CanRedoBlock(string name)
        {
            bool result = this.redoList.IndexOf(name) != -1 && BoldSystem.InTransaction() == false;
            return result;
        }

        public void UndoLatest()
        {
            TBoldUndoBlock top = this.undoList.Top;
            // An empty block on top (one just started) has nothing to undo; the one below is meant.
            if (top != null && !top.ContainsChanges && this.undoList.Count > 1)
            {
                this.undoList.Remove(top);
                top = this.undoList.Top;
            }
            if (top != null)
            {
                UndoBlock(top.Name);
            }
        }

        public void RedoLatest()
        {
            TBoldUndoBlock top = this.redoList.Top;
            if (top != null)
            {
                RedoBlock(top.Name);
            }
        }

        public void ClearAllUndoBlocks()
        {
            this.undoList.Clear();
            this.redoList.Clear();
        }

        private void EnsureNotInTransaction()
        {
            if (BoldSystem.InTransaction())
            {
                throw new EcoException(UndoConst.sCannotPerformInTransaction, new object[] { GetType().Name }, Eco.Exceptions.EcoExceptionFlags.None);
            }
        }

        /// <summary>
        /// Puts the block's values back into the system; what they replace is recorded in Target.
        /// </summary>
        private void ApplyBlock(TBoldUndoBlock Block, TBoldUndoBlock Target, int State)
        {
            int oldState = this.undoState;
            TBoldUndoBlock oldRecording = this.recordingBlock;
            this.undoState = State;
            this.recordingBlock = Target;
            try
            {
                BoldSystem.get_AsIBoldvalueSpace(TBoldDomainElementProxyMode.bdepUnDo).ApplyValueSpace(Block.ValueSpace, false);
            }
            finally
            {
                this.undoState = oldState;
                this.recordingBlock = oldRecording;
            }
        }

        public override void Reset()
        {
            ClearAllUndoBlocks();
        }

        public override void HandleMember(IBoldObjectContents ObjectContents, int MemberIndex, IBoldValue MemberValue)
        {
            GetRecordingBlock().RecordMember(ObjectContents, MemberIndex, MemberValue);
        }

        public override void HandleObject(IBoldObjectContents Obj, bool RegardAsExisting)
        {
            GetRecordingBlock().RecordObject(Obj);
        }

        /// <summary>
        /// Records the member of the object behind the locator, when it holds a value and is kept
        /// in undo.
        /// </summary>
        public override void HandleCacheMember(ICache Cache, Locator locator, int MemberIndex)
        {
            TBoldObject obj = TLocatorHelper.GetBoldObject((IDefaultCacheLocatorInternal)locator);
            if (obj != null)
            {
                RecordMember(obj, obj.get_BoldMembers(MemberIndex));
            }
        }

        public override void HandleCacheObject(ICache Cache, Locator locator, bool RegardAsExisting)
        {
            TBoldObject obj = TLocatorHelper.GetBoldObject((IDefaultCacheLocatorInternal)locator);
            if (obj != null)
            {
                RecordObject(obj);
            }
        }

        internal void RecordObject(TBoldObject BoldObj)
        {
            HandleObject(BoldObj.get_AsIBoldObjectContents(TBoldDomainElementProxyMode.bdepContents), true);
        }

        internal void RecordMember(TBoldObject BoldObj, TBoldMember Member)
        {
            int index = Member.StructuralFeature.EcoStructuralFeature.IndexInAllStructuralFeatures;
            if (BoldObj[index] && Member.StoreInUndo())
            {
                IBoldObjectContents contents = BoldObj.get_AsIBoldObjectContents(TBoldDomainElementProxyMode.bdepContents);
                HandleMember(contents, index, BoldObj.get_BoldMemberIValue(index, TBoldDomainElementProxyMode.bdepContents));
            }
        }

        /// <summary>
        /// The objects about to be saved lose their "not saved" state in the blocks: undoing after
        /// the save makes the values dirty again instead of clean.
        /// </summary>
        public override void PrepareUpdate(IObjectList ObjectList)
        {
            for (int i = 0; i <= ObjectList.Count - 1; i++)
            {
                ObjectId id = TLocatorHelper.GetBoldObjectId((IDefaultCacheLocatorInternal)BoldSystem.ObjectRepresentationProvider.LocatorForIObject(ObjectList[i]));
                MarkModified(this.undoList, id);
                MarkModified(this.redoList, id);
            }
        }

        private static void MarkModified(TBoldUndoBlockList List, ObjectId Id)
        {
            foreach (TBoldUndoBlock block in List)
            {
                TBoldFreeStandingObjectContents contents = block.ValueSpace.GetFSObjectContentsByObjectId(Id);
                if (contents != null)
                {
                    for (int m = 0; m <= contents.MemberCount - 1; m++)
                    {
                        IBoldValue value = contents.get_ValueByIndex(m);
                        if (value != null && value.BoldPersistenceState == PersistenceState.Current)
                        {
                            value.BoldPersistenceState = PersistenceState.Modified;
                        }
                    }
                }
            }
        }

        public override void ApplytranslationList(IdTranslationList IdTranslationList)
        {
            foreach (TBoldUndoBlock block in this.undoList)
            {
                block.ValueSpace.ApplytranslationList(IdTranslationList);
            }
            foreach (TBoldUndoBlock block in this.redoList)
            {
                block.ValueSpace.ApplytranslationList(IdTranslationList);
            }
        }
    }
}
