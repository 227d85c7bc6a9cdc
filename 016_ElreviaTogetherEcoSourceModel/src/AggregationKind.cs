/*
 * Aggregation kinds for association ends; Shared is an alias with the same value as Aggregate.
 */
namespace Elrevia.Together.EcoSourceModel
{
    public enum AggregationKind
    {
        None,
        Aggregate,
        Composite,
        Shared = Aggregate
    }
}
