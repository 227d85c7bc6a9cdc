/*
 * Computes an edit list between two sequences using a supplied comparison.
 */
namespace com.quavavio.diff
{
    public interface Differ
    {
        EditList diff(Sequence source, Sequence target, DiffCompare compare);
    }
}
