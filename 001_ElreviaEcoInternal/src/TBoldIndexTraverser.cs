namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    /// <summary>
    /// Walks the items of an index once: Item is the current item until EndOfList.
    /// </summary>
    public abstract partial class TBoldIndexTraverser
    {
        protected TBoldIndexTraverser()
        {
        }

        public abstract bool EndOfList { get; }

        public abstract object Item { get; }

        public abstract void Next();
    }
}
