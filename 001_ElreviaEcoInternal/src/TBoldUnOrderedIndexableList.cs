namespace Eco.Internal
{
    using System;
    using System.Collections;
    using Elrevia.Delphi;

    /// <summary>
    /// A set of items with indexes kept over it: every index added (AddIndex gives its slot)
    /// holds every item, and adding or removing an item updates them all. The indexer gives the
    /// index in a slot.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldIndexableList")]
    public class TBoldUnOrderedIndexableList : IDisposable
    {
        private ArrayList items = new ArrayList();
        private ArrayList indexes = new ArrayList();

        public TBoldUnOrderedIndexableList()
        {
        }

        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        /// <summary>
        /// The index at the slot AddIndex gave it.
        /// </summary>
        public TBoldIndex this[int IndexPosition]
        {
            get
            {
                return (TBoldIndex)this.indexes[IndexPosition];
            }
        }

        public int IndexCount
        {
            get
            {
                return this.indexes.Count;
            }
        }

        /// <summary>
        /// Room for that many indexes; the slots are still given out by AddIndex.
        /// </summary>
        public void SetIndexCapacity(int Capacity)
        {
            if (Capacity > this.indexes.Capacity)
            {
                this.indexes.Capacity = Capacity;
            }
        }

        /// <summary>
        /// Adds the index, fills it with the items already held, and gives its slot.
        /// </summary>
        public int AddIndex(TBoldIndex Index)
        {
            foreach (object item in this.items)
            {
                Index.Add(item);
            }
            this.indexes.Add(Index);
            return this.indexes.Count - 1;
        }

        public virtual void Add(object Item)
        {
            this.items.Add(Item);
            foreach (TBoldIndex index in this.indexes)
            {
                index.Add(Item);
            }
        }

        public virtual void Remove(object Item)
        {
            int position = this.items.IndexOf(Item);
            if (position != -1)
            {
                this.items.RemoveAt(position);
                foreach (TBoldIndex index in this.indexes)
                {
                    index.Remove(Item);
                }
            }
        }

        public bool Includes(object Item)
        {
            return this.items.Contains(Item);
        }

        /// <summary>
        /// Tells the indexes that the key of the item changed.
        /// </summary>
        public void ItemChanged(object Item)
        {
            foreach (TBoldIndex index in this.indexes)
            {
                index.ItemChanged(Item);
            }
        }

        public virtual void Clear()
        {
            this.items.Clear();
            foreach (TBoldIndex index in this.indexes)
            {
                index.Clear(false);
            }
        }

        public TBoldIndexableListTraverser CreateTraverser()
        {
            return new TBoldIndexableListTraverser(this.items);
        }

        /// <summary>
        /// The items in the order they were added.
        /// </summary>
        protected internal ArrayList Items
        {
            get
            {
                return this.items;
            }
        }

        public virtual void Dispose()
        {
            Clear();
            foreach (TBoldIndex index in this.indexes)
            {
                index.Dispose();
            }
            this.indexes.Clear();
        }
    }
}
