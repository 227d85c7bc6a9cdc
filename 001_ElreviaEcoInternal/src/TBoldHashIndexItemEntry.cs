namespace Eco.Internal
{
    using Elrevia.Delphi;

    /// <summary>
    /// One item in a bucket of a hash index.
    /// </summary>
    public partial class TBoldHashIndexItemEntry
    {
        private object item;

        public TBoldHashIndexItemEntry(object Item)
        {
            this.item = Item;
        }

        public object Item
        {
            get
            {
                return this.item;
            }
        }
    }
}
