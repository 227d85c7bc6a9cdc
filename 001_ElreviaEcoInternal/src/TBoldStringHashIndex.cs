namespace Eco.Internal
{
    using System;
    using Elrevia.Delphi;

    /// <summary>
    /// A hash index whose key is a string each item gives (ItemAsKeyString); keys are compared
    /// without regard to case, as names in a database are.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldHashIndexes")]
    public abstract class TBoldStringHashIndex : TBoldHashIndex
    {
        protected TBoldStringHashIndex()
        {
        }

        protected internal abstract string ItemAsKeyString(object Item);

        protected internal override uint HashItem(object Item)
        {
            return Hash(ItemAsKeyString(Item));
        }

        protected internal override uint Hash(object Key)
        {
            string key = (string)Key;
            return key == null ? 0u : (uint)StringComparer.OrdinalIgnoreCase.GetHashCode(key);
        }

        protected internal override bool Match(object Key, object Item)
        {
            return string.Equals((string)Key, ItemAsKeyString(Item), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The item whose key is Key, or null.
        /// </summary>
        public object FindByString(string Key)
        {
            return Find(Key);
        }
    }
}
