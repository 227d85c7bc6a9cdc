namespace Eco.Internal
{
    using System;
    using System.Collections;
    using Elrevia.Delphi;

    /// <summary>
    /// An index by position: the items in the order they were added, found by their number.
    /// </summary>
    public partial class TBoldIntegerIndex : TBoldIndex, IDisposable
    {
        /// <summary>
        /// Positions follow the order of Add. Remove shifts every later item down one position,
        /// which changes its number.
        /// </summary>
        private ArrayList items = new ArrayList();

        public TBoldIntegerIndex()
        {
        }

        public override int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        public object this[int Index]
        {
            get
            {
                return this.items[Index];
            }
        }

        public override void Add(object Item)
        {
            this.items.Add(Item);
        }

        public override void Remove(object Item)
        {
            // ArrayList.Remove takes out the first item that Equals the argument and does nothing
            // if none does.
            this.items.Remove(Item);
        }

        public override void Clear(bool DestroyObjects)
        {
            this.items.Clear();
        }

        /// <summary>
        /// The item at the position the key (an integer) gives, or null.
        /// </summary>
        public override object Find(object Key)
        {
            // Convert.ToInt32 turns a null key into 0, so a null key finds the first item.
            // Out-of-range keys such as -1 or Count give null instead of throwing.
            int index = Convert.ToInt32(Key);
            return index >= 0 && index < this.items.Count ? this.items[index] : null;
        }

        public override void FindAll(object Key, ArrayList Result)
        {
            object item = Find(Key);
            // A stored null cannot be told apart from an out-of-range key; both add nothing.
            if (item != null)
            {
                Result.Add(item);
            }
        }

        /// <summary>
        /// Keeps the position of an item whose key changed.
        /// </summary>
        public override void ItemChanged(object Item)
        {
        }

        public override TBoldIndexTraverser CreateTraverser()
        {
            // The traverser walks a copy, so Add and Remove during traversal do not change what it
            // visits.
            return new ListTraverser(new ArrayList(this.items));
        }

        private class ListTraverser : TBoldIndexTraverser
        {
            private ArrayList items;
            private int position;

            public ListTraverser(ArrayList Items)
            {
                this.items = Items;
            }

            public override bool EndOfList
            {
                get
                {
                    return this.position >= this.items.Count;
                }
            }

            public override object Item
            {
                get
                {
                    // Reading Item at EndOfList throws ArgumentOutOfRangeException.
                    return this.items[this.position];
                }
            }

            public override void Next()
            {
                this.position++;
            }
        }
    }
}
