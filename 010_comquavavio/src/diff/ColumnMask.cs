/*
 * Returns how far to skip from a column within a character sequence.
 */
namespace com.quavavio.diff
{
    public interface ColumnMask
    {
        int skipBy(int column, CharSequence sequence);
    }
}
