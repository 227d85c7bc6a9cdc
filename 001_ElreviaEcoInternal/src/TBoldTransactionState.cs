namespace Eco.Internal
{
    /// <summary>
    /// Where a transaction handler stands: outside a transaction, inside one, or inside one that an
    /// inner level asked to roll back.
    /// </summary>
    public enum TBoldTransactionState
    {
        btsNotInTransaction,
        btsInTransaction,
        btsRollbackRequested
    }
}
