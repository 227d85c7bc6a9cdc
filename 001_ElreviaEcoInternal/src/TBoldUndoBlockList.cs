namespace Eco.Internal
{
    using System.Collections;
    using Elrevia.Delphi;
    using Eco.Services;
    using Eco.Internal.Units;

    /// <summary>
    /// The undo or the redo list: blocks in the order they were made, the latest last (the top).
    /// Block names are unique within a list.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldUndoHandler")]
    public class TBoldUndoBlockList : IUndoBlockList
    {
        private ArrayList blocks = new ArrayList();

        public TBoldUndoBlockList()
        {
        }

        public int Count
        {
            get
            {
                return this.blocks.Count;
            }
        }

        public IUndoBlock this[int index]
        {
            get
            {
                // An out-of-range index throws. The name indexer behaves differently and returns
                // null for an unknown name.
                if (index < 0 || index >= this.blocks.Count)
                {
                    throw new EcoException(UndoConst.sNoBlockWithIndex, new object[] { index }, Eco.Exceptions.EcoExceptionFlags.None);
                }
                return (IUndoBlock)this.blocks[index];
            }
        }

        public IUndoBlock this[string name]
        {
            get
            {
                int index = IndexOf(name);
                // An unknown name gives null instead of an exception. GetBlock is the form that
                // throws.
                return index == -1 ? null : (IUndoBlock)this.blocks[index];
            }
        }

        internal TBoldUndoBlock Top
        {
            get
            {
                // Top is the block added or moved to the top last. It is null when the list is
                // empty.
                return this.blocks.Count == 0 ? null : (TBoldUndoBlock)this.blocks[this.blocks.Count - 1];
            }
        }

        public int IndexOf(string name)
        {
            // This is a linear scan with a case-sensitive ordinal comparison. Add rejects
            // duplicate names, so at most one block can match.
            for (int i = 0; i <= this.blocks.Count - 1; i++)
            {
                if (((TBoldUndoBlock)this.blocks[i]).Name == name)
                {
                    return i;
                }
            }
            return -1;
        }

        internal TBoldUndoBlock GetBlock(string name)
        {
            int index = IndexOf(name);
            if (index == -1)
            {
                throw new EcoException(UndoConst.sNoSuchBlock, new object[] { name }, Eco.Exceptions.EcoExceptionFlags.None);
            }
            return (TBoldUndoBlock)this.blocks[index];
        }

        internal void Add(TBoldUndoBlock Block)
        {
            // The check must run before the append, because it is what keeps names unique within
            // the list.
            if (IndexOf(Block.Name) != -1)
            {
                throw new EcoException(UndoConst.sNameInUse, new object[] { Block.Name }, Eco.Exceptions.EcoExceptionFlags.None);
            }
            this.blocks.Add(Block);
        }

        internal void Remove(TBoldUndoBlock Block)
        {
            // Removing a block that is not in the list does nothing.
            this.blocks.Remove(Block);
        }

        internal void Clear()
        {
            this.blocks.Clear();
        }

        public void RemoveBlock(string name)
        {
            this.blocks.Remove(GetBlock(name));
        }

        public void MoveToTop(string name)
        {
            TBoldUndoBlock block = GetBlock(name);
            // Removing and re-adding moves the block to the end, where it becomes Top, and leaves
            // the others in order. For example, [A, B, C] with MoveToTop("A") becomes [B, C, A].
            this.blocks.Remove(block);
            this.blocks.Add(block);
        }

        /// <summary>
        /// The source block's records join the destination block (where the destination holds no
        /// record of its own) and the source block goes away.
        /// </summary>
        public void MergeBlocks(string destinationName, string sourceName)
        {
            TBoldUndoBlock destination = GetBlock(destinationName);
            TBoldUndoBlock source = GetBlock(sourceName);
            // A block is rejected as its own source, since the merge would otherwise be followed
            // by removing the destination itself.
            if (destination == source)
            {
                throw new EcoException(UndoConst.sCannotMergeBlock, new object[] { destinationName, sourceName }, Eco.Exceptions.EcoExceptionFlags.None);
            }
            destination.Merge(source);
            // The source is removed only after Merge returns. If Merge throws, both blocks stay in
            // the list.
            this.blocks.Remove(source);
        }

        public IEnumerator GetEnumerator()
        {
            return this.blocks.GetEnumerator();
        }
    }
}
