namespace Eco.Internal
{
    using System;
    using System.Collections;
    using Elrevia.Delphi;

    /// <summary>
    /// Walks the items of a hash index as they were when the traverser was made, so the index
    /// may change during the walk.
    /// </summary>
    public partial class TBoldHashIndexTraverser : TBoldIndexTraverser, IDisposable
    {
        private ArrayList items;
        private int position;

        public TBoldHashIndexTraverser(TBoldHashIndex HashIndex)
        {
            this.items = HashIndex.Items();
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
                return this.items[this.position];
            }
        }

        public override void Next()
        {
            this.position++;
        }

        public void Dispose()
        {
            this.items = new ArrayList();
        }
    }
}
