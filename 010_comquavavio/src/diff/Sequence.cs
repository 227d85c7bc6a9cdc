/*
 * Holds objects that can be appended, read by index and counted.
 */
namespace com.quavavio.diff
{
    public interface Sequence
    {
        bool @add(object o);
        object @get(int index);
        int size();
    }
}
