namespace Eco.Internal
{
    using System.Collections;
    using Elrevia.Delphi;

    /// <summary>
    /// Walks the items of an indexable list (a region lookup) as they were when the traverser was
    /// made, so the list may change during the walk.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldIndexableList")]
    public class TBoldIndexableListTraverser
    {
        private ArrayList items;
        private int position;

        public TBoldIndexableListTraverser(ICollection Items)
        {
            this.items = new ArrayList(Items);
        }

        public bool EndOfList
        {
            get
            {
                return this.position >= this.items.Count;
            }
        }

        public object Item
        {
            get
            {
                return this.items[this.position];
            }
        }

        public void Next()
        {
            this.position++;
        }

        /// <summary>
        /// Lets go of the list; the traverser is at its end afterwards.
        /// </summary>
        public void DisconnectTraverser()
        {
            this.items = new ArrayList();
            this.position = 0;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
