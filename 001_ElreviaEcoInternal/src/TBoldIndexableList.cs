namespace Eco.Internal
{
    using Elrevia.Delphi;

    /// <summary>
    /// An indexable list whose items keep the order they were added in: the indexer gives the
    /// item at a position (the index in a slot is reached through the unordered list).
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldIndexableList")]
    public class TBoldIndexableList : TBoldUnOrderedIndexableList
    {
        public TBoldIndexableList()
        {
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new object this[int index]
        {
            get
            {
                return Items[index];
            }
        }

        public int IndexOf(object Item)
        {
            return Items.IndexOf(Item);
        }
    }
}
