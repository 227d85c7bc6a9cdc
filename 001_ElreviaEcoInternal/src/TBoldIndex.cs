namespace Eco.Internal
{
    using System;
    using System.Collections;
    using Elrevia.Delphi;

    /// <summary>
    /// An index over the items of a list: the items can be found again by a key, and walked
    /// with a traverser. Each kind of index says what the key of an item is.
    /// </summary>
    public abstract partial class TBoldIndex : IDisposable
    {
        protected TBoldIndex()
        {
        }

        public abstract int Count { get; }

        public abstract void Add(object Item);

        public abstract void Remove(object Item);

        /// <summary>
        /// Empties the index; the items themselves are not touched.
        /// </summary>
        public abstract void Clear(bool DestroyObjects);

        /// <summary>
        /// The first item with the key, or null.
        /// </summary>
        public abstract object Find(object Key);

        /// <summary>
        /// Appends every item with the key to Result.
        /// </summary>
        public abstract void FindAll(object Key, ArrayList Result);

        public abstract TBoldIndexTraverser CreateTraverser();

        /// <summary>
        /// An item whose key changed is taken out and put back under its new key.
        /// </summary>
        public virtual void ItemChanged(object Item)
        {
            Remove(Item);
            Add(Item);
        }

        public virtual void Dispose()
        {
            Clear(false);
        }
    }
}
