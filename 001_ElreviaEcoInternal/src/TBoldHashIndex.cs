namespace Eco.Internal
{
    using System;
    using System.Collections;
    using Elrevia.Delphi;

    /// <summary>
    /// An index that finds items by the hash of their key: an item goes in the bucket of
    /// HashItem(item), a key is looked up in the bucket of Hash(key), and Match tells whether an
    /// item in the bucket has the key. Subclasses give the three.
    /// </summary>
    public abstract partial class TBoldHashIndex : TBoldIndex, IDisposable
    {
        /// <summary>
        /// Maps a hash value to the ArrayList of entries with that hash. Remove drops a bucket once
        /// it is empty, so a key with no items has no bucket and Find and FindAll stop at the null
        /// check.
        /// </summary>
        private Hashtable buckets = new Hashtable();
        private int count;

        protected TBoldHashIndex()
        {
        }

        protected internal abstract uint HashItem(object Item);

        protected internal abstract bool Match(object Key, object Item);

        protected internal abstract uint Hash(object Key);

        public override int Count
        {
            get
            {
                return this.count;
            }
        }

        private ArrayList Bucket(uint HashValue, bool Create)
        {
            ArrayList result = (ArrayList)this.buckets[HashValue];
            if (result == null && Create)
            {
                result = new ArrayList();
                this.buckets[HashValue] = result;
            }
            return result;
        }

        public override void Add(object Item)
        {
            // Duplicates are not checked: adding the same item twice gives two entries and adds 2
            // to count. Remove takes out one of them per call.
            Bucket(HashItem(Item), true).Add(new TBoldHashIndexItemEntry(Item));
            this.count++;
        }

        public override void Remove(object Item)
        {
            uint hashValue = HashItem(Item);
            ArrayList bucket = Bucket(hashValue, false);
            if (bucket != null)
            {
                for (int i = 0; i <= bucket.Count - 1; i++)
                {
                    // Removal compares the item by reference, not through Match. Only the first
                    // entry holding this very object is removed, and an item not in the index
                    // leaves count unchanged.
                    if (((TBoldHashIndexItemEntry)bucket[i]).Item == Item)
                    {
                        bucket.RemoveAt(i);
                        this.count--;
                        if (bucket.Count == 0)
                        {
                            this.buckets.Remove(hashValue);
                        }
                        return;
                    }
                }
            }
        }

        public override void Clear(bool DestroyObjects)
        {
            this.buckets.Clear();
            this.count = 0;
        }

        public override object Find(object Key)
        {
            ArrayList bucket = Bucket(Hash(Key), false);
            if (bucket != null)
            {
                foreach (TBoldHashIndexItemEntry entry in bucket)
                {
                    // Returns the first match in bucket order, which is the order items with that
                    // hash were added.
                    if (Match(Key, entry.Item))
                    {
                        return entry.Item;
                    }
                }
            }
            return null;
        }

        public override void FindAll(object Key, ArrayList Result)
        {
            ArrayList bucket = Bucket(Hash(Key), false);
            if (bucket != null)
            {
                foreach (TBoldHashIndexItemEntry entry in bucket)
                {
                    if (Match(Key, entry.Item))
                    {
                        Result.Add(entry.Item);
                    }
                }
            }
        }

        /// <summary>
        /// The items of the index, bucket by bucket, as they are when the traverser is made.
        /// </summary>
        internal ArrayList Items()
        {
            ArrayList result = new ArrayList(this.count);
            // Hashtable enumeration order is not defined, so the items come bucket by bucket in no
            // fixed order.
            foreach (ArrayList bucket in this.buckets.Values)
            {
                foreach (TBoldHashIndexItemEntry entry in bucket)
                {
                    result.Add(entry.Item);
                }
            }
            return result;
        }

        public override TBoldIndexTraverser CreateTraverser()
        {
            return new TBoldHashIndexTraverser(this);
        }
    }
}
